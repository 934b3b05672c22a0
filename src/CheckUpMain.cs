/*
 * Runs the checkup scene. On start it slides the tool scroller in, shows one of two characters and
 * plays the banner. After that, each tool button handler brings its prop on screen only while its
 * flag on GameManager.Instance allows it. A handler stops the Animator on its slot under Tools,
 * resets that slot's scale, slides the tray in, tweens the prop and clears its flag, so repeat
 * taps do nothing. Steps open later steps: InjectionScript raises the ThermaMeter flag,
 * OXigenScript raises EcgScreen, and EcgDone raises Tube. onNextClick saves progress and returns
 * to scene 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CheckUpMain : MonoBehaviour
{
    public GameObject Tissue;
    public GameObject ToolsScroller;
    public GameObject Spray;
    public GameObject Tube;
    public GameObject Screen;
    public GameObject EcgPoint1;
    public GameObject EcgPoint2;
    public GameObject EcgScreen;
    public GameObject OxiCelender;
    public GameObject OxiMask;
    public GameObject StethoMachine;
    public GameObject Stetho;
    public GameObject Thermameter;
    public GameObject ThermoBar;
    public GameObject Tray;
    public GameObject Injection;


    public GameObject Character1;
    public GameObject Character2;

    /// <summary>
    /// Parent of the tool slots, which the handlers address by child index (0 injection, 1
    /// thermometer, 2 stethoscope, 3 mask, 4 ECG, 5 tube, 6 spray, 7 tissue), so reordering its
    /// children changes which slot every handler touches.
    /// </summary>
    public GameObject Tools;
    /// <summary>
    /// Set in Start when Character 1 was chosen; it makes the exit path record level 6 instead of
    /// level 2.
    /// </summary>
    public bool IsSeconde;

    // Start is called before the first frame update
    void Start()
    {

        iTween.MoveTo(ToolsScroller, iTween.Hash("x", -2.34f, "time", 1f, "easetype", iTween.EaseType.linear));
        // Clearing the flag arms InjectionFunc, which runs only while Injection is false and sets
        // it true afterwards.
        GameManager.Instance.Injection = false;
        // Character values other than 0 and 1 activate neither character.
        if (GameManager.Instance.Character == 0)
        {
            Character1.SetActive(true);
        }
        if (GameManager.Instance.Character == 1)
        {
            Character2.SetActive(true);
            // Character is reset to 0 once it is read, so the next start of this scene shows
            // Character1 unless the value is set to 1 again.
            GameManager.Instance.Character = 0;
            GameManager.Instance.Injection = false;
            IsSeconde = true;
        }

        //*******BANNER ANIMATION CALL********
        GameObject.Find("SceneBox").GetComponent<Animator>().Play("BannerAnim", -1, 0);
        // Play with layer -1 and normalized time 0 restarts BannerAnim from its beginning; child 0
        // of SceneBox must hold a tk2dTextMesh for the caption.
        GameObject.Find("SceneBox").transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "Do CheckUp";
    }

    public void BackButton()
    {
        // Returns to scene 2 by build index without touching saved progress.
        SceneManager.LoadScene(2);
    }
    void Update()
    {

    }
    public void onNextClick(GameObject MyButton)
    {
        // Disabling the tk2dButton keeps a second click from adding another level or scheduling a
        // second load.
        MyButton.GetComponent<tk2dButton>().enabled = false;

        // LevelAchieved is capped at 32: a stored 31 becomes 32, while 32 stays 32.
        if (PlayerPrefs.GetInt("LevelAchieved") < 32)
        {
            PlayerPrefs.SetInt("LevelAchieved", PlayerPrefs.GetInt("LevelAchieved") + 1);
        }

        // When this click reaches TargetLevel and GameComplete is not 1, the return waits 3.1
        // seconds through GoToNextLevel; otherwise it happens at once.
        if (PlayerPrefs.GetInt("LevelAchieved") == PlayerPrefs.GetInt("TargetLevel") && PlayerPrefs.GetInt("GameComplete") != 1)
        {
            Invoke("GoToNextLevel", 3.1f);
        }

        else
        {
            // LoadScene takes effect on the next frame, so the GameManager assignments below and
            // the LevelFunction call still run in this scene.
            SceneManager.LoadScene(2);
            GameManager.Instance.level2 = true;
            GameManager.Instance.level = 2;
            // For the second character the level is overwritten with 6, so level ends as 6 while
            // level2 also stays true.
            if (IsSeconde)
            {
                SceneManager.LoadScene(2);
                GameManager.Instance.level6 = true;
                GameManager.Instance.level = 6;
            }
        }

        // This runs on both branches, so this scene must contain a Tk2dMenuFinal object with an
        // AvatarandLevelScript.
        GameObject.Find("Tk2dMenuFinal").GetComponent<AvatarandLevelScript>().LevelFunction();
    }
    /// <summary>
    /// Invoked by name from onNextClick after the delay; it sets the same level fields as the
    /// immediate branch there.
    /// </summary>
    public void GoToNextLevel()
    {
        SceneManager.LoadScene(2);
        GameManager.Instance.level2 = true;
        GameManager.Instance.level = 2;
        if (IsSeconde)
        {
            SceneManager.LoadScene(2);
            GameManager.Instance.level6 = true;
            GameManager.Instance.level = 6;
        }
    }

    /// <summary>
    /// Every tool handler shares this call, so the tray ends at the same x whichever tool opens it;
    /// EcgDone sends it back out to x -5.
    /// </summary>
    public void MoveTray()
    {
        iTween.MoveTo(Tray, iTween.Hash("x", -2.767368f, "time", 0.5f, "easetype", iTween.EaseType.linear));
    }
    /// <summary>
    /// Unlike the other handlers, this one is gated by the flag being false, and Start clears that
    /// flag, so the injection is available at once and only once per scene.
    /// </summary>
    public void InjectionFunc()
    {
        if (!GameManager.Instance.Injection)
        {
            MoveTray();
            Tools.transform.GetChild(0).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            iTween.MoveTo(Injection, iTween.Hash("x", -2.08f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            GameManager.Instance.Injection = true;
        }
    }
    public void ThermaMeter()
    {
        // ThermaMeter is raised by InjectionScript.onDone after the injection finishes, so the
        // thermometer only opens after that step.
        if (GameManager.Instance.ThermaMeter)
        {
            MoveTray();
            Tools.transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(1).gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            Thermameter.SetActive(true);
            iTween.MoveTo(Thermameter, iTween.Hash("x", -2.49f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            ThermoBar.SetActive(true);
            iTween.MoveTo(ThermoBar, iTween.Hash("x", -2.713328f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            GameManager.Instance.ThermaMeter = false;
        }
    }
    public void StethoFunc()
    {
        if (GameManager.Instance.Stetho)
        {
            MoveTray();
            Tools.transform.GetChild(2).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(2).gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            Stetho.SetActive(true);
            iTween.MoveTo(Stetho, iTween.Hash("x", -3.14f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            StethoMachine.SetActive(true);
            iTween.MoveTo(StethoMachine, iTween.Hash("x", 2.13f, "time", 0.5f, "easetype", iTween.EaseType.linear));

            GameManager.Instance.Stetho = false;
        }

    }
    public void OxiMaskFunc()
    {
        if (GameManager.Instance.Mask)
        {
            Tools.transform.GetChild(3).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(3).gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            MoveTray();
            OxiCelender.SetActive(true);
            iTween.MoveTo(OxiCelender, iTween.Hash("x", -2.39f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // The mask is only activated where it stands, without a tween, unlike the cylinder.
            OxiMask.SetActive(true);

            GameManager.Instance.Mask = false;
        }
    }
    public void EcgFunc()
    {
        // EcgScreen is raised by OXigenScript.OnDone after the oxygen step; once the ECG opens,
        // EcgDone is scheduled for 5 seconds later.
        if (GameManager.Instance.EcgScreen)
        {
            Tools.transform.GetChild(4).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(4).gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            Screen.SetActive(true);
            MoveTray();

            EcgPoint1.SetActive(true);
            iTween.MoveTo(EcgPoint1, iTween.Hash("x", -1.57f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            EcgPoint2.SetActive(true);
            iTween.MoveTo(EcgPoint2, iTween.Hash("x", -3.28f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            EcgScreen.SetActive(true);
            iTween.MoveTo(EcgScreen, iTween.Hash("x", -2.34f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            GameManager.Instance.EcgScreen = false;
            Invoke("EcgDone", 5);
        }
    }
    /// <summary>
    /// Moves the ECG props and the tray off to x -5, then restarts slot 5's Animator and raises
    /// Tube so that TubeFunc can run next.
    /// </summary>
    public void EcgDone()
    {
        Screen.SetActive(false);
        iTween.MoveTo(EcgPoint1, iTween.Hash("x", -5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(EcgPoint2, iTween.Hash("x", -5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(EcgScreen, iTween.Hash("x", -5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(Tray, iTween.Hash("x", -5f, "time", 1f, "easetype", iTween.EaseType.linear));
        Tools.transform.GetChild(5).gameObject.GetComponent<Animator>().enabled = true;
        GameManager.Instance.Tube = true;
    }
    public void TubeFunc()
    {
        // Gated by the Tube flag that EcgDone raises, so the tube only opens after the ECG has
        // run.
        if (GameManager.Instance.Tube)
        {
            Tools.transform.GetChild(5).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(5).gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            MoveTray();
            Tube.SetActive(true);
            iTween.MoveTo(Tube, iTween.Hash("x", -2.35f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            GameManager.Instance.Tube = false;
        }
    }
    public void SprayFunc()
    {
        // Same pattern as TubeFunc, using slot 6 and the Spray flag.
        if (GameManager.Instance.Spray)
        {
            Tools.transform.GetChild(6).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(6).gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            MoveTray();
            Spray.SetActive(true);
            iTween.MoveTo(Spray, iTween.Hash("x", -2.43f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            GameManager.Instance.Spray = false;
        }
    }
    public void TissueFunc()
    {
        if (GameManager.Instance.Tissue)
        {
            Tools.transform.GetChild(7).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(7).gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            MoveTray();
            Tissue.SetActive(true);
            iTween.MoveTo(Tissue, iTween.Hash("x", -2.18f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            GameManager.Instance.Tissue = false;
        }
    }

}
