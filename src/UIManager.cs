using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pages are this object's children, found by name; one page shows at a time.
/// </summary>
public class UIManager : SingletonMonoBehaviour<UIManager>
{
    /// <summary>
    /// The page the next scene opens on; empty opens the default page.
    /// </summary>
    public static string pageOpen;

    [SerializeField]
    private string defaultPage = "HomePage";

    private readonly Stack<string> history = new Stack<string>();
    private string currentPage;

    private void Start()
    {
        ShowPage(string.IsNullOrEmpty(pageOpen) ? defaultPage : pageOpen, false);
        pageOpen = null;
    }

    public string GetDefaultPage()
    {
        return defaultPage;
    }

    public void ShowPage(string page, bool keepHistory = true)
    {
        if (keepHistory && currentPage != null && currentPage != page)
            history.Push(currentPage);
        for (int i = 0; i < transform.childCount; i++)
        {
            var child = transform.GetChild(i).gameObject;
            child.SetActive(child.name == page);
        }
        currentPage = page;
    }

    public void ShowDefaultPage()
    {
        history.Clear();
        ShowPage(defaultPage, false);
    }

    public void ShowPreviousPage()
    {
        if (history.Count > 0)
            ShowPage(history.Pop(), false);
        else
            ShowDefaultPage();
    }
}
