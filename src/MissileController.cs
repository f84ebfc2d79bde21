/*
 * Moves this object along its local down axis, destroying it once its world y falls below -6.
 */
using UnityEngine;

public class MissileController : MonoBehaviour
{
    public float speed = 5f;

    void Update()
    {
        transform.Translate(Vector2.down * speed * Time.deltaTime);

        if (transform.position.y < -6f)
        {
            Destroy(gameObject);
        }
    }
}
