/*
 * Drives one of several scissor pieces that are dragged onto Vein. Pressing shows Pointer, plays
 * the sound, swaps child 0 for child 1 and tilts the piece to -20 degrees; releasing before
 * success undoes all of that and returns it to (Xpos, Ypos). A successful overlap pins the piece
 * at (TXpos, TYpos) with angle Rotation and adds one to GameManager.Instance.SizzerCount, a count
 * that all pieces share. The count enables CuttinSizzer's collider at 2 and starts its animation
 * at 3, after which OnDone swaps the scissors for the cutting effect and the magnifier.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SizzerDrag : MonoBehaviour
{
    public GameObject Pointer;
    public GameObject StarParticles;
    public GameObject CuttinSizzer;
    public GameObject WoundMagnifier;
    public GameObject CuttingEffect;
    public GameObject Vein;
    public GameObject S1;
    public GameObject S2;
    private Vector3 ScreenPoint;
    private Vector3 Offset;
    /// <summary>
    /// Rest position restored on release before success.
    /// </summary>
    public float Xpos;
    public float Ypos;
    /// <summary>
    /// Target position and z angle applied when the piece reaches Vein.
    /// </summary>
    public float TXpos;
    public float TYpos;
    public float Rotation;
    private bool IsDone;
    private bool isDragging;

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
            Pointer.SetActive(true);
            gameObject.GetComponent<AudioSource>().enabled = true;
            gameObject.transform.GetChild(1).gameObject.SetActive(true);
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            iTween.RotateTo(gameObject, iTween.Hash("z", -20f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }

    }
    void OnMouseUp()
    {
        if (!IsDone)
        {
            Pointer.SetActive(false);
            gameObject.GetComponent<AudioSource>().enabled = false;
            gameObject.transform.GetChild(1).gameObject.SetActive(false);
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            gameObject.transform.position = new Vector3(Xpos, Ypos, 0f);
        }
    }
    void OnMouseDrag()
    {
        if (isDragging)
        {
            return;
        }
        Vector3 screenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 currentPos = Camera.main.ScreenToWorldPoint(screenPoint) + Offset;
        transform.position = currentPos;

        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(Vein.GetComponent<BoxCollider>().bounds) && Vein.GetComponent<BoxCollider>().enabled)
        {
            Pointer.SetActive(false);
            gameObject.transform.GetChild(1).gameObject.SetActive(false);
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            IsDone = true;
            isDragging = true;
            gameObject.transform.position = new Vector3(TXpos, TYpos, 0f);
            iTween.RotateTo(gameObject, iTween.Hash("z", Rotation, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // Example: the first two placements bring the count to 1 and then 2, and the second
            // enables CuttinSizzer's collider; a third placement brings it to 3, starts
            // CuttinSizzer's Animator and schedules OnDone after 3 seconds.
            GameManager.Instance.SizzerCount++;
            Debug.Log(GameManager.Instance.SizzerCount);
            if (GameManager.Instance.SizzerCount == 2)
            {
                CuttinSizzer.GetComponent<BoxCollider>().enabled = true;
            }
            if (GameManager.Instance.SizzerCount == 3 && CuttinSizzer != null)

            {
                CuttinSizzer.GetComponent<Animator>().enabled = true;
                Invoke("OnDone", 3f);
            }
        }
    }
    public void OnDone()
    {
        // Resetting the shared count lets a later round start again from 0; OnDone runs on the
        // piece whose placement reached 3.
        GameManager.Instance.SizzerCount = 0;
        gameObject.SetActive(false);
        S1.SetActive(false);
        S2.SetActive(false);
        CuttingEffect.SetActive(true);
        iTween.MoveTo(Vein, iTween.Hash("x", 5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        WoundMagnifier.SetActive(true);
        // WoundMagnifier lands at x 0.087, the same x that CuttingEffectClick snaps back to on
        // release.
        iTween.MoveTo(WoundMagnifier, iTween.Hash("x", 0.087f, "time", 1f, "easetype", iTween.EaseType.linear));
        StarParticles.SetActive(true);
        // StarParticles is hidden again by AllDone after 2 seconds.
        Invoke("AllDone", 2f);
    }
    public void AllDone()
    {
        StarParticles.SetActive(false);
    }
}
