/*
 * Sets up the level selection screen and routes each level button to its scene. Start shows an
 * interstitial ad, unlocks and marks the current level, clears the marker on earlier buttons, and
 * hides either all locks in replay mode or just those below the current level. Each scene method
 * after the first loads only when its GameManager levelN flag is set, logs an event, and for the
 * second patient sets Character to 1 before loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;
using Firebase.Analytics;
public class LevelSelection : MonoBehaviour
{
    public GameObject backbutton;
    public GameObject BackPopUp;
    public GameObject loadingImage;
    public GameObject Buttonz, Locks;
    void Start()
    {
        AdsCalling.Instance.ShowInterstitial();
        DMAD.Instance.LogEvent("LevelSelection");
        // Children of Locks and Buttonz are indexed by level number, so level must be below their
        // child count. For example, level 2 unlocks lock 2 and shows the marker on button 2, then
        // the loop hides the markers on buttons 0 and 1.
        Locks.transform.GetChild(GameManager.Instance.level).gameObject.SetActive(false);
        Buttonz.transform.GetChild(GameManager.Instance.level).gameObject.transform.GetChild(0).gameObject.SetActive(true);
        for (int i = 0; i < GameManager.Instance.level; i++)
        {
            Buttonz.transform.GetChild(i).gameObject.transform.GetChild(0).gameObject.SetActive(false);

        }
        // Replay hides the whole Locks parent, so every level looks open; otherwise only the locks
        // below the current level are cleared, along with the one cleared above.
        if (GameManager.Instance.replay)
        {
            Locks.SetActive(false);

        }
        else
        {
            for (int i = 0; i < GameManager.Instance.level; i++)
            {
                Locks.transform.GetChild(i).gameObject.SetActive(false);
            }

        }
        
        
            GameObject.Find("SceneBox").GetComponent<Animator>().Play("BannerAnim", -1, 0);
        GameObject.Find("SceneBox").transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "Select Level";

       
    }
    void Update()
    {


    }
    public void backButton()
    {
        backbutton.SetActive(false);
        BackPopUp.SetActive(true);
    }
    public void Close()
    {
        backbutton.SetActive(true);
        BackPopUp.SetActive(false);

    }
    /// <summary>
    /// Confirming the back pop-up leaves for scene 1.
    /// </summary>
    public void Yes()
    {
        SceneManager.LoadScene(1);
    }
    /// <summary>
    /// The first level has no unlock flag and loads scene 3 with whatever Character value is
    /// already set.
    /// </summary>
    public void FruitScene()
    {
        
        DMAD.Instance.LogEvent("FruitSceneForPatient1");
        FirebaseAnalytics.LogEvent("FruitSceneForPatient1");
        Analytics.CustomEvent("Level_11");

        SceneManager.LoadScene(3);
        
    }

    /// <summary>
    /// Tapping a locked level does nothing: no event is logged and no scene loads.
    /// </summary>
    public void WeightScene()
    {
        if(GameManager.Instance.level1)
        {
            DMAD.Instance.LogEvent("WeightScene");
            SceneManager.LoadScene(5);
        }
        
    }
    public void CheckUpScene()
    {
        if(GameManager.Instance.level2)
        {
        DMAD.Instance.LogEvent("SurgerySceneForPatient1");
        SceneManager.LoadScene(4);
        }

    }
    public void BabyScene()
    {
        if (GameManager.Instance.level3)
        {
            DMAD.Instance.LogEvent("BabyCareForPatient1");
            SceneManager.LoadScene(6);
        }

    }
    public void FruitScene2()
    {
        if(GameManager.Instance.level4)
        {
            DMAD.Instance.LogEvent("FruitsceneforPatient2");
            // The second patient reuses scene indices 3, 5 and 6, told apart by Character = 1; its
            // surgery loads scene 10 instead of 4.
            GameManager.Instance.Character = 1;
            SceneManager.LoadScene(3);
        }

    }

    public void WeightScene2()
    {
        if(GameManager.Instance.level5)
        {
            DMAD.Instance.LogEvent("WeightSceneforPatient2");
            GameManager.Instance.Character = 1;
            SceneManager.LoadScene(5);
        }

    }
    public void CheckUpScene2()
    {
        if(GameManager.Instance.level6)
        {
            DMAD.Instance.LogEvent("SurgerySceneForPatient2");
            GameManager.Instance.Character = 1;
            SceneManager.LoadScene(10);
        }

    }
    public void BabyScene2()
    {
        if(GameManager.Instance.level7)
        {
            DMAD.Instance.LogEvent("BabyCareforpatient2");
            GameManager.Instance.Character = 1;
            SceneManager.LoadScene(6);
        }

    }
}
