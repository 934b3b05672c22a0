using UnityEngine;

public class LoadingScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Grows the first child's x scale to 1 over three seconds, then onComplete hides this
        // whole object.
        iTween.ScaleTo(this.gameObject.transform.GetChild(0).gameObject, iTween.Hash("x", 1.0, "time", 3f, "easetype", iTween.EaseType.linear,
                        "oncomplete", "onComplete", "oncompletetarget", this.gameObject));
    }

    public void onComplete()
    {
        this.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update () {
		
	}

    public void CallAds()
    {
    }
}
