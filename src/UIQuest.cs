/*
 * Runs three quest slots, indexed 0, 1 and 2 and suffixed E, N and H, whose state is kept in
 * PlayerPrefs. nhanQuestE, nhanQuestN and nhanQuestH pick each slot's objective. The UpdateQuest
 * methods compare that objective's counter with its target and write progress text; once the
 * target is met they swap the slot's Go button for its Claim button and set questX to 1. BtnClaim
 * pays gold and points and sets questX to 2, which stops the UpdateQuest methods from reopening
 * the slot. BtnGo steers the player toward the objective, and the rewarded-ad path raises the
 * watchAds counter.
 */
using GameTool;
using UnityEngine;
using UnityEngine.UI;

public class UIQuest : MonoBehaviour
{
    /// <summary>
    /// Static reference assigned in Awake; a later instance replaces an earlier one.
    /// </summary>
    public static UIQuest Instance;
    /// <summary>
    /// Progress text for slot E, written as count slash target by UpdateQuestE; textQuestN and
    /// textQuestH serve slots N and H the same way.
    /// </summary>
    public Text textQuestE;
    public Text textDetailQuestE;
    public Text textQuestN;
    public Text textDetailQuestN;
    public Text textQuestH;
    public Text textDetailQuestH;

    /// <summary>
    /// btnGo, btnClaim and textClear are indexed by slot 0 to 2, so each needs at least three
    /// elements. Go is hidden and Claim shown when a target is met, and BtnClaim hides Claim and
    /// shows textClear.
    /// </summary>
    public GameObject[] btnGo;
    public GameObject[] btnClaim;
    public GameObject[] textClear;

    /// <summary>
    /// Id passed to UnityAdsManager.Init before every rewarded ad.
    /// </summary>
    public string unityAdsId;
    /// <summary>
    /// One manager instance per panel, created with the component and reused for every ad.
    /// </summary>
    private readonly UnityAdsManager unityAds = new UnityAdsManager();

