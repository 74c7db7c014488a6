// Stand-in for the Unity engine: the UI image.
namespace UnityEngine.UI;

public class Image : Component
{
    public Color color;
}
