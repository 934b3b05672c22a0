/*
 * Holds game state that lives across scene loads in one lazily created object reached through
 * Instance; since it is a plain class, not a component, loading a scene does not reset its fields.
 */
using UnityEngine;

public class GameManager
{
    private static GameManager instance = null;

    public bool isBody;
    public int point, SizzerCount;
    public bool MiniGameComp;
    public int Character, BabyNo;
    public bool Injection;
    public bool ThermaMeter;
    public bool Stetho;
    public bool Mask;
    public bool EcgScreen;
    public bool Tissue;
    public bool Tube;
    public bool Spray;
    public bool Home, Cp;
    public int level;

    public bool level1;
    public bool level2;
    public bool level3;
    public bool level4;
    public bool level5;
    public bool level6;
    public bool level7;
    public bool replay;
    public bool Cotton;
    public int FruitEatCount;

    private GameManager()
    {

    }


    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                // Created on first access; the private constructor keeps other code from making a
                // second one.
                instance = new GameManager();
            }
            return instance;
        }
    }
}
