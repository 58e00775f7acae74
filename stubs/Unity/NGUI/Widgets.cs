// Stand-in for NGUI's rects and widgets (UIRect, UIWidget, sprites, textures, labels, panels): values kept, nothing drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public UIRect parent
    {
        get { return transform.parent != null ? transform.parent.GetComponentInParent<UIRect>() : null; }
    }
}

public class UIWidget : UIRect
{
    public Color color { get; set; } = Color.white;

    public float alpha
    {
        get { return color.a; }
        set
        {
            var c = color;
            c.a = value;
            color = c;
        }
    }

    public int width { get; set; } = 100;
}

public abstract class UIBasicSprite : UIWidget
{
}

public class UISprite : UIBasicSprite
{
    public string spriteName { get; set; }
}

public class UITexture : UIBasicSprite
{
    public Texture mainTexture { get; set; }
}

public class UILabel : UIWidget
{
    public string text { get; set; } = string.Empty;

    public Font trueTypeFont { get; set; }
}

public class UIPanel : UIRect
{
    public Vector2 clipOffset { get; set; }

    public int sortingOrder { get; set; }
}
