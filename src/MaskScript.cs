/*
 * Lets the player drag the mask onto MaskDot. Pressing enlarges it to 0.7 and shows the dot, and
 * releasing before success shrinks it to 0.6 and snaps it back to (-1.99, -4.86).
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MaskScript : MonoBehaviour
{
    public GameObject MaskDot;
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
            MaskDot.SetActive(true);
            iTween.ScaleTo(gameObject, iTween.Hash("x", 0.7f, "y", 0.7f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }

    }
    void OnMouseUp()
    {
        // MaskDot is hidden on every release, even after the mask has been placed.
        MaskDot.SetActive(false);
        if (!IsDone)
        {
            iTween.ScaleTo(gameObject, iTween.Hash("x", 0.6f, "y", 0.6f, "time", 0.5f, "easetype", iTween.EaseType.linear));
            gameObject.transform.position = new Vector3(-1.99f, -4.86f, 0f);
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

        // This check does not test whether MaskDot's collider is enabled; any overlap fixes the
        // mask at (0.1048, -0.3158) and ends dragging.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(MaskDot.GetComponent<BoxCollider>().bounds))
        {
            IsDone = true;
            isDragging = true;
            gameObject.transform.position = new Vector3(0.1048f, -0.3158f, 0f);
            MaskDot.SetActive(false);
        }

    }
}
