using UnityEngine;

public class GameManager : SingletonMonoBehaviour<GameManager>
{
    /// <summary>
    /// Revive after a rewarded video: both characters live again and play goes on.
    /// </summary>
    public void YesHoiSinhAds()
    {
        IceController.Instance.Die = false;
        FireController.Instance.Die = false;
        UIManager.Instance.ShowDefaultPage();
    }

    /// <summary>
    /// Wins the level: opens the next one, counts the win for the daily quests and shows the
    /// victory page.
    /// </summary>
    public void pVic()
    {
        GameConfig.SetLevelUnLock(GameConfig.CurrentLevel);
        PlayerPrefs.SetInt("win", PlayerPrefs.GetInt("win") + 1);
        PlayerPrefs.Save();
        UIManager.Instance.ShowPage("VictoryPage");
    }
}
