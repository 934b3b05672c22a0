using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds a scene's objects as the editor would wire them, and plays it as the player would.
/// </summary>
static class Scene
{
    /// <summary>A first launch: an empty scene, no saved data and a new GameManager.</summary>
    public static void Fresh()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    public static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, bool active = true)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.parent = parent?.transform;
        gameObject.transform.localPosition = new Vector3(x, y, 0);
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>An object with a box collider, to press, drag or drop on.</summary>
    public static GameObject Box(string name, float x = 0, float y = 0, bool active = true)
    {
        GameObject gameObject = Obj(name, x, y, active: active);
        gameObject.AddComponent<BoxCollider>();
        return gameObject;
    }

    public static GameObject Animated(string name, GameObject parent = null, bool active = true)
    {
        GameObject gameObject = Obj(name, parent: parent, active: active);
        gameObject.AddComponent<Animator>().enabled = false;
        return gameObject;
    }

    /// <summary>The "SceneBox" banner: an Animator, and a tk2dTextMesh on its first child.</summary>
    public static tk2dTextMesh Banner()
    {
        GameObject box = Obj("SceneBox");
        box.AddComponent<Animator>();
        return Obj("Text", parent: box).AddComponent<tk2dTextMesh>();
    }

    /// <summary>"Tk2dMenuFinal", whose AvatarandLevelScript keeps the level progress.</summary>
    public static AvatarandLevelScript Menu()
    {
        AvatarandLevelScript menu = Obj("Tk2dMenuFinal").AddComponent<AvatarandLevelScript>();
        menu.LevelText = Obj("LevelText").AddComponent<tk2dTextMesh>();
        menu.Avatar = Obj("Avatar", active: false);
        return menu;
    }

    /// <summary>A level's Next button, as tk2d wires it to onNextClick.</summary>
    public static GameObject NextButton()
    {
        GameObject button = Obj("Next", active: false);
        button.AddComponent<tk2dButton>();
        return button;
    }

    /// <summary>Presses the object, drags it onto a point for one frame and lets it go.</summary>
    public static void Drag(GameObject what, Vector3 to)
    {
        Engine.PressMouse(what.transform.position);
        Engine.MoveMouse(to);
        Engine.Step();
        Engine.ReleaseMouse();
        Engine.Step();
    }

    /// <summary>Drags the object onto a point and holds it there for some seconds before letting go.</summary>
    public static void Rub(GameObject what, Vector3 on, float seconds)
    {
        Engine.PressMouse(what.transform.position);
        Engine.MoveMouse(on);
        Engine.Run(seconds);
        Engine.ReleaseMouse();
        Engine.Step();
    }

    /// <summary>Sets fields by name, as the editor's saved scene does; names the script lacks are passed over.</summary>
    public static T Wire<T>(T script, params object[] pairs) where T : MonoBehaviour
    {
        for (int i = 0; i < pairs.Length; i += 2)
        {
            typeof(T).GetField((string)pairs[i], BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)?.SetValue(script, pairs[i + 1]);
        }
        return script;
    }

    public static Vector3 At(float x, float y) => new Vector3(x, y, 0);
}
