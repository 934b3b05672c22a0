/*
 * Drives a two-step baby dressing screen. The public Suit0 to Suit4 handlers pick one of five
 * outfits, NextButton swaps the suit panel for a second panel, and Nip1 to Nip5 pick one of five
 * more items before onNextClick finishes the level. Each choice is shown by toggling children of
 * BabySuit, 0 to 4 for suits and 5 to 9 for the second set, and each plays star particles that
 * AllDone turns off one second later. When GameManager.Instance.MiniGameComp is set on load, Start
 * shows the bandage step first and then clears the flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BabySceneScript : MonoBehaviour {
	public GameObject Baby1;
	public GameObject StarParticles;
	public GameObject Sizzer1;
	public GameObject Sizzer2;
	public GameObject Sizzer3;
	public GameObject Vein;
	public GameObject Bandage;
	public GameObject PanelNip;
	public GameObject PanelSuit;
	public GameObject next;
	public GameObject NextAfterNip;
    public GameObject baby;
    public GameObject BabySuit;

	// Use this for initialization
	void Start () {
		if(GameManager.Instance.Character == 0)
		{
			Baby1.SetActive(true);
		}
		if(GameManager.Instance.Character == 1)
		{
			Baby1.SetActive(true);
		}
		// A completed mini game hides the cutting tools and vein and slides the bandage to x = 0
		// over half a second.
		if(GameManager.Instance.MiniGameComp == true)
		{
			Sizzer1.SetActive(false);
			Sizzer2.SetActive(false);
			Sizzer3.SetActive(false);
			Vein.SetActive(false);
			Bandage.SetActive(true);
            iTween.MoveTo(Bandage, iTween.Hash("x", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
 			// Clearing the flag here means a later load of this scene skips the bandage step
 			// unless the flag is set again.
 			GameManager.Instance.MiniGameComp = false;
			if(GameManager.Instance.Character == 0)
			{
				Baby1.SetActive(true);
			}
			if(GameManager.Instance.Character == 1)
			{
				Baby1.SetActive(true);
			}
			
		}
		// Restarts the banner animation from time 0 and sets its title; an object named SceneBox
		// must exist, or Find returns null and this line throws.
		GameObject.Find("SceneBox").GetComponent<Animator>().Play("BannerAnim", -1, 0);
        GameObject.Find("SceneBox").transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "Baby Checkup";
     
    }
    public void BackButton()
    {
        SceneManager.LoadScene(2);
    }
    // Update is called once per frame
    void Update () {
		
	}
	/// <summary>
	/// The next button stays hidden from here until a Nip handler shows NextAfterNip.
	/// </summary>
	public void NextButton()
	{
		PanelNip.SetActive(true);
		PanelSuit.SetActive(false);
        next.SetActive(false);
		
	}
	public void AllDone()
	{
		StarParticles.SetActive(false);
	}
	/// <summary>
	/// Every SuitN handler is identical except for N: it stores N in GameManager.Instance.BabyNo,
	/// hides suit children 0 to 4, shows child N, hides the plain baby and the bandage, and reveals
	/// the next button.
	/// </summary>
	public void Suit0()
	{
		StarParticles.SetActive(true);
		// AllDone is invoked by name, so renaming it silently stops the particles from turning
		// off; rapid picks each schedule their own call.
		Invoke("AllDone", 1.0f);
		GameManager.Instance.BabyNo = 0;
        // BabySuit needs at least five children here, and ten for the Nip handlers, or GetChild
        // throws.
        for(int i = 0; i < 5; i++)
        {
            BabySuit.transform.GetChild(i).gameObject.SetActive(false);
        }
        BabySuit.transform.GetChild(0).gameObject.SetActive(true);
        baby.SetActive(false);
        next.SetActive(true);
        Bandage.SetActive(false);
    }
	public void Suit1()
	{
		StarParticles.SetActive(true);
		Invoke("AllDone", 1.0f);
		GameManager.Instance.BabyNo = 1;
        for (int i = 0; i < 5; i++)
        {
            BabySuit.transform.GetChild(i).gameObject.SetActive(false);
        }
        BabySuit.transform.GetChild(1).gameObject.SetActive(true);
        baby.SetActive(false);
        next.SetActive(true);
        Bandage.SetActive(false);
    }
	public void Suit2()
	{
		StarParticles.SetActive(true);
		Invoke("AllDone", 1.0f);
		GameManager.Instance.BabyNo = 2;
        for (int i = 0; i < 5; i++)
        {
            BabySuit.transform.GetChild(i).gameObject.SetActive(false);
        }
        BabySuit.transform.GetChild(2).gameObject.SetActive(true);
        baby.SetActive(false);
        next.SetActive(true);
        Bandage.SetActive(false);
    }
    public void Suit3()
	{
		StarParticles.SetActive(true);
		Invoke("AllDone", 1.0f);
		GameManager.Instance.BabyNo = 3;
        for (int i = 0; i < 5; i++)
        {
            BabySuit.transform.GetChild(i).gameObject.SetActive(false);
        }
        BabySuit.transform.GetChild(3).gameObject.SetActive(true);
        baby.SetActive(false);
        next.SetActive(true);
        Bandage.SetActive(false);
    }
	public void Suit4()
	{
		StarParticles.SetActive(true);
		Invoke("AllDone", 1.0f);
		GameManager.Instance.BabyNo = 4;
        for (int i = 0; i < 5; i++)
        {
            BabySuit.transform.GetChild(i).gameObject.SetActive(false);
        }
        BabySuit.transform.GetChild(4).gameObject.SetActive(true);
        baby.SetActive(false);
        next.SetActive(true);
        Bandage.SetActive(false);
    }
    /// <summary>
    /// Each NipN handler mirrors SuitN for children 5 to 9, so Nip1 shows child 5 and Nip5 shows
    /// child 9; the chosen suit stays visible and BabyNo is not changed.
    /// </summary>
    public void Nip1()
	{
		StarParticles.SetActive(true);
		Invoke("AllDone", 1.0f);
        for (int i = 5; i < 10; i++)
        {
            BabySuit.transform.GetChild(i).gameObject.SetActive(false);
        }
        BabySuit.transform.GetChild(5).gameObject.SetActive(true);
        NextAfterNip.SetActive(true);
    }
	public void Nip2()
	{
		StarParticles.SetActive(true);
		Invoke("AllDone", 1.0f);
        for (int i = 5; i < 10; i++)
        {
            BabySuit.transform.GetChild(i).gameObject.SetActive(false);
        }
        BabySuit.transform.GetChild(6).gameObject.SetActive(true);
        NextAfterNip.SetActive(true);
    }
	public void Nip3()
	{
		StarParticles.SetActive(true);
		Invoke("AllDone", 1.0f);
        for (int i = 5; i < 10; i++)
        {
            BabySuit.transform.GetChild(i).gameObject.SetActive(false);
        }
        BabySuit.transform.GetChild(7).gameObject.SetActive(true);
        NextAfterNip.SetActive(true);
    }
	public void Nip4()
	{
		StarParticles.SetActive(true);
		Invoke("AllDone", 1.0f);
        for (int i = 5; i < 10; i++)
        {
            BabySuit.transform.GetChild(i).gameObject.SetActive(false);
        }
        BabySuit.transform.GetChild(8).gameObject.SetActive(true);
        NextAfterNip.SetActive(true);
    }
	public void Nip5()
	{
		StarParticles.SetActive(true);
		Invoke("AllDone", 1.0f);
        for (int i = 5; i < 10; i++)
        {
            BabySuit.transform.GetChild(i).gameObject.SetActive(false);
        }
        BabySuit.transform.GetChild(9).gameObject.SetActive(true);
        NextAfterNip.SetActive(true);
    }
	public void onNextClick(GameObject MyButton)
	{
		MyButton.GetComponent<tk2dButton>().enabled = false;

			// LevelAchieved goes up by one per finished level but stops at 32: 31 becomes 32, and
			// 32 stays 32. A missing key reads as 0, so the first finish stores 1.
			if(PlayerPrefs.GetInt("LevelAchieved") < 32)
			{
				PlayerPrefs.SetInt("LevelAchieved", PlayerPrefs.GetInt("LevelAchieved")+1);
			}
			// If the new value equals TargetLevel and GameComplete is not 1, scene 9 loads after a
			// 3.1 second delay; otherwise it loads at once. Either way the level ends in scene 9.
			if(PlayerPrefs.GetInt("LevelAchieved") == PlayerPrefs.GetInt("TargetLevel") && PlayerPrefs.GetInt("GameComplete") != 1)
			{
				Invoke("GoToNextLevel", 3.1f);
			}
			else
			{
				SceneManager.LoadScene(9);
			}
		// Needs an object named Tk2dMenuFinal carrying an AvatarandLevelScript, or this line
		// throws.
		GameObject.Find("Tk2dMenuFinal").GetComponent<AvatarandLevelScript>().LevelFunction();
	}
	/// <summary>
	/// Called only through Invoke by name from onNextClick, so it must keep this name.
	/// </summary>
	public void GoToNextLevel()
	{
			SceneManager.LoadScene(9);
	}
}
