using UnityEngine;

/// <summary>
/// Sits on the "Tk2dMenuFinal" object of each level. The level scripts raise LevelAchieved and then
/// call LevelFunction, which shows the level reached and, at each target, the avatar.
/// </summary>
public class AvatarandLevelScript : MonoBehaviour
{
    public tk2dTextMesh LevelText;
    public GameObject Avatar;

    void Start()
    {
        if (!PlayerPrefs.HasKey("TargetLevel"))
        {
            PlayerPrefs.SetInt("TargetLevel", 4);
        }
    }

    public void LevelFunction()
    {
        LevelText.text = "Level " + PlayerPrefs.GetInt("LevelAchieved");
        // A reached target shows the avatar and moves the target 4 levels on, until the cap of 32
        // completes the game.
        if (PlayerPrefs.GetInt("LevelAchieved") == PlayerPrefs.GetInt("TargetLevel") && PlayerPrefs.GetInt("GameComplete") != 1)
        {
            Avatar.SetActive(true);
            if (PlayerPrefs.GetInt("LevelAchieved") >= 32)
            {
                PlayerPrefs.SetInt("GameComplete", 1);
            }
            else
            {
                PlayerPrefs.SetInt("TargetLevel", PlayerPrefs.GetInt("TargetLevel") + 4);
            }
        }
    }
}
