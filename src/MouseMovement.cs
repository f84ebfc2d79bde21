using UnityEngine;

/// <summary>
/// Moves this object toward the mouse cursor at a constant speed.
/// </summary>
public class MouseMovement : MonoBehaviour
{
    public float speed = 5f;

    void Update()
    {
        // Get the mouse position in the world space
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // With a perspective camera the point would sit at the camera's depth, so z is reset for
        // the 2D plane.
        mousePos.z = 0; // Ensure the object stays on the 2D plane

        // Calculate direction to move
        Vector3 moveDirection = (mousePos - transform.position).normalized;

        // Move the object toward the mouse
        transform.position += moveDirection * speed * Time.deltaTime;
    }
}
