/*
 * Test panel whose button handlers only write a status message to a Text field, except
 * ShowFullMore, which asks MoregameManager to show its full-screen promo with an empty callback.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TestAPI : MonoBehaviour {

	public Text TxtStatus;

	public void ShowBanner()
	{
		TxtStatus.text = "Call show banner!";
	}

	public void HideBanner()
	{
		TxtStatus.text = "Call hide banner!";
	}

	public void ShowFull()
	{
		TxtStatus.text = "Call show full!";
	}

	public void ShowReward()
	{
		TxtStatus.text = "Call show reward!";
	}

	public void GotoGame()
	{
		TxtStatus.text = "Call go to game!";
	}

	public void GotoStore()
	{
		TxtStatus.text = "Call go to store!";
	}

	public void ShowFullMore()
	{
		MoregameManager.Instance.ShowMoregameFull(() => { });
	}
}
