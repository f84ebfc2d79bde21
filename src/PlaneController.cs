/*
 * When anything tagged Missile collides with it, this object destroys itself and logs a message.
 */
using UnityEngine;

public class PlaneController : MonoBehaviour
{
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Missile"))
        {
            Destroy(gameObject);
            Debug.Log("Plane destroyed!");
        }
    }
}
