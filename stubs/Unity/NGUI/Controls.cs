// Stand-in for NGUI's controls (buttons, toggles, sliders, inputs, scroll views, grids). A click is the call NGUI
// makes: the host sends "OnClick" to the object (SendMessage), and UIButton runs its onClick list if enabled.
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback _callback;

    public EventDelegate(Callback call)
    {
        _callback = call;
    }

    public void Execute()
    {
        _callback();
    }

    public static void Execute(List<EventDelegate> list)
    {
        for (var i = 0; i < list.Count; i++)
        {
            list[i].Execute();
        }
    }
}

public abstract class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
}

public class UIButton : UIButtonColor
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    private string _normalSprite;

    public bool isEnabled { get; set; } = true;

    // The button shows its normal sprite on the UISprite of its own object.
    public string normalSprite
    {
        get { return _normalSprite; }
        set
        {
            _normalSprite = value;
            var sprite = GetComponent<UISprite>();
            if (sprite != null)
            {
                sprite.spriteName = value;
            }
        }
    }

    protected virtual void OnClick()
    {
        if (isEnabled)
        {
            EventDelegate.Execute(onClick);
        }
    }
}

public class UIToggle : UIWidgetContainer
{
    public bool value { get; set; }
}

public class UIProgressBar : UIWidgetContainer
{
    public int numberOfSteps;

    private float _value = 1f;

    // Kept within 0..1; with steps, read as the nearest step.
    public float value
    {
        get { return numberOfSteps > 1 ? (float) Math.Round(_value * (numberOfSteps - 1)) / (numberOfSteps - 1) : _value; }
        set { _value = Math.Clamp(value, 0f, 1f); }
    }
}

public class UISlider : UIProgressBar
{
}

public class UIInput : MonoBehaviour
{
    public UILabel label;

    public string defaultText { get; set; }

    public string value { get; set; } = string.Empty;
}

public class UIScrollView : MonoBehaviour
{
    // Nothing scrolls here: the content is always at its start.
    public void ResetPosition()
    {
    }
}

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}

public class UIGrid : UIWidgetContainer
{
    public enum Arrangement
    {
        Horizontal,
        Vertical
    }

    public Arrangement arrangement = Arrangement.Horizontal;

    public float cellWidth = 200f;

    public float cellHeight = 200f;

    public bool repositionNow;

    private void Start()
    {
        Reposition();
    }

    private void Update()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    // Lays the active children out in one line, in their order, a cell apart.
    public void Reposition()
    {
        var cell = 0;
        for (var i = 0; i < transform.childCount; i++)
        {
            var child = transform.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            var z = child.localPosition.z;
            child.localPosition = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * cell, 0f, z)
                : new Vector3(0f, -cellHeight * cell, z);
            cell++;
        }
    }
}
