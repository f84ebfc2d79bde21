using UnityEngine;

/// <summary>
/// Starts the AudioSource's clip once at startup.
/// </summary>
public class wawawa : MonoBehaviour
{
    public AudioSource audi;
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
