// Stand-in for the Unity engine: SceneManager, with only the member that the game's scripts call.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // At the end of the frame every scene object is destroyed and the host's builder runs.
        public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;
    }
}
