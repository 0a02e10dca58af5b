using UnityEngine.SceneManagement;

public static class LoadingSceneManager
{
    /// <summary>
    /// Loads the scene, which opens on the given page.
    /// </summary>
    public static void LoadScene(string scene, string page)
    {
        UIManager.pageOpen = page;
        SceneManager.LoadScene(scene);
    }
}
