/*
 * Lets the player drag this object with the mouse until its box collider overlaps WoundAfterCut's
 * enabled box collider, then snaps it into a set pose and slides Picker2 in. A press shows
 * OpenerPointer, starts a rotation and records the grab offset. A release before success hides the
 * pointer and puts the object back at its rest position and angle. After success, IsDone makes
 * press and release do nothing and isDragging makes each later drag frame return at once.
 */
using UnityEngine;

public class OpenerScript : MonoBehaviour
{
    public GameObject OpenerPointer, Picker2, WoundAfterCut;
    private Vector3 ScreenPoint;
    private Vector3 Offset;
    bool IsDone;
    bool isDragging;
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
		if (!IsDone) {
			OpenerPointer.SetActive (true);
			iTween.RotateTo (gameObject, iTween.Hash ("z", 168f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			ScreenPoint = Camera.main.WorldToScreenPoint (gameObject.transform.position);
			// Offset is the gap between the object and the cursor's world point at press time.
			// OnMouseDrag adds it back, so the object stays where it was grabbed instead of
			// jumping its centre onto the cursor.
			Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint (
				new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0));
		}
	}

    void OnMouseUp()
    {
		if (!IsDone) {
			OpenerPointer.SetActive (false);
			gameObject.transform.position = new Vector3 (0.23f, -3.72f, 0);
			iTween.RotateTo (gameObject, iTween.Hash ("z", 90f, "time", 0.5f, "easetype", iTween.EaseType.linear));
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

        // The overlap only counts while WoundAfterCut's collider is enabled.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(WoundAfterCut.GetComponent<BoxCollider>().bounds) &&
            WoundAfterCut.GetComponent<BoxCollider>().enabled == true)
        {
			OpenerPointer.SetActive (false);
			IsDone = true;
            // This stops later drag frames from moving the object back under the cursor, which
            // would undo the snap below.
            isDragging = true;
			iTween.RotateTo(gameObject, iTween.Hash("z", 180f, "y",0.8f,"time", 0.1f, "easetype", iTween.EaseType.linear));
			gameObject.transform.position= new Vector3 (-0.3f, -1.2f, 0);
			Picker2.SetActive (true);

			iTween.MoveTo(Picker2, iTween.Hash("x", 0.32f, "time", 0.5f, "easetype", iTween.EaseType.linear));

			IsDone = true;
        }
    }
}
