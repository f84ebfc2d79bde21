using UnityEngine;

/// <summary>
/// Jet that flies at a constant speed and turns with A and D through torque.
/// </summary>
public class Movement : MonoBehaviour {
    [SerializeField] private float speed = 30f;
    [SerializeField] private float steer = 200f;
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
        if (Input.GetKey(KeyCode.A)) { 
          input = -1;
        } else if (Input.GetKey(KeyCode.D)) {
          input = 1;
        } else {
          input = 0;
          
        }
    }

    void FixedUpdate () {
        rb.velocity = transform.up*speed;
        // Torque is scaled by the fixed step, so 200 gives 4 per step at the default step of 0.02.
        rb.AddTorque(-input*steer*Time.fixedDeltaTime);
    }
}
