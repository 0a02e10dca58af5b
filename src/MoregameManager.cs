using System;
using UnityEngine;
using UnityEngine.Networking;

/// <summary>
/// Loads the list of other games from MoregameLink and shows the featured one in a full panel.
/// </summary>
public class MoregameManager : SingletonMonoBehaviour<MoregameManager>
{
    /// <summary>
    /// Address of the JSON list of games (a file path or file:// address works too).
    /// </summary>
    public string MoregameLink;
    public MoreGameFullManager FullPrefab;
    public MoregameInfors Infors = new MoregameInfors();

    void Start()
    {
        var request = UnityWebRequest.Get(MoregameLink);
        request.SendWebRequest().completed += operation =>
        {
            if (request.error != null)
                Debug.Log(request.error);
            else
                Infors = JsonUtility.FromJson<MoregameInfors>(request.downloadHandler.text.CorrectString());
        };
    }

    /// <summary>
    /// Opens the full panel for the featured game with its image, then calls back; with no featured
    /// game it calls back at once.
    /// </summary>
    public void ShowMoregameFull(Action callback)
    {
        var infor = Infors.Moregames.Find(game => game.Feature);
        if (infor == null)
        {
            callback();
            return;
        }
        var request = UnityWebRequestTexture.GetTexture(infor.FullLink);
        request.SendWebRequest().completed += operation =>
        {
            var panel = Instantiate(FullPrefab, Vector3.zero, Quaternion.identity);
            panel.Infor = infor;
            panel.ShowMoregame(DownloadHandlerTexture.GetContent(request));
            callback();
        };
    }

    public void OnClick(MoreGameFullManager panel)
    {
        Application.OpenURL(panel.Infor.GameLink);
        panel.ButtonCloseClick();
    }
}
