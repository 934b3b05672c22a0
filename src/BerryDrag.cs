/*
 * Lets the player drag a berry onto BerryObj to feed it. OnMouseDown stores a grab offset,
 * OnMouseDrag moves the object with the pointer and tests its box against BerryObj's, and
 * OnMouseUp snaps it back to a fixed spot. A hit bumps the shared
 * GameManager.Instance.FruitEatCount, starts the eating animators and turns off the colliders in
 * Allfruits. Three seconds later Alldone undoes this, slides BerryObj off screen and flashes stars
 * for one second.
 */
using UnityEngine;

public class BerryDrag : MonoBehaviour
{
    public GameObject Pointer, NextButton;
    public GameObject[] Allfruits;
    public GameObject StarParticles;
    public GameObject Character1;
    public GameObject Character2;
    public GameObject BerryObj;
    private Vector3 ScreenPoint;
    private Vector3 Offset;
    public bool IsDone;
    private bool isDragging = false;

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
        if (!IsDone)
        {
            Pointer.SetActive(true);
            //remember distance between object and touch position
            ScreenPoint = Camera.main.WorldToScreenPoint(transform.gameObject.transform.position);

            // Object position minus pointer world point; OnMouseDrag adds it back so the fruit
            // keeps its place under the finger instead of jumping to center on it.
            Offset = transform.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }
    void OnMouseUp()
    {
        if (!IsDone)
        {
            Pointer.SetActive(false);
            transform.gameObject.transform.position = new Vector3(0.02f, -3.63f, 0f);
        }
    }
    void OnMouseDrag()
    {
        if (isDragging)
        {
            return;
        }

        Vector3 nextPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);

        Vector3 Position = Camera.main.ScreenToWorldPoint(nextPos) + Offset;
        transform.position = Position;
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(BerryObj.GetComponent<BoxCollider>().bounds))
        {
            // The hit counts only while BerryObj's collider is enabled; the overlap test alone
            // runs on every drag frame.
            if (BerryObj.GetComponent<BoxCollider>().enabled == true)
            {
                // The counter is shared by the fruit drag scripts, so the sixth hit from any of
                // them (for example count 5 going to 6) shows NextButton and resets the count to
                // 0.
                GameManager.Instance.FruitEatCount = GameManager.Instance.FruitEatCount + 1;
                Debug.Log(GameManager.Instance.FruitEatCount);
                if (GameManager.Instance.FruitEatCount == 6)
                {
                    NextButton.SetActive(true);
                    GameManager.Instance.FruitEatCount = 0;
                }
                Pointer.SetActive(false);
                gameObject.SetActive(false);
                iTween.MoveTo(gameObject, iTween.Hash(
                    "x", 7f,
                    "time", 0f,
                    "easetype", iTween.EaseType.linear
                ));
                BerryObj.GetComponent<Animator>().enabled = true;
                // GameManager.Instance.Character picks Character1 for 0 and Character2 for 1; only
                // the child at index 1 is animated, and other values animate neither.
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
                // Alldone is invoked by name three seconds later, so the colliders stay off and
                // the animation runs for that long.
                Invoke("Alldone", 3f);
            }
        }
    }
    public void Alldone()
    {
        for (int i = 0; i < Allfruits.Length; i++)
        {
            Allfruits[i].GetComponent<BoxCollider>().enabled = true;
        }
        Character1.transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = false;
        Character2.transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = false;
        iTween.MoveTo(BerryObj, iTween.Hash(
                    "x", -7f,
                    "time", 0.5f,
                    "easetype", iTween.EaseType.linear
                ));
        StarParticles.SetActive(true);
        Invoke("OnComplete", 1f);
    }
    public void OnComplete()
    {
        StarParticles.SetActive(false);
    }
}
