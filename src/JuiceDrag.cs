/*
 * Lets the player drag a juice onto Lip, feeding it once. Drag handling matches the fruit scripts,
 * but release returns the juice to the inspector-set Xval, Yval. A counted hit adds to the shared
 * GameManager.Instance.FruitEatCount, parks the juice at a fixed spot and disables the Allfruits
 * colliders. It also sets IsDone and isDragging, so later grabs, releases and drags have no
 * effect. Alldone then re-enables the colliders, slides the juice to x = -7 and shows stars for
 * one second.
 */
using UnityEngine;

public class JuiceDrag : MonoBehaviour
{
    public GameObject pointer, NextButton;
    public GameObject[] Allfruits;
    public GameObject StarParticles, Character1, Lip;
    private Vector3 ScreenPoint;
    private Vector3 Offset;
    /// <summary>
    /// World x and y of the rest position used on release.
    /// </summary>
    public float Xval, Yval;
    private bool IsDone;
    private bool isDragging = false;
    void OnMouseDown()
    {
        if (!IsDone)
        {
            pointer.SetActive(true);
            //remember distance between object and touch position
            ScreenPoint = Camera.main.WorldToScreenPoint(transform.gameObject.transform.position);

            Offset = transform.gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        }
    }
    void OnMouseUp()
    {
        if (!IsDone)
        {
            pointer.SetActive(false);
            transform.gameObject.transform.position = new Vector3(Xval, Yval, 0f);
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
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(Lip.GetComponent<BoxCollider>().bounds))
        {
            if (Lip.GetComponent<BoxCollider>().enabled == true)
            {
                GameManager.Instance.FruitEatCount = GameManager.Instance.FruitEatCount + 1;
                Debug.Log(GameManager.Instance.FruitEatCount);
                // The sixth shared hit shows NextButton and restarts the count at 0.
                if (GameManager.Instance.FruitEatCount == 6)
                {
                    NextButton.SetActive(true);
                    GameManager.Instance.FruitEatCount = 0;
                }
                pointer.SetActive(false);

                // Snapped to a fixed point rather than hidden, unlike the fruit scripts.
                transform.gameObject.transform.position = new Vector3(-0.36f, 0.3299f, 0f);
                for (int i = 0; i < Allfruits.Length; i++)
                {
                    Allfruits[i].GetComponent<BoxCollider>().enabled = false;
                }
                Invoke("Alldone", 3f);
                // Set after the hit, so the juice counts at most once; OnMouseDrag returns early
                // from then on.
                IsDone = true;
                isDragging = true;
            }
        }
    }
    public void Alldone()
    {
        for (int i = 0; i < Allfruits.Length; i++)
        {
            Allfruits[i].GetComponent<BoxCollider>().enabled = true;
        }
        iTween.MoveTo(gameObject, iTween.Hash(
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
