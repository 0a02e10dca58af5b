/*
 * Drives one level button. Init sets the number, and Start shows the lock or the earned stars from
 * GameConfig progress. selectLV stores the chosen scene and level in GameConfig and opens
 * ReadyPage, unless the level is still locked.
 */
using GameTool;
using UnityEngine;
using UnityEngine.UI;

public class selectLevel : MonoBehaviour
{
    [SerializeField]
    private Button button;
    [SerializeField]
    private GameObject lockObj;
    [SerializeField]
    private GameObject starObj;
    [SerializeField]
    private Text lvText;

    [SerializeField]
    private GameObject star1;
    [SerializeField]
    private GameObject star2;
    [SerializeField]
    private GameObject star3;

    public int level;

    public void Init(int levelIndex)
    {
        level = levelIndex;
        lvText.text = level.ToString();
    }

    private void Awake()
    {
        // Level 1 starts locked here, but Start recomputes the lock from unlock progress.
        if (level == 1) {
            lockObj.SetActive(true);
        }
    }

    private void Start()
    {
        var levelUnlock = GameConfig.GetlevelUnlock();
        // With levelUnlock 5, level 6 is playable with no lock and no stars, level 7 is locked,
        // and levels up to 5 show stars.
        lockObj.SetActive(level > levelUnlock+1);
        starObj.SetActive(level < levelUnlock+1);
        int star = GameConfig.GetStarLevel(GetSceneName());
        star1.SetActive(star > 0);
        star2.SetActive(star > 1);
        star3.SetActive(star > 2);
    }
    public void selectLV()
    {
        var levelUnlock = GameConfig.GetlevelUnlock();
        SingletonMonoBehaviour<AudioManager>.Instance.Shot("Click");
        if (level > levelUnlock+1)
        {
            return;
        }
        else
        {
            GameConfig.CurrentScene = GetSceneName();
            GameConfig.CurrentLevel = level;
            GameConfig.CurrentLevelID = level;
            SingletonMonoBehaviour<UIManager>.Instance.ShowPage("ReadyPage");

        }
    }

    [ContextMenu("Update")]
    public void UpdateID()
    {
        lvText.text = level.ToString();
    }
    /// <summary>
    /// Levels 1–30 map to Forest1–30, 31–50 to Frozen1–20 and 51–70 to Desert1–20; anything above
    /// gives Home. For example, 45 gives "Frozen15".
    /// </summary>
    string GetSceneName()
    {
        if (level <= 30)
            return "Forest" + level;
        if (level <= 50)
            return "Frozen" + (level - 30);
        if (level <= 70)
            return "Desert" + (level - 50);
        return "Home";
    }
}
