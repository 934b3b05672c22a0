/*
 * Lets the player drag the scalpel onto SclapelCut and then plays the cut. On overlap it hides
 * MarkerLine and ScalpelPointer and snaps to the cut's start. It then widens SclapelCut's x scale
 * to 1 over 2.1 s while moving itself to x 2.57 over 2.3 s. OnComplete, run 2.2 s later, returns
 * it to (0, -3.77), slides it out to x -7 and slides Opener1 in to x 0.23. Releasing before
 * success puts the scalpel back at that same rest point.
 */
using UnityEngine;

public class SclapelScript : MonoBehaviour
{
    public GameObject ScalpelPointer, MarkerLine, Opener1, SclapelCut;
    private Vector3 ScreenPoint;
    private Vector3 Offset;
    bool IsDone;
    bool isDragging;
    // Use this for initialization
    void Start()
    {
        // SclapelCut must be active for its collider bounds to serve as the drag target.
        SclapelCut.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }

	void OnMouseDown()
	{
		if (!IsDone) {
			ScalpelPointer.SetActive (true);
			iTween.RotateTo (gameObject, iTween.Hash ("z", -20f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			ScreenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (
				new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0));
		}
    }

    void OnMouseUp()
    {
		if (!IsDone) {
			ScalpelPointer.SetActive (false);
			iTween.RotateTo (gameObject, iTween.Hash ("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			gameObject.transform.position = new Vector3 (0, -3.77f, 0);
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

        // Only the bounds are compared here; unlike the target tests that read a collider's
        // enabled flag, this one does not.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(SclapelCut.GetComponent<BoxCollider>().bounds))
        {
            IsDone = true;
            isDragging = true;
            MarkerLine.SetActive(false);
            ScalpelPointer.SetActive(false);
            gameObject.transform.position = new Vector3(-1.0f, -2.48f, 0);
            iTween.ScaleTo(SclapelCut, iTween.Hash("x", 1f, "time", 2.1f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(gameObject, iTween.Hash("x", 2.57f, "time", 2.3f, "easetype", iTween.EaseType.linear));
            // OnComplete runs at 2.2 s, 0.1 s before the 2.3 s move ends, and starts its own move
            // on this same object.
            Invoke("OnComplete", 2.2f);

        }
    }
    public void OnComplete()
    {
        Debug.Log("Hello");
		// The exit move starts from the rest point, so it slides left from (0, -3.77).
		gameObject.transform.position = new Vector3 (0, -3.77f, 0);
		iTween.RotateTo (gameObject, iTween.Hash ("z", 0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(gameObject, iTween.Hash("x", -7f, "time", 0.5f, "easetype", iTween.EaseType.linear));
		Opener1.SetActive (true);
		iTween.MoveTo (Opener1, iTween.Hash ("x", 0.23f, "time", 0.5f, "easetype", iTween.EaseType.linear));
    }
}
