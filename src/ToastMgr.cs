using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a short message on the toast panel, hides it after duration seconds, then calls back.
/// </summary>
public class ToastMgr : SingletonMonoBehaviour<ToastMgr>
{
    public GameObject panel;
    public Text text;
    public float duration = 2f;

    private float hideTime;
    private Action onHidden;

    public void Show(string message, Action onHidden = null)
    {
        text.text = message;
        panel.SetActive(true);
        hideTime = Time.time + duration;
        this.onHidden = onHidden;
    }

    private void Update()
    {
        if (panel.activeSelf && Time.time >= hideTime)
        {
            panel.SetActive(false);
            var callback = onHidden;
            onHidden = null;
            callback?.Invoke();
        }
    }
}
