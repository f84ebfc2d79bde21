/*
 * Destroys any object tagged Toy that collides with this one.
 */
using UnityEngine;

public class DestroyCollider : MonoBehaviour
{
      void OnCollisionEnter2D(Collision2D col)
   {
       if (col.gameObject.tag == "Toy")
       {
           Destroy(col.gameObject);
       }
   }
}
