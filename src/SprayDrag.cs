/*
 * Lets the player drag a spray onto TubeEffect. Pressing tilts it to -33.27 degrees and shows its
 * first child; releasing undoes both and returns it to (-2.21,-2.03). On contact it snaps to a
 * fixed spot, plays its audio and sets both lock flags, so later mouse input is ignored. Four
 * seconds later, OnDone shows stars, starts the Tissue animator, sets GameManager.Instance.Tissue
 * and slides the spray, Tray and Scroller left. When the Tray move ends, iTween calls the
 * lower-case onDone, which hides the stars and deactivates the spray.
 */
using UnityEngine;

public class SprayDrag : MonoBehaviour
{

    public GameObject pointer;
    public GameObject Scroller;
    public GameObject StarParticles;
    public GameObject Tissue;
    public GameObject Tray;

    public GameObject TubeEffect;

    Vector3 ScreenPoint;
    Vector3 Offset;

    /// <summary>
    /// Set true on contact, after which press and release do nothing.
    /// </summary>
    bool IsDone;
    /// <summary>
    /// Set true on contact, after which OnMouseDrag stops moving the spray.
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
            pointer.SetActive(true);
            iTween.RotateTo(gameObject, iTween.Hash("z", -33.27f, "time", .5f, "easetype", iTween.EaseType.linear));
            gameObject.transform.GetChild(0).gameObject.SetActive(true);


            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // Cursor converted with z 0, matching the drag code, so the kept gap is consistent.
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }

    void OnMouseUp()
    {
        if (!IsDone)
        {
            pointer.SetActive(false);

            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", .5f, "easetype", iTween.EaseType.linear));
            // Rest position, also used again in OnDone.
            gameObject.transform.position = new Vector3(-2.21f, -2.03f, 0);
        }
    }

    void OnMouseDrag()
    {
        if (isDragging)
            return;

        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 val = Camera.main.ScreenToWorldPoint(mousePos) + Offset;
        transform.position = val;

        // A hit needs the box overlap and TubeEffect's collider to be enabled.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(TubeEffect.GetComponent<BoxCollider>().bounds) && TubeEffect.GetComponent<BoxCollider>().enabled)
        {
            pointer.SetActive(false);
            gameObject.GetComponent<AudioSource>().enabled = true;

            IsDone = true;
            isDragging = true;
            // Holds the spray at a fixed point for the four seconds before OnDone.
            gameObject.transform.position = new Vector3(-1.01f, -1.7f, 0);

            Invoke("OnDone", 4);
        }
    }

    public void OnDone()
    {
        gameObject.GetComponent<AudioSource>().enabled = false;
        StarParticles.SetActive(true);
        Tissue.GetComponent<Animator>().enabled = true;
        GameManager.Instance.Tissue = true;
        gameObject.transform.position = new Vector3(-2.21f, -2.03f, 0);
        // A zero-time rotation straightens the spray before it slides to x=-5.
        iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", 0f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(gameObject, iTween.Hash("x", -5f, "time", .5f, "easetype", iTween.EaseType.linear));
        // iTween sends "onDone" by name to this object when the one-second Tray move ends. Method
        // names are case-sensitive, so this reaches onDone, not OnDone.
        iTween.MoveTo(Tray, iTween.Hash("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "onDone", "oncompletetarget", gameObject));
        iTween.MoveTo(Scroller, iTween.Hash("x", -7.85f, "time", .5f, "easetype", iTween.EaseType.linear));
    }

    public void onDone()
    {
        StarParticles.SetActive(false);

        // Parks the spray at x=-8 before deactivating it.
        gameObject.transform.position = new Vector3(-8, -2.6f, 0);
        gameObject.SetActive(false);
    }
}
