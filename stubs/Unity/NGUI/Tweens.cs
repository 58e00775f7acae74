// Stand-in for NGUI's tweens: each reaches its end value at once, so Play has nothing left to do.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    /// <summary>
    /// Empty here: NGUI's Play runs the tween over its duration, while this stub already set the
    /// end value in Begin.
    /// </summary>
    public void Play()
    {
    }

    protected static T Begin<T>(GameObject go) where T : UITweener, new()
    {
        var tween = go.GetComponent<T>();
        return tween != null ? tween : go.AddComponent<T>();
    }
}

public class TweenScale : UITweener
{
    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        go.transform.localScale = scale;
        return Begin<TweenScale>(go);
    }
}

public class TweenPosition : UITweener
{
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        go.transform.localPosition = pos;
        return Begin<TweenPosition>(go);
    }
}

public class TweenAlpha : UITweener
{
    public static TweenAlpha Begin(GameObject go, float duration, float alpha)
    {
        var widget = go.GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.alpha = alpha;
        }
        return Begin<TweenAlpha>(go);
    }
}

public class TweenColor : UITweener
{
    public static TweenColor Begin(GameObject go, float duration, Color color)
    {
        var widget = go.GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.color = color;
        }
        return Begin<TweenColor>(go);
    }
}
