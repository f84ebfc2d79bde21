/*
 * Homes a rigidbody straight at the plane: Update stores the plane's position and direction, and
 * FixedUpdate moves and rotates toward it.
 */
using UnityEngine;

public class MISSILE : MonoBehaviour {
    public float moveSpeed = 5f;
    public Rigidbody2D rb;
    public Rigidbody2D planerb;
    Vector2 movement;
    Vector2 planePos;

    void Update()
    {
    
        planePos = planerb.position;
        movement = (planePos - rb.position).normalized;
    }
    
    void FixedUpdate()
    {
        rb.MovePosition(rb.position + movement * moveSpeed * Time.fixedDeltaTime);
        Vector2 lookDir = planePos - rb.position;
        // Subtracting 180° points the sprite's negative x axis at the plane.
        float angle = Mathf.Atan2(lookDir.y, lookDir.x) * Mathf.Rad2Deg - 180f;
        rb.rotation = angle;
    }
}
