// The host: plays the Unity player's part for the game's scripts. It builds each scene's objects
// as the scene would hold them, runs the frames, passes typed clicks to the controls and prints
// what the screen shows.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Runs until standard input ends and ReadLine returns null. Each line is trimmed before it
    /// runs. The screen is printed once after the first load and again after every command line.
    /// </summary>
    public static void Main(string[] args)
    {
        // With no arguments FirstOrDefault gives null, which Start turns into the main menu.
        Start(args.FirstOrDefault());
        Console.WriteLine(Screen());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            Command(line.Trim());
            Console.WriteLine(Screen());
        }
    }

    // Registers the scenes in build order and loads the one named, else scene 0.
    public static void Start(string scene)
    {
        // Each scene's place in this array is its build index, so MainMenu is 0 and GunStore is 1,
        // as in the printed 'Loaded scene 1 "GunStore"' line the tests look for. Both level scenes
        // share the Level builder, so they hold the same objects.
        Engine.scenes = new (string, Action)[]
        {
            ("MainMenu", MainMenu), ("GunStore", GunStore), ("SceneSelection", SceneSelection),
            ("BaseCamp 1", Level), ("Castle", Level), ("Animations", Animations),
        };
        Engine.LoadScene(scene ?? "MainMenu");
        // One frame runs before anything is printed, so the first screen already shows the scene
        // one frame in. The coin test, for one, expects its coin one frame into its flight.
        Engine.Frame();
    }

    // `wait S` runs S seconds of frames; any other word clicks the control of that name. One
    // frame runs after each line.
    public static void Command(string line)
    {
        // The frame count is S divided by Engine.Step, rounded up by the < test and recomputed on
        // each pass. For example, a quotient of 2.5 runs 3 frames, and "wait 0" runs none here,
        // leaving only the frame below. A word after "wait " that is not a number makes
        // float.Parse throw.
        if (line.StartsWith("wait "))
            for (int i = 0; i < float.Parse(line.Substring(5)) / Engine.Step; i++)
                Engine.Frame();
        else
            Click(line);
        // This frame also runs after a wait, so "wait S" runs one frame more than the count above.
        Engine.Frame();
    }

    // As Unity's event system, a click reaches a control only where it is active in the hierarchy
    // and interactable.
    static void Click(string name)
    {
        // Among the active objects with that name, the first in creation order whose Selectable is
        // an interactable Button or Toggle is taken. An object with no Selectable gives null,
        // which fails the type test. So controls under an inactive panel, and buttons that are not
        // interactable, are passed over as if absent.
        var control = Engine.objects.Where(g => g.name == name && g.activeInHierarchy)
            .Select(g => g.GetComponent<Selectable>()).FirstOrDefault(s => s is Button or Toggle && s.interactable);
        // A Button is tried before a Toggle. Only when neither matches is a GUI button with that
        // caption recorded in GUI.pressed, rather than run here.
        if (control is Button button)
            button.onClick.Invoke();
        else if (control is Toggle toggle)
        {
            // The value flips before the listeners run, so a listener that reads isOn sees the new
            // state.
            toggle.isOn = !toggle.isOn;
            toggle.onValueChanged.Invoke(toggle.isOn);
        }
        else if (GUI.drawn.Any(b => b.text == name))
            GUI.pressed = name;
        else
            Console.WriteLine($"No control named \"{name}\" can be reached here");
    }

    /// <summary>
    /// Builds the text in three parts: a header with the build index and scene name, the active
    /// object trees from each root, then one "GUI" line per row of GUI buttons.
    /// </summary>
    public static string Screen()
    {
        var screen = new StringBuilder($"== scene {Application.loadedLevel} \"{Application.loadedLevelName}\" ==\n");
        foreach (var root in Engine.objects.Where(g => g.transform.parent == null))
            Show(root, 0, screen);
        // Buttons that share a y position form one row, and GroupBy keeps the rows in the order
        // their first button was drawn.
        foreach (var row in GUI.drawn.GroupBy(b => b.position.y))
            screen.AppendLine("GUI " + string.Join(" ", row.Select(b => $"[{b.text}]")));
        return screen.ToString();
    }

    /// <summary>
    /// Prints one object per line, indented two spaces per level, then its children. An inactive
    /// object returns before its children, so its whole subtree is left out.
    /// </summary>
    static void Show(GameObject g, int depth, StringBuilder screen)
    {
        if (!g.activeSelf)
            return;
        screen.Append(' ', depth * 2).Append(g.name);
        // Only a position away from the origin is printed, so the meter at (0, 0, 0) shows as its
        // bare name.
        if (Vector3.Distance(g.transform.position, new Vector3()) > 0)
            screen.Append(" at " + g.transform.position);
        // Each component adds at most one suffix. A Text adds one only while enabled, so the owned
        // guns' hidden prices print nothing. A Button adds one only when not interactable, and an
        // AudioSource only while playing. An Animation adds each state that IsPlaying reports,
        // with the shared wrap mode. Any other component adds nothing.
        foreach (var component in g.GetComponents<Component>())
            screen.Append(component switch
            {
                Text { enabled: true } text => $" \"{text.text}\"",
                Slider slider => $" {slider.value:0.00} of {slider.maxValue}",
                Toggle toggle => toggle.isOn ? " [on]" : " [off]",
                Button { interactable: false } => " (not interactable)",
                AudioSource { isPlaying: true } => " (playing)",
                Animation animation => string.Concat(animation.Cast<AnimationState>()
                    .Where(state => animation.IsPlaying(state.name)).Select(state => $" playing {state.name} ({animation.wrapMode})")),
                _ => "",
            });
        screen.AppendLine();
        // Children are found by scanning every object for this parent, so siblings print in
        // creation order.
        foreach (var child in Engine.objects.Where(child => child.transform.parent == g.transform))
            Show(child, depth + 1, screen);
    }

    /// <summary>
    /// An object made inactive is skipped by GameObject.Find, Click and Screen until something
    /// activates it.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Every control gets an object of its own, named for the control; that name is what Click
    /// matches.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

    static Button AddButton(string name, GameObject parent, UnityAction onClick)
    {
        var button = Add<Button>(name, parent);
        button.onClick.AddListener(onClick);
        return button;
    }

    static Text AddText(string name, GameObject parent, string text)
    {
        var label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static Slider AddSlider(string name, GameObject parent, float maxValue)
    {
        var slider = Add<Slider>(name, parent);
        slider.maxValue = maxValue;
        return slider;
    }

    // AdsController.Start finds the other two by name.
    static void Ads()
    {
        Add<AdsController>("AdsController");
        // These IDs appear in the printed ad lines the tests count, such as "Interstitial ad
        // shown: test-interstitial".
        Add<Interstitial>("Interstitial").interstitialID = "test-interstitial";
        Add<AdmobBanner>("AdmobBanner").bannerViewID = "test-banner";
    }

    static void MainMenu()
    {
        Ads();
        var menu = Add<MainMenuManager>("MainMenuManager");
        menu.MainBgSound = Add<AudioSource>("MainBgSound");
        menu.BtnClickSound = Add<AudioSource>("BtnClickSound");
        foreach (var name in new[] { "Play", "RateUS", "MoreGames", "Setting", "GiftBtn" })
            AddButton(name, null, () => menu.ButtonClick_Event(name));
        // Find must run while the button is still active, and it returns the first active object
        // of that name.
        menu.GiftBtn = GameObject.Find("GiftBtn");
        // The panel starts hidden, so Close, Music and Sound cannot be clicked until it is shown.
        menu.SettingPanel = Make("SettingPanel", null, false);
        AddButton("Close", menu.SettingPanel, () => menu.ButtonClick_Event("Close"));
        menu.MusicTgl = Add<Toggle>("Music", menu.SettingPanel);
        menu.MusicTgl.onValueChanged.AddListener(on => menu.ToggleMusic());
        menu.SoundTgl = Add<Toggle>("Sound", menu.SettingPanel);
        menu.SoundTgl.onValueChanged.AddListener(on => menu.ToggleSound());
        menu.LoadingPanel = Make("LoadingPanel", null, false);
        menu.LoadingSlider = AddSlider("LoadingSlider", menu.LoadingPanel, 3);
    }

    static void GunStore()
    {
        Ads();
        var store = Add<GunStore_manage>("GunStore");
        store.BtnClickSound = Add<AudioSource>("BtnClickSound");
        store.GunSwipeSound = Add<AudioSource>("GunSwipeSound");
        store.totalCashText = AddText("Cash", null, "");
        // Index i of these arrays belongs to the object named Gun(i+1). The third gun, at 600, is
        // the first one that must be bought.
        int[] prices = { 300, 450, 600, 1500 };
        store.gunSwipe = new GameObject[prices.Length];
        store.arr_GunPrice = new Text[prices.Length];
        store.arr_gunPriceImages = new GameObject[prices.Length];
        for (int i = 0; i < prices.Length; i++)
        {
            // Guns 0 and 1 are owned from the start, so their prices are hidden.
            store.gunSwipe[i] = Make("Gun" + (i + 1));
            store.arr_GunPrice[i] = AddText("Price", store.gunSwipe[i], prices[i].ToString());
            // A disabled Text prints nothing on the screen, so owned guns show no price.
            store.arr_GunPrice[i].enabled = i > 1;
            store.arr_gunPriceImages[i] = Make("PriceImage", store.gunSwipe[i], i > 1);
        }
        // Each stat array follows the gun index, so for the second gun the sliders read 55, 20, 35
        // and 70.
        store.arr_power = new float[] { 40, 55, 70, 90 };
        store.arr_magzine_size = new float[] { 30, 20, 40, 60 };
        store.arr_fire_rate = new float[] { 50, 35, 75, 85 };
        store.arr_stability = new float[] { 60, 70, 45, 55 };
        store.Sl_Power = AddSlider("Power", null, 100);
        store.Sl_MagzineSize = AddSlider("MagzineSize", null, 100);
        store.Sl_FireRate = AddSlider("FireRate", null, 100);
        store.Sl_Stability = AddSlider("Stability", null, 100);
        store.GunLockImage = Make("Lock");
        store.equiped_button = Make("Equipped");
        foreach (var name in new[] { "Next", "Previous", "Buy", "Equipe", "Back", "Start", "EarnCash" })
            AddButton(name, null, () => store.BtnController(name));
        // These are looked up after all buttons exist and while they are still active, since Find
        // ignores inactive objects.
        store.next_button = GameObject.Find("Next");
        store.prev_button = GameObject.Find("Previous");
        store.buy_button = GameObject.Find("Buy");
        store.equipe_button = GameObject.Find("Equipe");
        // Both dialogs start hidden, so their OK, Yes and No buttons cannot be reached until the
        // store activates them.
        store.NECMessage = Make("NECMessage", null, false);
        AddText("Message", store.NECMessage, "Not enough cash");
        AddButton("OK", store.NECMessage, store.OKButton);
        store.ConfirmBuy = Make("ConfirmBuy", null, false);
        store.confirmationText = AddText("confirmationText", store.ConfirmBuy, "");
        AddButton("Yes", store.ConfirmBuy, () => store.YNButton("Yes"));
        AddButton("No", store.ConfirmBuy, () => store.YNButton("No"));
    }

    static void SceneSelection()
    {
        Ads();
        var picker = Add<SceneManager>("SceneManager");
        picker.BtnClickSound = Add<AudioSource>("BtnClickSound");
        picker.BgSound = Add<AudioSource>("BgSound");
        picker.SceneArray = new GameObject[4];
        picker.SceneLockArray = new GameObject[picker.SceneArray.Length];
        picker.SceneUnLockArray = new GameObject[picker.SceneArray.Length];
        for (int i = 0; i < picker.SceneArray.Length; i++)
        {
            // The scene panels start inactive, and each holds Locked and Unlocked children for the
            // picker to switch.
            picker.SceneArray[i] = Make("Scene" + (i + 1), null, false);
            picker.SceneLockArray[i] = Make("Locked", picker.SceneArray[i]);
            picker.SceneUnLockArray[i] = Make("Unlocked", picker.SceneArray[i]);
        }
        picker.SceneNameText = AddText("SceneName", null, "");
        picker.ModeNameText = AddText("ModeName", null, "");
        picker.ObjectiveLevelText = Make("ObjectiveLevel");
        picker.LevelNumberText = AddText("LevelNumber", picker.ObjectiveLevelText, "");
        picker.LevelsBtn = Make("LevelsBtn");
        picker.Level_Slider_LevelsBtn = AddSlider("LevelsProgress", picker.LevelsBtn, 15);
        picker.EndlessBtn = Make("EndlessBtn");
        picker.ClearAreaBtn = Make("ClearAreaBtn");
        picker.Level_Slider1 = AddSlider("LevelSlider1", null, 15);
        // This is the slider's own object, so the picker shows or hides the same slider it fills.
        picker.LevelSlider1 = picker.Level_Slider1.gameObject;
        picker.ObjectivePanel = Make("ObjectivePanel");
        picker.ObjectiveText = AddText("ObjectiveText", picker.ObjectivePanel, "");
        foreach (var name in new[] { "Mode1", "Mode2", "Mode3" })
            AddButton(name, picker.ObjectivePanel, () => picker.Btn_ClickEvents(name));
        foreach (var name in new[] { "Play", "Back", "Next", "Prev" })
            AddButton(name, null, () => picker.Btn_ClickEvents(name));
        picker.PlayButton = GameObject.Find("Play");
        picker.NextButton = GameObject.Find("Next");
        picker.PreviousButton = GameObject.Find("Prev");
        picker.LoadingPanel = Make("LoadingPanel", null, false);
        picker.LoadingSlider = AddSlider("LoadingSlider", picker.LoadingPanel, 3);
    }

    // BaseCamp 1 and Castle: the coin spawner a few units from the meter.
    static void Level()
    {
        Ads();
        // The meter stays at the origin, the point the coins fly toward. It is tagged so that
        // FindGameObjectWithTag can reach it.
        Make("Meter").tag = "Player";
        var coinSound = Add<AudioSource>("CoinSound");
        coinSound.gameObject.tag = "CoinSound";
        // The coin template given to the spawner; its copies, made through Instantiate, are named
        // "Coin(Clone)".
        var coin = Engine.Prefab(Make("Coin"));
        coin.AddComponent<flyToMeter>();
        var creator = Add<CoinCreator>("CoinCreator");
        // From (5, 2, 0) the first coin is expected at (4.50, 1.80, 0.00) after one frame, a tenth
        // of the way to the meter at the origin.
        creator.transform.position = new Vector3(5, 2, 0);
        creator.Coin = coin;
    }

    static void Animations()
    {
        var model = Add<Animation>("Model");
        // Eighteen states, which the viewer's GUI lays out as a row of ten and a row of eight.
        foreach (var state in "Idle Walk Run Attack1 Attack2 Bite Scream Eat Crawl Hit1 Hit2 Fall GetUp Death1 Death2 Jump Turn Roar".Split(' '))
            model.AddClip(new AnimationClip(), state);
        Add<buttons>("Buttons").go = model.gameObject;
    }
}
