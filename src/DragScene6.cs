using UnityEngine;

/// <summary>
/// The drag script of scene 6; the dragging itself is DragScene1's.
/// </summary>
public class DragScene6 : DragScene1
{
}
