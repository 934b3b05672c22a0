/*
 * Turns a single tap into the oxygen step. It plays the sound, stops any tween on this object,
 * resets its scale and moves OxygenMask to x 0.11 and y MovePos. Four seconds later OnDone sends
 * the mask, cylinder and tray to x -5 and brings in the next props. Each optional reference is
 * skipped when left unassigned.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class OXigenScript : MonoBehaviour
{
    public GameObject StarParticles;
    public GameObject Scroller;
    public GameObject EcgScreen;
    public GameObject Injection;
    public GameObject InjectionBottel;
    public GameObject Tray;
    public GameObject OxygenCylender;
    public GameObject OxygenMask;

    private Vector3 ScreenPoint;
    private Vector3 Offset;
    /// <summary>
    /// Target y for the mask tween, set per object in the inspector.
    /// </summary>
    public float MovePos;
    private bool IsDone;

    // Start is called before the first frame update
    void Start()
    {

    }
    void Update()
    {

    }

    private void OnMouseDown()
    {
        if (!IsDone)
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
            // Stopping tweens first lets the forced scale of 1 stick instead of being overwritten
            // by a running scale animation.
            iTween.Stop(gameObject);
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            iTween.MoveTo(OxygenMask, iTween.Hash("x", 0.11f, "y", MovePos, "time", 1f, "easetype", iTween.EaseType.linear));
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
            // IsDone makes later taps do nothing, so OnDone is scheduled only once.
            IsDone = true;
            Invoke("OnDone", 4f);
        }
    }
    public void OnDone()
    {
        gameObject.GetComponent<AudioSource>().enabled = false;
        iTween.MoveTo(OxygenMask, iTween.Hash("x", -5d, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(OxygenCylender, iTween.Hash("x", -5d, "time", 0.5f, "easetype", iTween.EaseType.linear));
        if (Tray != null)
        {
            iTween.MoveTo(Tray, iTween.Hash("x", -5d, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }
        if (Injection != null)
        {
            Injection.SetActive(true);
            iTween.MoveTo(Injection, iTween.Hash("x", -0.19d, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }
        if (InjectionBottel != null)
        {
            InjectionBottel.SetActive(true);
            iTween.MoveTo(InjectionBottel, iTween.Hash("x", -2.27d, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }
        if (EcgScreen != null)
        {
            EcgScreen.GetComponent<Animator>().enabled = true;
            // Raising EcgScreen lets CheckUpMain.EcgFunc open the ECG; the flag is raised only
            // when EcgScreen is assigned here.
            GameManager.Instance.EcgScreen = true;
        }
        if (Scroller != null)
        {
            iTween.MoveTo(Scroller, iTween.Hash("x", -6.27d, "time", 0.5f, "easetype", iTween.EaseType.linear));
        }

        // StarParticles must be assigned; AllDone hides it again one second later.
        StarParticles.SetActive(true);
        Invoke("AllDone", 1f);
    }
    public void AllDone()
    {
        StarParticles.SetActive(false);
    }

}
