using UnityEngine;

/// <summary>
/// Follows the player on the x axis only, keeping this object's own y and z.
/// </summary>
public class cameratrack : MonoBehaviour
{
    public GameObject player;
    public float interpSpeed;

    private Vector3 targetPos;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        targetPos = new Vector3(player.transform.position.x, this.transform.position.y, this.transform.position.z);

        // interpSpeed is a per-frame fraction, so 0 never moves and 1 snaps at once; speed depends
        // on frame rate.
        this.transform.position = Vector3.Lerp(this.transform.position, targetPos, interpSpeed);

    }
}
