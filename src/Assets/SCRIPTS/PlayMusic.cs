using UnityEngine;

public class PlayMusic : MonoBehaviour
{
    public static PlayMusic instance;
    // Start is called before the first frame update
    void Start()
    {
        // Keeps one player across scene loads. The one FindObjectOfType returns stays, and others
        // destroy themselves before playing, so the music continues without restarting.
        if (FindObjectOfType(typeof(PlayMusic)) == this)
        {
            DontDestroyOnLoad(this);
        }
        else
        {
            DestroyImmediate(gameObject);
            return;
        }

        GetComponent<AudioSource>().Play();

    }
}
