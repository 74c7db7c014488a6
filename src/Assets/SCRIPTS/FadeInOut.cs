/*
 * Fades a full-screen UI image toward clear or white with per-frame lerps. Start registers the
 * static instance and begins the fade to clear, and pressing R halts any fade in progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class FadeInOut : MonoBehaviour
{
    public static FadeInOut instance;
    public Image screenOver;
    private Color targetColor;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        StartCoroutine(FadeToClear());
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
            StopAllCoroutines();    
    }

    // STARTING
    public IEnumerator FadeToClear()
    {
        while (screenOver.color != Color.clear){
            // Each frame closes 2 * deltaTime of the remaining gap, about 3% at 60 fps, so the
            // fade slows as it nears the target.
            screenOver.color = Color.Lerp(screenOver.color, Color.clear, 2 * Time.deltaTime);
            yield return new WaitForEndOfFrame();
        }
        // StopAllCoroutines halts every coroutine on this component, not only this fade.
        StopAllCoroutines();
    }

    // END
    public IEnumerator FadeToWhite()
    {
        while (screenOver.color != Color.white)
        {
            screenOver.color = Color.Lerp(screenOver.color, Color.white, 2 * Time.deltaTime);
            yield return new WaitForEndOfFrame();
        }

        StopAllCoroutines();
    }
}
