// Stand-in for the engine's scene manager: it records the scene asked for.
namespace UnityEngine.SceneManagement;

public static class SceneManager
{
    public static string[] scenesInBuild;
    public static string asked;
    public static void LoadScene(int sceneBuildIndex) => asked = scenesInBuild[sceneBuildIndex];
    public static void LoadScene(string sceneName) => asked = sceneName;
}
