/*
 * Opens the revive panel and shows one of two pet images, red or blue, picked by the caller's
 * flag.
 */
using DG.Tweening;
using GameTool;
using UnityEngine;


public class ReviveNotiMgr : SingletonMonoBehaviour<ReviveNotiMgr>
{
    [SerializeField]
    GameObject petRed;
    [SerializeField]
    GameObject petBlue;


    [SerializeField]
    GameObject revivePanel;
    [SerializeField]
    GameObject textRevive;

    public void ShowReviveNoti(bool isRed)
    {
        revivePanel.SetActive(true);
        petRed.SetActive(isRed);
        petBlue.SetActive(!isRed);
       
    }
}
