// Does the engine's part for the home screen: builds the objects the home scene would hold, sets
// their fields as the Inspector would, runs frames and presses buttons, printing what changed.
using System;
using Com.LuisPedroFonseca.ProCamera2D;
using ExaGames.Common.TimeBasedLifeSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Creates an object with a RectTransform, so casting its transform to RectTransform always
    /// holds. It is switched off before parenting and switched back on only when active is true. An
    /// object made with active false therefore gives the components added to it later no Awake or
    /// OnEnable until the caller switches it on, after their fields are set.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name, typeof(RectTransform));
        go.SetActive(false);
        go.transform.SetParent(parent);
        if (active) go.SetActive(true);
        return go;
    }

    /// <summary>
    /// Adds T to a new active child; its Awake still waits while any ancestor is inactive.
    /// </summary>
    static T Ui<T>(string name, Transform parent) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    /// <summary>
    /// Makes count images named name plus index, 100 units apart on x: with Day and 7 they run from
    /// Day0 at (0,0) to Day6 at (600,0).
    /// </summary>
    static Image[] Images(string name, int count, Transform parent, bool active = true)
    {
        var images = new Image[count];
        for (int i = 0; i < count; i++)
        {
            images[i] = Ui<Image>(name + i, parent);
            images[i].gameObject.SetActive(active);
            images[i].rectTransform.anchoredPosition = new Vector2(100 * i, 0);
        }
        return images;
    }

    static void Main()
    {
        PlayerPrefs.DeleteAll(); // a new player

        // Managers, kept across scenes.
        var managers = Obj("Managers", null, false);
        // Managers stays off until its fields are set, so AudioManager and ToastMgr wake with
        // source, clips, panel and text in place. Click is the name AudioManager.Shot looks up on
        // button presses.
        var audio = managers.AddComponent<AudioManager>();
        audio.source = managers.AddComponent<AudioSource>();
        audio.clips = new[] { new AudioClip { name = "Click" } };
        var toast = managers.AddComponent<ToastMgr>();
        // The panel starts hidden; ToastMgr.Update hides it again once duration seconds have
        // passed after Show.
        toast.panel = Obj("ToastPanel", managers.transform, false);
        toast.text = Ui<Text>("ToastText", toast.panel.transform);
        managers.SetActive(true);

        // Screens: the UIManager shows one page at a time.
        var ui = Obj("UI", null, false);
        // UIManager treats each child as a page found by name; in Start it shows HomePage, because
        // pageOpen is empty, and hides PetshopPage and ReadyPage.
        ui.AddComponent<UIManager>();
        var home = Obj("HomePage", ui.transform);
        var petShop = Obj("PetshopPage", ui.transform);
        Obj("ReadyPage", ui.transform);
        Obj("Camera").AddComponent<ProCamera2DTransitionsFX>();

        // The coin text and helper counts.
        var textData = Ui<TextData>("TextData", home.transform);
        textData.gameObject.SetActive(false);
        textData.textGold = Ui<Text>("Gold", home.transform);
        textData.textPetF = Ui<Text>("FireHelpers", home.transform);
        textData.textPetI = Ui<Text>("IceHelpers", home.transform);
        textData.gameObject.SetActive(true);

        // The shop with its lives.
        var shopObj = Obj("Shop", petShop.transform, false);
        var lives = shopObj.AddComponent<LivesManager>();
        var shop = shopObj.AddComponent<ShopInGame>();
        Host.Set(shop, "livesManager", lives);
        Host.Set(shop, "selectPetFObj", Obj("SelectedFire", home.transform, false));
        Host.Set(shop, "selectPetIObj", Obj("SelectedIce", home.transform, false));
        shopObj.SetActive(true);

        // The helpers shown next to the characters.
        var pets = Obj("Pets", home.transform, false);
        var selectPet = pets.AddComponent<SelectPet>();
        // Kept in a static field so Print can report whether the fire helper is shown.
        firePet = Obj("FireHelper", pets.transform);
        Host.Set(selectPet, "PetF", firePet);
        Host.Set(selectPet, "PetI", Obj("IceHelper", pets.transform));

        // The daily bonus panel.
        var daily = Obj("PopDaily", home.transform, false);
        var stamina = daily.AddComponent<Stamina>();
        stamina.popDaily = daily;
        stamina.popDailymission = Obj("PopDailyMission", daily.transform);
        stamina.popDailyBonus = Obj("PopDailyBonus", daily.transform);
        stamina.btndailymission = Obj("BtnDailyMission", daily.transform);
        stamina.btndailybonus = Obj("BtnDailyBonus", daily.transform);
        stamina.imadailymission = Obj("ImaDailyMission", daily.transform);
        stamina.imadailybonus = Obj("ImaDailyBonus", daily.transform);
        stamina.btnClam = Obj("BtnClaim", stamina.popDailyBonus.transform);
        stamina.day = Images("Day", 7, stamina.popDailyBonus.transform);
        stamina.imalock = Images("Lock", 7, stamina.popDailyBonus.transform, false);
        // The cast holds because Obj always creates a RectTransform.
        stamina.partical = (RectTransform)Obj("Particle", stamina.popDailyBonus.transform).transform;
        stamina.textCDBonus = Ui<Text>("Countdown", stamina.popDailyBonus.transform);
        Host.Set(stamina, "animatorBtn", Ui<Animator>("BtnDailyAnimator", home.transform));
        // Hidden at first; PlayLevel shows it when there are fewer lives than
        // GameConfig.StaminaCost.
        stamina.popOutStamina = Obj("PopOutStamina", home.transform, false);

        // The level select's first level and the ReadyPage's play button.
        var levelObj = Obj("Level1", home.transform, false);
        var level = levelObj.AddComponent<selectLevel>();
        level.level = 1;
        // Each child is named after the field it fills.
        foreach (var field in new[] { "lockObj", "starObj", "star1", "star2", "star3" })
            Host.Set(level, field, Obj(field, levelObj.transform));
        Host.Set(level, "lvText", Ui<Text>("LevelText", levelObj.transform));
        levelObj.SetActive(true);
        var start = Obj("Play", home.transform, false).AddComponent<buttonStartGame>();
        // The play button gets the same LivesManager as the shop, so the lives it spends are the
        // ones the shop counts.
        Host.Set(start, "livesManager", lives);
        start.gameObject.SetActive(true);
        pets.SetActive(true);
        daily.SetActive(true);
        // ui is switched on last, so every component beneath it gets Awake and OnEnable only now,
        // with all fields set, and Start on the next frame.
        ui.SetActive(true);

        // The frames let Start and Update run before the state is printed.
        Host.Frames(5);
        Print("Home screen opened");

        stamina.clam();
        Host.Frames(5);
        Print("Pressed: claim the daily bonus");

        shop.BuyPetF();
        Host.Frames(5);
        Print("Pressed: buy a fire helper");

        Host.Frames(150); // the toast goes after two seconds
        shop.OnPressUseF();
        Host.Frames(5);
        Print("Pressed: use the fire helper");

        level.selectLV();
        // The lives and scene name are printed right after PlayLevel and again after five frames,
        // so the output shows whether the scene change waited.
        start.PlayLevel();
        Console.WriteLine("== Pressed: level 1, then play");
        Console.WriteLine("   lives " + lives.Lives + ", scene \"" + SceneManager.GetActiveScene().name + "\"");
        Host.Frames(5);
        Console.WriteLine("== After the fade");
        Console.WriteLine("   scene \"" + SceneManager.GetActiveScene().name + "\"");

        // Writes the PlayerPrefs changed during the run to storage.
        PlayerPrefs.Save();
    }

    static GameObject firePet;

    /// <summary>
    /// Prints GameConfig's stored counts next to what the screen shows, so a text that did not
    /// refresh after a press stands out.
    /// </summary>
    static void Print(string title)
    {
        var toast = ToastMgr.Instance;
        var textData = TextData.GetInstance();
        Console.WriteLine("== " + title);
        Console.WriteLine("   gold " + GameConfig.Gold + ", fire helpers " + GameConfig.PetF + ", ice helpers " + GameConfig.PetI +
                          ", fire helper in use " + GameConfig.HasPetF);
        Console.WriteLine("   toast: " + (toast.panel.activeSelf ? toast.text.text : "(hidden)"));
        Console.WriteLine("   on screen: gold \"" + textData.textGold.text + "\", fire \"" + textData.textPetF.text +
                          "\", ice \"" + textData.textPetI.text + "\", claim button " + (Stamina.Instance.btnClam.activeSelf ? "shown" : "hidden") +
                          ", countdown \"" + Stamina.Instance.textCDBonus.text + "\"" +
                          ", fire helper beside the character " + (firePet.activeSelf ? "shown" : "hidden"));
    }
}
