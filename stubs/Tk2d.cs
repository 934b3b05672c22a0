// Stand-in for the 2D Toolkit pieces that the game uses (tk2dSprite, tk2dTextMesh, tk2dButton,
// tk2dCamera): plain components that hold their values. Nothing is drawn.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);
    public int SortingOrder;
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text;
}

public class tk2dButton : MonoBehaviour
{
}

public class tk2dCamera : MonoBehaviour
{
    public float ZoomFactor = 1;
}
