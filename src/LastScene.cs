/*
 * Runs the final celebration scene and its navigation buttons. Start sets the banner, marks
 * GameManager.Instance.Cp, asks AdsCalling for a cross promotion and shows balloons and the chosen
 * character. For character 1 it swaps the next-patient button for home and resets Character to 0.
 * Yes reloads scene 2 at level 4, and Home loads scene 0 with replay set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LastScene : MonoBehaviour
{
    public GameObject NextSurgeryPopUp, loadingImage, Nextpatient, home, BalloonParticles;
    public GameObject Character;
    // Use this for initialization
    void Start()
    {
        GameObject.Find("SceneBox").GetComponent<Animator>().Play("BannerAnim", -1, 0);
        GameObject.Find("SceneBox").transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "Happy Mama";
        GameManager.Instance.Cp = true;
        AdsCalling.Instance.ShowCrossPromotion();
        BalloonParticles.SetActive(true);
        if (GameManager.Instance.Character == 0)
        {
            Character.transform.GetChild(0).gameObject.SetActive(true);
        }
        if (GameManager.Instance.Character == 1)
        {
            Character.transform.GetChild(1).gameObject.SetActive(true);
            Nextpatient.SetActive(false);
            home.SetActive(true);
            GameManager.Instance.Character = 0;
        }
        
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void NextPatient()
    {
        NextSurgeryPopUp.SetActive(true);
    }
    public void Yes()
    {
        SceneManager.LoadScene(2);
        GameManager.Instance.level4 = true;
        GameManager.Instance.level = 4;
        // Setting Home here makes MainMenu show an interstitial the next time it starts.
        GameManager.Instance.Home = true;
    }
    public void Close()
    {
        NextSurgeryPopUp.SetActive(false);
    }
    public void BackButton()
    {
        SceneManager.LoadScene(2);
    }
    public void Home()
    {
        SceneManager.LoadScene(0);
        GameManager.Instance.level = 0;
        GameManager.Instance.replay = true;
        GameManager.Instance.Home = true;
    }
}
