using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the score and shows it in scorePoints each frame.
/// </summary>
public class PointCounter : MonoBehaviour
{
   public int points;
   public int minpoints = 0;
   
   public Text scorePoints;
   
  private GameObject gameControl;
   // Start is called before the first frame update
   void Start()
   {
      gameControl = GameObject.Find("PointCounter");
      Debug.Log("found it");
   }

   // Update is called once per frame
   void Update()
   {
      scorePoints.text = "Points: " + points.ToString();
      
   }
   public void OnCollisionEnter2D(Collision2D collision)
   {
      Debug.Log("skibid");
      // Both missiles in a collision run this: where both carry a PointCounter, only one counts.
      if (collision.gameObject.CompareTag("Missile")&& gameObject.CompareTag("Missile"))
      {
         var other = collision.gameObject.GetComponent<PointCounter>();
         if (other == null || GetInstanceID() < other.GetInstanceID())
            missileTouched();
         Destroy(collision.gameObject);
      }
      else {
            // Logs collisions that do not involve two missiles.
            print("nuhu");
      }
   }
   public void missileTouched() {
      gameControl.GetComponent<PointCounter>().points++;
   }
}
