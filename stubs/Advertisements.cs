// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service: no ad is shown. Once
// initialised, a rewarded video reports that it was watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId)
        {
            Debug.Log("Ads: initialize " + gameId);
            isInitialized = true;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Debug.Log("Ads: show " + placementId);
            showOptions.resultCallback?.Invoke(isInitialized ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
