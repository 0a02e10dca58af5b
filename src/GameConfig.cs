/*
 * Static player-progress store backed by PlayerPrefs, plus fixed tuning values for the shop,
 * rewards and stamina. Each property reads or writes its own key on every access, so values
 * persist between sessions without caching, and defaults apply when a key is absent. Writes to
 * Gold also add any positive gain into CollectGold, which dailyMission.resetQuest sets back to
 * zero.
 */
using UnityEngine;

public class GameConfig : MonoBehaviour
{
   public static int CurrentLevel
    {
        get { 
            return PlayerPrefs.GetInt("CurrentLevel", 1);  
        }
        set   {
            PlayerPrefs.SetInt("CurrentLevel",value);
        }
    }
    public static int CurrentLevelID
    {
        get { 
            return PlayerPrefs.GetInt("CurrentLevelID", 1);  
        }
        set   {
            PlayerPrefs.SetInt("CurrentLevelID",value);
        }
    }
    public static string CurrentScene
    {
        get { 
            return PlayerPrefs.GetString("CurrentScene", "Home");  
        }
        set   {
            PlayerPrefs.SetString("CurrentScene",value);
        }
    }
    
    public static float Gold
    {
        get { 
            // A negative stored value reads as 0, but the setter does not clamp.
            return Mathf.Max(0,PlayerPrefs.GetFloat("Gold", 0));  
        }
        set   {
            // The gain is measured against the clamped getter. With 100 stored, setting 150 adds
            // 50 to CollectGold, while setting 80 adds nothing, so spending never lowers the
            // running total.
            var gained = value - Gold;
            PlayerPrefs.SetFloat("Gold",value);
            if (gained > 0)
                CollectGold += gained;
        }
    }
    public static int PetF
    {
        get
        {
            // Defaults to 1 when unset, and the read never goes below 0.
            return Mathf.Max(0,PlayerPrefs.GetInt("PetF",1));
        }
        set 
        {
            PlayerPrefs.SetInt("PetF", value);
        }
    }
    public static int PetI
    {
        get
        {
            return Mathf.Max(0,PlayerPrefs.GetInt("PetI",1));
        }
        set 
        {
            PlayerPrefs.SetInt("PetI", value);
        }
    }
    public static bool HasPetF
    {
        get
        {
            // Stored as 1 for true and 0 for false; any other stored integer reads as false.
            return PlayerPrefs.GetInt("HasPetF", 0) == 1;
        }
        set { PlayerPrefs.SetInt("HasPetF",value? 1:0); }
    }

    public static bool HasPetI
    {
        get
        {
            return PlayerPrefs.GetInt("HasPetI", 0) == 1;
        }
        set { PlayerPrefs.SetInt("HasPetI",value? 1:0); }
    }
    
    public static float CollectGold
    {
        get
        {
            return PlayerPrefs.GetFloat("collectGold", 0);
        }
        set
        {
            PlayerPrefs.SetFloat("collectGold", value);
            
        }
        
    }
    
    
    public static int GetlevelUnlock()
    {
        return PlayerPrefs.GetInt("LevelUnlock", 0);
    }

    public static void SetLevelUnLock(int lvIndex)
    {
        // Only ever raises the unlocked index: with 5 unlocked, calling with 3 keeps 5.
        PlayerPrefs.SetInt("LevelUnlock", Mathf.Max(lvIndex, GetlevelUnlock()));
    }
    public static int GetStarLevel(string scene)
    {
        // The scene name itself is the key, and scenes never scored read 0 stars.
        return PlayerPrefs.GetInt(scene, 0);
    }
    public static void SetStarLevel(string scene, int star)
    {
        // Keeps the best result: earning 2 stars after a saved 3 leaves 3.
        var best = Mathf.Max(star, GetStarLevel(scene));
        Debug.Log(scene + "  "+ best);
        PlayerPrefs.SetInt(scene, best);
    }
    
    public static string[] IAPGOLD = new string[4]{"small_gold","medium_gold","high_gold","super_gold"};
    public static string[] IAPACK = new string[2] { "waterpack", "firepack" };
    public static string IAPREMOVEAD = "remove_ads";
    public static string InfiniteStamina = "infinitestamina";
    public static int[] DailyReward = new int[8]{100,150,170,220,300,400,450,600};
    public static int PricePet = 50;
    public static int StaminaTimeReward = 5;
    public static int StaminaAdReward = 1;
    public static int GoldAdReward = 25;
    public static int StaminaCost = 1;
    public static int StaminaReward = 1;
 
    public static int StaminaPrice = 50;
    public static int SkipPrice = 300;
    public static int StaminaMax = 10;
    public static int TimeReward = 5;
    public static bool isNextButton = false;

   
}
