/*
 * Turns a touch-and-drag on the zombie's gun into a shot angle and force, previewing the arc while
 * the finger moves. A touch-down on this object after the weapon cooldown swaps the touch-down
 * subscription for touch-up and drag handlers. Each drag runs Aim, which derives angle and speed
 * from the finger position relative to the barrel and updates the trajectory, camera and zombie
 * pose. Touch-up fires through Controller when the drag qualifies, then restores the resting aim
 * and subscribes to touch-down again.
 */
using UnityEngine;
using System;
using com.VelteRel.Games.ZombiBattle;

public class AimController : MonoBehaviourSubscribe, ISubscribe
{
    public float MinForce = 1.0f;
    public float MaxForceValue = 28f;
    public Vector2 FingerOffset = new Vector2(3f, 3f);

    public TrajectoryPredictor Trajectory;
    public ZBGameController Controller;
    public GameObject StrLine;
    public ZombiView Zombi;
    public HandsPosition HandZombi;

    public ZBCamera ZBCamera;

    private Vector3 _startPosition;

    public bool IsTouchDown;             //на ZombiGun
    private bool _wasDrag;               //дрочил пальцем по экрану
    public float TimeBtwShoot;          //промежуток времени между выстрелами.
    private float _lastShotTime;         //Время последнего выстрела
    public ClockParticle Clock;
    private Vector3 _prevPosition;
    private float _angle;
    private float _force;
    private int _dot;
    public ZBZombiDirection Direction;
    private bool _isAimEvalbe;

    public static event Action<ZombiView, float, bool> OnDragEnabled;
    public static event Action OnDragDisable;

    void Awake()
    {
        ZBCamera = FindObjectOfType<ZBCamera>();
    }

    void Start()
    {
        // Creates the line prefab under the "UI Root" object at 1.5 scale, and the trajectory
        // preview starts hidden.
        GameObject go = (GameObject)Instantiate(StrLine);
        go.transform.parent = GameObject.Find("UI Root").transform;
        go.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        Trajectory.HideTrajectory();
    }

    void Update()
    {
        if (Zombi && Zombi.BarrelPoint && Trajectory)
        {
            // Follows the barrel in x and y only, keeping this object's own z.
            if (transform.position != Zombi.BarrelPoint.position)
                transform.position = new Vector3(Zombi.BarrelPoint.position.x, Zombi.BarrelPoint.position.y, transform.position.z);
        }
    }

    #region Subscriptions work

    public void Subscribe()
    {
        EasyTouch.On_TouchDown += OnTouchDownHandler;
    }

    public void Unsubscribe()
    {
        EasyTouch.On_TouchDown -= OnTouchDownHandler;
    }

    #endregion

    #region Parse touch & Aim & Shoot
    private void OnTouchDownHandler(Gesture gesture)
    {
        float timeFromLastShot = Time.time - _lastShotTime;

        // Aiming starts only when no aim is in progress, the touch picked this object, and more
        // time than the weapon's CD has passed since the last shot.
        if (Zombi && Zombi.BarrelPoint && !IsTouchDown && gesture.pickObject == gameObject && timeFromLastShot > GameConfig.GetWeapon(Zombi.Parameter.GetZombData().WeaponId).CD)
        {
            if (!HandZombi)
                HandZombi = Zombi.GetComponentInChildren<HandsPosition>();

            IsTouchDown = true;
            _startPosition = Zombi.BarrelPoint.position;

            // Dropping touch-down here stops a second touch from starting another aim until
            // touch-up subscribes again.
            Unsubscribe();

            EasyTouch.On_TouchUp += OnTouchUpHandler;
            EasyTouch.On_Drag += OnDragHandler;

            Trajectory.ShowTrajectory(false, Direction, 0, MaxForceValue);
            HandZombi.SwitchOn();

            ZBCamera.Target = Zombi.transform;

            Aim(gesture);
        }
    }

