/*
 * Checks timed visual components on their own, each on a bare object with only the children or
 * sprite it reads. LoadingScript grows a Bar child's x scale from 0 to 1 over about three seconds
 * and then deactivates its object. The small effects run for 150 frames while the loop records the
 * extremes of alpha, scale and angle, and the asserts check those ranges.
 */
using System;
using UnityEngine;
using Xunit;
using static Scene;

public class EffectsTests
{
    [Fact]
    public void LoadingBarFillsInThreeSecondsThenHides()
    {
        Fresh();
        GameObject loading = Obj("Loading");
        GameObject bar = Obj("Bar", parent: loading);
        bar.transform.localScale = new Vector3(0, 1, 1);
        loading.AddComponent<LoadingScript>();

        // At 1.5 seconds the fill must be between 0.45 and 0.55, so it grows about linearly over
        // three seconds.
        Engine.Run(1.5f);
        Assert.InRange(bar.transform.localScale.x, 0.45f, 0.55f);
        Engine.Run(1.6f);
        Assert.Equal(1f, bar.transform.localScale.x, 3);
        Assert.False(loading.activeSelf);
    }
}

public class SmallEffectsTests
{
    [Fact]
    public void EffectsPulseFadeSwingAndShowTheHint()
    {
        Fresh();
        tk2dSprite pulse = Obj("Pulse").AddComponent<tk2dSprite>();
        // The pulse starts transparent; it must peak between 0.95 and 1 and end below 0.95, so it
        // rises and falls again.
        pulse.color = new Color(1, 1, 1, 0);
        pulse.gameObject.AddComponent<FadeinOut>();
        tk2dSprite fade = Obj("Fade").AddComponent<tk2dSprite>();
        // The fade starts at half alpha; the test expects 0.95 after one step, then a negative
        // alpha with red unchanged after 150 frames.
        fade.color = new Color(1, 0, 0, 0.5f);
        fade.gameObject.AddComponent<FadeOut>();
        GameObject scaled = Obj("Scaled"), rocked = Obj("Rocked");
        scaled.AddComponent<ScaleUpdown>();
        rocked.AddComponent<ItweenEffect>();
        FruitsAnim fruits = Obj("FruitsAnim").AddComponent<FruitsAnim>();
        // Apple is set directly, and its hidden Hint child must show after the first step.
        fruits.Apple = Obj("Apple");
        GameObject hint = Obj("Hint", parent: fruits.Apple, active: false);
        Engine.Step();
        Assert.True(hint.activeSelf);
        Assert.Equal(0.95f, fade.color.a, 3);

        // The trackers start at values the effects must pass: the scale low ends at 0.8 and the
        // angles at -3 and 3 degrees.
        float pulseTop = 0, scaleLow = 1, angleLow = 0, angleHigh = 0;
        for (int frame = 0; frame < 150; frame++)
        {
            Engine.Step();
            pulseTop = Math.Max(pulseTop, pulse.color.a);
            scaleLow = Math.Min(scaleLow, scaled.transform.localScale.x);
            angleLow = Math.Min(angleLow, rocked.transform.eulerAngles.z);
            angleHigh = Math.Max(angleHigh, rocked.transform.eulerAngles.z);
        }
        Assert.InRange(pulseTop, 0.95f, 1f);
        Assert.InRange(pulse.color.a, 0f, 0.95f);
        Assert.True(fade.color.a < 0 && fade.color.r == 1);
        Assert.Equal(0.8f, scaleLow, 3);
        Assert.Equal((-3f, 3f), ((float)Math.Round(angleLow, 3), (float)Math.Round(angleHigh, 3)));
    }
}
