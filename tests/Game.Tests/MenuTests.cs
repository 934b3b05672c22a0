/*
 * Tests the menu-side scenes: the privacy gate, the main menu, mommy selection, level selection
 * and the last scene. Helpers build each scene from plain objects with just the children its
 * script reads, and Shown reports whether a given child is active. Scene loads, opened URLs,
 * quitting and key presses are read through Engine. Progress set in one step, such as accepting
 * the policy or GameManager flags, is expected to carry into the next.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

public class MenuTests
{
    /// <summary>
    /// The gate is activated only after Panel is set, so the script's start-up code runs with its
    /// panel in place.
    /// </summary>
    static PrivacyPolicyScript Gate(GameObject panel)
    {
        GameObject gate = Obj("PrivacyPolicy", active: false);
        PrivacyPolicyScript script = gate.AddComponent<PrivacyPolicyScript>();
        script.Panel = panel;
        gate.SetActive(true);
        return script;
    }

    [Fact]
    public void PrivacyGateIsShownUntilAcceptedThenSkipped()
    {
        Fresh();
        GameObject panel = Obj("Panel");
        PrivacyPolicyScript gate = Gate(panel);
        Engine.Step();
        Assert.True(panel.activeSelf);
        Assert.Equal(-1, Engine.LoadedScene);
        // Read more must open exactly one URL.
        gate.readMore();
        Assert.Single(Engine.OpenedUrls);
        gate.AcceptPolicy();
        Engine.Step();
        Assert.Equal(1, Engine.LoadedScene);

        // After Engine.Reset the acceptance still holds: a new gate hides its panel at once and
        // loads scene 1.
        Engine.Reset();
        panel = Obj("Panel");
        Gate(panel);
        Assert.False(panel.activeSelf);
        Engine.Step();
        Assert.Equal(1, Engine.LoadedScene);
    }

    [Fact]
    public void MainMenuButtonsAndOneInterstitialOnReturningHome()
    {
        Fresh();
        // Console output is captured across two launches with Home set; exactly one line may
        // mention an interstitial.
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        GameManager.Instance.Home = true;
        MainMenu menu = null;
        for (int launch = 0; launch < 2; launch++)
        {
            menu = Obj("MainMenu").AddComponent<MainMenu>();
            menu.ExitMenu = Obj("ExitMenu", active: false);
            Engine.Step();
        }
        Console.SetOut(console);
        Assert.Single(log.ToString().Split('\n'), line => line.Contains("interstitial"));

        // Escape on the last menu must show the exit panel.
        Engine.PressKey(KeyCode.Escape);
        Engine.Step();
        Assert.True(menu.ExitMenu.activeSelf);
        menu.ExitPanel();
        Assert.False(menu.ExitMenu.activeSelf);
        menu.RateUs();
        menu.MoreFun();
        // The two buttons must open the URLs returned by RALNELOR.Instance, in this order.
        Assert.Equal(new[] { RALNELOR.Instance.ShowRateUs(), RALNELOR.Instance.ShowMoreFun() }, Engine.OpenedUrls);
        menu.Exit();
        Assert.True(Engine.QuitCalled);
        menu.Play();
        Engine.Step();
        Assert.Equal(2, Engine.LoadedScene);
    }

    [Fact]
    public void MommySelectionSetsTheCharacter()
    {
        Fresh();
        MommySelection select = Obj("MommySelection").AddComponent<MommySelection>();
        select.NextButton = Obj("Next", active: false);
        select.Tick1 = Obj("Tick1", active: false);
        select.Tick2 = Obj("Tick2", active: false);
        // Mommy2 sets Character 1 and Mommy1 sets 0, and only the matching tick is shown.
        select.Mommy2();
        Assert.Equal(1, GameManager.Instance.Character);
        Assert.True(select.NextButton.activeSelf && select.Tick2.activeSelf && !select.Tick1.activeSelf);
        select.Mommy1();
        Assert.Equal(0, GameManager.Instance.Character);
        Assert.True(select.Tick1.activeSelf && !select.Tick2.activeSelf);
        select.NextButtonAction();
        Engine.Step();
        Assert.Equal(2, Engine.LoadedScene);
        select.BackButton();
        Engine.Step();
        Assert.Equal(0, Engine.LoadedScene);
    }

    /// <summary>
    /// Eight locks and eight buttons, each button with a Marker child that shows the current level.
    /// </summary>
    static LevelSelection LevelScene()
    {
        LevelSelection levels = Obj("LevelSelection").AddComponent<LevelSelection>();
        levels.Locks = Obj("Locks");
        levels.Buttonz = Obj("Buttonz");
        for (int i = 0; i < 8; i++)
        {
            Obj("Lock", parent: levels.Locks);
            Obj("Marker", parent: Obj("Button", parent: levels.Buttonz));
        }
        levels.backbutton = Obj("Back");
        levels.BackPopUp = Obj("BackPopUp", active: false);
        return levels;
    }

    static bool Shown(GameObject parent, int child) => parent.transform.GetChild(child).gameObject.activeSelf;

    [Fact]
    public void LevelSelectionFollowsTheCurrentLevel()
    {
        Fresh();
        // At level 2 only locks 3 to 7 show, and only button 2's marker is shown.
        GameManager.Instance.level = 2;
        GameManager.Instance.level1 = true;
        tk2dTextMesh banner = Banner();
        LevelSelection levels = LevelScene();
        Engine.Step();
        Assert.Equal("Select Level", banner.text);
        for (int i = 0; i < 8; i++)
        {
            Assert.Equal(i > 2, Shown(levels.Locks, i));
        }
        Assert.Equal(new[] { false, false, true }, new[] { 0, 1, 2 }.Select(i => Shown(levels.Buttonz.transform.GetChild(i).gameObject, 0)));

        // The back popup and the back button swap visibility, and Close swaps them back.
        levels.backButton();
        Assert.True(levels.BackPopUp.activeSelf && !levels.backbutton.activeSelf);
        levels.Close();
        Assert.True(!levels.BackPopUp.activeSelf && levels.backbutton.activeSelf);
        // With level1 set, WeightScene loads scene 5; Yes on the popup loads scene 1.
        levels.WeightScene();
        Engine.Step();
        Assert.Equal(5, Engine.LoadedScene);
        levels.Yes();
        Engine.Step();
        Assert.Equal(1, Engine.LoadedScene);
    }

    [Fact]
    public void LevelButtonsStayShutWithoutTheirFlag()
    {
        Fresh();
        Banner();
        LevelSelection levels = LevelScene();
        Engine.Step();
        (Action button, int scene, int character)[] entries =
        {
            (levels.WeightScene, 5, 0), (levels.CheckUpScene, 4, 0), (levels.BabyScene, 6, 0),
            (levels.FruitScene2, 3, 1), (levels.WeightScene2, 5, 1), (levels.CheckUpScene2, 10, 1), (levels.BabyScene2, 6, 1),
        };
        // With no level flags set, none of these buttons loads a scene; only FruitScene works and
        // loads scene 3.
        foreach (var entry in entries)
        {
            entry.button();
        }
        Engine.Step();
        Assert.Equal(-1, Engine.LoadedScene);
        levels.FruitScene();
        Engine.Step();
        Assert.Equal(3, Engine.LoadedScene);

        GameManager game = GameManager.Instance;
        game.level1 = game.level2 = game.level3 = game.level4 = game.level5 = game.level6 = game.level7 = true;
        foreach (var entry in entries)
        {
            // Character is reset before each button so the assert sees the value that button sets:
            // 0 for the first patient, 1 for the second.
            game.Character = 0;
            entry.button();
            Engine.Step();
            Assert.Equal((entry.scene, entry.character), (Engine.LoadedScene, game.Character));
        }
    }

    [Fact]
    public void ReplayOpensEveryLock()
    {
        Fresh();
        GameManager.Instance.replay = true;
        Banner();
        LevelSelection levels = LevelScene();
        Engine.Step();
        // With replay set, the whole Locks parent is hidden.
        Assert.False(levels.Locks.activeSelf);
    }

    static LastScene LastScene()
    {
        LastScene last = Obj("LastScene").AddComponent<LastScene>();
        last.NextSurgeryPopUp = Obj("PopUp", active: false);
        last.Nextpatient = Obj("NextPatient");
        last.home = Obj("Home", active: false);
        last.BalloonParticles = Obj("Balloons", active: false);
        last.Character = Obj("Character");
        Obj("Mama1", parent: last.Character, active: false);
        Obj("Mama2", parent: last.Character, active: false);
        return last;
    }

    [Fact]
    public void LastSceneOffersTheNextPatient()
    {
        Fresh();
        tk2dTextMesh banner = Banner();
        LastScene last = LastScene();
        Engine.Step();
        // For Character 0 the banner reads Happy Mama, Mama1 shows and balloons play.
        Assert.Equal("Happy Mama", banner.text);
        Assert.True(Shown(last.Character, 0) && !Shown(last.Character, 1) && last.BalloonParticles.activeSelf);
        last.NextPatient();
        Assert.True(last.NextSurgeryPopUp.activeSelf);
        last.Close();
        Assert.False(last.NextSurgeryPopUp.activeSelf);
        // Yes loads scene 2, sets level4 and Home, and sets the level to 4.
        last.Yes();
        Engine.Step();
        Assert.Equal(2, Engine.LoadedScene);
        Assert.True(GameManager.Instance.level4 && GameManager.Instance.Home);
        Assert.Equal(4, GameManager.Instance.level);
    }

    [Fact]
    public void LastSceneOfPatientTwoGoesHomeToReplay()
    {
        Fresh();
        GameManager.Instance.Character = 1;
        GameManager.Instance.level = 7;
        Banner();
        LastScene last = LastScene();
        Engine.Step();
        // For Character 1 at level 7, Mama2 shows and Home replaces Next Patient, and Character is
        // reset to 0 at start.
        Assert.True(Shown(last.Character, 1) && !Shown(last.Character, 0));
        Assert.True(last.home.activeSelf && !last.Nextpatient.activeSelf);
        Assert.Equal(0, GameManager.Instance.Character);
        // Home loads scene 0, resets the level to 0 and sets replay; BackButton then loads scene
        // 2.
        last.Home();
        Engine.Step();
        Assert.Equal(0, Engine.LoadedScene);
        Assert.Equal(0, GameManager.Instance.level);
        Assert.True(GameManager.Instance.replay);
        last.BackButton();
        Engine.Step();
        Assert.Equal(2, Engine.LoadedScene);
    }
}
