/*
 * Builds a scene map from inspector values. Awake fetches the required BoxCollider2D, moves the
 * background to its depth and assigns a ZBMapArg built from Width and Height. ReadParameter
 * creates the left and right platforms once, generates the map data, sizes the collider to the map
 * and places the borders around it. MinCameraSize derives a camera size from the map width and the
 * screen aspect.
 */
using com.VelteRel.Games.ZombiBattle;
using com.VelteRel.Games.ZombiBattle.Model;
using UnityEngine;

[RequireComponent(typeof(BoxCollider2D))]
public class ZBMap : HasParameter
{
    public float SizeNumberOfScreenByHorizontal;
    public float Width;
    public float Height;

    public float BackgroundDepth = 10f;

    public ZBPlatform PlatformPref;


    public ZBMapBorders Borders;

    public Transform Background;


    /// <summary>
    /// Hides the base Parameter behind a typed view; the getter casts, so the stored value has to
    /// implement IZBMapArg.
    /// </summary>
    public new IZBMapArg Parameter
    {
        get { return (IZBMapArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    private BoxCollider2D _collider2D;

    private ZBPlatform[] _platforms;

    public Transform CenterPoint;

    void Awake()
    {
        // ReadParameter writes _collider2D.size, so the collider is fetched before Parameter is
        // assigned.
        SetCollider2D();
        if (Background)
            Background.transform.position = new Vector3(transform.position.x, transform.position.y, BackgroundDepth);


        Parameter = new ZBMapArg(new ZBMMap(SizeNumberOfScreenByHorizontal, 2f)
            , new Vector2(Width, Height));
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
        // The null check creates the platform instances only once, while Generate runs on every
        // ReadParameter call. GetPlatform indexes this array by the enum's integer value, so the
        // Left, Right order must match those values; an entry is null when PlatformPref is unset.
        if (_platforms == null)
            _platforms = new[]
            {
                CreatePlatform(ZBPlatformDirection.Left),
                CreatePlatform(ZBPlatformDirection.Right)
            };
        Parameter.Generate();
        _collider2D.size = new Vector2(Parameter.Size.x, Parameter.Size.y);
        InitBorders();
    }

    void SetCollider2D()
    {
        if (!_collider2D)
            _collider2D = GetComponent<BoxCollider2D>();
    }
    void InitBorders()
    {
        if (Borders)
        {
            if (Borders.Top)
            {
                Borders.Top.SetSize(new Vector2(Parameter.Size.x, 1f));
                // Each border is one unit thick and centred half a unit past the edge, so its
                // inner face lies on the map edge: with Height 10 and the map at y 0, Top sits at
                // 5.5 and spans 5 to 6.
                Borders.Top.transform.position = new Vector3(transform.position.x, transform.position.y + Height / 2 + 0.5f);
            }
            if (Borders.Bottom)
            {
                Borders.Bottom.SetSize(new Vector2(Parameter.Size.x, 1f));
                Borders.Bottom.transform.position = new Vector3(transform.position.x, transform.position.y - Height / 2 - 0.5f);
            }
            if (Borders.Left)
            {
                Borders.Left.SetSize(new Vector2(1, Parameter.Size.y));
                Borders.Left.transform.position = new Vector3(transform.position.x - Width / 2 - 0.5f, transform.position.y);
            }
            if (Borders.Right)
            {
                Borders.Right.SetSize(new Vector2(1, Parameter.Size.y));
                Borders.Right.transform.position = new Vector3(transform.position.x + Width / 2 + 0.5f, transform.position.y);
            }
        }
    }

    public float MinCameraSize
    {
        get
        {
            // Orthographic size is half the visible height. For example, width 40 on a 1920x1080
            // screen with SizeNumberOfScreenByHorizontal 2 gives 40 * 0.5625 / 2 / 2 = 5.625, a
            // view 11.25 high and 20 wide, which is half the map. The float cast prevents integer
            // division of the aspect.
            return Parameter.Size.x *
                (Screen.height / (float)Screen.width) / SizeNumberOfScreenByHorizontal / 2f;
        }
    }

    ZBPlatform CreatePlatform(ZBPlatformDirection direction)
    {
        if (PlatformPref)
        {
            var platform = (ZBPlatform)Instantiate(PlatformPref);
            platform.Parameter = new ZBPlatformArg(Parameter.GetPlatform(direction));
            return platform;
        }
        return null;
    }

    public ZBPlatform GetPlatform(ZBPlatformDirection direction)
    {
        return _platforms[(int)direction];
    }

    void OnDrawGizmos()
    {
        if (Parameter != null)
            Gizmos.DrawWireCube(Vector3.zero, new Vector3(Parameter.Size.x, Parameter.Size.y));
    }

    public void Generate()
    {
        Parameter.Generate();
    }
}
