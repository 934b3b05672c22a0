/*
 * Sets the sprite fully opaque at start, then lowers its alpha by 0.05 each frame, reaching zero
 * after twenty frames. The step is not scaled by time, so the fade runs faster at higher frame
 * rates.
 */
using UnityEngine;

public class FadeOut : MonoBehaviour
{
 

    // Start is called before the first frame update
    void Start()
    {
        // Keeps the sprite's RGB and forces alpha to 1.
        gameObject.GetComponent<tk2dSprite>().color = new Color(gameObject.GetComponent<tk2dSprite>().color.r, gameObject.GetComponent<tk2dSprite>().color.g, gameObject.GetComponent<tk2dSprite>().color.b, 1);
    }

    void Update()
    {
        gameObject.GetComponent<tk2dSprite>().color = new Color(gameObject.GetComponent<tk2dSprite>().color.r, gameObject.GetComponent<tk2dSprite>().color.g, gameObject.GetComponent<tk2dSprite>().color.b, gameObject.GetComponent<tk2dSprite>().color.a - .05f);
    }
}
