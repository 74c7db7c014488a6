/*
 * Loads the scene after the active one in build order when this object's trigger meets an object
 * named end.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class nextLevelAdvance : MonoBehaviour
{
    private void OnTriggerEnter(Collider col)
    {   
        if (col.gameObject.name == "end")
        {
            int nextScene = SceneManager.GetActiveScene().buildIndex + 1;
            SceneManager.LoadScene(nextScene);
        }
    }
}
