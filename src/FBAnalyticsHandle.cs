/*
 * Static helpers in which RateGame opens the store page for this build's application identifier
 * through the market scheme.
 */
using UnityEngine;

public class FBAnalyticsHandle
{
    public static void LogEventFirebase(string s1, string s2)
    {
        
    }

    public static void RateGame()
    {
        Application.OpenURL("market://details?id=" + Application.identifier);
    }
}
