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

    /// <summary>
    /// Revive press: asks for the revive video, which ends in YesHoiSinhAds.
    /// </summary>
    public void HoiSinhADOnClick()
    {
        RewardVideo("1", 10846, YesHoiSinhAds);
    }

    /// <summary>
    /// Skip press: asks for the level-skip video, which ends in pVic.
    /// </summary>
    public void SkipLevelADOnClick()
    {
        RewardVideo("2", 10847, pVic);
    }

    /// <summary>
    /// As ShopInGame.BuyPetFADOnClick: on MI, OPPO and TAPTAP videoState tags the video and
    /// SDKManager.onAdClick grants the reward when it ends; VIVO and other channels grant at once;
    /// HUAWEI does nothing.
    /// </summary>
    void RewardVideo(string videoState, int oppoId, System.Action grant)
    {
        var sdk = SDKManager.GetInstance();
        if (sdk.channel == "MI")
        {
            sdk.videoState = videoState;
            sdk.ShowMIRewardVideoAD();
        }
        else if (sdk.channel == "OPPO")
        {
            sdk.videoState = videoState;
            sdk.AdShowRequest_Unity(5, oppoId);
        }
        else if (sdk.channel == "TAPTAP")
        {
            sdk.videoState = videoState;
            sdk.ShowV3RewardVideoAD();
        }
        else if (sdk.channel != "HUAWEI")
        {
            grant();
        }
    }
}
