/*
 * Runs the game through the host as a player would, then checks the screen lines, saved
 * PlayerPrefs and console output. The constructor clears PlayerPrefs and captures console output,
 * so each test starts with no saved cash, sound or gun settings and an empty log. Open and Type
 * call Program.Start and Program.Command directly rather than Main, so the screen itself never
 * enters the log, and both return the current screen as trimmed lines. Printed counts the log
 * lines holding a text, which is how ads, opened pages and failed clicks are checked.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test drives the game through the host: it opens a scene, types clicks and waits as a
// player would, and reads the screen, PlayerPrefs and what was printed.
public class JobTests
{
    readonly StringWriter output = new StringWriter();

    public JobTests()
    {
        // xUnit builds a new instance for each test, so this runs before every one. Without it,
        // cash, sound settings or owned guns saved by an earlier test would carry over.
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
    }

    static string[] Open(string scene)
    {
        Program.Start(scene);
        return Lines();
    }

    static string[] Type(params string[] lines)
    {
        foreach (var line in lines)
            Program.Command(line);
        return Lines();
    }

    /// <summary>
    /// Lines are trimmed of their indentation, and Assert.Contains and DoesNotContain on the array
    /// compare whole lines. So "Play" matches only a line that is exactly "Play", not "Play (not
    /// interactable)".
    /// </summary>
    static string[] Lines() => Program.Screen().Split('\n').Select(line => line.Trim()).ToArray();

    /// <summary>
    /// Counts lines, so a text printed twice on one line counts once.
    /// </summary>
    int Printed(string text) => output.ToString().Split('\n').Count(line => line.Contains(text));

    [Fact]
    public void SoundSettingsAreSavedAndShownAgain()
    {
        // On a fresh start the music plays, and both settings are saved as 1.
        Assert.Contains("MainBgSound (playing)", Open(null));
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("music"), PlayerPrefs.GetInt("sound")));
        var screen = Type("Setting", "Music");
        Assert.Contains("Music [off]", screen);
        // A bare "MainBgSound" line, without "(playing)", means the music stopped.
        Assert.Contains("MainBgSound", screen);
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.DoesNotContain("SettingPanel", Type("Close"));

        // Reopening the menu reads the saved settings back: music stays off and sound stays on.
        Open(null);
        screen = Type("Setting");
        Assert.Contains("Music [off]", screen);
        Assert.Contains("Sound [on]", screen);
        Assert.Contains("MainBgSound", screen);
    }

    [Fact]
    public void PlayFillsTheBarThenLoadsTheGunStoreOnce()
    {
        Open(null);
        var screen = Type("Play");
        // The click sound plays and the loading panel shows, but the scene changes only once the
        // bar has had time to fill.
        Assert.Contains("BtnClickSound (playing)", screen);
        Assert.Contains("LoadingPanel", screen);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Type("wait 8");
        Assert.Equal("GunStore", Application.loadedLevelName);
        // Exactly one load line means the store scene was not loaded twice.
        Assert.Equal(1, Printed("Loaded scene 1 \"GunStore\""));
    }

    [Fact]
    public void StorePagesOpenTheirAddresses()
    {
        Open(null);
        // The gift button only plays the click and opens no page.
        Assert.Contains("BtnClickSound (playing)", Type("GiftBtn"));
        Assert.Equal(0, Printed("OpenURL"));
        Type("RateUS", "MoreGames");
        Assert.Equal(1, Printed("OpenURL https://play.google.com/store/apps/details?id=com.exampledev.zombiekiller3D"));
        Assert.Equal(1, Printed("OpenURL https://play.google.com/store/apps/developer?id=Exampledev"));
    }

    [Fact]
    public void BrowsingShowsOneGunWithItsStatsAndState()
    {
        var screen = Open("GunStore");
        // The first gun starts equipped. At the first gun Previous is hidden, and at the fourth
        // Next is hidden.
        Assert.Contains("Gun1", screen);
        Assert.Contains("Equipped", screen);
        Assert.DoesNotContain("Previous", screen);
        screen = Type("Next");
        Assert.Equal(new[] { "Power 55.00 of 100", "MagzineSize 20.00 of 100", "FireRate 35.00 of 100", "Stability 70.00 of 100" },
            screen.Where(line => line.Contains(" of 100")));
        Assert.Contains("Gun2", screen);
        Assert.DoesNotContain("Gun1", screen);
        Assert.Contains("Equipe", screen);
        screen = Type("Next");
        Assert.Contains("Price \"600\"", screen);
        Assert.Contains("Lock", screen);
        Assert.Contains("Buy", screen);
        screen = Type("Next");
        Assert.Contains("Gun4", screen);
        Assert.Contains("Previous", screen);
        Assert.DoesNotContain("Next", screen);
    }

    [Fact]
    public void BuyingAGunTakesItsPrice()
    {
        PlayerPrefs.SetInt("Cash", 1000);
        Open("GunStore");
        // With 1000 cash, the third gun, at 600, asks for confirmation. No closes the dialog and
        // keeps the cash, while Yes leaves 1000 - 600 = 400 and saves the gun under index 2.
        Assert.Contains("confirmationText \" $ 600\"", Type("Next", "Next", "Buy"));
        Assert.DoesNotContain("ConfirmBuy", Type("No"));
        Assert.Equal(1000, PlayerPrefs.GetInt("Cash"));
        Type("Buy");
        var screen = Type("Yes");
        Assert.Equal((400, 1), (PlayerPrefs.GetInt("Cash"), PlayerPrefs.GetInt("BuyGun_2")));
        Assert.Contains("Cash \"$ 400\"", screen);
        Assert.Contains("Equipe", screen);
        Assert.DoesNotContain("Buy", screen);
    }

    [Fact]
    public void TooLittleCashShowsTheMessageAndALaterYesDoesNothing()
    {
        PlayerPrefs.SetInt("Cash", 1000);
        Open("GunStore");
        // The third gun's confirmation is left open while browsing on to the fourth gun, which
        // costs 1500, more than the 1000 held.
        Type("Next", "Next", "Buy", "Next");
        Assert.Contains("Message \"Not enough cash\"", Type("Buy"));
        Assert.DoesNotContain("NECMessage", Type("OK"));
        // A Yes typed now leaves no dialog open and takes no cash, and BuyGun_3 stays unset for
        // the fourth gun.
        Assert.DoesNotContain("ConfirmBuy", Type("Yes"));
        Assert.Equal((1000, 0), (PlayerPrefs.GetInt("Cash"), PlayerPrefs.GetInt("BuyGun_3")));
    }

    [Fact]
    public void EquippingShowsAnInterstitialAndSavesTheGun()
    {
        Open("GunStore");
        var screen = Type("Next", "Equipe");
        // Opening the store already printed one interstitial, so equipping adds the second;
        // equipping the first gun again adds a third.
        Assert.Equal(2, Printed("Interstitial ad shown: test-interstitial"));
        // Both keys hold 1, the second gun's index.
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("EquipeGun"), PlayerPrefs.GetInt("CurrentGun")));
        Assert.Contains("Equipped", screen);
        Assert.DoesNotContain("Equipe", screen);
        Type("Previous", "Equipe");
        Assert.Equal(3, Printed("Interstitial ad shown: test-interstitial"));
    }

    [Fact]
    public void AFinishedVideoAddsCash()
    {
        Open("GunStore");
        // Starting from no cash after DeleteAll, one finished video gives 300.
        Assert.Contains("Cash \"300\"", Type("EarnCash"));
        Assert.Equal(300, PlayerPrefs.GetInt("Cash"));
        Assert.Equal(1, Printed("Unity video ad shown: rewardedVideo"));
    }

    [Fact]
    public void TheStoreLeadsBackOrOn()
    {
        Open("GunStore");
        Type("Back");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Open("GunStore");
        Type("Start");
        Assert.Equal("SceneSelection", Application.loadedLevelName);
    }

    [Fact]
    public void BrowsingScenesShowsProgressAndLocks()
    {
        // Levels0 holds the first scene's progress, which is shown as its level number.
        PlayerPrefs.SetInt("Levels0", 8);
        var screen = Open("SceneSelection");
        Assert.Contains("SceneName \"Snow Death\"", screen);
        Assert.Contains("ObjectiveText \"Complete 3 more missions to unlock next Scene\"", screen);
        Assert.Contains("LevelNumber \"8\"", screen);
        Assert.DoesNotContain("Prev", screen);
        // The third scene is locked: its mode panel and levels button are hidden, and Play cannot
        // be clicked, so it opens no loading panel. One more Next reaches the last scene, where
        // Next is hidden.
        screen = Type("Next", "Next");
        Assert.Contains("SceneName \" Industrial\"", screen);
        Assert.Contains("Locked", screen);
        Assert.DoesNotContain("ObjectivePanel", screen);
        Assert.DoesNotContain("LevelsBtn", screen);
        Assert.Contains("Play (not interactable)", screen);
        Assert.DoesNotContain("LoadingPanel", Type("Play"));
        Assert.DoesNotContain("Next", Type("Next"));
    }

    [Fact]
    public void PickingAModeSavesItAndEnablesPlay()
    {
        // Play stays non-interactable until a mode is picked, and the choice is saved as 1 to 3
        // under SMode_0 for the first scene.
        Assert.Contains("Play (not interactable)", Open("SceneSelection"));
        var screen = Type("Mode2");
        Assert.Equal(2, PlayerPrefs.GetInt("SMode_0"));
        Assert.Contains("ModeName \"EndLess Mode\"", screen);
        Assert.Contains("ObjectiveText \"Kill maximum waves of Zombies and Beat Your HighScore\"", screen);
        Assert.Contains("Play", screen);
        screen = Type("Mode3");
        Assert.Equal(3, PlayerPrefs.GetInt("SMode_0"));
        Assert.Contains("ModeName \"   Clear Area\"", screen);
        screen = Type("Mode1");
        Assert.Equal(1, PlayerPrefs.GetInt("SMode_0"));
        Assert.Contains("ObjectiveText \"Kill Zombies in given Time To Complete Mission\"", screen);
    }

    [Fact]
    public void PlayingAScenePlaysItsLevel()
    {
        Open("SceneSelection");
        Assert.Contains("LoadingPanel", Type("Mode1", "Play"));
        // The first scene plays BaseCamp 1 and the second plays Castle, while Back returns to the
        // menu.
        Type("wait 12");
        Assert.Equal("BaseCamp 1", Application.loadedLevelName);
        Open("SceneSelection");
        Type("Next", "Mode1", "Play", "wait 12");
        Assert.Equal("Castle", Application.loadedLevelName);
        Open("SceneSelection");
        Type("Back");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void EachLevelShowsItsAds()
    {
        Open(null);
        // Opening the main menu prints two banner lines and no other ad.
        Assert.Equal((2, 0, 0), (Printed("Banner ad shown"), Printed("Interstitial ad shown"), Printed("video ad shown")));
        // Clearing the log makes the next counts cover only the scene opened next.
        output.GetStringBuilder().Clear();
        Open("GunStore");
        Assert.Equal((1, 1, 0), (Printed("Banner ad hidden"), Printed("Interstitial ad shown"), Printed("video ad shown")));
        // The main menu's ads go with it.
        Assert.Equal((1, 1), (Printed("Banner ad destroyed"), Printed("Interstitial ad destroyed")));
        Open("SceneSelection");
        // Scene selection shows a Unity video ad at least once.
        Assert.NotEqual(0, Printed("Unity video ad shown"));
        output.GetStringBuilder().Clear();
        Open("BaseCamp 1");
        Open("Castle");
        // The level scenes show no ads at all.
        Assert.Equal((0, 0, 0), (Printed("Banner ad shown"), Printed("Interstitial ad shown"), Printed("video ad shown")));
    }

    [Fact]
    public void ACoinFliesToTheMeter()
    {
        var screen = Open("BaseCamp 1");
        // Made at the spawner, (5, 2, 0), and one frame into its flight to the meter at 0.
        Assert.Contains("Coin(Clone) at (4.50, 1.80, 0.00)", screen);
        Assert.Contains("CoinSound", screen);
        screen = Type("wait 1");
        // Within a second the coin has reached the meter and gone, and the coin sound is playing.
        Assert.DoesNotContain(screen, line => line.StartsWith("Coin("));
        Assert.Contains("CoinSound (playing)", screen);
    }

    [Fact]
    public void TheAnimationViewerCrossFadesToAPressedState()
    {
        var screen = Open("Animations");
        // The eighteen states fill two GUI rows, one of ten buttons and one of eight.
        Assert.Equal(new[] { 10, 8 }, screen.Where(line => line.StartsWith("GUI ")).Select(row => row.Count(c => c == '[')));
        Assert.Contains("Model playing Run (Loop)", Type("Run"));

        // A model with fewer states than two full rows gets a button for each state it has.
        GameObject.Find("Buttons").GetComponent<buttons>().enabled = false;
        // The first viewer was disabled just above, so only the small model's three buttons are
        // expected to form the row checked below.
        var small = new GameObject("Small").AddComponent<Animation>();
        foreach (var state in new[] { "Idle", "Walk", "Run" })
            small.AddClip(new AnimationClip(), state);
        new GameObject("SmallButtons").AddComponent<buttons>().go = small.gameObject;
        // "wait 0" runs just one frame, enough for the new viewer to draw its buttons.
        Assert.Contains("GUI [Idle] [Walk] [Run]", Type("wait 0"));
        Assert.Contains("Small playing Walk (Loop)", Type("Walk"));
    }

    [Fact]
    public void ClicksThatReachNoControlChangeNothing()
    {
        Open("GunStore");
        var lastGun = Type("Next", "Next", "Next");
        // At the last gun Next is hidden, so clicking it, like clicking the unknown Fire, leaves
        // the screen unchanged and prints the failure line once each.
        Assert.Equal(lastGun, Type("Next"));
        Assert.Equal(lastGun, Type("Fire"));
        Assert.Equal(1, Printed("No control named \"Fire\" can be reached here"));
        Assert.Equal(1, Printed("No control named \"Next\" can be reached here"));
    }

    [Fact]
    public void WithSoundOffButtonsAreSilent()
    {
        Open(null);
        Type("Setting", "Sound", "Close");
        // With sound off, the click sound's line shows without "(playing)".
        Assert.Contains("BtnClickSound", Type("Play"));
    }
}
