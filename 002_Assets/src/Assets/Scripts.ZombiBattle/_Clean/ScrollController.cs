/*
 * Turns touch drags into a camera flick that ZBCamera reads from FlickV2. While the AimController
 * reports a touch, these handlers ignore the input. A drag of at least 40 units sets FlickV2 to
 * the drag negated and scaled to one tenth, and releasing the touch clears both the flick and the
 * camera target.
 */
using UnityEngine;


public class ScrollController : MonoBehaviour
{

    public AimController ac;
    public Vector2 _TouchCurrentPos;
    public Vector2 _TouchStartPos;
    public ZBCamera zbc;
    public float delta;

    // Use this for initialization
    void Start()
    {
        ac = FindObjectOfType<AimController>();
        zbc = FindObjectOfType<ZBCamera>();
    }

    /// <summary>
    /// Releasing the touch stops any flick and detaches the camera from this object.
    /// </summary>
    void OnTouchUpHandler(Gesture g)
    {
        zbc.FlickV2 = Vector2.zero;
        zbc.Target = null;
    }

    void OnTouchDownHandler(Gesture g)
    {
        if (ac.IsTouchDown) return;
        // The target is set before the 40-unit threshold, so even a short press makes the camera
        // follow this transform; the swipe handler never sets it.
        zbc.Target = this.transform;
        _TouchStartPos = g.startPosition;
        _TouchCurrentPos = g.position;
        delta = Mathf.Abs((_TouchStartPos - _TouchCurrentPos).magnitude);
        if (delta < 40f) return;

        // Example: a start of (100, 200) and a current position of (200, 230) give a delta of
        // about 104.4, so FlickV2 becomes (-10, -3).
        float x = _TouchCurrentPos.x - _TouchStartPos.x;
        float y = _TouchCurrentPos.y - _TouchStartPos.y;

        if (Mathf.Sign(x) == 1)
            x = -1 * x / 10f;
        else
            x = -1 * x / 10f;

        if (Mathf.Sign(y) == 1)
            y = -1 * y / 10f;
        else
            y = -1 * y / 10f;

        zbc.FlickV2 = new Vector2(x, y);
    }

    void OnDestroy()
    {

    }
    void Update()
    {

    }
    void OnSwipeHandler(Gesture g)
    {
        if (ac.IsTouchDown) return;
        _TouchStartPos = g.startPosition;
        _TouchCurrentPos = g.position;
        delta = Mathf.Abs((_TouchStartPos - _TouchCurrentPos).magnitude);
        if (delta < 40f) return;

        float x = _TouchCurrentPos.x - _TouchStartPos.x;
        float y = _TouchCurrentPos.y - _TouchStartPos.y;

        if (Mathf.Sign(x) == 1)
            x = -1 * x / 10f;
        else
            x = -1 * x / 10f;

        if (Mathf.Sign(y) == 1)
            y = -1 * y / 10f;
        else
            y = -1 * y / 10f;

        zbc.FlickV2 = new Vector2(x, y);
    }

}
