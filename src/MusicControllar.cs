/*
 * Awake marks its object DontDestroyOnLoad so it survives scene loads, and destroys its own object
 * when any other MusicControllar is found. A copy placed in a reloaded scene therefore removes
 * itself.
 */
using UnityEngine;

public class MusicControllar : MonoBehaviour
{
    public static MusicControllar Instance;
    MusicControllar[] controllers;

    void Awake()
    {
        controllers = FindObjectsOfType<MusicControllar>();
        for (int i = 0; i < controllers.Length; i++)
        {
            if (controllers[i] != this)
            {
                Destroy(gameObject);
            }
        }

        DontDestroyOnLoad(gameObject);
    }

    void InstantiateController()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        if (this != Instance)
        {
            Destroy(Instance.gameObject);
        }
    }
}
