using UnityEngine;

/// <summary>
/// Plays the assigned clip once when the object starts; it needs both audi and clip set in the
/// Inspector.
/// </summary>
public class audiplayer : MonoBehaviour {
    public AudioSource audi;
    public AudioClip clip;
    
    // Start is called before the first frame update
    void Start()
    {
        audi.PlayOneShot (clip);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
