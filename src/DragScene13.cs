using UnityEngine;

/// <summary>
/// The drag script of scene 13; the dragging itself is DragScene1's.
/// </summary>
public class DragScene13 : DragScene1
{
}
