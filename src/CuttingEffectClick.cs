/*
 * Lets the player drag this object onto OnClickEffect. Pressing enlarges it and shows
 * WoundPointer, and releasing snaps it back to a fixed rest position. Once its box collider
 * overlaps OnClickEffect's enabled collider, it plays its sound, grows to twice its size over 2
 * seconds and then loads scene 8.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CuttingEffectClick : MonoBehaviour
{
    public GameObject WoundPointer;
    public GameObject OnClickEffect;
    private Vector3 ScreenPoint;
    private Vector3 Offset;
    private bool IsDone;
    private bool isDragging;

    // Start is called before the first frame update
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
            WoundPointer.SetActive(true);
            iTween.ScaleTo(gameObject, iTween.Hash("x", 0.4f, "y", 0.4f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // Offset keeps the grab point under the cursor, so the object does not jump to the
            // pointer when dragging begins.
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }

    }
    void OnMouseUp()
    {
        if (!IsDone)
        {
            WoundPointer.SetActive(false);
            iTween.ScaleTo(gameObject, iTween.Hash("x", 0.3f, "y", 0.3f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            // The snap back applies only before success; after IsDone is set, the object stays
            // where it was dropped.
            gameObject.transform.position = new Vector3(0.087f, -3.44f, 0f);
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

        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(OnClickEffect.GetComponent<BoxCollider>().bounds) && OnClickEffect.GetComponent<BoxCollider>().enabled)
        {
            gameObject.GetComponent<AudioSource>().enabled = true;
            WoundPointer.SetActive(false);
            IsDone = true;
            // isDragging makes later drag frames return at once, so the overlap is handled once
            // and the finishing tween is not restarted.
            isDragging = true;
            iTween.ScaleTo(gameObject, iTween.Hash("x", 2f, "y", 2f, "time", 2f, "easetype", iTween.EaseType.linear, "oncomplete", "onComplete", "oncompletetarget", gameObject));
        }

    }
    /// <summary>
    /// Called by iTween when the grow tween ends; it loads scene 8 by build index.
    /// </summary>
    public void onComplete()
    {

        gameObject.GetComponent<AudioSource>().enabled = false;
        OnClickEffect.SetActive(false);
        SceneManager.LoadScene(8);


    }

}
