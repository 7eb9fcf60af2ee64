using UnityEngine;

/// <summary>
/// The drag script of scene 3; the dragging itself is DragScene1's.
/// </summary>
public class DragScene3 : DragScene1
{
}
