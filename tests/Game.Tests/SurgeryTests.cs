/*
 * Plays two scenes end to end through the Scene helpers, asserting the state the player would see
 * after each step. Each test calls Fresh first, so saved data and GameManager's static instance
 * from one test cannot leak into the other. The surgery test walks a chain of tools, where each
 * drag onto a point is followed by enough simulated seconds for the next tool to appear. The
 * emergency test checks the clock's timing and where its pop-up leads.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class SurgeryTests
{
    [Fact]
    public void WeighMarkCutAndOpenThenNextUnlocksTheBabyCare()
    {
        Fresh();
        tk2dTextMesh banner = Banner();
        // Only the menu object is needed in the scene; no reference to it is kept.
        Menu();
        // Wire matches field names ignoring case and silently skips unknown ones, so a misspelt
        // name leaves that field unset.
        WeightMainScript main = Wire(Obj("WeightMain").AddComponent<WeightMainScript>(),
            "Character1", Obj("Mama1", active: false), "Character2", Obj("Mama2", active: false));
        GameObject weighed = Obj("Weighed", active: false), weightText = Obj("WeightText", active: false), needle = Obj("Needle", active: false);
        Obj("Hand", parent: needle);
        GameObject machine = Box("WeightMachine", 1.42f, -0.54f), patient = Box("Patient", -1.81f, -0.91f);
        Wire(patient.AddComponent<WeightChecking>(), "PointingHand", Obj("Hand"), "nextButton", weighed, "WeightText", weightText,
            "Weightpoint", needle, "WeightMachine", machine);
        GameObject line = Box("MarkerLine"), marker = Box("Marker", -0.13f, -3.64f), wound = Box("Wound");
        GameObject scalpel = Box("Scalpel", 0, -3.77f, active: false), opener = Box("Opener", -5, -3.72f, active: false), picker = Box("Picker", -5, -3.72f, active: false);
        GameObject bone = Animated("BoneOpening", active: false), camera = Obj("Camera"), next = NextButton();
        Obj("Closed", parent: bone);
        Obj("Ribs", parent: bone);
        Wire(marker.AddComponent<MarkerScript>(), "StarParticles", Obj("Stars"), "Scalpel", scalpel, "MakerPointer", Obj("Pointer"), "MarkerLine", line);
        Wire(scalpel.AddComponent<SclapelScript>(), "ScalpelPointer", Obj("Pointer"), "MarkerLine", line, "Opener1", opener, "SclapelCut", Box("Cut", active: false));
        Wire(opener.AddComponent<OpenerScript>(), "OpenerPointer", Obj("Pointer"), "Picker2", picker, "WoundAfterCut", wound);
        picker.AddComponent<tk2dSprite>().SortingOrder = 5;
        tk2dCamera zoom = camera.AddComponent<tk2dCamera>();
        Wire(picker.AddComponent<OpnerScript2>(), "NextBtn", next, "Hands", Obj("Hands", active: false), "OpnerPointer2", Obj("Pointer"),
            "tk2dCam", camera, "BoneOpening", bone, "Point1", Obj("Point1"), "WoundAfterCut", wound);
        // One Step runs the first frame so the banner text is set before it is checked.
        Engine.Step();
        Assert.Equal("Do Surgery", banner.text);

        // The patient is dropped at the machine's own position, and 2.1 seconds outlasts the
        // weighing.
        Drag(patient, machine.transform.position);
        Engine.Run(2.1f);
        Assert.True(weighed.activeSelf && weightText.activeSelf && !needle.activeSelf);

        Drag(marker, At(0, 0));
        Engine.Run(2.6f);
        Assert.True(scalpel.activeSelf);
        // The marker line's x scale must reach 1.52, compared to three decimal places.
        Assert.Equal(1.52f, line.transform.localScale.x, 3);

        Drag(scalpel, At(0, 0));
        Engine.Run(2.8f);
        Assert.False(line.activeSelf);
        Assert.True(opener.activeSelf);

        Drag(opener, At(0, 0));
        Engine.Run(0.6f);
        Assert.True(picker.activeSelf);

        // After 0.6 seconds the bone is shown and the wound hidden; a further 1.1 seconds shows
        // Next, enables the animator and zooms the camera past 1.2.
        Drag(picker, At(0, 0));
        Engine.Run(0.6f);
        Assert.True(bone.activeSelf && !wound.activeSelf);
        Engine.Run(1.1f);
        Assert.True(next.activeSelf && bone.GetComponent<Animator>().enabled);
        Assert.True(zoom.ZoomFactor > 1.2f);

        // The Next handler is called directly, and one Step lets the scene load happen.
        main.onNextClick(next);
        Engine.Step();
        Assert.Equal(2, Engine.LoadedScene);
        Assert.True(GameManager.Instance.level3);
    }

    [Fact]
    public void EmergencyClockRunsThenItsPopUpLeadsToScene7()
    {
        Fresh();
        tk2dTextMesh banner = Banner();
        Emergency emergency = Wire(Obj("Emergency").AddComponent<Emergency>(), "WeightClock", Obj("Clock"),
            "NextButton", Obj("Next", active: false), "Light", Obj("Light"), "OPTText", Obj("Text", active: false));
        // The hand is a child of the clock so its rotation can be read.
        GameObject hand = Obj("Hand", parent: emergency.WeightClock);
        Engine.Step();
        Assert.Equal("Operation in Process", banner.text);
        // The 4.9 and 0.2 second runs bracket the pop-up, which must appear between 4.9 and 5.1
        // seconds.
        Engine.Run(4.9f);
        Assert.False(emergency.NextButton.activeSelf);
        Engine.Run(0.2f);
        // The hand's z angle must be 200 degrees, to within one decimal place.
        Assert.Equal(200f, hand.transform.eulerAngles.z, 1);
        Assert.True(emergency.NextButton.activeSelf && emergency.OPTText.activeSelf);
        Assert.False(emergency.WeightClock.activeSelf || emergency.Light.activeSelf);
        emergency.nextButton();
        Engine.Step();
        Assert.Equal(7, Engine.LoadedScene);
    }
}
