/*
 * Tests the baby level in two runs, chosen by GameManager.Instance.MiniGameComp: before the germ
 * minigame, three scissor cuts and a magnifier drop load scene 8; after it, the bandage, oxygen
 * cylinder, injection and cotton lead to dressing the baby and loading scene 9. Each test calls
 * Fresh, sets the flag, then Build, and adds its own tool objects before the first Engine.Step.
 * This way every component is wired before the scene first updates. Build stores the scene script
 * in baby and the shared star object in stars, which every tool receives as StarParticles.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

public class BabyTests
{
    BabySceneScript baby;
    GameObject stars;

    void Build()
    {
        // The star object starts inactive and is handed to the scene script and to every tool, so
        // they all share one particle object.
        stars = Obj("Stars", active: false);
        Banner();
        Menu();
        // Scissors sit in a row at y -3.5, spaced 1.5 apart, and the bandage waits inactive at
        // (-5, -3.63); the other panels and buttons also start hidden.
        baby = Wire(Obj("BabyScene").AddComponent<BabySceneScript>(), "Baby1", Obj("Baby1", active: false), "StarParticles", stars,
            "Vein", Box("Vein"), "Bandage", Box("Bandage", -5, -3.63f, active: false), "PanelNip", Obj("PanelNip", active: false),
            "PanelSuit", Obj("PanelSuit", active: false), "next", Obj("Next", active: false), "NextAfterNip", NextButton(),
            "baby", Obj("Baby"), "BabySuit", Obj("BabySuit"), "Sizzer1", Box("Sizzer1", -1.5f, -3.5f), "Sizzer2", Box("Sizzer2", 0, -3.5f),
            "Sizzer3", Box("Sizzer3", 1.5f, -3.5f));
        // Ten Dress children under BabySuit: the second test reads children 0 to 4 as suits and 5
        // to 9 as the nip items.
        for (int i = 0; i < 10; i++)
        {
            Obj("Dress", parent: baby.BabySuit);
        }
    }

    [Fact]
    public void ThreeCutsThenCleaningTheWoundOpensTheMinigame()
    {
        Fresh();
        // False selects the path that runs before the minigame.
        GameManager.Instance.MiniGameComp = false;
        Build();
        GameObject effect = Box("CuttingEffect", 0, 1, active: false), magnifier = Box("Magnifier", -5, -3.44f, active: false);
        GameObject[] scissors = { baby.Sizzer1, baby.Sizzer2, baby.Sizzer3 };
        // The third scissor starts with its collider and Animator off; the test later expects the
        // Animator to be on once the first two cuts are made.
        scissors[2].GetComponent<BoxCollider>().enabled = false;
        scissors[2].AddComponent<Animator>().enabled = false;
        foreach (GameObject scissor in scissors)
        {
            scissor.AddComponent<AudioSource>();
            Obj("Closed", parent: scissor);
            Obj("Open", parent: scissor);
            // Every scissor is wired to the same cutting scissor, magnifier, effect and vein, and
            // knows the first two scissors as S1 and S2.
            Wire(scissor.AddComponent<SizzerDrag>(), "Pointer", Obj("Pointer"), "StarParticles", stars, "CuttinSizzer", scissors[2],
                "WoundMagnifier", magnifier, "CuttingEffect", effect, "Vein", baby.Vein, "S1", scissors[0], "S2", scissors[1]);
        }
        magnifier.AddComponent<AudioSource>();
        Wire(magnifier.AddComponent<CuttingEffectClick>(), "WoundPointer", Obj("Pointer"), "OnClickEffect", effect);
        Engine.Step();
        Assert.Equal("Baby Checkup", GameObject.Find("SceneBox").transform.GetChild(0).GetComponent<tk2dTextMesh>().text);

        // Using the third scissor first must leave SizzerCount at 0, so the cut order is enforced.
        Drag(scissors[2], At(0, 0));
        Assert.Equal(0, GameManager.Instance.SizzerCount);
        Drag(scissors[0], At(0, 0));
        Drag(scissors[1], At(0, 0));
        Drag(scissors[2], At(0, 0));
        Assert.True(scissors[2].GetComponent<Animator>().enabled);
        // Four seconds after the third cut, all scissors must be hidden and the effect and
        // magnifier shown.
        Engine.Run(4f);
        Assert.False(scissors[0].activeSelf || scissors[1].activeSelf || scissors[2].activeSelf);
        Assert.True(effect.activeSelf && magnifier.activeSelf);

        // Dropping the magnifier on the effect loads scene 8, the germ minigame, within 2.1
        // seconds.
        Drag(magnifier, effect.transform.position);
        Engine.Run(2.1f);
        Assert.Equal(8, Engine.LoadedScene);
    }

    [Fact]
    public void BackFromTheMinigameTheWoundIsDressedAndTheBabyClothed()
    {
        Fresh();
        // True selects the return path; the first step must clear the flag and hide the vein.
        GameManager.Instance.MiniGameComp = true;
        Build();
        GameObject cylinder = Box("Cylinder", -5, -2, active: false), injection = Box("Injection", -5, -2.6f, active: false);
        GameObject mask = Obj("OxiMask", active: false), cotton = Box("Cotton", -5, -3.45f, active: false), dust = Box("Dust"), tray = Obj("Tray", -8, 3), bar = Obj("Bar", active: false);
        // A y scale of 0 on the Fill child makes the progress bar start empty.
        Obj("Fill", parent: bar).transform.localScale = new Vector3(1, 0, 1);
        dust.AddComponent<tk2dSprite>();
        // The tools form a chain: bandage to mask and cylinder, cylinder to injection, injection
        // to cotton, and cotton to the suit panel, bar and dust.
        Wire(baby.Bandage.AddComponent<Bandage>(), "StarParticles", stars, "OxiMask", mask, "Cylinder", cylinder,
            "BandagePointer", Box("BandagePointer", active: false));
        Wire(cylinder.AddComponent<OXigenScript>(), "StarParticles", stars, "Injection", injection, "InjectionBottel", Obj("Bottle", active: false),
            "Tray", tray, "OxygenCylender", cylinder, "OxygenMask", mask);
        cylinder.AddComponent<AudioSource>();
        injection.AddComponent<AudioSource>();
        cotton.AddComponent<AudioSource>();
        for (int i = 0; i < 3; i++)
        {
            Obj("Part", parent: injection);
        }
        // Xpoint and Ypoint are the injection's own coordinates for this scene; the checkup test
        // gives it -2.08 instead of -0.19.
        Wire(injection.AddComponent<InjectionScript>(), "StarParticles", stars, "Cotton", cotton, "InjectionDot", Box("InjectionDot", active: false),
            "Tray", tray, "Xpoint", -0.19f, "Ypoint", -2.6f);
        Wire(cotton.AddComponent<CottonDrag>(), "StarParticles", stars, "SuitPanel", baby.PanelSuit, "Tray", tray, "Pbar", bar, "DustEffect", dust);
        Engine.Step();
        Assert.False(GameManager.Instance.MiniGameComp);
        Assert.False(baby.Vein.activeSelf);
        Engine.Run(0.6f);

        Drag(baby.Bandage, At(0, 0));
        Engine.Run(0.6f);
        Assert.True(cylinder.activeSelf);
        // The cylinder is clicked, a press and release at its position, rather than dragged.
        Engine.PressMouse(cylinder.transform.position);
        Engine.ReleaseMouse();
        Engine.Run(4.6f);
        Assert.True(injection.activeSelf);
        Drag(injection, At(0, 0));
        Engine.Run(2.6f);
        Assert.True(cotton.activeSelf);

        // Two seconds of rubbing must not finish the cotton: the bar and suit panel stay hidden.
        Rub(cotton, At(0, 0), 2f);
        Assert.False(bar.activeSelf || baby.PanelSuit.activeSelf);
        // Held on past the full bar, the cotton still slides off.
        Rub(cotton, At(0, 0), 2.7f);
        Assert.True(baby.PanelSuit.activeSelf && !cotton.activeSelf);
        // The dust sprite must have faded to an alpha below 0.01.
        Assert.True(dust.GetComponent<tk2dSprite>().color.a < 0.01f);

        // Suit0 then Suit4 leaves only child 4 active, so picking a suit hides the one picked
        // before.
        baby.Suit0();
        baby.Suit4();
        Assert.Equal(new[] { false, false, false, false, true }, new[] { 0, 1, 2, 3, 4 }.Select(i => baby.BabySuit.transform.GetChild(i).gameObject.activeSelf));
        Assert.True(baby.next.activeSelf && !baby.baby.activeSelf && !baby.Bandage.activeSelf);
        // NextButton swaps the suit panel for the nip panel.
        baby.NextButton();
        Assert.True(baby.PanelNip.activeSelf && !baby.PanelSuit.activeSelf);
        // Nip1 then Nip5 leaves only child 9 active among children 5 to 9, the same rule as the
        // suits.
        baby.Nip1();
        baby.Nip5();
        Assert.Equal(new[] { false, false, false, false, true }, new[] { 5, 6, 7, 8, 9 }.Select(i => baby.BabySuit.transform.GetChild(i).gameObject.activeSelf));
        Assert.True(baby.NextAfterNip.activeSelf);
        // The click is passed the NextAfterNip object itself, and scene 9 must be loaded after one
        // step.
        baby.onNextClick(baby.NextAfterNip);
        Engine.Step();
        Assert.Equal(9, Engine.LoadedScene);
    }
}
