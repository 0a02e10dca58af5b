using ExaGames.Common.TimeBasedLifeSystem;
using UnityEngine;

/// <summary>
/// Home screen buttons that open the shop popup and the level select, and the ReadyPage's play
/// press that starts the chosen level.
/// </summary>
public class buttonStartGame : SingletonMonoBehaviour<buttonStartGame>
{
    public GameObject popShop;
    public GameObject popSelectLevel;
    [SerializeField]
    private LivesManager livesManager;

    public void Shop()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.Shot("Click");
        popShop.SetActive(true);
    }

    public void btnPlay()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.Shot("Click");
        popSelectLevel.SetActive(true);
    }

    /// <summary>
    /// Spends GameConfig.StaminaCost lives and loads the chosen level on its default page; without
    /// enough lives the out-of-stamina popup shows.
    /// </summary>
    public void PlayLevel()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.Shot("Click");
        if (livesManager.Lives < GameConfig.StaminaCost)
        {
            Stamina.Instance.popOutStamina.SetActive(true);
            return;
        }
        livesManager.ConsumeLives(GameConfig.StaminaCost);
        SceneMgr.LoadScene(GameConfig.CurrentScene, "");
    }
}
