/*
 * Drives a timed chain after this object is dragged onto WoundAfterCut's enabled collider. On
 * overlap it snaps into place, and 0.5 s later onComplete swaps WoundAfterCut for BoneOpening and
 * sets IsZoom, which makes Update grow the tk2d camera's ZoomFactor every frame. One second after
 * that, OnZoom clears IsZoom and moves Point1, this object and Hands. It also starts BoneOpening's
 * animator and shows NextBtn. Press, release and the drag guard work as a drag-and-return:
 * releasing before success restores rest position and angle.
 */
using UnityEngine;

public class OpnerScript2 : MonoBehaviour
{
    public GameObject NextBtn, Hands, OpnerPointer2, tk2dCam, BoneOpening, Point1, WoundAfterCut;
    private Vector3 ScreenPoint;
    private Vector3 Offset;
    bool IsDone;
    bool isDragging, IsZoom;
    int Zoom = 1;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (IsZoom)
        {
            // The step is per frame, not per second, so the total zoom depends on frame rate: over
            // OnZoom's one-second delay at 60 fps ZoomFactor grows by about 0.3.
            tk2dCam.GetComponent<tk2dCamera>().ZoomFactor = tk2dCam.GetComponent<tk2dCamera>().ZoomFactor + 0.005f;
        }
    }
    public void OnZoom()
    {
        // Clearing IsZoom first freezes ZoomFactor at whatever value it reached.
        IsZoom = false;
        iTween.MoveTo(Point1, iTween.Hash("y", -1.17f, "time", 1, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(gameObject, iTween.Hash("y", -2.87f, "time", 1, "easetype", iTween.EaseType.linear));
        // Relies on BoneOpening's child order: the child at index 1 is hidden.
        BoneOpening.transform.GetChild(1).gameObject.SetActive(false);
        BoneOpening.GetComponent<Animator>().enabled = true;
        Hands.SetActive(true);
        iTween.MoveTo(Hands, iTween.Hash("y", -3.64f, "time", 1, "easetype", iTween.EaseType.linear));
        NextBtn.SetActive(true);
    }

    void OnMouseDown()
    {
		if (!IsDone) {
			OpnerPointer2.SetActive (true);
			iTween.RotateTo (gameObject, iTween.Hash ("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			ScreenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (
				new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0));
		}
    }

    void OnMouseUp()
    {
		if (!IsDone) {
			OpnerPointer2.SetActive (false);
			iTween.RotateTo (gameObject, iTween.Hash ("z", 90f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			gameObject.transform.position = new Vector3 (0.23f, -3.72f, 0);
		}
    }

    void OnMouseDrag()
    {
        if (isDragging)
        {
            return;
        }
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);

        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + Offset;
        transform.position = curPosition;

        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(WoundAfterCut.GetComponent<BoxCollider>().bounds) &&
            WoundAfterCut.GetComponent<BoxCollider>().enabled == true)
        {
            OpnerPointer2.SetActive(false);
            IsDone = true;
            isDragging = true;
            gameObject.GetComponent<tk2dSprite>().SortingOrder = 0;
            gameObject.transform.position = new Vector3(0.873f, -2.615f, 0);
            // A time of 0 applies the rotation at once, matching the instant position snap.
            iTween.RotateTo(gameObject, iTween.Hash("z", 0f, "time", 0f, "easetype", iTween.EaseType.linear));

            // Invoke calls by method name, so renaming onComplete or OnZoom silently breaks the
            // chain.
            Invoke("onComplete", 0.5f);
            
            IsDone = true;
        }
    }
    public void onComplete()
    {
        WoundAfterCut.SetActive(false);
        BoneOpening.SetActive(true);
        IsZoom = true;
        Invoke("OnZoom", 1);
    }
}
