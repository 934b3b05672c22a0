/*
 * Lets the player drag a stethoscope onto StethoPoint, which is shown only while the stethoscope
 * is held. Pressing grows the stethoscope from 0.7 to 0.8; releasing without a hit shrinks it back
 * and returns it to (-3.14,-4.87). A hit snaps it into place, plays audio, hides the point and
 * pulses StethoMachine's first child with a ping-pong scale. Five seconds later, OnComplete shows
 * stars and Next and moves the stethoscope, machine and Tray away. The stars stay on until
 * NextButton shows an interstitial, starts the Mask animator, sets GameManager.Instance.Mask and
 * calls onDone one second later to finish.
 */
using UnityEngine;

public class StethoScript : MonoBehaviour
{
    public GameObject loadingImage;
    public GameObject Next;
    public GameObject StarParticles;
    public GameObject Mask;
    public GameObject Tray;
    public GameObject StethoMachine;

    /// <summary>
    /// Drop target, set active on press and inactive on release or hit.
    /// </summary>
    public GameObject StethoPoint;

    Vector3 ScreenPoint;
    Vector3 Offset;

    /// <summary>
    /// Set on a hit, after which press and release are ignored.
    /// </summary>
    bool IsDone;
    bool isDragging;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseDown()
    {
        if (!IsDone)
        {
            iTween.ScaleTo(gameObject, iTween.Hash("x", .8f, "y", .8f, "time", .5f, "easetype", iTween.EaseType.linear));
            StethoPoint.SetActive(true);
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // Same z 0 conversion as in OnMouseDrag, so the gap stays consistent.
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }

    void OnMouseUp()
    {
        if (!IsDone)
        {           
            StethoPoint.SetActive(false);
            iTween.ScaleTo(gameObject, iTween.Hash("x", .7f, "y", .7f, "time", .5f, "easetype", iTween.EaseType.linear));
            gameObject.transform.position = new Vector3(-3.14f, -4.87f, 0);
        }
    }

    void OnMouseDrag()
    {
        if (isDragging)
            return;

        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 val = Camera.main.ScreenToWorldPoint(mousePos) + Offset;
        transform.position = val;

        // Only the box overlap is checked here. The point's collider state is not tested.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(StethoPoint.GetComponent<BoxCollider>().bounds))
        {
            gameObject.GetComponent<AudioSource>().enabled = true;

            IsDone = true;
            isDragging = true;
            gameObject.transform.position = new Vector3(-0.9795516f,-2.55147f, 0);
            StethoPoint.SetActive(false);
            // The ping-pong loop keeps scaling the child between its size and 0.8 until something
            // stops it.
            iTween.ScaleTo(StethoMachine.transform.GetChild(0).gameObject, iTween.Hash("x", .8f, "y", .8f, "time", .5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
            // Called by name after five seconds.
            Invoke("OnComplete", 5);
        }
    }

    public void OnComplete()
    {
        gameObject.GetComponent<AudioSource>().enabled = false;
        StarParticles.SetActive(true);
        iTween.MoveTo(StethoMachine, iTween.Hash("x", 5f, "time", .5f, "easetype", iTween.EaseType.linear));
        Next.SetActive(true);
        // Returns the stethoscope to its rest scale and spot, then slides it to x=-5.
        iTween.ScaleTo(gameObject, iTween.Hash("x", .7f, "y", .7f, "time", .5f, "easetype", iTween.EaseType.linear));
        gameObject.transform.position = new Vector3(-3.14f, -4.87f, 0);
        iTween.MoveTo(gameObject, iTween.Hash("x", -5f, "time", .5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(Tray, iTween.Hash("x", -5f, "time", 1f, "easetype", iTween.EaseType.linear));
    }

    public void onDone()
    {
        StarParticles.SetActive(false);

        gameObject.transform.position = new Vector3(-8, -2.6f, 0);
        // Parks the object at x=-8 and deactivates it.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Flow after OnComplete: the interstitial is requested, Next is hidden, then the Mask step
    /// starts.
    /// </summary>
    public void NextButton()
    {
        AdsCalling.Instance.ShowInterstitial();
        Next.SetActive(false);
        Mask.GetComponent<Animator>().enabled = true;
        GameManager.Instance.Mask = true;
        // A one-second delay before the stars clear and the stethoscope goes.
        Invoke("onDone", 1);
    }
}
