// Stand-in for the Unity engine: scene loading, at the end of the frame.
namespace UnityEngine.SceneManagement;

public struct Scene
{
    public int buildIndex;
}

public static class SceneManager
{
    public static void LoadScene(int sceneBuildIndex) => Engine.next = sceneBuildIndex;
    public static Scene GetActiveScene() => new() { buildIndex = Engine.scene };
}
