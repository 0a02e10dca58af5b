/*
 * Thin Unity Ads wrapper: Init passes the game ID to Advertisement.Initialize, ShowRewardedAd
 * reports true only for finished playback, and availability always reports true.
 */
using System;
using UnityEngine.Advertisements;

public class UnityAdsManager
{
    private Action<bool> _onFinish;

    public void Init(string id)
    {
        Advertisement.Initialize(id);
    }

    public void ShowRewardedAd(Action<bool> onFinish = null)
    {
        _onFinish = onFinish;
        Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = result => _onFinish?.Invoke(result == ShowResult.Finished) });
    }

    public bool IsVideoAvailable()
    {
        return true;
    }
}
