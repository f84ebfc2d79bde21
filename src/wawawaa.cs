using UnityEngine;

/// <summary>
/// Starts the AudioSource's own clip once at startup, with any loop setting left to the source.
/// </summary>
public class wawawaa : MonoBehaviour
{
    public  AudioSource audi;
    
    // Start is called before the first frame update
    void Start()
    {
        audi.Play();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