    private void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }



    /// <summary>
    /// Each branch first calls Stamina.Instance.xdaily and then acts on the slot's objective code.
    /// The buy-stamina code calls BuyStamina, the watch-ads code shows a rewarded ad, and any other
    /// code calls btnPlay on the buttonStartGame singleton. An index outside 0 to 2 does nothing.
    /// </summary>
    public void BtnGo(int index)
    {
        if (index == 0)
        {
            // Codes 8 and 9 are the buy-stamina and watch-ads objectives in UpdateQuestE, and slot
            // N uses the same codes.
            if (PlayerPrefs.GetInt("nhanQuestE") == 8)
            {
                Stamina.Instance.xdaily();
                Stamina.Instance.BuyStamina();
            }
            else if (PlayerPrefs.GetInt("nhanQuestE") == 9)
            {
                Stamina.Instance.xdaily();
                ShowUnityAds();
            }
            else
            {
                Stamina.Instance.xdaily();
                SingletonMonoBehaviour<buttonStartGame>.Instance.btnPlay();
            }


        }
        if (index == 1)
        {
            if (PlayerPrefs.GetInt("nhanQuestN") == 8)
            {
                Stamina.Instance.xdaily();
                Stamina.Instance.BuyStamina();
            }
            else if (PlayerPrefs.GetInt("nhanQuestN") == 9)
            {
                Stamina.Instance.xdaily();
                ShowUnityAds();
            }
            else
            {
                Stamina.Instance.xdaily();
                SingletonMonoBehaviour<buttonStartGame>.Instance.btnPlay();
            }

        }
        // Slot H's codes sit two higher, at 10 and 11, because its switch lists four blue and four
        // red diamond objectives before them. They match the buyStamina and watchAds cases in
        // UpdateQuestH.
        if (index == 2)
        {
            if (PlayerPrefs.GetInt("nhanQuestH") == 10)
            {
                Stamina.Instance.xdaily();
                Stamina.Instance.BuyStamina();
            }
            else if (PlayerPrefs.GetInt("nhanQuestH") == 11)
            {
                Stamina.Instance.xdaily();
                ShowUnityAds();
            }
            else
            {
                Stamina.Instance.xdaily();
                SingletonMonoBehaviour<buttonStartGame>.Instance.btnPlay();
            }
        }
    }

    /// <summary>
    /// Pays the slot's reward, hides its Claim button, shows its clear marker, sets questX to 2,
    /// then calls Stamina.Instance.checkPoint. Rewards rise by slot: E gives 100 gold and 1 point,
    /// N gives 300 and 2, and H gives 500 and 3. The stored state isn't read here, so payment
    /// relies on the Claim button being shown only after a target is met and hidden by this method.
    /// </summary>
    public void BtnClaim(int index)
    {
        if (index == 0)
        {
            GameConfig.Gold += 100;
            // point is read and written back through PlayerPrefs, so it accumulates across claims
            // and sessions.
            PlayerPrefs.SetInt("point", PlayerPrefs.GetInt("point") + 1);
            btnClaim[0].SetActive(false);
            textClear[0].SetActive(true);
            PlayerPrefs.SetInt("questE", 2);
            // The 2-point bonus is added only when both other slots already read 2, so only the
            // third claim earns it. Claiming E, N, then H gives 1, then 2, then 3 plus 2, for 8
            // points in all.
            if (PlayerPrefs.GetInt("questN") == 2 && PlayerPrefs.GetInt("questH") == 2)
            {
                PlayerPrefs.SetInt("point", PlayerPrefs.GetInt("point") + 2);
            }
            Stamina.Instance.checkPoint();
        }
        if (index == 1)
        {
            GameConfig.Gold += 300;
            PlayerPrefs.SetInt("point", PlayerPrefs.GetInt("point") + 2);
            btnClaim[1].SetActive(false);
            textClear[1].SetActive(true);
            PlayerPrefs.SetInt("questN", 2);
            if (PlayerPrefs.GetInt("questE") == 2 && PlayerPrefs.GetInt("questH") == 2)
            {
                PlayerPrefs.SetInt("point", PlayerPrefs.GetInt("point") + 2);
            }
            Stamina.Instance.checkPoint();
        }
        if (index == 2)
        {
            GameConfig.Gold += 500;
            PlayerPrefs.SetInt("point", PlayerPrefs.GetInt("point") + 3);
            btnClaim[2].SetActive(false);
            textClear[2].SetActive(true);
            PlayerPrefs.SetInt("questH", 2);
            if (PlayerPrefs.GetInt("questN") == 2 && PlayerPrefs.GetInt("questE") == 2)
            {
                PlayerPrefs.SetInt("point", PlayerPrefs.GetInt("point") + 2);
            }
            Stamina.Instance.checkPoint();
        }
        // UpdateCoin is posted once after any branch, and also for an index outside 0 to 2 where
        // nothing changed.
        this.PostEvent(EventID.UpdateCoin);
    }

    /// <summary>
    /// nhanQuestE picks the objective. Codes 0 to 2 need 4, 6 or 8 blue diamonds, 3 to 5 need 4, 6
    /// or 8 red diamonds, and 6 and 7 need 2 or 3 wins. Code 8 needs one stamina purchase, 9 one
    /// watched ad, and 10 and 11 need a CollectGold of 200 or 400. An unset key reads 0, the first
    /// objective, and a code above 11 changes nothing.
    /// </summary>
    public void UpdateQuestE()
    {
        switch (PlayerPrefs.GetInt("nhanQuestE"))
        {
            // Each case follows one pattern: once the counter reaches the target and questE is
            // below 2, Go is hidden, Claim is shown and questE becomes 1. The text is rewritten
            // either way. The counter isn't capped, so 5 blue diamonds under code 0 show 5/4.
            case 0: if (PlayerPrefs.GetInt("collectBLueDiamond") >= 4)
                {
                    // The below-2 check keeps a claimed slot from showing Claim again, however
                    // high the counter climbs.
                    if (PlayerPrefs.GetInt("questE") < 2)
                    {
                        btnGo[0].SetActive(false);
                        btnClaim[0].SetActive(true);
                        PlayerPrefs.SetInt("questE", 1);

                    }
                };; textQuestE.text = "" + PlayerPrefs.GetInt("collectBLueDiamond") + "/4"; break;
            // Code 1 with 5 blue diamonds fails the check, leaving the buttons alone and showing
            // 5/6.
            case 1: if (PlayerPrefs.GetInt("collectBLueDiamond") >= 6)
                {
                    if (PlayerPrefs.GetInt("questE") < 2)
                    {
                        btnGo[0].SetActive(false);
                        btnClaim[0].SetActive(true);
                        PlayerPrefs.SetInt("questE", 1);

                    }
                };
                ; textQuestE.text = "" +
                PlayerPrefs.GetInt("collectBLueDiamond") + "/6"; break;
            case 2: if (PlayerPrefs.GetInt("collectBLueDiamond") >= 8)
                {
                    if (PlayerPrefs.GetInt("questE") < 2)
                    {
                        btnGo[0].SetActive(false);
                        btnClaim[0].SetActive(true);
                        PlayerPrefs.SetInt("questE", 1);

                    }
                };;

                textQuestE.text = "" + PlayerPrefs.GetInt("collectBLueDiamond") + "/8"; break;
            // Codes 3 to 5 switch to the red diamond counter with the same targets of 4, 6 and 8.
            case 3: if (PlayerPrefs.GetInt("collectRedDiamond") >= 4)
                {
                    if (PlayerPrefs.GetInt("questE") < 2)
                    {
                        btnGo[0].SetActive(false);
                        btnClaim[0].SetActive(true);
                        PlayerPrefs.SetInt("questE", 1);

                    }
                };;

                textQuestE.text = "" + PlayerPrefs.GetInt("collectRedDiamond") + "/4"; break;
            case 4: if (PlayerPrefs.GetInt("collectRedDiamond") >= 6)
                {

                    if (PlayerPrefs.GetInt("questE") < 2)
                    {
                        btnGo[0].SetActive(false);
                        btnClaim[0].SetActive(true);
                        PlayerPrefs.SetInt("questE", 1);

                    }
                };;

                textQuestE.text = "" + PlayerPrefs.GetInt("collectRedDiamond") + "/6"; break;
            case 5: if (PlayerPrefs.GetInt("collectRedDiamond") >= 8)
                {

                    if (PlayerPrefs.GetInt("questE") < 2)
                    {
                        btnGo[0].SetActive(false);
                        btnClaim[0].SetActive(true);
                        PlayerPrefs.SetInt("questE", 1);

                    }
                };;

                textQuestE.text = "" + PlayerPrefs.GetInt("collectRedDiamond") + "/8"; break;
            // Win objectives read the win counter: 2 wins under code 6 flip the slot, while 1 win
            // shows 1/2.
            case 6: if (PlayerPrefs.GetInt("win") >= 2)
                {
                    if (PlayerPrefs.GetInt("questE") < 2)
                    {
                        btnGo[0].SetActive(false);
                        btnClaim[0].SetActive(true);
                        PlayerPrefs.SetInt("questE", 1);

                    }
                };;

                textQuestE.text = "" + PlayerPrefs.GetInt("win") + "/2"; break;
            case 7: if (PlayerPrefs.GetInt("win") >= 3)
                {
                    if (PlayerPrefs.GetInt("questE") < 2)
                    {
                        btnGo[0].SetActive(false);
                        btnClaim[0].SetActive(true);
                        PlayerPrefs.SetInt("questE", 1);

                    }
                };;

                textQuestE.text = "" + PlayerPrefs.GetInt("win") + "/3"; break;
            case 8: if (PlayerPrefs.GetInt("buyStamina") >= 1)
                {
                    if (PlayerPrefs.GetInt("questE") < 2)
                    {
                        btnGo[0].SetActive(false);
                        btnClaim[0].SetActive(true);
                        PlayerPrefs.SetInt("questE", 1);

                    }
                };;

                textQuestE.text = "" + PlayerPrefs.GetInt("buyStamina") + "/1"; break;
            // watchAds is the counter that HandleUnityVideoResult raises.
            case 9: if (PlayerPrefs.GetInt("watchAds") >= 1)
                {
                    if (PlayerPrefs.GetInt("questE") < 2)
                    {
                        btnGo[0].SetActive(false);
                        btnClaim[0].SetActive(true);
                        PlayerPrefs.SetInt("questE", 1);

                    }
                };;

                textQuestE.text = "" + PlayerPrefs.GetInt("watchAds") + "/1"; break;
            // Gold objectives read GameConfig.CollectGold rather than PlayerPrefs.
            case 10: if (GameConfig.CollectGold >= 200)
                {

                    if (PlayerPrefs.GetInt("questE") < 2)
                    {
                        btnGo[0].SetActive(false);
                        btnClaim[0].SetActive(true);
                        PlayerPrefs.SetInt("questE", 1);

                    }
                };;

                textQuestE.text = "" + GameConfig.CollectGold + "/200"; break;
            case 11: if (GameConfig.CollectGold >= 400)
                {
                    if (PlayerPrefs.GetInt("questE") < 2)
                    {
                        btnGo[0].SetActive(false);
                        btnClaim[0].SetActive(true);
                        PlayerPrefs.SetInt("questE", 1);

                    }
                };;

                textQuestE.text = "" + GameConfig.CollectGold + "/400"; break;
        }
    }
    /// <summary>
    /// Follows the same pattern as UpdateQuestE, with higher targets, on slot 1 and questN. Codes 0
    /// to 2 need 10, 12 or 14 blue diamonds, 3 to 5 need 10, 12 or 14 red, and 6 and 7 need 4 or 5
    /// wins. Code 8 needs two stamina purchases, 9 two ads, and 10 and 11 a CollectGold of 600 or
    /// 800.
    /// </summary>
    public void UpdateQuestN()
    {
        switch (PlayerPrefs.GetInt("nhanQuestN"))
        {
            case 0: if (PlayerPrefs.GetInt("collectBLueDiamond") >= 10)
                {
                    if (PlayerPrefs.GetInt("questN") < 2)
                    {
                        btnGo[1].SetActive(false);
                        btnClaim[1].SetActive(true);
                        PlayerPrefs.SetInt("questN", 1);

                    }
                };;

                textQuestN.text = "" + PlayerPrefs.GetInt("collectBLueDiamond") + "/10"; break;
            case 1: if (PlayerPrefs.GetInt("collectBLueDiamond") >= 12)
                {
                    if (PlayerPrefs.GetInt("questN") < 2)
                    {
                        btnGo[1].SetActive(false);
                        btnClaim[1].SetActive(true);
                        PlayerPrefs.SetInt("questN", 1);

                    }
                };; textQuestN.text = "" + PlayerPrefs.GetInt("collectBLueDiamond") + "/12"; break;
            case 2: if (PlayerPrefs.GetInt("collectBLueDiamond") >= 14)
                {
                    if (PlayerPrefs.GetInt("questN") < 2)
                    {
                        btnGo[1].SetActive(false);
                        btnClaim[1].SetActive(true);
                        PlayerPrefs.SetInt("questN", 1);

                    }
                };; textQuestN.text = "" + PlayerPrefs.GetInt("collectBLueDiamond") + "/14"; break;
            // The red diamond targets repeat the blue ones: 10, 12 and 14.
            case 3: if (PlayerPrefs.GetInt("collectRedDiamond") >= 10)
                {
                    if (PlayerPrefs.GetInt("questN") < 2)
                    {
                        btnGo[1].SetActive(false);
                        btnClaim[1].SetActive(true);
                        PlayerPrefs.SetInt("questN", 1);

                    }
                };; textQuestN.text = "" + PlayerPrefs.GetInt("collectRedDiamond") + "/10"; break;
            case 4: if (PlayerPrefs.GetInt("collectRedDiamond") >= 12)
                {
                    if (PlayerPrefs.GetInt("questN") < 2)
                    {

                        btnGo[1].SetActive(false);
                        btnClaim[1].SetActive(true);
                        PlayerPrefs.SetInt("questN", 1);

                    }
                };; textQuestN.text = "" + PlayerPrefs.GetInt("collectRedDiamond") + "/12"; break;
            case 5: if (PlayerPrefs.GetInt("collectRedDiamond") >= 14)
                {
                    if (PlayerPrefs.GetInt("questN") < 2)
                    {
                        btnGo[1].SetActive(false);
                        btnClaim[1].SetActive(true);
                        PlayerPrefs.SetInt("questN", 1);

                    }
                };; textQuestN.text = "" + PlayerPrefs.GetInt("collectRedDiamond") + "/14"; break;
            case 6: if (PlayerPrefs.GetInt("win") >= 4)
                {
                    if (PlayerPrefs.GetInt("questN") < 2)
                    {
                        btnGo[1].SetActive(false);
                        btnClaim[1].SetActive(true);
                        PlayerPrefs.SetInt("questN", 1);

                    }
                };; textQuestN.text = "" + PlayerPrefs.GetInt("win") + "/4"; break;
            case 7: if (PlayerPrefs.GetInt("win") >= 5)
                {
                    if (PlayerPrefs.GetInt("questN") < 2)
                    {
                        btnGo[1].SetActive(false);
                        btnClaim[1].SetActive(true);
                        PlayerPrefs.SetInt("questN", 1);

                    }
                };; textQuestN.text = "" + PlayerPrefs.GetInt("win") + "/5"; break;
            // Code 8 is the buy-stamina objective, which BtnGo answers with BuyStamina.
            case 8: if (PlayerPrefs.GetInt("buyStamina") >= 2)
                {
                    if (PlayerPrefs.GetInt("questN") < 2)
                    {
                        btnGo[1].SetActive(false);
                        btnClaim[1].SetActive(true);
                        PlayerPrefs.SetInt("questN", 1);

                    }
                };; textQuestN.text = "" + PlayerPrefs.GetInt("buyStamina") + "/2"; break;
            // Code 9 is the watch-ads objective, for which BtnGo shows a rewarded ad.
            case 9: if (PlayerPrefs.GetInt("watchAds") >= 2)
                {
                    if (PlayerPrefs.GetInt("questN") < 2)
                    {
                        btnGo[1].SetActive(false);
                        btnClaim[1].SetActive(true);
                        PlayerPrefs.SetInt("questN", 1);

                    }
                };; textQuestN.text = "" + PlayerPrefs.GetInt("watchAds") + "/2"; break;
            // A CollectGold of 599 shows 599/600 and leaves the buttons unchanged; at 600 the slot
            // flips.
            case 10: if (GameConfig.CollectGold >= 600)
                {
                    if (PlayerPrefs.GetInt("questN") < 2)
                    {
                        btnGo[1].SetActive(false);
                        btnClaim[1].SetActive(true);
                        PlayerPrefs.SetInt("questN", 1);

                    }
                };;

                textQuestN.text = "" + GameConfig.CollectGold + "/600"; break;
            case 11: if (GameConfig.CollectGold >= 800)
                {
                    if (PlayerPrefs.GetInt("questN") < 2)
                    {
                        btnGo[1].SetActive(false);
                        btnClaim[1].SetActive(true);
                        PlayerPrefs.SetInt("questN", 1);

                    }
                };; textQuestN.text = "" + GameConfig.CollectGold + "/800"; break;
        }
    }
    /// <summary>
    /// Slot 2 with questH lists 15 objectives instead of 12. Codes 0 to 3 need 16, 18, 20 or 22
    /// blue diamonds, 4 to 7 the same counts of red, and 8 and 9 need 7 or 8 wins. Code 10 needs
    /// three stamina purchases, 11 three ads, 12 and 13 a CollectGold of 1000 or 1200, and 14 a
    /// useItemSkip of 2.
    /// </summary>
    public void UpdateQuestH()
    {
        switch (PlayerPrefs.GetInt("nhanQuestH"))
        {
            // A code above 14 matches no case, so neither the buttons nor textQuestH change.
            case 0: if (PlayerPrefs.GetInt("collectBLueDiamond") >= 16)
                {
                    if (PlayerPrefs.GetInt("questH") < 2)
                    {
                        btnGo[2].SetActive(false);
                        btnClaim[2].SetActive(true);
                        PlayerPrefs.SetInt("questH", 1);

                    }
                };; textQuestH.text = "" + PlayerPrefs.GetInt("collectBLueDiamond") + "/16"; break;
            case 1: if (PlayerPrefs.GetInt("collectBLueDiamond") >= 18)
                {
                    if (PlayerPrefs.GetInt("questH") < 2)
                    {
                        btnGo[2].SetActive(false);
                        btnClaim[2].SetActive(true);
                        PlayerPrefs.SetInt("questH", 1);

                    }
                };;
                textQuestH.text = "" + PlayerPrefs.GetInt("collectBLueDiamond") + "/18"; break;
            case 2: if (PlayerPrefs.GetInt("collectBLueDiamond") >= 20)
                {
                    if (PlayerPrefs.GetInt("questH") < 2)
                    {
                        btnGo[2].SetActive(false);
                        btnClaim[2].SetActive(true);
                        PlayerPrefs.SetInt("questH", 1);

                    }
                };; textQuestH.text = "" + PlayerPrefs.GetInt("collectBLueDiamond") + "/20"; break;
            case 3: if (PlayerPrefs.GetInt("collectBLueDiamond") >= 22)
                {
                    if (PlayerPrefs.GetInt("questH") < 2)
                    {
                        btnGo[2].SetActive(false);
                        btnClaim[2].SetActive(true);
                        PlayerPrefs.SetInt("questH", 1);

                    }
                };; textQuestH.text = "" + PlayerPrefs.GetInt("collectBLueDiamond") + "/22"; break;
            // The red diamond targets repeat the blue ones, from 16 to 22 in steps of 2.
            case 4: if (PlayerPrefs.GetInt("collectRedDiamond") >= 16)
                {
                    if (PlayerPrefs.GetInt("questH") < 2)
                    {
                        btnGo[2].SetActive(false);
                        btnClaim[2].SetActive(true);
                        PlayerPrefs.SetInt("questH", 1);

                    }
                };; textQuestH.text = "" + PlayerPrefs.GetInt("collectRedDiamond") + "/16"; break;
            case 5: if (PlayerPrefs.GetInt("collectRedDiamond") >= 18)
                {
                    if (PlayerPrefs.GetInt("questH") < 2)
                    {
                        btnGo[2].SetActive(false);
                        btnClaim[2].SetActive(true);
                        PlayerPrefs.SetInt("questH", 1);

                    }
                };; textQuestH.text = "" + PlayerPrefs.GetInt("collectRedDiamond") + "/18"; break;
            case 6: if (PlayerPrefs.GetInt("collectRedDiamond") >= 20)
                {

                    if (PlayerPrefs.GetInt("questH") < 2)
                    {
                        btnGo[2].SetActive(false);
                        btnClaim[2].SetActive(true);
                        PlayerPrefs.SetInt("questH", 1);

                    }
                };; textQuestH.text = "" + PlayerPrefs.GetInt("collectRedDiamond") + "/20"; break;
            case 7: if (PlayerPrefs.GetInt("collectRedDiamond") >= 22)
                {
                    if (PlayerPrefs.GetInt("questH") < 2)
                    {
                        btnGo[2].SetActive(false);
                        btnClaim[2].SetActive(true);
                        PlayerPrefs.SetInt("questH", 1);

                    }
                };; textQuestH.text = "" + PlayerPrefs.GetInt("collectRedDiamond") + "/22"; break;
            case 8: if (PlayerPrefs.GetInt("win") >= 7)
                {
                    if (PlayerPrefs.GetInt("questH") < 2)
                    {
                        btnGo[2].SetActive(false);
                        btnClaim[2].SetActive(true);
                        PlayerPrefs.SetInt("questH", 1);

                    }
                };; textQuestH.text = "" + PlayerPrefs.GetInt("win") + "/7"; break;
            case 9: if (PlayerPrefs.GetInt("win") >= 8)
                {
                    if (PlayerPrefs.GetInt("questH") < 2)
                    {
                        btnGo[2].SetActive(false);
                        btnClaim[2].SetActive(true);
                        PlayerPrefs.SetInt("questH", 1);

                    }
                };; textQuestH.text = "" + PlayerPrefs.GetInt("win") + "/8"; break;
            // Codes 10 and 11 line up with the buy-stamina and watch-ads branches of BtnGo for
            // index 2.
            case 10: if (PlayerPrefs.GetInt("buyStamina") >= 3)
                {
                    if (PlayerPrefs.GetInt("questH") < 2)
                    {
                        btnGo[2].SetActive(false);
                        btnClaim[2].SetActive(true);
                        PlayerPrefs.SetInt("questH", 1);

                    }
                };; textQuestH.text = "" + PlayerPrefs.GetInt("buyStamina") + "/3"; break;
            case 11: if (PlayerPrefs.GetInt("watchAds") >= 3)
                {
                    if (PlayerPrefs.GetInt("questH") < 2)
                    {
                        btnGo[2].SetActive(false);
                        btnClaim[2].SetActive(true);
                        PlayerPrefs.SetInt("questH", 1);

                    }
                };; textQuestH.text = "" + PlayerPrefs.GetInt("watchAds") + "/3"; break;
            // A CollectGold of 1000 or more flips slot H under code 12; at 999 it shows 999/1000
            // and waits.
            case 12: if (GameConfig.CollectGold >= 1000)
                {
                    if (PlayerPrefs.GetInt("questH") < 2)
                    {
                        btnGo[2].SetActive(false);
                        btnClaim[2].SetActive(true);
                        PlayerPrefs.SetInt("questH", 1);

                    }
                };; textQuestH.text = "" + GameConfig.CollectGold + "/1000"; break;
            case 13: if (GameConfig.CollectGold >= 1200)
                {
                    if (PlayerPrefs.GetInt("questH") < 2)
                    {
                        btnGo[2].SetActive(false);
                        btnClaim[2].SetActive(true);
                        PlayerPrefs.SetInt("questH", 1);

                    }
                };; textQuestH.text = "" + GameConfig.CollectGold + "/1200"; break;
            // Only slot H has a useItemSkip objective.
            case 14: if (PlayerPrefs.GetInt("useItemSkip") >= 2)
                {
                    if (PlayerPrefs.GetInt("questH") < 2)
                    {
                        btnGo[2].SetActive(false);
                        btnClaim[2].SetActive(true);
                        PlayerPrefs.SetInt("questH", 1);

                    }
                };; textQuestH.text = "" + PlayerPrefs.GetInt("useItemSkip") + "/2"; break;
        }
    }


    /// <summary>
    /// The ad completion callback. Only a finished view (success true) raises watchAds,
    /// which the watch-ads quests read.
    /// </summary>
    void HandleUnityVideoResult(bool success)
    {
        if (success)
        {
            PlayerPrefs.SetInt("watchAds", PlayerPrefs.GetInt("watchAds") + 1);

            Debug.Log(" da xem het");
        }
    }
    /// <summary>
    /// Init runs with unityAdsId on every call before the rewarded ad. The callback raises watchAds
    /// but calls no UpdateQuest method, so the progress text changes only when one of them runs
    /// later.
    /// </summary>
    void ShowUnityAds()
    {
        unityAds.Init(unityAdsId);
        unityAds.ShowRewardedAd(HandleUnityVideoResult);
    }
}
