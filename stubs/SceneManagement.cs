// A stand-in for the Unity engine's scene loading; the host sets the scenes.
namespace UnityEngine.SceneManagement;

public record struct Scene(int buildIndex);

public static class SceneManager
{
    public static System.Action[] scenes;
    static Scene active;
    public static Scene GetActiveScene() => active;

    public static void LoadScene(int sceneBuildIndex)
    {
        Engine.scene.Clear();
        active = new(sceneBuildIndex);
        scenes[sceneBuildIndex]();
    }
}
