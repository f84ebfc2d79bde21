using UnityEngine;

/// <summary>
/// Spawns one copy of rocketPrefab at spawn about once per timedelay seconds.
/// </summary>
public class UsingInstantiate : MonoBehaviour
{
 public Rigidbody2D rocketPrefab;
     public Transform barrelEnd;
     public Transform spawn;
     float time;
     float timedelay;

     // Start is called before the first frame update
     void Start()
     {
         time = 0;
         timedelay = 1;
     }

     // Update is called once per frame
     void Update () {
         time = time + Time.deltaTime;
         if (time > timedelay){
           // Resetting to 0 drops any time past the delay, so the spacing runs a little over one
           // second.
           time = 0;
           Instantiate(rocketPrefab, spawn.position, spawn.rotation);
        }
     }
}
