/*
 * Gives a map border its BoxCollider2D size and reports the coordinate of the collider edge that
 * faces inward, chosen by which side of the map the border is on.
 */
using UnityEngine;

public enum ZBMapBorderType
{
    Top, Bottom, Left, Right
}

[RequireComponent(typeof(BoxCollider2D))]
public class ZBMapBorder : MonoBehaviour
{
    public ZBMapBorderType Type;

    private BoxCollider2D _collider2D;

    // Use this for initialization
    void Awake ()
    {
        SetCollider2D();
    }

    void Start()
    {
        
    }
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Caches the collider once; SetSize calls this too, so sizing works even before Awake has run.
    /// </summary>
    private void SetCollider2D()
    {
        if (!_collider2D)
        {
            _collider2D = GetComponent<BoxCollider2D>();
        }
    }

    public void SetSize(Vector2 size)
    {
        SetCollider2D();
        _collider2D.size = size;
    }

    public float NearestEdge
    {
        get
        {
            // Example: a Top border at y 10 with height 2 gives 9; the collider's offset and the
            // transform's scale are not counted.
            switch (Type)
            {
                case ZBMapBorderType.Top:
                    return transform.position.y - _collider2D.size.y / 2;
                case ZBMapBorderType.Bottom:
                    return transform.position.y + _collider2D.size.y / 2;
                case ZBMapBorderType.Left:
                    return transform.position.x + _collider2D.size.x / 2;
                case ZBMapBorderType.Right:
                    return transform.position.x - _collider2D.size.x / 2;
                default:
                    return 0;
            }
        }
    }
}
