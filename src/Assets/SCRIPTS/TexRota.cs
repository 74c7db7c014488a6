using UnityEngine;

public class TexRota : MonoBehaviour
{
    public Vector3 rotation;
    // Update is called once per frame
    void Update()
    {
        // Applies rotation once per frame without deltaTime, so the speed follows the frame rate.
        transform.Rotate(rotation);
    }
}
