using UnityEngine;

public class playFuckingSoundIntro : MonoBehaviour
{
    public AudioSource ass;
    // Start is called before the first frame update
    void Start()
    {
        // Replaces the inspector value with this object's own AudioSource before playing.
        ass = GetComponent<AudioSource>();
        ass.Play();
    }
}
