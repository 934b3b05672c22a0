/*
 * Lets the player drag a thermometer onto ThermaMeterPoint to fill ThermoBar. Pressing sets scale
 * 0.6 and rotation 0 and shows the point; releasing hides it and, before a hit, restores scale
 * (0.5,0.7), a -60 tilt and the rest spot. A hit locks the thermometer, plays audio and scales the
 * bar's first child to y=1 over five seconds. iTween then calls onComplete, which slides the
 * thermometer and Tray away and shows stars. When the Tray move ends, onDone hides the stars,
 * deactivates the thermometer, starts the Stetho animator and sets GameManager.Instance.Stetho.
 */
using UnityEngine;

public class ThermaMeterScript : MonoBehaviour
{
    public GameObject StarParticles;
    public GameObject Stetho;
    public GameObject Tray;

    public GameObject ThermaMeterPoint;
    public GameObject ThermoBar;

    Vector3 ScreenPoint;
    Vector3 Offset;

    /// <summary>
    /// Set on a hit, after which press and the restoring part of release are skipped.
    /// </summary>
    bool IsDone;
    /// <summary>
    /// Set on a hit, after which OnMouseDrag returns before moving.
    /// </summary>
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
            iTween.ScaleTo(gameObject, iTween.Hash("x", .6f, "y", .6f, "time", .5f, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", .5f, "easetype", iTween.EaseType.linear));            
            ThermaMeterPoint.SetActive(true);

            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // The cursor uses z 0, the same as in the drag, so the gap is consistent.
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }

    void OnMouseUp()
    {

        // Outside the IsDone check, so the point is hidden on every release, including after a
        // hit.
        ThermaMeterPoint.SetActive(false);

        if (!IsDone)
        {
            iTween.ScaleTo(gameObject, iTween.Hash("x", .5f, "y",.7f, "time", .5f, "easetype", iTween.EaseType.linear));
            iTween.RotateTo(gameObject, iTween.Hash("z", -60f, "time", .5f, "easetype", iTween.EaseType.linear));
            gameObject.transform.position = new Vector3(-2.49f, -2.68f, 0);
        }
    }

    void OnMouseDrag()
    {
        if (isDragging)
            return;

        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 val = Camera.main.ScreenToWorldPoint(mousePos) + Offset;
        transform.position = val;

        // A hit needs both the overlap and an enabled collider on the point.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(ThermaMeterPoint.GetComponent<BoxCollider>().bounds) && ThermaMeterPoint.GetComponent<BoxCollider>().enabled)
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
            IsDone = true;
            isDragging = true;
            ThermaMeterPoint.SetActive(false);
            // Holds the thermometer at a fixed reading spot while the bar fills.
            gameObject.transform.position = new Vector3(-0.19f, 1.15f, 0);

            // Five seconds to grow to y=1. iTween sends "onComplete" by name to this object when
            // the growth ends.
            iTween.ScaleTo(ThermoBar.transform.GetChild(0).gameObject, iTween.Hash("y", 1f, "time", 5f, "easetype", iTween.EaseType.linear, "oncomplete", "onComplete", "oncompletetarget", gameObject));

        }
    }

    public void onComplete()
    {
        gameObject.GetComponent<AudioSource>().enabled = false;
        gameObject.transform.position = new Vector3(-2.49f, -2.68f, 0);
        iTween.MoveTo(gameObject, iTween.Hash("x", -5f, "time", .5f, "easetype", iTween.EaseType.linear));
        ThermoBar.SetActive(false);
        // One-second Tray move that triggers onDone on this object when it ends.
        iTween.MoveTo(Tray, iTween.Hash("x", -5f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "onDone", "oncompletetarget", gameObject));
        StarParticles.SetActive(true);
    }

    public void onDone()
    {
        StarParticles.SetActive(false);

        gameObject.transform.position = new Vector3(-8, -2.6f, 0);
        gameObject.SetActive(false);
        // Starts the next tool's step and records it in the shared GameManager flag.
        Stetho.GetComponent<Animator>().enabled = true;
        GameManager.Instance.Stetho = true;
    }
}
