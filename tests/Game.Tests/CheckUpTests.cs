/*
 * Walks the checkup scene's tool chain, where using each tool on the patient sets the next
 * GameManager flag and enables the next icon's Animator. Tool builds a tray tool with a disabled
 * AudioSource and three Part children, and Bar builds an inactive bar with an empty Fill. Use runs
 * one step of the chain: tray button, a 0.6 second wait, a drag to the origin, then the step's own
 * wait. The order of steps matters, because each assertion checks the flag and icon unlocked by
 * the step before it.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class CheckUpTests
{
    /// <summary>A tool at its place in the tray: a sound and three parts.</summary>
    static GameObject Tool(string name, float x, float y, bool active = false)
    {
        GameObject tool = Box(name, x, y, active);
        tool.AddComponent<AudioSource>().enabled = false;
        for (int i = 0; i < 3; i++)
        {
            Obj("Part", parent: tool);
        }
        return tool;
    }

    static GameObject Bar(string name)
    {
        GameObject bar = Obj(name, active: false);
        Obj("Fill", parent: bar).transform.localScale = new Vector3(1, 0, 1);
        return bar;
    }

    /// <summary>Brings the tool in with its tray button, drags it onto the patient and waits for its step.</summary>
    static void Use(System.Action trayButton, GameObject tool, float seconds)
    {
        trayButton();
        Engine.Run(0.6f);
        Drag(tool, At(0, 0));
        Engine.Run(seconds);
    }

    /// <summary>
    /// An icon counts as unlocked when its Animator is enabled; children 1 to 7 of Tools are
    /// checked in order.
    /// </summary>
    static Animator ToolIcon(GameObject tools, int index) => tools.transform.GetChild(index).GetComponent<Animator>();

    [Fact]
    public void ToolChainFromInjectionToTissueUnlocksTheSurgery()
    {
        Fresh();
        Banner();
        Menu();
        GameObject tray = Obj("Tray", -8, 3), stars = Obj("Stars", active: false), tools = Obj("Tools");
        for (int i = 0; i < 8; i++)
        {
            Animated("Tool", tools);
        }
        // The injection is the only tool created active, so the chain starts there; the rest wait
        // hidden in the tray.
        CheckUpMain checkup = Wire(Obj("CheckUpMain").AddComponent<CheckUpMain>(),
            "Tray", tray, "Tools", tools, "ToolsScroller", Obj("Scroller"), "Character1", Obj("Mama1", active: false),
            "Screen", Obj("Screen", active: false), "EcgPoint1", Obj("EcgPoint1", active: false), "EcgPoint2", Obj("EcgPoint2", active: false),
            "EcgScreen", Obj("EcgScreen", active: false), "OxiMask", Obj("OxiMask", active: false), "StethoMachine", Obj("StethoMachine", active: false),
            "ThermoBar", Bar("ThermoBar"), "Injection", Tool("Injection", -5, -2.6f, true), "Thermameter", Tool("Thermometer", -5, -2.68f),
            "Stetho", Tool("Stetho", -5, -4.87f), "OxiCelender", Tool("Cylinder", -5, -2), "Tube", Tool("Tube", -5, -2.68f),
            "Spray", Tool("Spray", -5, -2.03f), "Tissue", Tool("Tissue", -5, -2.56f));
        Obj("Head", parent: checkup.StethoMachine);
        GameObject effect = Box("TubeEffect");
        effect.AddComponent<tk2dSprite>();
        GameObject stethoNext = Obj("StethoNext", active: false), next = NextButton();
        // Each tool is wired to the icon of the tool after it, not to that tool itself: the
        // injection to icon 1, the thermometer to icon 2, and so on.
        Wire(checkup.Injection.AddComponent<InjectionScript>(), "StarParticles", stars, "InjectionDot", Box("InjectionDot", active: false),
            "Tray", tray, "Thermameter", ToolIcon(tools, 1).gameObject, "Xpoint", -2.08f, "Ypoint", -2.6f);
        Wire(checkup.Thermameter.AddComponent<ThermaMeterScript>(), "StarParticles", stars, "Stetho", ToolIcon(tools, 2).gameObject,
            "Tray", tray, "ThermaMeterPoint", Box("ThermometerPoint", active: false), "ThermoBar", checkup.ThermoBar);
        StethoScript stetho = Wire(checkup.Stetho.AddComponent<StethoScript>(), "Next", stethoNext, "StarParticles", stars,
            "Mask", ToolIcon(tools, 3).gameObject, "Tray", tray, "StethoMachine", checkup.StethoMachine, "StethoPoint", Box("StethoPoint", active: false));
        Wire(checkup.OxiCelender.AddComponent<OXigenScript>(), "StarParticles", stars, "EcgScreen", ToolIcon(tools, 4).gameObject,
            "Tray", tray, "OxygenCylender", checkup.OxiCelender, "OxygenMask", checkup.OxiMask);
        Wire(checkup.Tube.AddComponent<TubeScript>(), "TubePointer", Obj("Pointer"), "StarParticles", stars,
            "Spray", ToolIcon(tools, 6).gameObject, "Tray", tray, "TubePoint", Box("TubePoint", active: false));
        Wire(checkup.Spray.AddComponent<SprayDrag>(), "Pointer", Obj("Pointer"), "Scroller", checkup.ToolsScroller, "StarParticles", stars,
            "Tissue", ToolIcon(tools, 7).gameObject, "Tray", tray, "TubeEffect", effect);
        GameObject bar = Bar("TissueBar");
        Wire(checkup.Tissue.AddComponent<TissueCheckUpDrag>(), "Pointer", Obj("Pointer"), "BaloonParticles", Obj("Balloons", active: false),
            "NextButton", next, "Tray", tray, "Pbar", bar, "TubeEffect", effect);
        Engine.Step();
        Assert.Equal("Do CheckUp", GameObject.Find("SceneBox").transform.GetChild(0).GetComponent<tk2dTextMesh>().text);

        // The wait differs per tool, from 3.1 to 6.2 seconds, and covers that tool's whole
        // animation.
        Use(checkup.InjectionFunc, checkup.Injection, 3.2f);
        Assert.True(GameManager.Instance.ThermaMeter && ToolIcon(tools, 1).enabled);

        Use(checkup.ThermaMeter, checkup.Thermameter, 6.2f);
        Assert.True(GameManager.Instance.Stetho && ToolIcon(tools, 2).enabled);

        // The stethoscope shows its own Next button; calling its NextButton sets the Mask flag and
        // enables icon 3.
        Use(checkup.StethoFunc, checkup.Stetho, 5.1f);
        Assert.True(stethoNext.activeSelf);
        stetho.NextButton();
        Assert.True(GameManager.Instance.Mask && ToolIcon(tools, 3).enabled);

        // The oxygen cylinder is clicked in place after its button, not dragged.
        checkup.OxiMaskFunc();
        Engine.Run(0.6f);
        Engine.PressMouse(checkup.OxiCelender.transform.position);
        Engine.ReleaseMouse();
        Engine.Run(4.1f);
        Assert.True(GameManager.Instance.EcgScreen && ToolIcon(tools, 4).enabled);

        // The ECG step has no drag: EcgFunc shows the screen, and TubeFunc called at once keeps
        // the tube hidden. Five seconds later icon 5 must be on and the screen must have moved to
        // x -5.
        checkup.EcgFunc();
        Engine.Run(0.6f);
        Assert.True(checkup.EcgScreen.activeSelf);
        checkup.TubeFunc();
        Assert.False(checkup.Tube.activeSelf);
        Engine.Run(5f);
        Assert.True(ToolIcon(tools, 5).enabled);
        Assert.Equal(-5f, checkup.EcgScreen.transform.position.x, 3);

        // Only this second TubeFunc, after the ECG has finished, brings the tube in for use.
        Use(checkup.TubeFunc, checkup.Tube, 3.1f);
        Assert.True(GameManager.Instance.Spray && ToolIcon(tools, 6).enabled);

        Use(checkup.SprayFunc, checkup.Spray, 4.1f);
        Assert.True(GameManager.Instance.Tissue && ToolIcon(tools, 7).enabled);

        checkup.TissueFunc();
        Engine.Run(0.6f);
        // After 2 seconds of rubbing the tissue is not done, and on release it must be back at
        // (-2.18, -2.56).
        Rub(checkup.Tissue, At(0, 0), 2f);
        Assert.False(next.activeSelf || bar.activeSelf);
        Assert.Equal(At(-2.18f, -2.56f).ToString(), checkup.Tissue.transform.position.ToString());
        // Another 2.1 seconds, 4.1 in all, completes it: Next appears and the tube effect has
        // faded.
        Rub(checkup.Tissue, At(0, 0), 2.1f);
        Assert.True(next.activeSelf);
        Assert.True(effect.GetComponent<tk2dSprite>().color.a < 0.01f);

        // Finishing loads scene 2 and sets level2.
        checkup.onNextClick(next);
        Engine.Step();
        Assert.Equal(2, Engine.LoadedScene);
        Assert.True(GameManager.Instance.level2);
    }
}
