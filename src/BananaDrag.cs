/*
 * Lets the player drag a fruit onto BananaObj and reacts when they touch. The offset is stored on
 * press, reused on every drag frame and tested for overlap. A miss on release snaps the fruit back
 * to (1.1,-3.33). A hit adds to GameManager.Instance.FruitEatCount, which is shared with the other
 * fruit scripts, so six hits in total across them reveal NextButton. It also hides the fruit,
 * starts the animators and disables every fruit collider. Three seconds later, Alldone restores
 * the colliders, shows stars, stops both character animators and slides BananaObj away, and
 * OnComplete clears the stars one second on.
 */
using UnityEngine;

public class BananaDrag : MonoBehaviour
{
    public GameObject Pointer;
    public GameObject NextButton;

    /// <summary>
    /// Every fruit locked during a hit. With their colliders off, Unity sends them no mouse events
    /// until Alldone.
    /// </summary>
    public GameObject[] Allfruits;

    public GameObject StarParticles;
    public GameObject Character1;
    public GameObject Character2;
    public GameObject BananaObj;

    Vector3 ScreenPoint;
    /// <summary>
    /// Gap between the object and the cursor taken at press, added to the cursor on each drag frame
    /// so the grab point is kept.
    /// </summary>
    Vector3 Offset;

    /// <summary>
    /// While true, OnMouseDown and OnMouseUp do nothing.
    /// </summary>
    public bool IsDone;
    bool isDragging;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnMouseDown()
    {
        
        if (!IsDone)
        {
            Pointer.SetActive(true);

            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // Uses z 0 for the cursor, the same as the drag conversion, so the two points line up.
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }

    void OnMouseUp()
    {
        if (!IsDone)
        {
            Pointer.SetActive(false);
            gameObject.transform.position = new Vector3(1.1f, -3.33f, 0);
        }
    }

    void OnMouseDrag()
    {
        if (isDragging)
            return;

        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 val = Camera.main.ScreenToWorldPoint(mousePos) + Offset;
        transform.position = val;

        // Needs both the boxes to overlap and BananaObj's collider to be enabled.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(BananaObj.GetComponent<BoxCollider>().bounds) && BananaObj.GetComponent<BoxCollider>().enabled)
        {
            GameManager.Instance.FruitEatCount++;
            Debug.Log(GameManager.Instance.FruitEatCount);
            // Only the exact value 6 shows NextButton and resets the shared tally to 0.
            if (GameManager.Instance.FruitEatCount == 6)
            {
                NextButton.SetActive(true);
                GameManager.Instance.FruitEatCount = 0;
            }

            Pointer.SetActive(false);
            gameObject.SetActive(false);
            // Zero-time move, so the hidden fruit jumps to x=7 at once.
            iTween.MoveTo(gameObject, iTween.Hash("x", 7f, "time", 0f, "easetype", iTween.EaseType.linear));

            



            BananaObj.GetComponent<Animator>().enabled = true;
            // Which character reacts comes from GameManager.Instance.Character, 0 or 1. Any other
            // value starts no character animator.
            if (GameManager.Instance.Character == 0)
            {
                Character1.transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = true;
            }
            if (GameManager.Instance.Character == 1)
            {
                Character2.transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = true;
            }

            for (int i = 0; i < Allfruits.Length; i++)
            {
                Allfruits[i].GetComponent<BoxCollider>().enabled = false;
            }
            // Called by name three seconds later, one second sooner than the apple's delay.
            Invoke("Alldone", 3);
        }
    }

    public void Alldone()
    {
        for (int i = 0; i < Allfruits.Length; i++)
        {
            Allfruits[i].GetComponent<BoxCollider>().enabled = true;
        }

        StarParticles.SetActive(true);
        Character1.transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = false;
        Character2.transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = false;
        iTween.MoveTo(BananaObj, iTween.Hash("x", -7f, "time", .5f, "easetype", iTween.EaseType.linear));
        // Turns the stars off after one second.
        Invoke("OnComplete", 1);
    }

    public void OnComplete()
    {
        StarParticles.SetActive(false);
    }
}
