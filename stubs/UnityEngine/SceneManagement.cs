// Stand-in for Unity's scene manager, not Unity: loading a scene ends the current scene's objects
// and records the new scene's name. The host builds the new scene's objects.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene s_Active;

        public static void LoadScene(string sceneName)
        {
            PlayerLoop.EndScene();
            s_Active.name = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return s_Active;
        }
    }
}
