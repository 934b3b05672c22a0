/*
 * Lets the player wipe TubeEffect by dragging a tissue over it. While the tissue is held, its
 * first child is swapped for the second and the progress bar Pbar is shown. Each drag frame that
 * overlaps fades TubeEffect and grows Pbar's first child a little. Release hides Pbar, stops the
 * audio and snaps the tissue back, but the bar's scale is kept, so progress adds up across drags.
 * When the bar is nearly full, balloon particles and NextButton appear, and the tissue and Tray
 * slide off to x=-8.
 */
using UnityEngine;

public class TissueCheckUpDrag : MonoBehaviour
{
    public GameObject Pointer;
    public GameObject BaloonParticles;
    public GameObject NextButton;
    public GameObject Tray;
   
    public GameObject Pbar;
    public GameObject TubeEffect;

    Vector3 ScreenPoint;
    Vector3 Offset;

    /// <summary>
    /// Set when the bar fills, after which press and release do nothing.
    /// </summary>
    public bool IsDone;
    /// <summary>
    /// Set when the bar fills, after which OnMouseDrag stops at its first line.
    /// </summary>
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
            Pbar.SetActive(true);
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            // Swaps the first child for the second while the tissue is held; release and
            // completion swap them back.
            gameObject.transform.GetChild(1).gameObject.SetActive(true);

            ScreenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
            // The same z 0 conversion as in the drag keeps the grab point.
            Offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));

        }
    }

    void OnMouseUp()
    {
        if (!IsDone)
        {
            Pointer.SetActive(false);
            gameObject.GetComponent<AudioSource>().enabled = false;
            Pbar.SetActive(false);
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
            gameObject.transform.GetChild(1).gameObject.SetActive(false);

            gameObject.transform.position = new Vector3(-2.18f, -2.56f, 0);
        }
    }

    void OnMouseDrag()
    {
        if (isDragging)
            return;

        Vector3 mousePos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0);
        Vector3 val = Camera.main.ScreenToWorldPoint(mousePos) + Offset;
        transform.position = val;

        // A wipe step counts only while the boxes overlap and TubeEffect's collider is enabled.
        if (gameObject.GetComponent<BoxCollider>().bounds.Intersects(TubeEffect.GetComponent<BoxCollider>().bounds) && TubeEffect.GetComponent<BoxCollider>().enabled)
        {
            Pointer.SetActive(false);
            gameObject.GetComponent<AudioSource>().enabled = true;
            // Forces RGB to white and lowers alpha by 0.005 per overlapping drag frame.
            TubeEffect.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, TubeEffect.GetComponent<tk2dSprite>().color.a - .005f);
            // Adds 0.005 to the bar's y scale per overlapping frame. The x and z scales are fixed
            // at 1.
            Pbar.transform.GetChild(0).transform.localScale = new Vector3(1, Pbar.transform.GetChild(0).transform.localScale.y + .005f, 1);

            // Adds a further 0.005 before flooring, so the step ends once y reaches about 0.995.
            // Starting from 0, that takes about 199 overlapping frames.
            if (Mathf.FloorToInt(Pbar.transform.GetChild(0).transform.localScale.y + .005f) == 1)
            {
                gameObject.GetComponent<AudioSource>().enabled = false;
                isDragging = true;

                IsDone = true;
                BaloonParticles.SetActive(true);
                Pbar.SetActive(false);
                NextButton.SetActive(true);
                gameObject.transform.GetChild(0).gameObject.SetActive(true);
                gameObject.transform.GetChild(1).gameObject.SetActive(false);
                // Snaps the tissue back to rest before it slides out with the Tray.
                gameObject.transform.position = new Vector3(-2.18f, -2.56f, 0);
                iTween.MoveTo(Tray, iTween.Hash("x", -8f, "time", .5f, "easetype", iTween.EaseType.linear));
                iTween.MoveTo(gameObject, iTween.Hash("x", -8f, "time", .5f, "easetype", iTween.EaseType.linear));
            }
        }
    }
}
