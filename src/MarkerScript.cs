/*
 * Lets the player drag a marker onto MarkerLine, then draws the line and hands over to the
 * scalpel. Pressing tilts the marker to 63 degrees and stores the grab offset; releasing tilts it
 * back to 90 and returns it to (-0.13, -3.64). When its box meets MarkerLine's enabled box, the
 * marker locks, jumps to the line's start and rides to x = 1.75 over 1.9 seconds while MarkerLine
 * stretches to x scale 1.52 over 2 seconds. That stretch's oncomplete calls onComplete, which
 * shows stars, sends the marker to x = -7 and brings Scalpel in to x = 0.
 */
using UnityEngine;

public class MarkerScript : MonoBehaviour
{
    public GameObject StarParticles, Scalpel;
    public GameObject MakerPointer, MarkerLine;
    private Vector3 ScreenPoint;
    private Vector3 Offset;
    /// <summary>
    /// Both are set together on a hit and never cleared, so the marker draws only once.
    /// </summary>
    bool IsDone, isDragging;

    // Use this for initialization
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
            MakerPointer.SetActive(true);
            iTween.RotateTo(gameObject, iTween.Hash(
                        "z", 63f,
                        "time", 0.5f,
                        "easetype", iTween.EaseType.linear
                    ));
            //remember distance between object and touch position
            ScreenPoint = Camera.main.WorldToScreenPoint(transform.gameObject.transform.position);

            Offset = transform.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

        }
    }
    void OnMouseUp()
    {
        if (!IsDone)
        {
            MakerPointer.SetActive(false);
            iTween.RotateTo(gameObject, iTween.Hash(
                        "z", 90f,
                        "time", 0.5f,
                        "easetype", iTween.EaseType.linear
                    ));
            transform.gameObject.transform.position = new Vector3(-0.13f, -3.64f, 0f);
        }
    }
    void OnMouseDrag()
    {
        if (isDragging)
        {
            return;
        }

        Vector3 nextPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);

        Vector3 Position = Camera.main.ScreenToWorldPoint(nextPos) + Offset;
        transform.position = Position;
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(MarkerLine.GetComponent<BoxCollider>().bounds))
        {
            if (MarkerLine.GetComponent<BoxCollider>().enabled == true)
            {
                IsDone = true;
                isDragging = true;
                MakerPointer.SetActive(false);
                transform.gameObject.transform.position = new Vector3(-0.07f, -2.36f, 0f);
                // oncompletetarget points the callback at this object, so onComplete runs here
                // after the 2-second stretch, 0.1 seconds after the marker's 1.9-second move ends.
                iTween.ScaleTo(MarkerLine, iTween.Hash(
                    "x", 1.52f,
                    "time", 2f,
                    "easetype", iTween.EaseType.linear,
                    "oncomplete", "onComplete",
                    "oncompletetarget",gameObject
                ));
                iTween.MoveTo(gameObject, iTween.Hash(
                    "x", 1.75f,
                    "time", 1.9f,
                    "easetype", iTween.EaseType.linear
                ));
            }
        }
    }
    public void onComplete()
    {
        StarParticles.SetActive(true);
        Debug.Log("Hi");
        // Snapping back to the rest spot first means the exit tween starts from (-0.13, -3.64),
        // wherever the drawing move stopped.
        gameObject.transform.position = new Vector3(-0.13f, -3.64f, 0f);
        iTween.RotateTo(gameObject, iTween.Hash(
                        "z", 90f,
                        "time", 0.5f,
                        "easetype", iTween.EaseType.linear
                    ));
        iTween.MoveTo(gameObject, iTween.Hash(
                    "x", -7f,
                    "time", 0.5f,
                    "easetype", iTween.EaseType.linear
               ));
        Scalpel.SetActive(true);
        iTween.MoveTo(Scalpel, iTween.Hash(
                    "x", 0f,
                    "time", 0.5f,
                    "easetype", iTween.EaseType.linear
               ));
            }
}
