using UnityEngine;

public class MusicControllar : MonoBehaviour
{
    public static MusicControllar Instance;
    MusicControllar[] _Instance;

    void Awake()
    {
        _Instance = FindObjectsOfType<MusicControllar>();
        for (int i = 0; i < _Instance.Length; i++)
        {
            if (_Instance[i] != this)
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
