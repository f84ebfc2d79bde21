/*
 * When a jet and a missile collide, whichever one carries this component destroys both; collisions
 * between two jets or two missiles are ignored.
 */
using UnityEngine;

public class CollisionHandlers : MonoBehaviour
{
   void OnCollisionEnter2D(Collision2D collision)
   {
      if (collision.gameObject.CompareTag("Missile") && gameObject.CompareTag("Jet"))
      {
         Destroy(gameObject);
         Destroy(collision.gameObject);
      }
      else if (collision.gameObject.CompareTag("Jet") && gameObject.CompareTag("Missile")) {
            Destroy(gameObject);
            Destroy(collision.gameObject);
      }
   }
}
