/*
 * Tests the feeding level, scene 3, where six fruits are dragged to a mouth at (0, 1) to unlock
 * the checkup. Build places each fruit at its rest position and gives it a drag component through
 * Feeder. All feeders share the Next button, the fruit array and both characters, and each gets a
 * target at the mouth. The two juice feeders share one Lip target and take their own rest points
 * as Xval and Yval. The tests cover a full feed, a missed drop, a level that waits for the avatar,
 * and the back button.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class FruitTests
{
    FruitMain main;
    GameObject next;
    GameObject[] fruits;
    /// <summary>
    /// Every target is placed here, so dropping a fruit at this point reaches its target.
    /// </summary>
    readonly Vector3 mouth = At(0, 1);

    /// <summary>
    /// A character is an inactive root with a Body and an animated Mouth child.
    /// </summary>
    GameObject Character(string name)
    {
        GameObject character = Obj(name, active: false);
        Obj("Body", parent: character);
        Animated("Mouth", character);
        return character;
    }

    GameObject Target(string name)
    {
        GameObject target = Box(name, mouth.x, mouth.y);
        target.AddComponent<Animator>().enabled = false;
        return target;
    }

    /// <summary>
    /// Adds component T to the fruit at index and wires the shared fields, plus one target field
    /// whose name differs per fruit type.
    /// </summary>
    T Feeder<T>(int index, string target, GameObject targetObject) where T : MonoBehaviour, new()
    {
        return Wire(fruits[index].AddComponent<T>(), "Pointer", Obj("Pointer", active: false), "NextButton", next, "Allfruits", fruits,
            "StarParticles", Obj("Stars", active: false), "Character1", main.Character1, "Character2", main.Character2, target, targetObject);
    }

    /// <summary>The fruit level, scene 3: five kinds of fruit, the juice twice, each fed at the mouth.</summary>
    void Build()
    {
        Banner();
        Menu();
        main = Obj("FruitMain").AddComponent<FruitMain>();
        main.Character1 = Character("Mama1");
        main.Character2 = Character("Mama2");
        next = NextButton();
        // One rest row per fruit; rows 4 and 5 equal the Xval and Yval given to the two juices.
        float[,] rest = { { 0, -3.11f }, { 1.1f, -3.33f }, { 0.02f, -3.63f }, { -0.79f, -3.33f }, { 2, -3 }, { -2, -3 } };
        fruits = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            fruits[i] = Box("Fruit", rest[i, 0], rest[i, 1]);
            fruits[i].GetComponent<BoxCollider>().size = new Vector3(0.3f, 0.3f, 1);
        }
        Feeder<AppleDrag>(0, "AppleObject", Target("AppleObject"));
        Feeder<BananaDrag>(1, "BananaObj", Target("BananaObj"));
        Feeder<BerryDrag>(2, "BerryObj", Target("BerryObj"));
        Feeder<CherryDrag>(3, "CherryObj", Target("CherryObj"));
        GameObject lip = Target("Lip");
        Wire(Feeder<JuiceDrag>(4, "Lip", lip), "Xval", 2f, "Yval", -3f);
        Wire(Feeder<JuiceDrag>(5, "Lip", lip), "Xval", -2f, "Yval", -3f);
        Engine.Step();
    }

    [Fact]
    public void SixFeedsShowNextWhichUnlocksTheCheckup()
    {
        Fresh();
        Build();
        Assert.Equal("Give Some Fruit", GameObject.Find("SceneBox").transform.GetChild(0).GetComponent<tk2dTextMesh>().text);
        Assert.True(main.Character1.activeSelf);
        // Next must stay hidden until the sixth feed; each feed gets 4.1 seconds.
        for (int i = 0; i < 6; i++)
        {
            Assert.False(next.activeSelf);
            Drag(fruits[i], mouth);
            Engine.Run(4.1f);
        }
        Assert.True(next.activeSelf);
        // After all six feeds the feed count is back to 0.
        Assert.Equal(0, GameManager.Instance.FruitEatCount);

        main.onNextClick(next);
        // The button's tk2dButton is disabled at once, before the scene loads.
        Assert.False(next.GetComponent<tk2dButton>().enabled);
        Engine.Step();
        Assert.Equal(2, Engine.LoadedScene);
        Assert.True(GameManager.Instance.level1);
        Assert.Equal(1, GameManager.Instance.level);
        Assert.Equal(1, PlayerPrefs.GetInt("LevelAchieved"));
    }

    [Fact]
    public void FruitDroppedAwayFromTheMouthGoesBack()
    {
        Fresh();
        Build();
        Drag(fruits[0], At(-2, 0));
        // A drop at (-2, 0) misses the mouth, so the apple returns to row 0 and the juice to its
        // Xval and Yval of (2, -3), with nothing counted.
        Assert.Equal(At(0, -3.11f).ToString(), fruits[0].transform.position.ToString());
        Drag(fruits[4], At(-2, 0));
        Assert.Equal(At(2, -3).ToString(), fruits[4].transform.position.ToString());
        Assert.Equal(0, GameManager.Instance.FruitEatCount);
    }

    [Fact]
    public void ReachingTheTargetWaitsForTheAvatarAndPatientTwoUnlocksLevel5()
    {
        Fresh();
        // Character 1 shows Mama2. With LevelAchieved at 3, the next finish reaches level 4, which
        // ProgressTests shows is an avatar target.
        GameManager.Instance.Character = 1;
        PlayerPrefs.SetInt("LevelAchieved", 3);
        Build();
        Assert.True(main.Character2.activeSelf);
        main.onNextClick(next);
        // After 3 seconds nothing is loaded yet and the avatar is showing; 0.2 seconds later scene
        // 2 loads with level5 set.
        Engine.Run(3f);
        Assert.Equal(-1, Engine.LoadedScene);
        Assert.True(GameObject.Find("Avatar").activeSelf);
        Engine.Run(0.2f);
        Assert.Equal(2, Engine.LoadedScene);
        Assert.True(GameManager.Instance.level5);
        Assert.Equal(5, GameManager.Instance.level);
    }

    [Fact]
    public void BackResetsTheFeedCount()
    {
        Fresh();
        Build();
        // One feed counts 1; BackButton resets the count to 0 and loads scene 2.
        Drag(fruits[1], mouth);
        Assert.Equal(1, GameManager.Instance.FruitEatCount);
        main.BackButton();
        Engine.Step();
        Assert.Equal(0, GameManager.Instance.FruitEatCount);
        Assert.Equal(2, Engine.LoadedScene);
    }
}
