using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Handles jet and missile hits, and credits a point to the PointCounter object when two missiles
/// collide.
/// </summary>
public class CollisionHandler : MonoBehaviour
{
   public int points;
   public int minpoints = 0;
   
   public Text scorePoints;
   
  private GameObject gameControl;
   public void missileTouched() {
      // Needs an object named PointCounter with a PointCounter component, found in Start.
      gameControl.GetComponent<PointCounter>().points++;
   }
   
   void OnCollisionEnter2D(Collision2D collision)
   {
      // A missile hitting the jet removes both without adding points.
      if (collision.gameObject.CompareTag("Missile") && gameObject.CompareTag("Jet"))
      {
         Destroy(gameObject);
         Destroy(collision.gameObject);
      }
      else if (collision.gameObject.CompareTag("Missile") && gameObject.CompareTag("Missile")) {
            Destroy(gameObject);
            // Both missiles get this call: where both carry this handler, only one counts.
            var other = collision.gameObject.GetComponent<CollisionHandler>();
            if (other == null || GetInstanceID() < other.GetInstanceID())
               missileTouched();
            Destroy(collision.gameObject);
      }
   }
   // Start is called before the first frame update
   public void Start()
   {
      // Find matches by name, so renaming the counter object leaves gameControl null.
      gameControl = GameObject.Find("PointCounter");
      Debug.Log("found it");
   }

   // Update is called once per frame
   public void Update()
   {
      scorePoints.text = "Points: " + gameControl.GetComponent<PointCounter>().points.ToString();
      
   }
   
}
