/*
 * Pressing R fades a UI image toward white and reloads the active scene once the red channel
 * passes 0.9. RestartLvl instead reloads after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour
{
    public Image screenOver;
    private float almostWhite = 0.9f;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R)) {
            StartCoroutine(FadeToWhiteAndRestart());
        }    
    }

    public IEnumerator FadeToWhiteAndRestart() {
        while (screenOver.color.r <= almostWhite) {
            // A factor of 5 * deltaTime moves about 8% of the remaining gap per frame at 60 fps;
            // each R press starts another coroutine on the same image.
            screenOver.color = Color.Lerp(screenOver.color, Color.white, 5 * Time.deltaTime);
            yield return new WaitForEndOfFrame();
        }

        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public IEnumerator RestartLvl()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
