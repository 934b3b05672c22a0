/*
 * Sets up the fruit-feeding scene and leaves it when NextButton is pressed. Start shows the
 * character chosen in GameManager.Instance.Character and plays the SceneBox banner. onNextClick
 * raises the saved LevelAchieved up to 32. It then either waits 3.1 seconds for GoToNextLevel or
 * loads scene 2 at once, setting level 1, or level 5 when the second character was used.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FruitMain : MonoBehaviour
{
    public GameObject Character1, Character2;
    public bool IsSeconde;
    // Use this for initialization
    void Start()
    {
        if (GameManager.Instance.Character == 0)
        {
            Character1.SetActive(true);
        }
        if (GameManager.Instance.Character == 1)
        {
            Character2.SetActive(true);
            // Remembered here because onNextClick and GoToNextLevel reset Character to 0 before
            // checking which level to set.
            IsSeconde = true;
        }
        GameObject.Find("SceneBox").GetComponent<Animator>().Play("BannerAnim", -1, 0);
        GameObject.Find("SceneBox").transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "Give Some Fruit";
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void onNextClick(GameObject MyButton)
    {
        MyButton.GetComponent<tk2dButton>().enabled = false;
        // Caps LevelAchieved at 32: a saved 31 becomes 32, but 32 stays 32.
        if (PlayerPrefs.GetInt("LevelAchieved") < 32)
        {
            PlayerPrefs.SetInt("LevelAchieved", PlayerPrefs.GetInt("LevelAchieved") + 1);
        }

        // For example, LevelAchieved 5 and TargetLevel 5 with GameComplete 0 waits 3.1 seconds;
        // any mismatch, or GameComplete 1, leaves immediately.
        if ((PlayerPrefs.GetInt("LevelAchieved") == PlayerPrefs.GetInt("TargetLevel")) && PlayerPrefs.GetInt("GameComplete") != 1)
        {
            Invoke("GoToNextLevel", 3.1f);
        }
        else
        {
            SceneManager.LoadScene(2);
            GameManager.Instance.level = 1;
            GameManager.Instance.level1 = true;
            GameManager.Instance.Character = 0;
            if (IsSeconde)
            {
                SceneManager.LoadScene(2);
                GameManager.Instance.level = 5;
                GameManager.Instance.level5 = true;
            }
        }
        GameObject.Find("Tk2dMenuFinal").GetComponent<AvatarandLevelScript>().LevelFunction();
    }
    public void GoToNextLevel()
    {
        SceneManager.LoadScene(2);
        GameManager.Instance.level = 1;
        GameManager.Instance.level1 = true;
        GameManager.Instance.Character = 0;
        if (IsSeconde)
        {
            SceneManager.LoadScene(2);
            GameManager.Instance.level = 5;
            GameManager.Instance.level5 = true;
        }
    }
    public void BackButton()
    {
        GameManager.Instance.FruitEatCount = 0;
        SceneManager.LoadScene(2);
        GameManager.Instance.Character = 0;
    }
}
