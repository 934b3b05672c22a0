/*
 * Tests game progress across many finished weight levels, and that only one music controller
 * survives scene loads. The first test calls Fresh once and then Engine.Reset on each pass, so the
 * scene is rebuilt while saved progress stays. One next click is made per level.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Scene;

public class ProgressTests
{
    [Fact]
    public void LevelsClimbToTheCapOf32WithAnAvatarAtEachTarget()
    {
        Fresh();
        for (int level = 1; level <= 33; level++)
        {
            Engine.Reset();
            Banner();
            AvatarandLevelScript menu = Menu();
            WeightMainScript main = Wire(Obj("WeightMain").AddComponent<WeightMainScript>(), "Character1", Obj("Mama1"));
            GameObject next = NextButton();
            Engine.Step();
            main.onNextClick(next);
            Engine.Step();
            // Every fourth level up to 32 shows the avatar and loads nothing; the others load
            // scene 2. For example level 4 shows the avatar, level 5 loads, and at 33 the text
            // stays Level 32 and scene 2 loads.
            bool target = level % 4 == 0 && level <= 32;
            Assert.Equal(target, menu.Avatar.activeSelf);
            Assert.Equal(target ? -1 : 2, Engine.LoadedScene);
            Assert.Equal("Level " + Math.Min(level, 32), menu.LevelText.text);
        }
        // After the loop, LevelAchieved and TargetLevel are both 32 and GameComplete is 1.
        Assert.Equal(32, PlayerPrefs.GetInt("LevelAchieved"));
        Assert.Equal(32, PlayerPrefs.GetInt("TargetLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("GameComplete"));
    }

    [Fact]
    public void OneMusicControllerLivesOnAcrossSceneLoads()
    {
        Fresh();
        GameObject music = Obj("Music");
        music.AddComponent<MusicControllar>();
        // The music object must still be found after loading scene 2, and a second controller
        // added later must leave just one after a step.
        SceneManager.LoadScene(2);
        Engine.Step();
        Assert.Same(music, GameObject.Find("Music"));
        Obj("Music").AddComponent<MusicControllar>();
        Engine.Step();
        Assert.Single(UnityEngine.Object.FindObjectsOfType<MusicControllar>());
    }
}
