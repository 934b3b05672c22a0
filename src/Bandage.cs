/*
 * Lets the player drag this bandage onto a target marked by BandagePointer, using the mouse
 * callbacks. Pressing enlarges and tilts it and shows the pointer, releasing before success snaps
 * it back to its rest position, and dragging follows the cursor. When its box collider overlaps
 * the pointer's enabled collider, it locks in place, sets IsDone so later presses and releases do
 * nothing, slides the cylinder and mask in and plays a one-second star burst.
 */
using UnityEngine;

public class Bandage : MonoBehaviour {
	private Vector3 ScreenPoint;
	private Vector3 Offset;
	/// <summary>
	/// IsDone ends press and release handling after a successful drop; isDragging stops OnMouseDrag
	/// from moving the bandage after that.
	/// </summary>
	bool IsDone,isDragging; 
	public GameObject StarParticles;
	public GameObject OxiMask;
	public GameObject Cylinder;
	public GameObject BandagePointer;

	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
		
	}
	void OnMouseDown()
	{
		if(IsDone == false)
		{       
	       BandagePointer.SetActive(true);
			iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.5f, "y", 0.5f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(this.gameObject, iTween.Hash("z", -10.27f, "time", 0.5f, "easetype", iTween.EaseType.linear));   
	   		ScreenPoint = Camera.main.WorldToScreenPoint(this.gameObject.transform.position);
			// Offset keeps the grab point under the cursor, so the bandage does not jump to the
			// mouse position when dragging starts.
			Offset = this.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
	    }
	}
	void OnMouseUp()
	{
     	if(IsDone == false)
		{
			BandagePointer.SetActive(false);
          	iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.3f, "y", 0.3f, "time", 0.5f, "easetype", iTween.EaseType.linear));
			iTween.RotateTo(this.gameObject, iTween.Hash("z", 0.0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
	       	// A failed release puts the bandage back at (0, -3.63, 0) while the scale and tilt
	       	// tween back to 0.3 and 0.
	       	this.gameObject.transform.position = new Vector3(0,-3.63f, 0);
	     }
	}
	void OnMouseDrag()
	{
       	if(!isDragging)
       	{
	        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
	        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + Offset;
	        transform.position = curPosition;


			 // Success needs the two box colliders to overlap and the pointer's BoxCollider
			 // component to be enabled; OnMouseDown has already made the pointer object active.
			 if(this.gameObject.GetComponent<BoxCollider>().bounds.Intersects(BandagePointer.gameObject.GetComponent<BoxCollider >().bounds) && BandagePointer.GetComponent<BoxCollider>().enabled)
			{
				BandagePointer.SetActive(false);
				// Locks the bandage at (0, -0.59, 0) at once, with the same 0.3 scale used on
				// release.
				this.gameObject.transform.position = new Vector3(0,-0.59f, 0);
                iTween.ScaleTo(this.gameObject, iTween.Hash("x", 0.3f, "y", 0.3f, "time", 0f, "easetype", iTween.EaseType.linear));
				IsDone = true;
				isDragging = true;
               Cylinder.SetActive(true);
               iTween.MoveTo(Cylinder, iTween.Hash("x", -2.0f, "time", 0.5f, "easetype", iTween.EaseType.linear));    
              OxiMask.SetActive(true);
              iTween.MoveTo(OxiMask, iTween.Hash("x", 0.17f, "time", 0.5f, "easetype", iTween.EaseType.linear));
                StarParticles.SetActive(true);
				Invoke("AllDone", 1.0f);
               }
       }
	}

	public void AllDone()
	{
		StarParticles.SetActive(false);
	}   
}
