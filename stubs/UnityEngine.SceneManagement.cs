// A plain stand-in for Unity's UnityEngine.SceneManagement, not Unity itself: a scene asked for is
// built at the end of the frame by the builder that the host registered in Engine.scenes.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
        public static Scene GetActiveScene() => new Scene();
    }

    public struct Scene
    {
        public string name => Engine.scene;
        public GameObject[] GetRootGameObjects() => Engine.roots.ToArray();
    }
}