    void OnTouchUpHandler(Gesture gesture)
    {
        if (gesture.pickObject == gameObject)
        {
            if (!HandZombi)
                HandZombi = Zombi.GetComponentInChildren<HandsPosition>();
            IsTouchDown = false;
            EasyTouch.On_TouchUp -= OnTouchUpHandler;
            EasyTouch.On_Drag -= OnDragHandler;

            transform.position = new Vector3(_startPosition.x, _startPosition.y, transform.position.z);

            // A shot needs the release point more than MinForce world units from the barrel, a
            // drag, and a valid aim. The cooldown clock starts with the shot.
            if (Vector3.Distance(Camera.main.ScreenToWorldPoint(gesture.position), _startPosition) > MinForce)
            {
                if (_wasDrag)
                {
                    if (_isAimEvalbe)
                    {
                        Controller.Shoot(_force, _angle);
                        _lastShotTime = Time.time;
                        Clock.Play(Zombi.ClockPoint.position, GameConfig.GetWeapon(Zombi.Parameter.GetZombData().WeaponId).CD);
                    }

                    _wasDrag = false;
                }
            }
            else
                transform.position = new Vector3(_startPosition.x, _startPosition.y, transform.position.z);

            Subscribe();

            Trajectory.HideTrajectory();
            Trajectory.ResetTrajectory(0f);
            Trajectory.transform.rotation = Quaternion.identity;

            ResetAimParams();
            HandZombi.SwitchEnable(false);
        }
    }

    void OnDragHandler(Gesture gesture)
    {
        _wasDrag = true;

        Aim(gesture);
    }

    void Aim(Gesture gesture)
    {
        var endPoint = gesture.GetTouchToWordlPoint();
        // The touch point is shifted by FingerOffset, with its x mirrored when Direction is not
        // Left.
        endPoint += new Vector3(Direction == ZBZombiDirection.Left ? FingerOffset.x : -FingerOffset.x, FingerOffset.y);

        //angle
        float y1 = _startPosition.y, x1 = _startPosition.x, y2 = endPoint.y, x2 = endPoint.x;
        float dy, dx, v2, angle, angleR;

        dy = y2 - y1;
        dx = (2 * (x2 - x1));

        // The angle puts the arc's apex on the target point: atan(2·dy / (x2 − x1)). Example:
        // barrel (0,0) and point (2,1) give atan(1) = 45°, here still in radians.
        angle = Mathf.Atan(4 * (dy) / dx);
        angleR = Mathf.Sin(angle);
        if (dy > 0)
            v2 = Mathf.Sqrt(19.62f * dy) / angleR;
        else
            v2 = Mathf.Sqrt(Mathf.Abs(9.81f * dx / (2 * angleR * Mathf.Cos(angle)))) * (Direction == ZBZombiDirection.Left ? 1 : -1);

        angle *= (180 / Mathf.PI); // Angle converted to degree.
        // Clamps the speed to [-MaxForceValue, MaxForceValue], 28 by default.
        float vel = Mathf.Min(v2, MaxForceValue);
        vel = Mathf.Max(vel, -MaxForceValue);

        Trajectory.transform.rotation = Quaternion.identity;
        Trajectory.transform.Rotate(new Vector3(0f, 0f, Direction == ZBZombiDirection.Left ? angle : -angle));
        Trajectory.velocity = Direction == ZBZombiDirection.Left ? vel : -vel;

        // Aim is valid only when the point lies ahead of the barrel: to its right when Direction
        // is Left, to its left otherwise.
        _isAimEvalbe = (Direction == ZBZombiDirection.Left ? (x2 > x1) : (x2 < x1));

        Trajectory.ShowTrajectory(_isAimEvalbe, Direction, endPoint.x, MaxForceValue);
        if (OnDragEnabled != null)
        {
            OnDragEnabled(Zombi, _force, _isAimEvalbe);
        }

        // Zooms out to the map centre and stores the angle in degrees and the clamped speed, which
        // touch-up later passes to Shoot.
        if (Math.Abs(_angle) <= 90)
        {
            ZBCamera.Target = ZBCamera.Map.CenterPoint;
            ZBCamera.ZoomOut(1f, null);

            _angle = angle;
            _force = vel;
            Zombi.Aim(_force, angle);
        }
    }

    void ResetAimParams()
    {
        Trajectory.transform.rotation = Quaternion.identity;
        // Resting pose is 45 degrees and force 20. Right-facing aims are turned 180 degrees about
        // x to mirror the arc.
        _angle = 45;
        _force = 20;
        Trajectory.transform.Rotate(new Vector3(Direction == ZBZombiDirection.Left ? 0 : 180, 0f, Direction == ZBZombiDirection.Left ? _angle : -_angle));
        Trajectory.velocity = _force;
        _isAimEvalbe = false;

        if (OnDragDisable != null)
        {
            OnDragDisable();
        }
    }

    #endregion
}
