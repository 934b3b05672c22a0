/*
 * Drives the main menu. Start logs a MainMenu event through RALNELOR, and if
 * GameManager.Instance.Home was set by another scene, it clears that flag and shows one
 * interstitial. Play loads scene 2, Escape opens ExitMenu when one is assigned, and RateUs and
 * MoreFun open the URLs that RALNELOR returns.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public GameObject loadingImage;
    public GameObject MusicButton, BgSound, SoundOffButton;
    public GameObject ExitMenu;
    // Use this for initialization
    void Start()
    {
        RALNELOR.Instance.ShowCustomMoreFun();
        RALNELOR.Instance.LogEvent("MainMenu");
        if (GameManager.Instance.Home)
        {
            // Cleared before showing, so the ad appears once per return home.
            GameManager.Instance.Home = false;
            AdsCalling.Instance.ShowInterstitial();
        }
    }
    public void Play()
    {
        RALNELOR.Instance.HideCustomMoreFun();
        SceneManager.LoadScene(2);
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (ExitMenu != null)
            {
                ExitMenu.SetActive(true);
            }
        }
    }
    public void ExitPanel()
    {
        ExitMenu.SetActive(false);
    }
    public void Exit()
    {
        Application.Quit();
    }
    public void RateUs()
    {
        Debug.Log("RateUs");
        Application.OpenURL(RALNELOR.Instance.ShowRateUs());

    }

    public void MoreFun()
    {
        Debug.Log("More Fun");
        Application.OpenURL(RALNELOR.Instance.ShowMoreFun());
    }
}
