using UnityEngine;

/// <summary>
/// Jet that always flies forward along its up axis and turns with the horizontal input axis.
/// </summary>
public class JetMM : MonoBehaviour {
    [SerializeField] private float speed = 30f;
    [SerializeField] private float steer = 30f;
    public Rigidbody2D rb;
    private float input;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        input = Input.GetAxis("Horizontal");
    }

    void FixedUpdate () {
        // With speed 30 and the default fixed step of 0.02, this sets a velocity of 6 units per
        // second.
        rb.velocity = transform.up*speed*Time.fixedDeltaTime*10;
        // Negated so that a positive (right) input gives clockwise, negative angular velocity.
        rb.angularVelocity = -input*steer*10f;
    }
}
