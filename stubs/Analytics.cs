// Stand-ins for the TalkingData analytics and Bugly crash-report services: nothing is sent; each
// call is logged.
using UnityEngine;

public static class TalkingDataGA
{
    public static void OnStart(string appId, string channelId) { Debug.Log("TalkingData start " + appId + " " + channelId); }
    public static string GetDeviceId() { return System.Environment.MachineName; }
}

public class TDGAAccount
{
    public static TDGAAccount SetAccount(string accountId)
    {
        Debug.Log("TalkingData account " + accountId);
        return new TDGAAccount();
    }
}

public static class BuglyAgent
{
    public static void ConfigDebugMode(bool enable) { Debug.Log("Bugly debug " + enable); }
    public static void InitWithAppId(string appId) { Debug.Log("Bugly init " + appId); }
    public static void EnableExceptionHandler() { Debug.Log("Bugly exception handler"); }
}
