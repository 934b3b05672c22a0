/*
 * Lets the player drag a tube onto TubePoint, which Start makes active. Pressing tilts the tube to
 * -33.27 degrees; releasing without a hit straightens it and returns it to (-2.35,-2.68). A hit
 * locks the tube at (-0.4,-2.03), plays audio and scales TubePoint to 1 over three seconds. OnDone
 * runs by Invoke at the same three-second mark: it shows stars, starts the Spray animator, sets
 * GameManager.Instance.Spray and slides the tube and Tray away. When the Tray move ends, iTween
 * calls the lower-case onDone, which hides the stars and deactivates the tube.
 */
using UnityEngine;

public class TubeScript : MonoBehaviour
{
    public GameObject TubePointer;
    public GameObject StarParticles;
    public GameObject Spray;
    public GameObject Tray;

    public GameObject TubePoint;

    Vector3 ScreenPoint;
    Vector3 Offset;

    /// <summary>
    /// Set on a hit, after which press and release are ignored.
    /// </summary>
    bool IsDone;
    /// <summary>
    /// Set on a hit, after which OnMouseDrag returns before moving.
    /// </summary>
    bool isDragging;

    // Start is called before the first frame update
    void Start()
    {
        TubePoint.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnMouseDown()
    {
        if (!IsDone)
        {
            TubePointer.SetActive(true);
            iTween.RotateTo(gameObject, iTween.Hash("z", -33.27f, "time", .5f, "easetype", iTween.EaseType.linear));

            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // The cursor uses z 0, matching OnMouseDrag, so the gap is consistent.
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }

    void OnMouseUp()
    {
        if (!IsDone)
        {
            TubePointer.SetActive(false);
            iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", .5f, "easetype", iTween.EaseType.linear));
            gameObject.transform.position = new Vector3(-2.35f, -2.68f, 0);
        }
    }

    void OnMouseDrag()
    {
        if (isDragging)
            return;

        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 val = Camera.main.ScreenToWorldPoint(mousePos) + Offset;
        transform.position = val;

        // A hit requires the overlap and TubePoint's collider to be enabled.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(TubePoint.GetComponent<BoxCollider>().bounds) && TubePoint.GetComponent<BoxCollider>().enabled)
        {
            TubePointer.SetActive(false);
            gameObject.GetComponent<AudioSource>().enabled = true;

            IsDone = true;
            isDragging = true;
            gameObject.transform.position = new Vector3(-.4f, -2.03f, 0);
            iTween.ScaleTo(TubePoint, iTween.Hash("x", 1f, "y", 1f, "time", 3f, "easetype", iTween.EaseType.linear));
            // The same three seconds as the scale above, so OnDone follows its end.
            Invoke("OnDone", 3);
        }
    }

    public void OnDone()
    {
        gameObject.GetComponent<AudioSource>().enabled = false;
        StarParticles.SetActive(true);
        Spray.GetComponent<Animator>().enabled = true;
        GameManager.Instance.Spray = true;
        iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", .5f, "easetype", iTween.EaseType.linear));
        gameObject.transform.position = new Vector3(-2.35f, -2.68f, 0);
        iTween.MoveTo(gameObject, iTween.Hash("x", -5f, "time", .5f, "easetype", iTween.EaseType.linear));
        // iTween calls onDone on this object by exact name once the one-second Tray move ends.
        iTween.MoveTo(Tray, iTween.Hash("x", -8f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "onDone", "oncompletetarget", gameObject));
    }

    public void onDone()
    {
        StarParticles.SetActive(false);

        // Parks the tube at x=-8 before deactivating it.
        gameObject.transform.position = new Vector3(-8, -2.6f, 0);
        gameObject.SetActive(false);
    }
}
