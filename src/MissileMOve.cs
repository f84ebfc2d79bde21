/*
 * Drives a rigidbody along its up axis at constant speed each physics step, turning it toward a
 * target.
 */
using UnityEngine;

public class MissileMOve : MonoBehaviour {
    [SerializeField] private Transform target;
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
        rb.velocity = transform.up*speed*Time.fixedDeltaTime*10;
        Vector2 targetDir = (target.position - transform.position).normalized;
        // Cross z is positive when the target lies counterclockwise from up, so the missile turns
        // toward it; zero when aligned.
        float steerAmount = Vector3.Cross(transform.up, targetDir).z;
        rb.angularVelocity = steerAmount*steer*10f;
    }
}
