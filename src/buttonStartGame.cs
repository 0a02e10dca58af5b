using UnityEngine;

/// <summary>
/// Home screen buttons that open the shop popup and the level select.
/// </summary>
public class buttonStartGame : SingletonMonoBehaviour<buttonStartGame>
{
    public GameObject popShop;
    public GameObject popSelectLevel;

    public void Shop()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.Shot("Click");
        popShop.SetActive(true);
    }

    public void btnPlay()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.Shot("Click");
        popSelectLevel.SetActive(true);
    }
}
