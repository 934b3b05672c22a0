// The start: does the engine's part for scene 0, the privacy gate, as Unity would on two launches
// of the game. The first shows the panel and the player accepts the policy; the second finds the
// saved acceptance and skips straight to the main menu.
using System;
using UnityEngine;

class Program
{
    static void Main()
    {
        Console.WriteLine("First launch:");
        Launch();
        Console.WriteLine("Second launch:");
        Launch();
    }

    static void Launch()
    {
        Engine.Reset();
        GameObject panel = new GameObject("Panel");
        GameObject gate = new GameObject("PrivacyPolicy");
        gate.SetActive(false);
        PrivacyPolicyScript script = gate.AddComponent<PrivacyPolicyScript>();
        script.Panel = panel;
        gate.SetActive(true);
        Engine.Step();
        Console.WriteLine("  the privacy policy panel is " + (panel.activeSelf ? "shown" : "hidden"));
        if (panel.activeSelf)
        {
            Console.WriteLine("  the player taps Accept");
            script.AcceptPolicy();
            Engine.Step();
        }
        Console.WriteLine("  scene loaded: " + Engine.LoadedScene + (Engine.LoadedScene == 1 ? " (the main menu)" : ""));
    }
}
