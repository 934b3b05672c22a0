/*
 * Rocks the object back and forth on z forever: Start tweens it to -3 in 0.7 seconds, and its
 * oncomplete calls onComplete. That tweens to 3 and names Start as its own oncomplete, so each
 * callback starts the other.
 */
using UnityEngine;

public class ItweenEffect : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        iTween.RotateTo(gameObject, iTween.Hash(
                    "z", -3f,
                    "time", 0.7f,
                    "easetype", iTween.EaseType.linear,
                    "oncomplete", "onComplete",
                    "oncompletetarget",gameObject
            ));
    }
    public void onComplete()
    {
        iTween.RotateTo(gameObject, iTween.Hash(
                    "z", 3f,
                    "time", 0.7f,
                    "easetype", iTween.EaseType.linear,
                    "oncomplete", "Start",
                    "oncompletetarget",gameObject
            ));
    }
    // Update is called once per frame
    void Update()
    {

    }
}
