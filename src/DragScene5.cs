using UnityEngine;

/// <summary>
/// The drag script of scene 5; the dragging itself is DragScene1's.
/// </summary>
public class DragScene5 : DragScene1
{
}
