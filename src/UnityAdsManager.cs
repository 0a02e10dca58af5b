using System;

public class UnityAdsManager
{
    private Action<bool> _onFinish;

    public void Init(string id)
    {

    }

    public void ShowRewardedAd(Action<bool> onFinish = null)
    {

    }

    /// <summary>
    /// Always reports a video as ready, whether or not Init ran.
    /// </summary>
    public bool IsVideoAvailable()
    {
        return true;
    }
}
