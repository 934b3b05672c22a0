/*
 * Moves a germ around a box in random straight-line bursts and shrinks it when it is hit by a
 * shot. Start reads the bounds from scene objects named xMax, yMax, xMin and yMin and picks a
 * first velocity. Update adds that velocity to the local position each frame, turns back an axis
 * that has left the bounds, and picks a new random velocity after one second. Each trigger with a
 * Fire-tagged object takes 0.1 off child 0's x scale. At 0.1 or less the germ leaves MiniGame's
 * currentGerms, and the last removal calls gameComplete(1).
 */
using System.Collections.Generic;
using UnityEngine;

public class Germ : MonoBehaviour
{

    /// <summary>
    /// Largest step per frame on each axis, in local units.
    /// </summary>
    public float velocidadMax = 0.05f;
    float xMax;
    float yMax;
    float xMin;
    float yMin;
    float x;
    float y;
    float tiempo;
    float angulo;

    MiniGame miniGame;
    // Use this for initialization
    void Start()
    {
        miniGame = FindObjectOfType(typeof(MiniGame)) as MiniGame;

        // If any of the four bound objects is missing, all four bounds stay 0.
        if (GameObject.Find("xMax") != null && GameObject.Find("yMax") != null && GameObject.Find("xMin") != null && GameObject.Find("yMin") != null)
        {
            xMax = GameObject.Find("xMax").transform.localPosition.x;
            yMax = GameObject.Find("yMax").transform.localPosition.y;
            xMin = GameObject.Find("xMin").transform.localPosition.x;
            yMin = GameObject.Find("yMin").transform.localPosition.y;
        }
        x = Random.Range(-velocidadMax, velocidadMax);
        y = Random.Range(-velocidadMax, velocidadMax);

        angulo = Mathf.Atan2(x, y) * Mathf.Rad2Deg + 90;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Fire")
        {
            GameObject glassfrag;
            glassfrag = Instantiate(miniGame.glassEffect, gameObject.transform.localPosition, Quaternion.identity);
            Destroy(glassfrag, 0.7f);
            Destroy(other.gameObject);
            // Each hit narrows child 0 by 0.1 on x, for example 0.5 becomes 0.4; y and z are kept.
            gameObject.transform.GetChild(0).gameObject.transform.localScale = new Vector3(gameObject.transform.GetChild(0).gameObject.transform.localScale.x - 0.1f, gameObject.transform.GetChild(0).gameObject.transform.localScale.y, gameObject.transform.GetChild(0).gameObject.transform.localScale.z);
            gameObject.GetComponent<AudioSource>().Play();
        }
        // Checked on every trigger entry, not only Fire hits, so any collider touching an already
        // shrunk germ also finishes it.
        if (gameObject.transform.GetChild(0).gameObject.transform.localScale.x <= 0.1)
        {
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.GetComponent<Renderer>().enabled = false;
            gameObject.transform.GetChild(2).gameObject.GetComponent<Renderer>().enabled = true;
            miniGame.currentGerms.Remove(gameObject);
            Destroy(gameObject, 1);
            gameObject.GetComponent<Germ>().enabled = false;
            if (miniGame.currentGerms.Count == 0)
            {
                miniGame.gameComplete(1);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        tiempo += Time.deltaTime;

        if (transform.localPosition.x > xMax)
        {
            // Past a bound, only the velocity on that axis is redrawn, pointing back inward, and
            // the one-second timer restarts.
            x = Random.Range(-velocidadMax, 0);
            angulo = Mathf.Atan2(x, y) * Mathf.Rad2Deg + 90;
            tiempo = 0;
        }

        if (transform.localPosition.x < xMin)
        {
            x = Random.Range(0, velocidadMax);
            angulo = Mathf.Atan2(x, y) * Mathf.Rad2Deg + 90;
            tiempo = 0;
        }

        if (transform.localPosition.y > yMax)
        {
            y = Random.Range(-velocidadMax, 0);
            angulo = Mathf.Atan2(x, y) * Mathf.Rad2Deg + 90;
            tiempo = 0;
        }
        if (transform.localPosition.y < yMin)
        {
            y = Random.Range(0, velocidadMax);
            angulo = Mathf.Atan2(x, y) * Mathf.Rad2Deg + 90;
            tiempo = 0;
        }
        if (tiempo > 1)
        {
            x = Random.Range(-velocidadMax, velocidadMax);
            y = Random.Range(-velocidadMax, velocidadMax);

            angulo = Mathf.Atan2(x, y) * Mathf.Rad2Deg + 90;
            tiempo = 0;
        }
        transform.localPosition = new Vector3(transform.localPosition.x + x, transform.localPosition.y + y, transform.localPosition.z);
    }
}
