/*
 * Connects the Unity game to Android-side ad code, analytics and crash reporting, and caps how
 * often video-ad rewards can be earned each day. Awake keeps one instance alive across scenes.
 * Start restores four daily reward counters from PlayerPrefs, starts analytics for some channels
 * and makes the per-channel setup calls on the Android activity. Game code sets videoState to
 * choose a reward and calls one of the show methods. The Java side then calls the public on*
 * callbacks by name, and onAdClick grants the reward only when the callback payload and videoState
 * both match a branch for the current channel. Most methods branch on the channel string, and the
 * cached activity reference ao is shared by Start, the show methods and the toast code in
 * onAdClick.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

public class SDKManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake to run; later Awake calls check it to decide whether their object is
    /// a duplicate.
    /// </summary>
    private static SDKManager instance;
   
    public const string DataFreeSkipTimes = "DataFreeSkipTimes";
    [HideInInspector]
    public DateTime today;
    [HideInInspector]
    public DateTime FreeSkipTimesDay;
    [HideInInspector]
    public int FreeSkipTimes;
    [HideInInspector]
    public DateTime FreeFireTimesDay;
    [HideInInspector]
    public int FreeFireTimes;
    [HideInInspector]
    public DateTime FreeIceTimesDay;
    [HideInInspector]
    public int FreeIceTimes;
    [HideInInspector]
    public DateTime FreeCoinTimesDay;
    [HideInInspector]
    public int FreeCoinTimes;

    /// <summary>
    /// Holds the UnityPlayer Java class only while a using block is open, and each of those blocks
    /// disposes it on exit. The activity reference taken from it lives on in ao.
    /// </summary>
    private AndroidJavaClass ac;
    /// <summary>
    /// Current Android activity. Start and each Show method refresh it. onAdClick posts its toasts
    /// through it, so it must already be set when a reward callback arrives. On non-Android
    /// platforms nothing assigns it.
    /// </summary>
    private AndroidJavaObject ao;
    /// <summary>
    /// Analytics account bound to the device id in Start, for the channels that start analytics.
    /// </summary>
    private TDGAAccount account;
    /// <summary>
    /// Distribution channel, compared case-sensitively against uppercase literals throughout the
    /// class. Because it is a public serialized field, a value set on the scene object replaces
    /// this default before Start reads it.
    /// </summary>
    public string channel = "VIVO";
    /// <summary>
    /// Selects which reward the next matching onAdClick grants, from "1" to "6"; "0" means no
    /// reward is pending. Other code sets it before showing a video. onAdClose, onAdFailed and
    /// every matching onAdClick branch put it back to "0".
    /// </summary>
    public string videoState = "0";

    private SDKManager()
    {
    }

    /// <summary>
    /// Returns the object registered by Awake when one exists. The construction branch runs only if
    /// no SDKManager has woken yet.
    /// </summary>
    public static SDKManager GetInstance()
    {
        if (instance == null)
        {
            instance = new SDKManager();
        }

        return instance;
    }

    private void Awake()
    {
        // A fixed GameObject name lets Java code address callbacks such as onAdClick to this
        // object by name, whatever the scene called it.
        name = "SDKManager";
        // Unity's bool conversion is false for a destroyed object. So if the registered instance
        // has been destroyed, the next SDKManager to wake registers itself instead of deleting
        // itself.
        if (instance)
        {
            // A duplicate that comes in with a reloaded scene is removed at once, before its Start
            // can run. The counters and SDK setup are therefore not run a second time.
            DestroyImmediate(gameObject);
        }
        else
        {
            // Keeps the counters, videoState and the cached activity alive across scene loads.
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
    }

    void Start()
    {
        // Must be set before the day checks below, because every one of them compares against this
        // value.
        today = System.DateTime.Now;
        Debug.Log("当前today为：" + today);
        // A first launch, or a day written under another device language that no longer parses,
        // reads as DateTime.MinValue. That never matches today, and the counter resets to 0.
        DateTime.TryParse(PlayerPrefs.GetString("FreeSkipTimesDay", DateTime.MinValue.ToString()), out FreeSkipTimesDay);
        // A missing key reads as 0, so a first launch starts with no skips used.
        FreeSkipTimes = PlayerPrefs.GetInt("FreeSkipTimes", 0);
        // If the stored day is a different date from today, only the counter is zeroed and saved;
        // the day key keeps its old text until the next grant restamps it. Example: two skips
        // stored on an earlier date load as 2, the dates differ, and the session starts at 0.
        if (!IsOneDay(FreeSkipTimesDay, today))//如果今天不是日期对比昨天
        {
            Debug.Log("今天还没有跳过关卡,所以设置FreeSkipTimes为0");
            FreeSkipTimes = 0;
            PlayerPrefs.SetInt("FreeSkipTimes", FreeSkipTimes);

        }
        // The fire counter is restored and reset the same way, with its own keys.
        DateTime.TryParse(PlayerPrefs.GetString("FreeFireTimesDay", DateTime.MinValue.ToString()), out FreeFireTimesDay);
        FreeFireTimes = PlayerPrefs.GetInt("FreeFireTimes", 0);
        if (!IsOneDay(FreeFireTimesDay, today))//如果今天不是日期对比昨天
        {
            Debug.Log("今天还没有免费获取火精灵,所以设置FreeFireTimes为0");
            FreeFireTimes = 0;
            PlayerPrefs.SetInt("FreeFireTimes", FreeFireTimes);

        }

        // The ice counter is restored with the same pattern.
        DateTime.TryParse(PlayerPrefs.GetString("FreeIceTimesDay", DateTime.MinValue.ToString()), out FreeIceTimesDay);
        FreeIceTimes = PlayerPrefs.GetInt("FreeIceTimes", 0);
        if (!IsOneDay(FreeIceTimesDay, today))//如果今天不是日期对比昨天
        {
            Debug.Log("今天还没有免费获取冰精灵,所以设置FreeIceTimes为0");
            FreeIceTimes = 0;
            PlayerPrefs.SetInt("FreeIceTimes", FreeIceTimes);

        }

        // The coin counter is restored with the same pattern; the two log lines below print its
        // loaded values.
        DateTime.TryParse(PlayerPrefs.GetString("FreeCoinTimesDay", DateTime.MinValue.ToString()), out FreeCoinTimesDay);
        FreeCoinTimes = PlayerPrefs.GetInt("FreeCoinTimes", 0);
        Debug.Log("当前FreeIceTimesDay为：" + FreeCoinTimesDay);
        Debug.Log("当前FreeIceTimes为："+ FreeCoinTimes);
        if (!IsOneDay(FreeCoinTimesDay, today))//如果今天不是日期对比昨天
        {
            Debug.Log("今天还没有免费获取金币二十次,FreeCoinTimes");
            FreeCoinTimes = 0;
            PlayerPrefs.SetInt("FreeCoinTimes", FreeCoinTimes);

        }
        Debug.Log("当前渠道为："+ channel);

        // Only the MI, TAPTAP and OTHER channels start analytics and crash reporting here. Other
        // channel values skip straight to the Android setup below.
        if (channel == "MI")
        {
            Debug.Log("MI");
            TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", "MI");
            // Binds the analytics account to the device id that the analytics SDK reports, and
            // keeps the result in account.
            account = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
            BuglyAgent.ConfigDebugMode(false);
            BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
            BuglyAgent.EnableExceptionHandler();
        }
        else if (channel == "TAPTAP")
        {
            // TAPTAP reports to analytics under the label "HYKB", and so does OTHER. Only MI
            // passes its own name.
            TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", "HYKB");
            account = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
            BuglyAgent.ConfigDebugMode(false);
            BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
            BuglyAgent.EnableExceptionHandler();
        }
        else if (channel == "OTHER")
        {
            Debug.Log("OTHER");
            TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", "HYKB");
            account = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId());
            BuglyAgent.ConfigDebugMode(false);
            BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
            BuglyAgent.EnableExceptionHandler();
        }

        // The Java calls work only on Android. In the editor or on other platforms, neither ac nor
        // ao is assigned here.
        if (Application.platform == RuntimePlatform.Android)
        {
            // This assigns the field ac, which the using statement disposes when the block ends.
            // The activity reference pulled into ao is a separate object and stays usable
            // afterwards.
            using (ac = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                ao = ac.GetStatic<AndroidJavaObject>("currentActivity");

                // Each channel makes its own setup calls on the activity. The method names must
                // exist on the Java side, or the call fails at run time.
                if (channel == "OPPO")
                {
                    Debug.Log("OPPO初始化广告ID");
                    // The OPPO channel registers six slots through UInitInterstitialAd and then
                    // four through UInitReward. Each call passes its id strings, an int and a
                    // limit of 2 unchanged to the Java method.
                    InitializeAds("UInitInterstitialAd", ao, "55699", "840", 10840, 2);
                    InitializeAds("UInitInterstitialAd", ao, "55700", "841", 10841, 2);
                    InitializeAds("UInitInterstitialAd", ao, "55697", "838", 10838, 2);
                    InitializeAds("UInitInterstitialAd", ao, "55698", "839", 10839, 2);
                    InitializeAds("UInitInterstitialAd", ao, "55702", "843", 10843, 2);
                    InitializeAds("UInitInterstitialAd", ao, "55701", "842", 10842, 2);
                    InitializeAds("UInitReward", ao, "55706", "847", 10847, 2);
                    InitializeAds("UInitReward", ao, "55705", "846", 10846, 2);
                    InitializeAds("UInitReward", ao, "55703", "844", 10844, 2);
                    InitializeAds("UInitReward", ao, "55704", "845", 10845, 2);
                    
                }
                else if (channel == "VIVO")
                {
                    Debug.Log("VIVO初始化广告ID");
                }
                else if(channel == "TAPTAP" || channel == "HYKB")
                {
                    Debug.Log("TAPTAP ||  HYKB 开始加载广告");
                    // Pairs with ShowV3RewardVideoAD, which later calls showGDTRewardVideo on the
                    // same activity.
                    ao.Call("loadGDTRewardVideo");
                }
                else if(channel == "MI")
                {
                    Debug.Log("MI 开始加载广告");
                    // Pairs with ShowMIInterAD and ShowMIRewardVideoAD, which later call
                    // ShowInterAD and ShowVideoAD.
                    ao.Call("InitInterAD");
                    ao.Call("InitVideoAD");
                }
                else if (channel == "HUAWEI")
                {
                    Debug.Log("HUAWEI初始化广告ID");
                }
                else 
                {
                    Debug.Log("OTHER");
                }
            }


        }
    }

    void Update()
    {
        // Unity maps the Android back button to KeyCode.Escape. Only OPPO and VIVO act on it;
        // every other channel ignores the key.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (channel == "OPPO")
            {
                Debug.Log("OPPO退出");
                Quit_Unity();
            }
            else if (channel == "VIVO")
            {
                Debug.Log("VIVO退出");
                Quit_Unity();
            }

        }
    }


    /// <summary>
    /// Passes the activity twice: once as the call target and once as the first argument, followed
    /// by the slot settings unchanged. Method must name a Java method whose parameters accept this
    /// sequence of types, or the call fails at run time.
    /// </summary>
    void InitializeAds(string Method, AndroidJavaObject ao, string adId, string openId, int gravity, int limit)
    {
        ao.Call(Method, ao, adId, openId, gravity, limit);
    }

    public void showAd(int ID = 0)
    {
        // This local channel comes from the Java side and hides the field of the same name within
        // this method; its cases are lowercase. It reads the ao field, so Start or a Show method
        // must already have set it.
        string channel = ao.Call<string>("getChannel");    //小米  OPPO  VIVO  4399

        switch (channel)
        {
            case "oppo":
                {

                    break;
                }
            case "vivo":
                {
                    break;
                }
            case "4399":
                {
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// Type selects the action. 1 shows the banner and 2 closes it, 3 and 4 show interstitials, and
    /// 5 shows a rewarded video; any other value does nothing. ID is forwarded unchanged.
    /// </summary>
    public void AdShowRequest_Unity(ushort Type, int ID)
    {
        Debug.Log("ShowType======>>>>>>" + Type);
        if (Application.platform == RuntimePlatform.Android)
        {
            // Fetches a fresh local activity reference instead of using the fields. This path
            // therefore works even when ao was never cached.
            using (AndroidJavaClass ac = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                AndroidJavaObject ao = ac.GetStatic<AndroidJavaObject>("currentActivity");
                if (ao != null)
                {
                    if (Type == 1)
                    {
                        ao.Call("UShowBanner");
                    }
                    else if (Type == 2)
                    {
                        ao.Call("UCloseBanner");
                    }
                    else if (Type == 3)
                    {
                        // HUAWEI uses the two-argument UShowInterstitialAd2 with a fixed "v7"
                        // first argument. Other channels call UShowInterstitialAd with ID only.
                        if (channel == "HUAWEI")
                        {
                            Debug.Log("成功这里请求看广告 huawei");
                            ao.Call("UShowInterstitialAd2", "v7", ID);
                        }
                        else
                        {
                            Debug.Log("成功这里请求看广告 非huawei");
                            ao.Call("UShowInterstitialAd", ID);
                        }
                    }
                    else if (Type == 4)
                    {
                        // Type 4 calls the same Java method name as HUAWEI's type 3, but with ID
                        // as its only argument.
                        ao.Call("UShowInterstitialAd2", ID);
                    }
                    else if (Type == 5)
                    {
                        Debug.Log("执行激励视频：" + ID);
                        // No reward is granted here. onAdClick grants it later, when the Java side
                        // reports back and videoState matches a branch.
                        ao.Call("UShowReward", ID);
                    }
                }
            }
        }
    }

    public void Quit_Unity()
    {
        // On non-Android platforms this returns without quitting.
        if (Application.platform == RuntimePlatform.Android)
        {
            using (AndroidJavaClass ac = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                AndroidJavaObject ao = ac.GetStatic<AndroidJavaObject>("currentActivity");
                if (ao != null)
                {
                    if (channel == "VIVO")
                    {
                        // On VIVO the activity is asked first. A true result returns without
                        // quitting, so the game keeps running. A false result, or any other
                        // channel, goes on to UQuitGame.
                        bool isExit = ao.Call<bool>("UBackPressed", ao);
                        Debug.Log("这里是测试代码Quit_Unity中isExit的值为：" + isExit);

                        if (isExit)
                        {
                            return;
                        }

                    }
                    ao.Call("UQuitGame", ao);
                }
            }
        }
    }
    //OPPO
    public void onAdReady(object obj)
    {
        // The payload must be a string or null, because a different object type makes the cast
        // throw before the log runs.
        Debug.Log("这里是测试代码onAdReady" + (string)obj);
    }

    //OPPO
    public void onAdClose(object obj)
    {
        Debug.Log("这里是测试代码onAdClose");
        // Clearing the pending reward on close means a later onAdClick for the same slot finds "0"
        // and grants nothing.
        videoState = "0";
    }

    //OPPO
    public void onAdShow(object obj)
    {
        // Logging only; this callback does not change videoState.
        Debug.Log("这里是测试代码onAdShow" + (string)obj);
    }

    //OPPO
    public void onAdFailed(object obj)
    {
        Debug.Log("这里是测试代码onAdFailed" + (string)obj);
        // A failed ad clears the pending reward the same way a close does.
        videoState = "0";
    }

    /// <summary>
    /// Grants a rewarded-video payout when obj, the string reported by the Java side, and
    /// videoState together match a branch. Only the OPPO, MI and TAPTAP channels have branches,
    /// each with its own expected obj strings. A mismatch in either value, or any other channel,
    /// does nothing. The toasts use the ao field, so it must be set beforehand.
    /// </summary>
    public void onAdClick(object obj)
    {
        Debug.Log("这里是测试代码onAdClick" + (string)obj + ":::videoState为：" + videoState);
        if (channel == "OPPO")
        {
            // State 1 has no daily counter, so every matching callback grants it.
            if ((string)obj == "10846" && videoState == "1")
            {
                Debug.Log("这里是测试代码onAdClick显示吐司前：：：" + (string)obj + ":::展示了吐司");
                // Cleared before the payout, so a repeated callback finds "0" and cannot grant
                // twice.
                videoState = "0";
                // Android toasts must be created on the UI thread. runOnUiThread posts the lambda
                // there while this method goes straight on to the game-side reward call.
                AndroidJavaClass makeToast = new AndroidJavaClass("android.widget.Toast");
                ao.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    makeToast.CallStatic<AndroidJavaObject>("makeText", ao, "复活成功", makeToast.GetStatic<int>("LENGTH_SHORT")).Call("show");
                }));

                GameManager.Instance.YesHoiSinhAds();
            }
            else if ((string)obj == "10847" && videoState == "2")
            {
                Debug.Log("这里是测试代码onAdClick显示吐司前：：：" + (string)obj + ":::展示了吐司");
                videoState = "0";
                // Level skips are capped at two per day. Trace: a count of 0 becomes 1 and grants;
                // 1 becomes 2 and grants; at 2, a callback on the same date shows the limit
                // message and returns. Each grant saves the new count and stamps today before the
                // toast runs.
                if (FreeSkipTimes == 0)
                {
                    FreeSkipTimes = 1;
                    Debug.Log("第一次跳过关卡");
                    PlayerPrefs.SetInt("FreeSkipTimes", FreeSkipTimes);
                    FreeSkipTimesDay = today;
                    PlayerPrefs.SetString("FreeSkipTimesDay", today.ToString());
                }
                else if (FreeSkipTimes == 1)
                {
                    FreeSkipTimes = 2;
                    Debug.Log("第二次跳过关卡");
                    PlayerPrefs.SetInt("FreeSkipTimes", FreeSkipTimes);
                    FreeSkipTimesDay = today;
                    PlayerPrefs.SetString("FreeSkipTimesDay", today.ToString());
                }
                else if (FreeSkipTimes == 2)
                {
                    // At the cap, a stored day that differs from today zeroes the counter and
                    // returns without a skip. The following callback then starts again from 0.
                    if (!IsOneDay(FreeSkipTimesDay, today))//如果今天不是日期对比昨天
                    {
                        Debug.Log("今天还没有跳过关卡,今天还没有跳过关卡今天还没有跳过关卡今天还没有跳过关卡");
                        FreeSkipTimesDay = today;
                        FreeSkipTimes = 0;
                        PlayerPrefs.SetInt("FreeSkipTimes", FreeSkipTimes);
                        PlayerPrefs.SetString("FreeSkipTimesDay", today.ToString());
                        return;

                    }
                    else
                    {
                        // Limit reached: the message is shown, and neither the toast nor pVic
                        // runs.
                        ToastMgr.Instance.Show("今天跳过关卡次数已达上限", null);
                        return;
                    }
                }
                // Reached from the first two branches, or from a stored count above 2. A count
                // above 2 matches no branch and is granted without changing the counter.
                AndroidJavaClass makeToast = new AndroidJavaClass("android.widget.Toast");
                ao.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    makeToast.CallStatic<AndroidJavaObject>("makeText", ao, "跳过关卡成功", makeToast.GetStatic<int>("LENGTH_SHORT")).Call("show");
                }));

                GameManager.Instance.pVic();
            }
            else if ((string)obj == "10845" && videoState == "3")
            {
                Debug.Log("这里是测试代码onAdClick显示吐司前：：：" + (string)obj + ":::展示了吐司");
                videoState = "0";
                AndroidJavaClass makeToast = new AndroidJavaClass("android.widget.Toast");
                ao.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    makeToast.CallStatic<AndroidJavaObject>("makeText", ao, "获得 1 点体力", makeToast.GetStatic<int>("LENGTH_SHORT")).Call("show");
                }));

                ShopInGame.Instance.OnGetStamina();
            }
            else if ((string)obj == "10846" && videoState == "4")
            {
                Debug.Log("这里是测试代码onAdClick显示吐司前：：：" + (string)obj + ":::展示了吐司");
                videoState = "0";
                // Fire rewards are capped at three per day: counts 0, 1 and 2 each advance and
                // grant, and 3 checks the day. Example: a fourth matching callback on the same
                // date reaches the limit message.
                if (FreeFireTimes == 0)
                {
                    FreeFireTimes = 1;
                    Debug.Log("第一次免费获取火精灵");
                    PlayerPrefs.SetInt("FreeFireTimes", FreeFireTimes);
                    FreeFireTimesDay = today;
                    PlayerPrefs.SetString("FreeFireTimesDay", today.ToString());
                }
                else if (FreeFireTimes == 1)
                {
                    FreeFireTimes = 2;
                    Debug.Log("第二次免费获取火精灵");
                    PlayerPrefs.SetInt("FreeFireTimes", FreeFireTimes);
                    FreeFireTimesDay = today;
                    PlayerPrefs.SetString("FreeFireTimesDay", today.ToString());
                }
                else if (FreeFireTimes == 2)
                {
                    FreeFireTimes = 3;
                    Debug.Log("第三次免费获取火精灵");
                    PlayerPrefs.SetInt("FreeFireTimes", FreeFireTimes);
                    FreeFireTimesDay = today;
                    PlayerPrefs.SetString("FreeFireTimesDay", today.ToString());
                }
                else if (FreeFireTimes == 3)
                {
                    // At the cap, a different stored date resets the counter to 0 and returns
                    // without a reward.
                    if (!IsOneDay(FreeFireTimesDay, today))//如果今天不是日期对比昨天
                    {
                        Debug.Log("今天还没有免费获取火精灵今天还没有免费获取火精灵今天还没有免费获取火精灵今天还没有免费获取火精灵");
                        FreeFireTimesDay = today;
                        FreeFireTimes = 0;
                        PlayerPrefs.SetInt("FreeFireTimes", FreeFireTimes);
                        PlayerPrefs.SetString("FreeFireTimesDay", today.ToString());
                        return;

                    }
                    else
                    {
                        ToastMgr.Instance.Show("今天免费获取次数已达上限", null);
                        return;
                    }
                }
                // Reached after an advance, or from a stored count above 3, which is granted
                // without counting.
                AndroidJavaClass makeToast = new AndroidJavaClass("android.widget.Toast");
                ao.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    makeToast.CallStatic<AndroidJavaObject>("makeText", ao, "获得火精灵", makeToast.GetStatic<int>("LENGTH_SHORT")).Call("show");
                }));

                ShopInGame.Instance.GetPetFADAward();
            }
            else if ((string)obj == "10846" && videoState == "5")
            {
                Debug.Log("这里是测试代码onAdClick显示吐司前：：：" + (string)obj + ":::展示了吐司");
                videoState = "0";
                // Ice rewards follow the same three-per-day sequence as fire, using the ice keys.
                if (FreeIceTimes == 0)
                {
                    FreeIceTimes = 1;
                    Debug.Log("第一次免费获取冰精灵");
                    PlayerPrefs.SetInt("FreeIceTimes", FreeIceTimes);
                    FreeIceTimesDay = today;
                    PlayerPrefs.SetString("FreeIceTimesDay", today.ToString());
                }
                else if (FreeIceTimes == 1)
                {
                    FreeIceTimes = 2;
                    Debug.Log("第二次免费获取冰精灵");
                    PlayerPrefs.SetInt("FreeIceTimes", FreeIceTimes);
                    FreeIceTimesDay = today;
                    PlayerPrefs.SetString("FreeIceTimesDay", today.ToString());
                }
                else if (FreeIceTimes == 2)
                {
                    FreeIceTimes = 3;
                    Debug.Log("第三次免费获取冰精灵");
                    PlayerPrefs.SetInt("FreeIceTimes", FreeIceTimes);
                    FreeIceTimesDay = today;
                    PlayerPrefs.SetString("FreeIceTimesDay", today.ToString());
                }
                else if (FreeIceTimes == 3)
                {
                    // At the cap, a different stored date resets the ice counter and returns
                    // without a reward.
                    if (!IsOneDay(FreeIceTimesDay, today))//如果今天不是日期对比昨天
                    {
                        Debug.Log("今天还没有免费获取冰精灵今天还没有免费获取冰精灵今天还没有免费获取冰精灵今天还没有免费获取冰精灵");
                        FreeIceTimesDay = today;
                        FreeIceTimes = 0;
                        PlayerPrefs.SetInt("FreeIceTimes", FreeIceTimes);
                        PlayerPrefs.SetString("FreeIceTimesDay", today.ToString());
                        return;

                    }
                    else
                    {
                        ToastMgr.Instance.Show("今天免费获取次数已达上限", null);
                        return;
                    }
                }
                // Reached after an advance, or from a count above 3, which is granted without
                // counting.
                AndroidJavaClass makeToast = new AndroidJavaClass("android.widget.Toast");
                ao.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    makeToast.CallStatic<AndroidJavaObject>("makeText", ao, "获得冰精灵", makeToast.GetStatic<int>("LENGTH_SHORT")).Call("show");
                }));

                ShopInGame.Instance.GetPetIADAward();
            }
            else if ((string)obj == "10844" && videoState == "6")
            {
                Debug.Log("这里是测试代码onAdClick显示吐司前：：：" + (string)obj + ":::展示了吐司");
                videoState = "0";
                // Coins allow twenty grants a day. Any count below 20 is incremented and granted;
                // exactly 20 checks the day; a count above 20 matches no branch and is granted
                // without counting. Example: 19 becomes 20 and grants, and the next same-day
                // callback reaches the limit message.
                if (FreeCoinTimes < 20)
                {
                    FreeCoinTimes += 1;
                    Debug.Log("第："+ FreeCoinTimes + "次获得金币奖励");
                    PlayerPrefs.SetInt("FreeCoinTimes", FreeCoinTimes);
                    FreeCoinTimesDay = today;
                    PlayerPrefs.SetString("FreeCoinTimesDay", today.ToString());
                }
                else if (FreeCoinTimes == 20)
                {
                    // At 20, a different stored date zeroes the coin counter and returns without
                    // coins.
                    if (!IsOneDay(FreeCoinTimesDay, today))//如果今天不是日期对比昨天
                    {
                        Debug.Log("今天还没有免费获取金币今天还没有免费获取金币今天还没有免费获取金币");
                        FreeCoinTimesDay = today;
                        FreeCoinTimes = 0;
                        PlayerPrefs.SetInt("FreeCoinTimes", FreeCoinTimes);
                        PlayerPrefs.SetString("FreeCoinTimesDay", today.ToString());
                        return;

                    }
                    else
                    {
                        ToastMgr.Instance.Show("今天免费获取次数已达上限", null);
                        return;
                    }
                }
                AndroidJavaClass makeToast = new AndroidJavaClass("android.widget.Toast");
                ao.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    makeToast.CallStatic<AndroidJavaObject>("makeText", ao, "获得免费金币", makeToast.GetStatic<int>("LENGTH_SHORT")).Call("show");
                }));
                

                // Runs only after an increment, or for a count above 20.
                ShopInGame.Instance.GetGold();
                
                
            }
            
        }
        else if (channel == "MI")
        {
            // MI reports every rewarded video with the single string "10000", so videoState alone
            // tells the rewards apart. The branches below repeat the OPPO ones, state by state.
            if ((string)obj == "10000" && videoState == "1")
            {
                Debug.Log("这里是测试代码onAdClick显示吐司前：：：" + (string)obj + ":::展示了吐司");
                videoState = "0";
                AndroidJavaClass makeToast = new AndroidJavaClass("android.widget.Toast");
                ao.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    makeToast.CallStatic<AndroidJavaObject>("makeText", ao, "复活成功", makeToast.GetStatic<int>("LENGTH_SHORT")).Call("show");
                }));

                GameManager.Instance.YesHoiSinhAds();
            }
            else if ((string)obj == "10000" && videoState == "2")
            {
                Debug.Log("这里是测试代码onAdClick显示吐司前：：：" + (string)obj + ":::展示了吐司");
                videoState = "0";
                // Same two-per-day skip sequence as the OPPO branch, sharing the same counter and
                // keys. Skips used under one channel therefore count under every channel.
                if (FreeSkipTimes == 0)
                {
                    FreeSkipTimes = 1;
                    Debug.Log("第一次跳过关卡");
                    PlayerPrefs.SetInt("FreeSkipTimes", FreeSkipTimes);
                    FreeSkipTimesDay = today;
                    PlayerPrefs.SetString("FreeSkipTimesDay", today.ToString());
                }
                else if (FreeSkipTimes == 1)
                {
                    FreeSkipTimes = 2;
                    Debug.Log("第二次跳过关卡");
                    PlayerPrefs.SetInt("FreeSkipTimes", FreeSkipTimes);
                    FreeSkipTimesDay = today;
                    PlayerPrefs.SetString("FreeSkipTimesDay", today.ToString());
                }
                else if (FreeSkipTimes == 2)
                {
                    // At the cap, a different stored date resets the counter and returns without
                    // skipping.
                    if (!IsOneDay(FreeSkipTimesDay, today))//如果今天不是日期对比昨天
                    {
                        Debug.Log("今天还没有跳过关卡,今天还没有跳过关卡今天还没有跳过关卡今天还没有跳过关卡");
                        FreeSkipTimesDay = today;
                        FreeSkipTimes = 0;
                        PlayerPrefs.SetInt("FreeSkipTimes", FreeSkipTimes);
                        PlayerPrefs.SetString("FreeSkipTimesDay", today.ToString());
                        return;

                    }
                    else
                    {
                        ToastMgr.Instance.Show("今天跳过关卡次数已达上限", null);
                        return;
                    }
                }
                AndroidJavaClass makeToast = new AndroidJavaClass("android.widget.Toast");
                ao.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    makeToast.CallStatic<AndroidJavaObject>("makeText", ao, "跳过关卡成功", makeToast.GetStatic<int>("LENGTH_SHORT")).Call("show");
                }));

                GameManager.Instance.pVic();
            }
            else if ((string)obj == "10000" && videoState == "3")
            {
                Debug.Log("这里是测试代码onAdClick显示吐司前：：：" + (string)obj + ":::展示了吐司");
                videoState = "0";
                AndroidJavaClass makeToast = new AndroidJavaClass("android.widget.Toast");
                ao.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    makeToast.CallStatic<AndroidJavaObject>("makeText", ao, "获得 1 点体力", makeToast.GetStatic<int>("LENGTH_SHORT")).Call("show");
                }));

                ShopInGame.Instance.OnGetStamina();
            }
            else if ((string)obj == "10000" && videoState == "4")
            {
                Debug.Log("这里是测试代码onAdClick显示吐司前：：：" + (string)obj + ":::展示了吐司");
                videoState = "0";
                // Same three-per-day fire sequence as the OPPO branch, on the shared fire counter.
                if (FreeFireTimes == 0)
                {
                    FreeFireTimes = 1;
                    Debug.Log("第一次免费获取火精灵");
                    PlayerPrefs.SetInt("FreeFireTimes", FreeFireTimes);
                    FreeFireTimesDay = today;
                    PlayerPrefs.SetString("FreeFireTimesDay", today.ToString());
                }
                else if (FreeFireTimes == 1)
                {
                    FreeFireTimes = 2;
                    Debug.Log("第二次免费获取火精灵");
                    PlayerPrefs.SetInt("FreeFireTimes", FreeFireTimes);
                    FreeFireTimesDay = today;
                    PlayerPrefs.SetString("FreeFireTimesDay", today.ToString());
                }
                else if (FreeFireTimes == 2)
                {
                    FreeFireTimes = 3;
                    Debug.Log("第三次免费获取火精灵");
                    PlayerPrefs.SetInt("FreeFireTimes", FreeFireTimes);
                    FreeFireTimesDay = today;
                    PlayerPrefs.SetString("FreeFireTimesDay", today.ToString());
                }
                else if (FreeFireTimes == 3)
                {
                    if (!IsOneDay(FreeFireTimesDay, today))//如果今天不是日期对比昨天
                    {
                        Debug.Log("今天还没有免费获取火精灵今天还没有免费获取火精灵今天还没有免费获取火精灵今天还没有免费获取火精灵");
                        FreeFireTimesDay = today;
                        FreeFireTimes = 0;
                        PlayerPrefs.SetInt("FreeFireTimes", FreeFireTimes);
                        PlayerPrefs.SetString("FreeFireTimesDay", today.ToString());
                        return;

                    }
                    else
                    {
                        ToastMgr.Instance.Show("今天免费获取次数已达上限", null);
                        return;
                    }
                }
                AndroidJavaClass makeToast = new AndroidJavaClass("android.widget.Toast");
                ao.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    makeToast.CallStatic<AndroidJavaObject>("makeText", ao, "获得火精灵", makeToast.GetStatic<int>("LENGTH_SHORT")).Call("show");
                }));

                ShopInGame.Instance.GetPetFADAward();
            }
            else if ((string)obj == "10000" && videoState == "5")
            {
                Debug.Log("这里是测试代码onAdClick显示吐司前：：：" + (string)obj + ":::展示了吐司");
                videoState = "0";
                // Same three-per-day ice sequence, on the shared ice counter.
                if (FreeIceTimes == 0)
                {
                    FreeIceTimes = 1;
                    Debug.Log("第一次免费获取冰精灵");
                    PlayerPrefs.SetInt("FreeIceTimes", FreeIceTimes);
                    FreeIceTimesDay = today;
                    PlayerPrefs.SetString("FreeIceTimesDay", today.ToString());
                }
                else if (FreeIceTimes == 1)
                {
                    FreeIceTimes = 2;
                    Debug.Log("第二次免费获取冰精灵");
                    PlayerPrefs.SetInt("FreeIceTimes", FreeIceTimes);
                    FreeIceTimesDay = today;
                    PlayerPrefs.SetString("FreeIceTimesDay", today.ToString());
                }
                else if (FreeIceTimes == 2)
                {
                    FreeIceTimes = 3;
                    Debug.Log("第三次免费获取冰精灵");
                    PlayerPrefs.SetInt("FreeIceTimes", FreeIceTimes);
                    FreeIceTimesDay = today;
                    PlayerPrefs.SetString("FreeIceTimesDay", today.ToString());
                }
                else if (FreeIceTimes == 3)
                {
                    if (!IsOneDay(FreeIceTimesDay, today))//如果今天不是日期对比昨天
                    {
                        Debug.Log("今天还没有免费获取冰精灵今天还没有免费获取冰精灵今天还没有免费获取冰精灵今天还没有免费获取冰精灵");
                        FreeIceTimesDay = today;
                        FreeIceTimes = 0;
                        PlayerPrefs.SetInt("FreeIceTimes", FreeIceTimes);
                        PlayerPrefs.SetString("FreeIceTimesDay", today.ToString());
                        return;

                    }
                    else
                    {
                        ToastMgr.Instance.Show("今天免费获取次数已达上限", null);
                        return;
                    }
                }
                AndroidJavaClass makeToast = new AndroidJavaClass("android.widget.Toast");
                ao.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    makeToast.CallStatic<AndroidJavaObject>("makeText", ao, "获得冰精灵", makeToast.GetStatic<int>("LENGTH_SHORT")).Call("show");
                }));

                ShopInGame.Instance.GetPetIADAward();
            }
            else if ((string)obj == "10000" && videoState == "6")
            {
                Debug.Log("这里是测试代码onAdClick显示吐司前：：：" + (string)obj + ":::展示了吐司");
                videoState = "0";
                // Same twenty-per-day coin sequence, on the shared coin counter.
                if (FreeCoinTimes < 20)
                {
                    FreeCoinTimes += 1;
                    Debug.Log("第：" + FreeCoinTimes + "次获得金币奖励");
                    PlayerPrefs.SetInt("FreeCoinTimes", FreeCoinTimes);
                    FreeCoinTimesDay = today;
                    PlayerPrefs.SetString("FreeCoinTimesDay", today.ToString());
                }
                else if (FreeCoinTimes == 20)
                {
                    if (!IsOneDay(FreeCoinTimesDay, today))//如果今天不是日期对比昨天
                    {
                        Debug.Log("今天还没有免费获取金币今天还没有免费获取金币今天还没有免费获取金币");
                        FreeCoinTimesDay = today;
                        FreeCoinTimes = 0;
                        PlayerPrefs.SetInt("FreeCoinTimes", FreeCoinTimes);
                        PlayerPrefs.SetString("FreeCoinTimesDay", today.ToString());
                        return;

                    }
                    else
                    {
                        ToastMgr.Instance.Show("今天免费获取次数已达上限", null);
                        return;
                    }
                }
                AndroidJavaClass makeToast = new AndroidJavaClass("android.widget.Toast");
                ao.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    makeToast.CallStatic<AndroidJavaObject>("makeText", ao, "获得免费金币", makeToast.GetStatic<int>("LENGTH_SHORT")).Call("show");
                }));
                ShopInGame.Instance.GetGold();

            }




        }
        //TAPTAP
        else if (channel == "TAPTAP")
        {
            // TAPTAP reports every rewarded video with the single string "10080", so videoState
            // again selects the reward. The branches match the MI ones.
            if ((string)obj == "10080" && videoState == "1")
            {
                Debug.Log("这里是测试代码onAdClick显示吐司前：：：" + (string)obj + ":::展示了吐司");
                videoState = "0";
                AndroidJavaClass makeToast = new AndroidJavaClass("android.widget.Toast");
                ao.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    makeToast.CallStatic<AndroidJavaObject>("makeText", ao, "复活成功", makeToast.GetStatic<int>("LENGTH_SHORT")).Call("show");
                }));

                GameManager.Instance.YesHoiSinhAds();
            }
            else if ((string)obj == "10080" && videoState == "2")
            {
                Debug.Log("这里是测试代码onAdClick显示吐司前：：：" + (string)obj + ":::展示了吐司");
                videoState = "0";
                // Two-per-day skip sequence on the shared skip counter.
                if (FreeSkipTimes == 0)
                {
                    FreeSkipTimes = 1;
                    Debug.Log("第一次跳过关卡");
                    PlayerPrefs.SetInt("FreeSkipTimes", FreeSkipTimes);
                    FreeSkipTimesDay = today;
                    PlayerPrefs.SetString("FreeSkipTimesDay", today.ToString());
                }
                else if (FreeSkipTimes == 1)
                {
                    FreeSkipTimes = 2;
                    Debug.Log("第二次跳过关卡");
                    PlayerPrefs.SetInt("FreeSkipTimes", FreeSkipTimes);
                    FreeSkipTimesDay = today;
                    PlayerPrefs.SetString("FreeSkipTimesDay", today.ToString());
                }
                else if (FreeSkipTimes == 2)
                {
                    if (!IsOneDay(FreeSkipTimesDay, today))//如果今天不是日期对比昨天
                    {
                        Debug.Log("今天还没有跳过关卡,今天还没有跳过关卡今天还没有跳过关卡今天还没有跳过关卡");
                        FreeSkipTimesDay = today;
                        FreeSkipTimes = 0;
                        PlayerPrefs.SetInt("FreeSkipTimes", FreeSkipTimes);
                        PlayerPrefs.SetString("FreeSkipTimesDay", today.ToString());
                        return;

                    }
                    else
                    {
                        ToastMgr.Instance.Show("今天跳过关卡次数已达上限", null);
                        return;
                    }
                }
                AndroidJavaClass makeToast = new AndroidJavaClass("android.widget.Toast");
                ao.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    makeToast.CallStatic<AndroidJavaObject>("makeText", ao, "跳过关卡成功", makeToast.GetStatic<int>("LENGTH_SHORT")).Call("show");
                }));

                GameManager.Instance.pVic();
            }
            else if ((string)obj == "10080" && videoState == "3")
            {
                Debug.Log("这里是测试代码onAdClick显示吐司前：：：" + (string)obj + ":::展示了吐司");
                videoState = "0";
                AndroidJavaClass makeToast = new AndroidJavaClass("android.widget.Toast");
                ao.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    makeToast.CallStatic<AndroidJavaObject>("makeText", ao, "获得 1 点体力", makeToast.GetStatic<int>("LENGTH_SHORT")).Call("show");
                }));

                ShopInGame.Instance.OnGetStamina();
            }
            else if ((string)obj == "10080" && videoState == "4")
            {
                Debug.Log("这里是测试代码onAdClick显示吐司前：：：" + (string)obj + ":::展示了吐司");
                videoState = "0";
                // Three-per-day fire sequence on the shared fire counter.
                if (FreeFireTimes == 0)
                {
                    FreeFireTimes = 1;
                    Debug.Log("第一次免费获取火精灵");
                    PlayerPrefs.SetInt("FreeFireTimes", FreeFireTimes);
                    FreeFireTimesDay = today;
                    PlayerPrefs.SetString("FreeFireTimesDay", today.ToString());
                }
                else if (FreeFireTimes == 1)
                {
                    FreeFireTimes = 2;
                    Debug.Log("第二次免费获取火精灵");
                    PlayerPrefs.SetInt("FreeFireTimes", FreeFireTimes);
                    FreeFireTimesDay = today;
                    PlayerPrefs.SetString("FreeFireTimesDay", today.ToString());
                }
                else if (FreeFireTimes == 2)
                {
                    FreeFireTimes = 3;
                    Debug.Log("第三次免费获取火精灵");
                    PlayerPrefs.SetInt("FreeFireTimes", FreeFireTimes);
                    FreeFireTimesDay = today;
                    PlayerPrefs.SetString("FreeFireTimesDay", today.ToString());
                }
                else if (FreeFireTimes == 3)
                {
                    if (!IsOneDay(FreeFireTimesDay, today))//如果今天不是日期对比昨天
                    {
                        Debug.Log("今天还没有免费获取火精灵今天还没有免费获取火精灵今天还没有免费获取火精灵今天还没有免费获取火精灵");
                        FreeFireTimesDay = today;
                        FreeFireTimes = 0;
                        PlayerPrefs.SetInt("FreeFireTimes", FreeFireTimes);
                        PlayerPrefs.SetString("FreeFireTimesDay", today.ToString());
                        return;

                    }
                    else
                    {
                        ToastMgr.Instance.Show("今天免费获取次数已达上限", null);
                        return;
                    }
                }
                AndroidJavaClass makeToast = new AndroidJavaClass("android.widget.Toast");
                ao.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    makeToast.CallStatic<AndroidJavaObject>("makeText", ao, "获得火精灵", makeToast.GetStatic<int>("LENGTH_SHORT")).Call("show");
                }));

                ShopInGame.Instance.GetPetFADAward();
            }
            else if ((string)obj == "10080" && videoState == "5")
            {
                Debug.Log("这里是测试代码onAdClick显示吐司前：：：" + (string)obj + ":::展示了吐司");
                videoState = "0";
                // Three-per-day ice sequence on the shared ice counter.
                if (FreeIceTimes == 0)
                {
                    FreeIceTimes = 1;
                    Debug.Log("第一次免费获取冰精灵");
                    PlayerPrefs.SetInt("FreeIceTimes", FreeIceTimes);
                    FreeIceTimesDay = today;
                    PlayerPrefs.SetString("FreeIceTimesDay", today.ToString());
                }
                else if (FreeIceTimes == 1)
                {
                    FreeIceTimes = 2;
                    Debug.Log("第二次免费获取冰精灵");
                    PlayerPrefs.SetInt("FreeIceTimes", FreeIceTimes);
                    FreeIceTimesDay = today;
                    PlayerPrefs.SetString("FreeIceTimesDay", today.ToString());
                }
                else if (FreeIceTimes == 2)
                {
                    FreeIceTimes = 3;
                    Debug.Log("第三次免费获取冰精灵");
                    PlayerPrefs.SetInt("FreeIceTimes", FreeIceTimes);
                    FreeIceTimesDay = today;
                    PlayerPrefs.SetString("FreeIceTimesDay", today.ToString());
                }
                else if (FreeIceTimes == 3)
                {
                    if (!IsOneDay(FreeIceTimesDay, today))//如果今天不是日期对比昨天
                    {
                        Debug.Log("今天还没有免费获取冰精灵今天还没有免费获取冰精灵今天还没有免费获取冰精灵今天还没有免费获取冰精灵");
                        FreeIceTimesDay = today;
                        FreeIceTimes = 0;
                        PlayerPrefs.SetInt("FreeIceTimes", FreeIceTimes);
                        PlayerPrefs.SetString("FreeIceTimesDay", today.ToString());
                        return;

                    }
                    else
                    {
                        ToastMgr.Instance.Show("今天免费获取次数已达上限", null);
                        return;
                    }
                }
                AndroidJavaClass makeToast = new AndroidJavaClass("android.widget.Toast");
                ao.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    makeToast.CallStatic<AndroidJavaObject>("makeText", ao, "获得冰精灵", makeToast.GetStatic<int>("LENGTH_SHORT")).Call("show");
                }));

                ShopInGame.Instance.GetPetIADAward();
            }
            else if ((string)obj == "10080" && videoState == "6")
            {
                Debug.Log("这里是测试代码onAdClick显示吐司前：：：" + (string)obj + ":::展示了吐司");
                videoState = "0";
                // Twenty-per-day coin sequence on the shared coin counter.
                if (FreeCoinTimes < 20)
                {
                    FreeCoinTimes += 1;
                    Debug.Log("第：" + FreeCoinTimes + "次获得金币奖励");
                    PlayerPrefs.SetInt("FreeCoinTimes", FreeCoinTimes);
                    FreeCoinTimesDay = today;
                    PlayerPrefs.SetString("FreeCoinTimesDay", today.ToString());
                }
                else if (FreeCoinTimes == 20)
                {
                    if (!IsOneDay(FreeCoinTimesDay, today))//如果今天不是日期对比昨天
                    {
                        Debug.Log("今天还没有免费获取金币今天还没有免费获取金币今天还没有免费获取金币");
                        FreeCoinTimesDay = today;
                        FreeCoinTimes = 0;
                        PlayerPrefs.SetInt("FreeCoinTimes", FreeCoinTimes);
                        PlayerPrefs.SetString("FreeCoinTimesDay", today.ToString());
                        return;

                    }
                    else
                    {
                        ToastMgr.Instance.Show("今天免费获取次数已达上限", null);
                        return;
                    }
                }
                AndroidJavaClass makeToast = new AndroidJavaClass("android.widget.Toast");
                ao.Call("runOnUiThread", new AndroidJavaRunnable(() =>
                {
                    makeToast.CallStatic<AndroidJavaObject>("makeText", ao, "获得免费金币", makeToast.GetStatic<int>("LENGTH_SHORT")).Call("show");
                }));
                ShopInGame.Instance.GetGold();
            }


        }
    }

    public void onShowMsg(object obj)
    {
        // The payload must be a non-null string with at least one '_'. The log reads msgArray[1],
        // which throws when there is no underscore, and a null payload fails at Split.
        string msg = (string)obj;
        string[] msgArray = msg.Split('_');
        Debug.Log("这里是测试代码onShowMsg中的标志位为：" + msgArray[0] + "：然后msgArray的值为" + msgArray[1]);

        if (channel == "OPPO")
        {

        }
        else if (channel == "VIVO")
        {

        }
        else
        {
            // Channels other than OPPO and VIVO log the raw payload.
            Debug.Log("OTHERFAILED" + obj);
        }
    }


    public void ShowV3InterAD()
    {
        Debug.Log("当前关卡：" + GameConfig.CurrentLevel);
        // The interstitial is shown only from level 3 upward. Example: a CurrentLevel of 2 only
        // logs, while 3 calls showAD on Android.
        if (GameConfig.CurrentLevel > 2)
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                using (ac = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    // Refreshes the shared ao field, so later toasts in onAdClick use this
                    // activity reference.
                    ao = ac.GetStatic<AndroidJavaObject>("currentActivity");
                    ao.Call("showAD");
                }
            }
        }
    }

    /// <summary>
    /// Plays the video that Start prepared with loadGDTRewardVideo for TAPTAP and HYKB. There is no
    /// channel check here, so callers decide when it applies.
    /// </summary>
    public void ShowV3RewardVideoAD()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            using (ac = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                // Also refreshes the shared ao field for later onAdClick toasts.
                ao = ac.GetStatic<AndroidJavaObject>("currentActivity");
                ao.Call("showGDTRewardVideo");
            }
        }
    }

    /// <summary>
    /// The MI counterpart of ShowV3InterAD, without its level threshold. It pairs with InitInterAD
    /// called in Start.
    /// </summary>
    public void ShowMIInterAD()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            using (ac = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                ao = ac.GetStatic<AndroidJavaObject>("currentActivity");
                ao.Call("ShowInterAD");
            }
        }
    }

    /// <summary>
    /// Plays the MI rewarded video prepared by InitVideoAD in Start. The reward arrives through
    /// onAdClick with "10000".
    /// </summary>
    public void ShowMIRewardVideoAD()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            using (ac = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                ao = ac.GetStatic<AndroidJavaObject>("currentActivity");
                ao.Call("ShowVideoAD");
            }
        }
        
       
    }
    /// <summary>
    /// Compares calendar dates only, ignoring time of day and DateTimeKind. Example: 08:00 and
    /// 23:59 on the same date give true, while 23:59 and 00:01 of the next day differ in Day and
    /// give false. DateTime.MinValue, which Start reads for a missing or unparsable day, never
    /// equals a current date.
    /// </summary>
    public bool IsOneDay(DateTime time1, DateTime time2)
    {
        return time1.Year == time2.Year && time1.Month == time2.Month && time1.Day == time2.Day;
    }


} 
