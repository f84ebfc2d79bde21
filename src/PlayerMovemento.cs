/*
 * Moves a rigidbody by keyboard or stick input: Update samples the input, and FixedUpdate applies
 * it.
 */
using UnityEngine;

public class PlayerMovemento : MonoBehaviour
{
    public float moveSpeed = 5f;
    private Rigidbody2D rb;
    private Vector2 movement;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    void Update()
    {
  
        float moveX = Input.GetAxis("Horizontal");
        float moveY = Input.GetAxis("Vertical");

        // Normalizing stops diagonals moving faster, and makes any nonzero tilt move at full
        // speed.
        movement = new Vector2 (moveX, moveY).normalized;
    }

    void FixedUpdate()
    {

        rb.MovePosition(rb.position + movement * moveSpeed * Time.fixedDeltaTime);
    }
}
