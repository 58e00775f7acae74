using com.VelteRel.Games.ZombiBattle;
using UnityEngine;

// The aim's preview: dots on the path that a throw from here, along the transform's right at this velocity, would
// fly; shown while the player aims a valid throw.
public class TrajectoryPredictor : MonoBehaviour
{
    public float velocity;
    public Transform[] Dots;
    public float TimeStep = 0.1f;

    public void ShowTrajectory(bool isAimValid, ZBZombiDirection direction, float endX, float maxForce)
    {
        var start = (Vector2)transform.right * velocity;
        for (int i = 0; i < Dots.Length; i++)
        {
            float t = TimeStep * (i + 1);
            Dots[i].position = transform.position + (Vector3)(start * t + Physics2D.gravity * (t * t / 2f));
            Dots[i].gameObject.SetActive(isAimValid);
        }
    }

    public void HideTrajectory()
    {
        ShowTrajectory(false, ZBZombiDirection.Left, 0f, 0f);
    }

    public void ResetTrajectory(float value)
    {
        velocity = value;
    }
}
