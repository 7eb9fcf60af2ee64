using UnityEngine;

/// <summary>
/// Lets the player drag the object it sits on with the mouse or a finger. Disabling or destroying
/// it stops the drag. The other scenes' drag scripts derive from this one.
/// </summary>
public class DragScene1 : MonoBehaviour
{
    private Vector3 offset;

    private void OnMouseDown()
    {
        // Keeps the grab point, so the object does not jump to the pointer.
        offset = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
    }

    private void OnMouseDrag()
    {
        Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition) + offset;
        transform.position = new Vector3(point.x, point.y, transform.position.z);
    }
}
