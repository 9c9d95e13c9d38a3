// Stand-in for Unity's scene manager (UnityEngine.SceneManagement), written for this project: not
// Unity's code. Scenes are built by the builders that the player registers with Host.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        // Loads at the end of the frame.
        public static void LoadScene(string _name) => Host.pendingScene = _name;

        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
    }
}
