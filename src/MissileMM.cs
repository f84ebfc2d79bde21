using UnityEngine;

/// <summary>
/// Moves straight toward the plane each frame without turning.
/// </summary>
public class MissileMM : MonoBehaviour
{
    public float speed = 11f;
    public Rigidbody2D planerb,rb;
    void Update()
    {
        // Move our position a step closer to the target.
    
    
        Vector2 targetDirection = (planerb.position - rb.position).normalized;
        // Setting rb.position moves the body directly rather than through velocity.
        rb.position += targetDirection * speed * Time.deltaTime;
    
    }
}
