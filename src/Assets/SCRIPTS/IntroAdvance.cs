using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroAdvance : MonoBehaviour
{
    // Start is called before the first frame update
    void Start() {
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetKeyDown(KeyCode.Space)){
            // Space loads the scene at build index 1, whatever scene is active.
            SceneManager.LoadScene(1);
        }
    }
}
