/*
 * Starts a camera exit transition and, once it ends, clears all event listeners and changes scene,
 * either through LoadingSceneManager with the page or directly through Unity's SceneManager after
 * storing the page in UIManager.pageOpen.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using GameTool;
using UnityEngine.SceneManagement;

public class SceneMgr
{
    /// <summary>
    /// Set to true when a scene change starts and back to false only inside the handler that runs
    /// after the exit transition ends.
    /// </summary>
    public static bool isLoading = false;
    
    public static void LoadScene(string scene, string page)
    {
        isLoading = true;
        ProCamera2DTransitionsFX.Instance.TransitionExit();
        ProCamera2DTransitionsFX.Instance.OnTransitionExitEnded += delegate ()
        {
            EventDispatcher.ClearAllListener();
            LoadingSceneManager.LoadScene(scene,page);
            isLoading = false;
        };
    }

    public static void LoadSceneWithLoading(string scene, string page)
    {
        isLoading = true;
        ProCamera2DTransitionsFX.Instance.TransitionExit();
        ProCamera2DTransitionsFX.Instance.OnTransitionExitEnded += delegate ()
        {
            EventDispatcher.ClearAllListener();
            UIManager.pageOpen = page;
            SceneManager.LoadScene(scene);
            isLoading = false;
        };
    }
}
