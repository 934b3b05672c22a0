/*
 * Lets the player scrub a cotton object over a dirt sprite by dragging. While its box collider
 * overlaps the enabled DustEffect collider, each drag callback fades the dirt and grows a progress
 * bar. When the bar is full the cotton locks, slides to x = -5, and the tween's completion calls
 * onDone, which hides it, moves the tray away and slides SuitPanel in. Releasing early returns the
 * cotton to (0, -3.45, 0) and mutes its sound.
 */
using UnityEngine;

public class CottonDrag : MonoBehaviour {
      
	private Vector3 ScreenPoint;
	private Vector3 Offset;
	public GameObject StarParticles;
	public GameObject SuitPanel;
	public GameObject Tray;
	public GameObject Pbar;
	public GameObject DustEffect;

	/// <summary>
	/// IsDone stops press and release handling after the scrub is finished; isDragging stops
	/// further drag updates.
	/// </summary>
	bool IsDone,isDragging; 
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
			
		
			Pbar.SetActive(true);
            iTween.RotateTo(this.gameObject, iTween.Hash("z", -10.27f, "time", 0.5f, "easetype", iTween.EaseType.linear));
	        ScreenPoint = Camera.main.WorldToScreenPoint(this.gameObject.transform.position);
	        Offset = this.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
	    }
	}
	void OnMouseUp()
	{
     	if(IsDone == false)
		{
			Pbar.SetActive(false);
	       // The sound is turned on only while the cotton overlaps the dirt, so every release
	       // mutes it.
	       this.gameObject.GetComponent<AudioSource>().enabled = false;
          	iTween.RotateTo(this.gameObject, iTween.Hash("z", 0.0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
	       	this.gameObject.transform.position = new Vector3(0,-3.45f, 0);
	     }
	}
	void OnMouseDrag()
	{
       	if(!isDragging)
       	{
	        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
	        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + Offset;
	        transform.position = curPosition;


            // Progress only grows on drag callbacks with overlap, and nothing resets it on
            // release, so several short scrubs add up.
            if(this.gameObject.GetComponent<BoxCollider>().bounds.Intersects(this.DustEffect.gameObject.GetComponent<BoxCollider>().bounds) && this.DustEffect.GetComponent<BoxCollider>().enabled)
            {

				this.gameObject.GetComponent<AudioSource>().enabled = true;
	            this.DustEffect.GetComponent<tk2dSprite>().color = new Color(1,1,1,this.DustEffect.GetComponent<tk2dSprite>().color.a - 0.005f);
				// Each overlapping callback adds 0.005 to the bar child's y scale and takes 0.005
				// from the dirt alpha; starting from a scale of 0 that is about 200 callbacks to
				// fill.
				this.Pbar.transform.GetChild(0).transform.localScale = new Vector3(1,this.Pbar.transform.GetChild(0).transform.localScale.y + 0.005f,1);

	            // Finishes once scale.y + 0.005 floors to 1, that is at a y of about 0.995 or
	            // more; for example 0.99 gives 0.995, which floors to 0, so scrubbing continues.
	            if(Mathf.FloorToInt(this.Pbar.transform.GetChild(0).transform.localScale.y + 0.005f) == 1)
	            {
	                this.gameObject.transform.position = new Vector3(0,-3.45f, 0);
	                IsDone = true;
	                isDragging = true;
	                // iTween calls onDone on this object when the half-second slide ends, so the
	                // panel step waits for that move.
	                iTween.MoveTo(this.gameObject, iTween.Hash("x", -5.0f, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "onDone", "oncompletetarget", this.gameObject));
					this.Pbar.SetActive(false);
					this.StarParticles.SetActive(true);
	                this.gameObject.GetComponent<AudioSource>().enabled = false;
	                Invoke("AllDone", 1.0f);
	           }
	        }
       }
    
	}

    /// <summary>
    /// Reached only through the tween callback; the cotton is hidden first, and the tray and panel
    /// tweens are started on those objects.
    /// </summary>
    public void onDone()
    {
        
        this.gameObject.SetActive(false);
        iTween.MoveTo(this.Tray, iTween.Hash("x", -8, "time", 0.5f, "easetype", iTween.EaseType.linear));
		SuitPanel.SetActive(true);
		iTween.MoveTo(SuitPanel, iTween.Hash("x", 0.0f, "time", 0.5f, "easetype", iTween.EaseType.linear));
    }
	public void AllDone()
	{
		this.StarParticles.SetActive(false);
    }
}
