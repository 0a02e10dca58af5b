// Stand-in for Unity's scene loading: the named scene becomes the active one and every root object
// not kept by DontDestroyOnLoad is destroyed. No scene content is loaded; the host builds it.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static string active = "";

        public static Scene GetActiveScene() { return new Scene { name = active }; }

        public static void LoadScene(string sceneName)
        {
            Debug.Log("LoadScene " + sceneName);
            active = sceneName;
            foreach (var go in Host.objects.ToArray())
                if (go.transform.parent == null && !go.keepOnLoad && !go.asset) Object.Destroy(go);
        }
    }
}
