// Stand-in for Unity's UnityEngine.SceneManagement: not Unity itself; the load is done by the
// stand-in player loop (Engine) at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
    }
}
