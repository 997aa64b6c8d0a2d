// Stand-in for the NGUI widget plug-in (not here): the widgets the project's scripts write to, with
// just those members. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UISprite : MonoBehaviour
{
    public string spriteName;
}

public class UIButton : MonoBehaviour
{
    public string normalSprite;
    public string hoverSprite;
    public string pressedSprite;
    public Color defaultColor = Color.white;
}

public class UITexture : MonoBehaviour
{
    public int width;
    public int height;
    public Texture mainTexture;
}
