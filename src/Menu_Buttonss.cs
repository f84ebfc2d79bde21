/*
 * Public methods that each replace the current scene with one fixed scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Menu_Buttonss : MonoBehaviour
{
    public void LoadScene()
    {
        SceneManager.LoadScene("GAME");
    }
    public void main()
    {
        SceneManager.LoadScene("SampleScene");
    }
}
