/*
 * Runs three daily quest slots (E, N and H) and a points-based chest reward, keeping all progress
 * in PlayerPrefs. checkTimeReset starts quests on the first run, or resets them once a day has
 * passed since the saved date. resetQuest clears the daily counters, then nhanQuest rolls a random
 * quest per slot, refreshes the UIQuest panel and stamps today's midnight. hopQua pays out gold
 * from four chests gated by point thresholds, and watchAds counts completed rewarded ads.
 */
using System;
using System.Xml.Serialization;
using DG.Tweening;
using GameTool;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = System.Object;
using Random = UnityEngine.Random;

public class dailyMission : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake, so other scripts can only reach it after this object has awoken.
	/// </summary>
	public static dailyMission Instance;
	public string[] textQuestE;
	public string[] textQuestN;
	public string[] textQuestH;
	public string[] textDetailE;
	public string[] textDetailN;
	public string[] textDetailH;
	public GameObject[] panelbox;
	public string unityAdsId;
	private readonly UnityAdsManager unityAds = new UnityAdsManager();
    DateTime timeResetQuest;

	private void Awake()
	{
		Instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void checkTimeReset()
	{
		// On the first run there is no saved date, so only the quest flags are zeroed before the
		// first roll.
		if (PlayerPrefs.HasKey("lastQuest"))
		{
			// Parsed with the current culture; a date written under another device language that no
			// longer parses reads as DateTime.MinValue, so the quests reset.
			DateTime.TryParse(PlayerPrefs.GetString("lastQuest"), out var lastQuest);
				var distance = DateTime.Now.Subtract(lastQuest);
			
			// Measured from the stored midnight, not from the roll time. Quests rolled at 23:00
			// are stamped with that day's 00:00, so they reset from the next midnight onward.
			if (distance.TotalDays >= 1)
			{
				Debug.Log(distance.TotalDays);
				resetQuest();
			}
		}
		else
		{
			PlayerPrefs.SetInt("questE",0);
			PlayerPrefs.SetInt("questN",0);
			PlayerPrefs.SetInt("questH",0);
			nhanQuest();
		}
	}

	/// <summary>
	/// Zeroes every daily counter and the gold collected since the last reset, then rolls new
	/// quests; the chest claim flags and the point total are left alone.
	/// </summary>
	public void resetQuest()
	{
		PlayerPrefs.SetInt("questE",0);
		PlayerPrefs.SetInt("questN",0);
		PlayerPrefs.SetInt("questH",0);
		PlayerPrefs.SetInt("collectBLueDiamond", 0);
		PlayerPrefs.SetInt("collectRedDiamond", 0);
		PlayerPrefs.SetInt("win",0);
		PlayerPrefs.SetInt("buyStamina",0);
		PlayerPrefs.SetInt("watchAds",0);
		GameConfig.CollectGold = 0;
		PlayerPrefs.SetInt("passMap",0);
		PlayerPrefs.SetInt("useItemSkip",0);
		nhanQuest();
	}

	public void nhanQuest()
	{
		// The integer Random.Range excludes its upper bound, so E and N roll 0 to 10 and H rolls 0
		// to 13. The text and detail arrays therefore need at least 11, 11 and 14 entries.
		PlayerPrefs.SetInt("nhanQuestE", UnityEngine.Random.Range( 0, 11 ));
		PlayerPrefs.SetInt("nhanQuestN", UnityEngine.Random.Range(0, 11 ));
		PlayerPrefs.SetInt("nhanQuestH", UnityEngine.Random.Range(0, 14 ));

		// Returns all three slots to the unclaimed state, which needs at least three entries in
		// each UIQuest button and text array.
		for (int i = 0; i < 3; i++)
		{
			UIQuest.Instance.btnClaim[i].gameObject.SetActive(false);
			UIQuest.Instance.btnGo[i].gameObject.SetActive(true);
			UIQuest.Instance.textClear[i].gameObject.SetActive(false);
		}

		UIQuest.Instance.textQuestE.text = textQuestE[PlayerPrefs.GetInt("nhanQuestE")];
		UIQuest.Instance.textQuestN.text = textQuestN[PlayerPrefs.GetInt("nhanQuestN")];
		UIQuest.Instance.textQuestH.text = textQuestH[PlayerPrefs.GetInt("nhanQuestH")];
		changeText();
		// Midnight of today is stored rather than the current time, so resets line up with
		// calendar days.
		timeResetQuest = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,0,0,0);
		
			// Written in the current culture's format, which checkTimeReset parses back with the
			// same culture.
			PlayerPrefs.SetString("lastQuest", timeResetQuest.ToString());
			PlayerPrefs.Save();
	}

	public void watchAds()
	{
		// The ads manager is initialised on every request, before the rewarded video is shown.
		unityAds.Init(unityAdsId);
		unityAds.ShowRewardedAd(HandleUnityVideoResult);
	}
	
	void HandleUnityVideoResult(bool success) {
		if(success)
		{
			// Only a successful result increments the counter; a false result leaves it unchanged.
			PlayerPrefs.SetInt("watchAds", PlayerPrefs.GetInt("watchAds") + 1);
			Debug.Log(" da xem het");
		}
	}

	public void changeText()
	{
		UIQuest.Instance.textDetailQuestE.text = textDetailE[PlayerPrefs.GetInt("nhanQuestE")];
		UIQuest.Instance.textDetailQuestN.text = textDetailN[PlayerPrefs.GetInt("nhanQuestN")];
		UIQuest.Instance.textDetailQuestH.text = textDetailH[PlayerPrefs.GetInt("nhanQuestH")];
	}

	public void hopQua(int index)
	{
		// Each chest pays out once, because its boxQua flag is set to 1 on claim and blocks
		// repeats. The thresholds are 8, 15, 30 and 45 points, for 1000, 2000, 3000 and 5000 gold.
		if (index == 0 && PlayerPrefs.GetInt("point") >= 8 && PlayerPrefs.GetInt("boxQua"+index)==0)
		{
			GameConfig.Gold += 1000f;
			PlayerPrefs.SetInt("boxQua"+index,1);
			Stamina.Instance.box[index].SetActive(false);
			panelbox[index].SetActive(true);
			PlayerPrefs.Save();
		}
		if (index == 1 && PlayerPrefs.GetInt("point") >= 15 && PlayerPrefs.GetInt("boxQua"+index)==0)
		{
			GameConfig.Gold += 2000f;
			PlayerPrefs.SetInt("boxQua"+index,1);
			Stamina.Instance.box[index].SetActive(false);
			panelbox[index].SetActive(true);
			PlayerPrefs.Save();
		}
		if (index == 2 && PlayerPrefs.GetInt("point") >= 30 && PlayerPrefs.GetInt("boxQua"+index)==0)
		{
			GameConfig.Gold += 3000f;
			PlayerPrefs.SetInt("boxQua"+index,1);
			Stamina.Instance.box[index].SetActive(false);
			panelbox[index].SetActive(true);
			PlayerPrefs.Save();
		}
		if (index == 3 && PlayerPrefs.GetInt("point") >= 45 && PlayerPrefs.GetInt("boxQua"+index)==0)
		{
			GameConfig.Gold += 5000f;
			PlayerPrefs.SetInt("boxQua"+index,1);
			Stamina.Instance.box[index].SetActive(false);
			panelbox[index].SetActive(true);
			PlayerPrefs.Save();
			// Only claiming the last chest calls Stamina's resetPoint.
			Stamina.Instance.resetPoint();
		}
		// Posted even when nothing was claimed, so the coin display refreshes on every call.
		this.PostEvent(EventID.UpdateCoin);
	}

	public void okPanelBox(int index)
	{
		panelbox[index].SetActive(false);
	}
}
