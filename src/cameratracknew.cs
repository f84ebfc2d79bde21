using UnityEngine;

/// <summary>
/// Keeps the camera at a fixed offset of 5 up and 10 back from the player, with no smoothing.
/// </summary>
public class cameratracknew : MonoBehaviour
{
    public GameObject player;

    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = new Vector3(player.transform.position.x, player.transform.position.y + 5, player.transform.position.z - 10);
    }
    
}
