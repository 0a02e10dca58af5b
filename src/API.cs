using UnityEngine;

/// <summary>
/// Ads settings for this app, and whether the player bought ad removal.
/// </summary>
public class API : SingletonMonoBehaviour<API>
{
    public AdsInfor ApiInfor = new AdsInfor();

    public static bool IsRemoveAds
    {
        get { return PlayerPrefs.GetInt("IsRemoveAds", 0) == 1; }
        set { PlayerPrefs.SetInt("IsRemoveAds", value ? 1 : 0); }
    }
}
