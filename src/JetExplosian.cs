/*
 * When a missile hits the jet, spawns an explosion effect where the jet stands, destroys both
 * objects and switches to the game-over scene; Start only warns if no explosion prefab is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class JetExplosian : MonoBehaviour
{
    public GameObject explosion;

    void Start()
    {
        if (explosion == null)
        {
            Debug.LogWarning("Explosion prefab not assigned in the Inspector.");
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Missile") && gameObject.CompareTag("Jet"))
        {
            // Spawn explosion at the collision point
            if (explosion != null)
            {
                // Uses the jet's own position rather than the contact point.
                Instantiate(explosion, transform.position, Quaternion.identity);
            }

            // Destroy both objects
            Destroy(gameObject);
            Destroy(collision.gameObject);

            // Load the game over scene
            SceneManager.LoadScene("GAMEOVER");
        }
    }
}
