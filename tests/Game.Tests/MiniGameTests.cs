/*
 * Tests the germ minigame, scene 8: walls named xMin, xMax, yMin and yMax and a MiniGame holding
 * an inactive bullet template. Germ builds a germ with a Health bar at x scale 0.35, a Face, a
 * hidden Dead renderer and a top speed. Fire taps the gun and waits for the shot to resolve. Shots
 * appear as Bullet(Clone) objects. Killing every germ must set MiniGameComp and load scene 6, and
 * running out of time must reload scene 8.
 */
using UnityEngine;
using Xunit;
using static Scene;

public class MiniGameTests
{
    /// <summary>The germ minigame, scene 8: walls named xMin, xMax, yMin and yMax, and its MiniGame.</summary>
    static MiniGame Build()
    {
        Obj("xMin", -2.5f);
        Obj("xMax", 2.5f);
        Obj("yMin", 0, -1);
        Obj("yMax", 0, 4);
        // The template waits off screen at y 20, and each shot is a clone of it.
        GameObject bullet = Box("Bullet", 0, 20, active: false);
        bullet.GetComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 1);
        return Wire(Obj("MiniGame").AddComponent<MiniGame>(), "glassEffect", Obj("Glass"), "bullet", bullet);
    }

    static GameObject Germ(float x, float y, float speed)
    {
        GameObject germ = Box("Germ", x, y);
        germ.AddComponent<Renderer>();
        germ.AddComponent<AudioSource>();
        Obj("Health", parent: germ).transform.localScale = new Vector3(0.35f, 1, 1);
        Obj("Face", parent: germ);
        Obj("Dead", parent: germ).AddComponent<Renderer>().enabled = false;
        germ.AddComponent<Germ>().velocidadMax = speed;
        return germ;
    }

    static void Fire(GameObject gun)
    {
        Engine.PressMouse(gun.transform.position);
        Engine.ReleaseMouse();
        Engine.Run(0.8f);
    }

    [Fact]
    public void ShootingEveryGermWinsAndReturnsToTheBabyLevel()
    {
        Fresh();
        Build();
        GameObject left = Germ(0, 2, 0), right = Germ(1.5f, 2, 0), gun = Box("Gun", 0, -4);
        gun.AddComponent<GunFire>();
        Engine.Step();

        // A shot from x 2 hits nothing: the bullet is gone within 1.1 seconds and the left germ's
        // health stays at 0.35.
        Drag(gun, At(2, -4));
        Assert.NotNull(GameObject.Find("Bullet(Clone)"));
        Engine.Run(1.1f);
        Assert.Null(GameObject.Find("Bullet(Clone)"));
        Assert.Equal(0.35f, left.transform.GetChild(0).localScale.x);

        // Under the left germ one hit cuts its health from 0.35 to 0.25, and two more shots kill
        // it.
        Drag(gun, At(0, -4));
        Engine.Run(0.8f);
        Assert.Equal(0.25f, left.transform.GetChild(0).localScale.x, 3);
        Assert.Null(GameObject.Find("Bullet(Clone)"));
        Fire(gun);
        Fire(gun);
        // A dead germ loses its collider and renderer and shows its Dead child, but with one germ
        // left no scene loads.
        Assert.False(left.GetComponent<BoxCollider>().enabled || left.GetComponent<Renderer>().enabled);
        Assert.True(left.transform.GetChild(2).GetComponent<Renderer>().enabled);
        Assert.Equal(-1, Engine.LoadedScene);

        Engine.PressMouse(gun.transform.position);
        // Dragging the mouse to x 5 stops the gun at x 2.61.
        Engine.MoveMouse(At(5, -4));
        Engine.Step();
        Assert.Equal(At(2.61f, -4).ToString(), gun.transform.position.ToString());
        // Releasing under the right germ at x 1.5 fires one shot, and two taps kill it, which wins
        // the game.
        Engine.MoveMouse(At(1.5f, -4));
        Engine.Step();
        Engine.ReleaseMouse();
        Engine.Run(0.8f);
        Fire(gun);
        Fire(gun);
        Assert.True(GameManager.Instance.MiniGameComp);
        Assert.Equal(6, Engine.LoadedScene);
    }

    [Fact]
    public void TimerCountsDownThenPlaysTheMinigameAgain()
    {
        Fresh();
        Build();
        Germ(0, 2, 0);
        // One minute and one second shows 01:00 after the first step and 00:59 a second later.
        Timer timer = Obj("Timer").AddComponent<Timer>();
        timer.timer = Obj("Text").AddComponent<tk2dTextMesh>();
        timer.minutes = 1;
        timer.seconds = 1;
        Engine.Step();
        Assert.Equal("01:00", timer.timer.text);
        Engine.Run(1f);
        Assert.Equal("00:59", timer.timer.text);
        // At 59.5 seconds nothing is loaded; by 61 seconds the display reads 00:00 and scene 8 is
        // loaded again.
        Engine.Run(58.5f);
        Assert.Equal(-1, Engine.LoadedScene);
        Engine.Run(1.5f);
        Assert.Equal("00:00", timer.timer.text);
        Assert.Equal(8, Engine.LoadedScene);
    }

    [Fact]
    public void GermsWanderInsideTheWalls()
    {
        Fresh();
        Build();
        // The germ starts outside the walls at (3, 5); after 2 seconds it must stay within 0.1 of
        // the walls for 1000 frames.
        GameObject germ = Germ(3, 5, 0.05f);
        Engine.Run(2f);
        for (int frame = 0; frame < 1000; frame++)
        {
            Engine.Step();
            Vector3 at = germ.transform.localPosition;
            Assert.InRange(at.x, -2.6f, 2.6f);
            Assert.InRange(at.y, -1.1f, 4.1f);
        }
    }
}
