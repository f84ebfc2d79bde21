/*
 * On start, spawns one copy of the missile template at a random whole-number position and puts it
 * under the template's own parent.
 */
using UnityEngine;

public class Missilecreate : MonoBehaviour {
    
    public GameObject OGmissile;
    public GameObject MissileParent;
    void Start()
    {
    
        CreateMissile(1);
    }
    
    void CreateMissile(int num)
    {
    
        for (int i = 0; i < num; i++)
    
        {
    
            // The integer Range excludes its maximum, so each coordinate is a whole number from 0
            // to 9.
            GameObject missile = Instantiate(
    
                OGmissile,
    
                new Vector2(
    
                    Random.Range(0, 10),
    
                    Random.Range(0, 10)
    
                ),
    
                OGmissile.transform.rotation
    
            );
    
     
    
            missile.transform.parent = OGmissile.transform.parent;
    
        }
    
    }
    
}
