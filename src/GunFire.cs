/*
 * Lets the player slide a gun sideways and fire on release. A press records the offset between
 * pointer and gun at the gun's screen depth. Each drag frame then moves the gun with the pointer,
 * clamping x to -2.61 to 2.61 and keeping y, and letting go calls MiniGame.firePressed with the
 * gun's position.
 */
using UnityEngine;

public class GunFire : MonoBehaviour
{
    Vector3 screenPoint;
    Vector3 offset;
    MiniGame miniGame;
    // Use this for initialization
    void Start()
    {
        miniGame = FindObjectOfType(typeof(MiniGame)) as MiniGame;
    }

    void OnMouseDown()
    {
        screenPoint = Camera.main.WorldToScreenPoint(transform.gameObject.transform.position);
        //	remember distance between object and touch position
        offset = transform.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }

    void OnMouseUp()
    {
        miniGame.firePressed(transform.gameObject.transform.position);
    }
    void OnMouseDrag()
    {
        Vector3 nextPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);

        Vector3 Position = Camera.main.ScreenToWorldPoint(nextPos) + offset;
        // clamp to limit screen width
        Position = new Vector3(Mathf.Clamp(Position.x, -2.61f, 2.61f), transform.gameObject.transform.position.y, 0);
        transform.position = Position;
    }
}
