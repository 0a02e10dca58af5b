/*
 * Runs the daily popup: a seven-day login bonus paid in gold from GameConfig.DailyReward, and a
 * mission tab built from quest states, points and box flags in PlayerPrefs. Bonus state is kept in
 * the PlayerPrefs keys lastDay (a UTC timestamp string) and DAYCOUNT (days claimed).
 * checkDailyBonus decides on start whether a claim is allowed, clam pays it and restamps lastDay,
 * and FixedUpdate shows the time left. Other buttons open shop tabs through buttonStartGame and
 * shopController.
 */
using System;
using GameTool;
using UnityEngine;
using UnityEngine.UI;

public class Stamina : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last instance to wake is the one other classes reach.
    /// </summary>
    public static Stamina Instance;

    public GameObject popDaily;

    public GameObject popDailymission;
    public GameObject popDailyBonus;
    public GameObject btndailymission;
    public GameObject btndailybonus;
    public GameObject imadailymission;
    public GameObject imadailybonus;
    public GameObject popOutStamina;
    public GameObject btnClam;
    public GameObject[] box;
    public Image[] imalock;
    public Image[] day;
    public RectTransform partical;
    public Text textPoint;
    public Image line2;
    public Animator[] animbox;

    private int dayCount;
    private DateTime DayLate;
    private DateTime DayNext;
    /// <summary>
    /// Shared between methods: checkDailyBonus stores the time elapsed since the claim date's
    /// midnight here, while FixedUpdate stores the time remaining until the next midnight.
    /// </summary>
    public TimeSpan x;
    public Text textCDBonus;
    /// <summary>
    /// Gate for clam; checkDailyBonus sets it and a successful claim clears it.
    /// </summary>
    public bool canGetBonus;
    private TimeSpan timex;
    private DateTime timeFree;

    [SerializeField]
    private Animator animatorBtn;

    private void Awake() {
        Instance = this;
    }

    void Start() {
        checkDailyBonus();
    }

    private void FixedUpdate() {
        if (textCDBonus.gameObject.activeInHierarchy) {
            // Counts down to the midnight after the claim date. A claim at 10:00 gives a start of
            // 00:00 that day and a target of 00:00 the next, so at 15:30 UTC the text reads 08 :
            // 30 : 00. Hours drops whole days, so only spans under a day display fully.
            DayLate = Convert.ToDateTime(PlayerPrefs.GetString("lastDay"));
            DayLate = new DateTime(DayLate.Year, DayLate.Month, DayLate.Day, 0, 0, 0);
            DayNext = DayLate.Add(new TimeSpan(1, 0, 0, 0));
            x = DayNext.Subtract(DateTime.UtcNow);
            textCDBonus.text = x.Hours.ToString("00") + " : " + x.Minutes.ToString("00") + " : " + x.Seconds.ToString("00");
        }
    }

    public void clam() {
        if (canGetBonus) {
            animatorBtn.SetBool("Noti", false);
            // The lock for the day being claimed is shown before the counter advances; at dayCount
            // 7 index 0 is marked, then the counter wraps to 1 and pays DailyReward[0].
            imalock[dayCount % 7].gameObject.SetActive(true);
            dayCount += 1;
            if (dayCount > 7) {
                dayCount = 1;
            }

            PlayerPrefs.SetInt("DAYCOUNT", dayCount);
            Debug.Log(dayCount);
            PlayerPrefs.Save();
            switch (dayCount) {
                case 1:
                    GameConfig.Gold += GameConfig.DailyReward[0];
                    PlayerPrefs.Save();
                    imalock[0].gameObject.SetActive(true);
                    break;
                case 2:
                    GameConfig.Gold += GameConfig.DailyReward[1];
                    PlayerPrefs.Save();
                    imalock[1].gameObject.SetActive(true);
                    break;
                case 3:
                    GameConfig.Gold += GameConfig.DailyReward[2];
                    PlayerPrefs.Save();
                    imalock[2].gameObject.SetActive(true);
                    break;
                case 4:
                    GameConfig.Gold += GameConfig.DailyReward[3];
                    PlayerPrefs.Save();
                    imalock[3].gameObject.SetActive(true);
                    break;
                case 5:
                    GameConfig.Gold += GameConfig.DailyReward[4];
                    PlayerPrefs.Save();
                    imalock[4].gameObject.SetActive(true);
                    break;
                case 6:
                    GameConfig.Gold += GameConfig.DailyReward[5];
                    PlayerPrefs.Save();
                    imalock[5].gameObject.SetActive(true);
                    break;
                case 7:
                    GameConfig.Gold += GameConfig.DailyReward[6];
                    imalock[6].gameObject.SetActive(true);
                    break;
                case 8:
                    GameConfig.Gold += GameConfig.DailyReward[7];
                    imalock[6].gameObject.SetActive(true);
                    break;
            }

            this.PostEvent(EventID.UpdateCoin);
            canGetBonus = false;
            btnClam.SetActive(false);
            textCDBonus.gameObject.SetActive(true);
            // Restamping lastDay with the current UTC time starts the wait that FixedUpdate counts
            // down and that checkDailyBonus compares against.
            PlayerPrefs.SetString("lastDay", DateTime.UtcNow.ToString());
            PlayerPrefs.Save();
        }
    }

    public void DailyBounus() {
        popDaily.SetActive(true);
        btnDailybonus();
    }

    public void DailyMission() {
        popDaily.SetActive(true);
        btnDailymission();
    }

    /// <summary>
    /// Switches the popup to the bonus tab and re-runs checkDailyBonus so the claim state and day
    /// marker are current.
    /// </summary>
    public void btnDailybonus() {
        popDailymission.SetActive(false);
        popDailyBonus.SetActive(true);
        btndailybonus.SetActive(false);
        btndailymission.SetActive(true);
        imadailybonus.SetActive(true);
        imadailymission.SetActive(false);
        checkDailyBonus();
    }

    public void btnDailymission() {
        popDailymission.SetActive(true);
        popDailyBonus.SetActive(false);
        btndailybonus.SetActive(true);
        btndailymission.SetActive(false);
        imadailybonus.SetActive(false);
        imadailymission.SetActive(true);
        // Quest lists and buttons are refreshed before points. checkBoxqua must run before
        // checkAnimHopQua because the animation check reads whether each box is active.
        UIQuest.Instance.UpdateQuestE();
        UIQuest.Instance.UpdateQuestH();
        UIQuest.Instance.UpdateQuestN();
        dailyMission.Instance.checkTimeReset();
        checkQuest();

        checkPoint();
        dailyMission.Instance.changeText();
        dailyMission.Instance.checkTimeReset();

        checkBoxqua();
        checkAnimHopQua();
    }

    public void xdaily() {
        popDaily.SetActive(false);
    }

    /// <summary>
    /// Opens the shop and selects tab 4; buyGold and buyItemSkip do the same with tabs 3 and 1.
    /// </summary>
    public void BuyStamina() {
        buttonStartGame.Instance.Shop();
        shopController.SC.btnShopSelect(4);
    }

    public void xOutStamina() {
        popOutStamina.SetActive(false);
    }

    public void okOutStamina() {
        BuyStamina();
        popOutStamina.SetActive(false);
    }

    public void buyGold() {
        buttonStartGame.Instance.Shop();
        shopController.SC.btnShopSelect(3);
    }

    public void buyItemSkip() {
        buttonStartGame.Instance.Shop();
        shopController.SC.btnShopSelect(1);
    }

    public string[] Quest;

    /// <summary>
    /// Each Quest[i] is a PlayerPrefs key: value 0 shows Go, 1 shows Claim and 2 shows the cleared
    /// text, while any other value leaves the three objects as they were. Quest needs at least
    /// three entries.
    /// </summary>
    void checkQuest() {
        for (int i = 0; i < 3; i++) {
            if (PlayerPrefs.GetInt(Quest[i]) == 0) {
                UIQuest.Instance.btnClaim[i].SetActive(false);
                UIQuest.Instance.btnGo[i].SetActive(true);
                UIQuest.Instance.textClear[i].SetActive(false);
            } else if (PlayerPrefs.GetInt(Quest[i]) == 1) {
                UIQuest.Instance.btnClaim[i].SetActive(true);
                UIQuest.Instance.btnGo[i].SetActive(false);
                UIQuest.Instance.textClear[i].SetActive(false);
            } else if (PlayerPrefs.GetInt(Quest[i]) == 2) {
                UIQuest.Instance.btnClaim[i].SetActive(false);
                UIQuest.Instance.btnGo[i].SetActive(false);
                UIQuest.Instance.textClear[i].SetActive(true);
            }
        }
    }

    public void checkPoint() {
        textPoint.text = "" + PlayerPrefs.GetInt("point");
        // Float division gives the bar fill, so 20 points fill 0.4 of a 50-point bar.
        line2.fillAmount = PlayerPrefs.GetInt("point") / 50f;
    }

    public void checkBoxqua() {
        for (int i = 0; i < 4; i++) {
            // A zero or missing boxQua flag keeps the box shown; any other value hides it.
            if (PlayerPrefs.GetInt("boxQua" + i) == 0) {
                box[i].SetActive(true);
            } else {
                box[i].SetActive(false);
            }
        }
    }

    public void checkDailyBonus() {
        // No lastDay key means a first run: both keys are created and day one is claimable. With
        // the key present but DAYCOUNT still 0, nothing has been claimed, so lastDay is restamped
        // and day one stays claimable. Otherwise midnight of the claim date is compared with now.
        if (PlayerPrefs.HasKey("lastDay")) {
            if (PlayerPrefs.GetInt("DAYCOUNT") == 0) {
                canGetBonus = true;
                PlayerPrefs.SetString("lastDay", DateTime.UtcNow.ToString());
                PlayerPrefs.Save();
                animatorBtn.SetBool("Noti", true);
                popDailyBonus.SetActive(true);
                btndailybonus.SetActive(false);
                btndailymission.SetActive(true);
                imadailybonus.SetActive(true);
                imadailymission.SetActive(false);
                partical.anchoredPosition = day[PlayerPrefs.GetInt("DAYCOUNT")].rectTransform.anchoredPosition;
                btnClam.SetActive(true);
                textCDBonus.gameObject.SetActive(false);
            } else {
                // Elapsed time is measured from midnight of the claim date. With a claim at 22:00
                // and DAYCOUNT 3, at 01:00 the next day x is about 1.04 days, so the claim opens
                // and the marker moves to day[3].
                DateTime.TryParse(PlayerPrefs.GetString("lastDay"), out DayLate);
                DayLate = new DateTime(DayLate.Year, DayLate.Month, DayLate.Day, 0, 0, 0);
                x = DateTime.UtcNow.Subtract(DayLate);
                dayCount = PlayerPrefs.GetInt("DAYCOUNT");

                Debug.Log(x.TotalDays);
                if (x.TotalDays >= 1) {
                    canGetBonus = true;
                    btnClam.SetActive(true);
                    textCDBonus.gameObject.SetActive(false);
                    partical.anchoredPosition = day[PlayerPrefs.GetInt("DAYCOUNT") % 7].rectTransform.anchoredPosition;
                } else {
                    canGetBonus = false;
                    // While waiting, the marker stays on the last claimed day, index DAYCOUNT - 1.
                    partical.anchoredPosition = day[PlayerPrefs.GetInt("DAYCOUNT") - 1].rectTransform.anchoredPosition;
                    btnClam.SetActive(false);
                    textCDBonus.gameObject.SetActive(true);
                }
                PlayerPrefs.Save();
            }
        } else {
            PlayerPrefs.SetString("lastDay", DateTime.UtcNow.ToString());
            PlayerPrefs.SetInt("DAYCOUNT", 0);
            PlayerPrefs.Save();
            popDailyBonus.SetActive(true);
            btndailybonus.SetActive(false);
            btndailymission.SetActive(true);
            imadailybonus.SetActive(true);
            imadailymission.SetActive(false);
            canGetBonus = true;
            btnClam.SetActive(true);
            textCDBonus.gameObject.SetActive(false);
            partical.anchoredPosition = day[PlayerPrefs.GetInt("DAYCOUNT")].rectTransform.anchoredPosition;
        }

        // Shows the lock for every index below dayCount. In the first two branches dayCount is not
        // read from storage, so the field's current value is used.
        for (int i = 0; i < imalock.Length; i++) {
            if (i < dayCount) {
                imalock[i].gameObject.SetActive(true);
            }
        }
    }

    public void checkAnimHopQua() {
        // Point thresholds of 8, 15, 30 and 45 start the animation of boxes that are still shown;
        // animations are only enabled here, never disabled.
        if (PlayerPrefs.GetInt("point") >= 8 && box[0].activeInHierarchy) {
            animbox[0].enabled = true;
        }

        if (PlayerPrefs.GetInt("point") >= 15 && box[1].activeInHierarchy) {
            animbox[1].enabled = true;
        }

        if (PlayerPrefs.GetInt("point") >= 30 && box[2].activeInHierarchy) {
            animbox[2].enabled = true;
        }

        if (PlayerPrefs.GetInt("point") >= 45 && box[3].activeInHierarchy) {
            animbox[3].enabled = true;
        }
    }

    /// <summary>
    /// Zeroes the points and all four box flags without saving PlayerPrefs or refreshing the UI.
    /// </summary>
    public void resetPoint() {
        PlayerPrefs.SetInt("point", 0);
        for (int i = 0; i < 4; i++) {
            PlayerPrefs.SetInt("boxQua" + i, 0);
        }
    }
}
