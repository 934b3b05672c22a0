/*
 * Shows a banner reading "Operation in Process" and rotates the clock's first child for five
 * seconds. Then PopUp hides the clock and light and shows OPTText and NextButton. The button
 * methods load scenes by build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Emergency : MonoBehaviour
{
    public GameObject WeightClock;
    public GameObject NextButton;
    public GameObject Light;
    public GameObject OPTText;
    // Start is called before the first frame update
    void Start()
    {
        // Restarts BannerAnim from its beginning, with layer -1 so Unity picks the layer.
        GameObject.Find("SceneBox").GetComponent<Animator>().Play("BannerAnim", -1, 0);
        GameObject.Find("SceneBox").transform.GetChild(0).GetComponent<tk2dTextMesh>().text = "Operation in Process";
        // Five seconds of rotation, matching the PopUp delay below, so the pop-up appears as the
        // hand stops.
        iTween.RotateTo(WeightClock.transform.GetChild(0).gameObject, iTween.Hash("z", 200f, "time", 5f, "easetype", iTween.EaseType.linear));
        Invoke("PopUp", 5);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PopUp()
    {
        WeightClock.SetActive(false);
        Light.SetActive(false);
        OPTText.SetActive(true);
        NextButton.SetActive(true);

    }


    public void onComplete()
    {

    }

    public void nextButton()
    {
        // Scene build index 7.
        SceneManager.LoadScene(7);
    }

    public void BackButton()
    {
        // Scene build index 2.
        SceneManager.LoadScene(2);
    }
}
