using UnityEngine;

/// <summary>
/// Skelet cursor.
/// </summary>
public class SkeletTrajectoryRotate : MonoBehaviour
{
    private float _angle;

    #region Properties

    /// <summary>
    /// Gets or sets the angle.
    /// </summary>
    /// <value>The angle.</value>
    public float Angle
    {
        get
        {
            return _angle;
        }
        set
        {
            if (_angle != value)
            {
                _angle = value;
                gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, _angle));
            }
        }
    }

    #endregion
}
