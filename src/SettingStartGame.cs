/*
 * Opens and closes the settings popup through two button handlers, each playing the click sound
 * first.
 */
using GameTool;
using UnityEngine;


public class SettingStartGame : MonoBehaviour
{
    public GameObject popSetting;
    public void btnXSetting()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.Shot("Click");
        popSetting.SetActive(false);
    }
    public void Setting()
    {
        SingletonMonoBehaviour<AudioManager>.Instance.Shot("Click");
        popSetting.SetActive(true);
    }

}
