using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MoreGameTests : EngineTest
{
    readonly string folder = Path.Combine(AppContext.BaseDirectory, "moregames");

    MoregameManager Manager(string json)
    {
        Directory.CreateDirectory(folder);
        File.WriteAllBytes(Path.Combine(folder, "b_full.png"), new byte[] { 1, 2, 3 });
        var link = Path.Combine(folder, "moregames.json");
        // FOLDER in the JSON is replaced by the real folder with forward slashes, so FullLink
        // points at the written image. A null json deletes the file so the load fails.
        if (json != null) File.WriteAllText(link, json.Replace("FOLDER", folder.Replace("\\", "/")));
        else File.Delete(link);
        var prefab = Host.Prefab("full", typeof(RectTransform), typeof(MoreGameFullManager)).GetComponent<MoreGameFullManager>();
        Wire(prefab);
        var manager = Add<MoregameManager>(m =>
        {
            m.MoregameLink = "file://" + link;
            m.FullPrefab = prefab;
        });
        // One frame lets the manager start its load before a test uses it.
        Host.Frame();
        return manager;
    }

    [Fact]
    public void TheFeaturedGameOpensInAFullPanelAndDownloadOpensItsLink()
    {
        Manager("{\"Moregames\":[\r\n{\"GameName\":\"A\",\"GameLink\":\"market://a\",\"Feature\":false},\r\n" +
                "{\"GameName\":\"B\",\"GameLink\":\"market://b\",\"FullLink\":\"FOLDER/b_full.png\",\"Feature\":true}]}");
        var test = Add<TestAPI>();

        test.ShowFullMore();
        var panel = UnityEngine.Object.FindObjectOfType<MoreGameFullManager>();
        // Only B has Feature true, so B is the game shown, with its image loaded from b_full.png.
        Assert.Equal("B", panel.Infor.GameName);
        Assert.Equal("b_full.png", panel.Img.texture.name);

        panel.ButtonDownloadClick();
        Assert.True(Logged("OpenURL market://b"));
        // A destroyed Unity object compares false, so this checks that the download button also
        // closed the panel.
        Assert.False(panel);

        test.ShowFullMore();
        panel = UnityEngine.Object.FindObjectOfType<MoreGameFullManager>();
        panel.ButtonCloseClick();
        Assert.False(panel);
    }

    [Fact]
    public void WithoutAFeaturedGameOrAListTheCallbackRunsAtOnce()
    {
        var manager = Manager(null);
        bool called = false;

        manager.ShowMoregameFull(() => called = true);

        Assert.True(called);
        Assert.Null(UnityEngine.Object.FindObjectOfType<MoreGameFullManager>());
        Assert.True(Logged("Cannot read"));
    }
}
