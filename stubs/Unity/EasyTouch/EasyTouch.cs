// Stand-in for EasyTouch (Hedgehog Team). There is no touch input here: the host and tests drive touches with
// EasyTouch.RaiseTouchDown(gesture), EasyTouch.RaiseDrag(gesture) and EasyTouch.RaiseTouchUp(gesture), which raise
// On_TouchDown, On_Drag and On_TouchUp as EasyTouch would for that gesture (screen positions, picked object).
using UnityEngine;

public class Gesture
{
    public Vector2 position;

    public Vector2 startPosition;

    public GameObject pickObject;

    public Vector3 GetTouchToWordlPoint()
    {
        return Camera.main.ScreenToWorldPoint(position);
    }
}

public class EasyTouch : MonoBehaviour
{
    public delegate void TouchDownHandler(Gesture gesture);

    public delegate void TouchUpHandler(Gesture gesture);

    public delegate void DragHandler(Gesture gesture);

    public static event TouchDownHandler On_TouchDown;

    public static event TouchUpHandler On_TouchUp;

    public static event DragHandler On_Drag;

    public static void RaiseTouchDown(Gesture gesture)
    {
        if (On_TouchDown != null)
        {
            On_TouchDown(gesture);
        }
    }

    public static void RaiseDrag(Gesture gesture)
    {
        if (On_Drag != null)
        {
            On_Drag(gesture);
        }
    }

    public static void RaiseTouchUp(Gesture gesture)
    {
        if (On_TouchUp != null)
        {
            On_TouchUp(gesture);
        }
    }
}
