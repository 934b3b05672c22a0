using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The germ minigame's scene script (scene 8). It is won when the last germ dies and lost when the
/// Timer runs out.
/// </summary>
public class MiniGame : MonoBehaviour
{
    public GameObject glassEffect;
    public GameObject bullet;
    public float bulletSpeed = 10f;
    public List<GameObject> currentGerms = new List<GameObject>();

    void Start()
    {
        foreach (Germ germ in FindObjectsOfType<Germ>())
        {
            currentGerms.Add(germ.gameObject);
        }
    }

    /// <summary>
    /// Fires a bullet tagged "Fire" from the gun's position. It flies up past the top of the screen
    /// and is destroyed there, unless a germ destroys it first.
    /// </summary>
    public void firePressed(Vector3 position)
    {
        GameObject shot = Instantiate(bullet, position, Quaternion.identity);
        shot.tag = "Fire";
        shot.SetActive(true);
        float top = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y + 1;
        float flightTime = (top - position.y) / bulletSpeed;
        iTween.MoveTo(shot, iTween.Hash("y", top, "time", flightTime, "easetype", iTween.EaseType.linear));
        Destroy(shot, flightTime);
    }

    /// <summary>
    /// 1: every germ is dead, back to the baby level to bandage the wound. 0: time ran out, the
    /// minigame starts anew.
    /// </summary>
    public void gameComplete(int result)
    {
        if (result == 1)
        {
            GameManager.Instance.MiniGameComp = true;
            SceneManager.LoadScene(6);
        }
        else
        {
            SceneManager.LoadScene(8);
        }
    }
}
