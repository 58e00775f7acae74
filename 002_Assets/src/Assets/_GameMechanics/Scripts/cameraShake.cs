using UnityEngine;

// Shakes the battle camera when the player's own zombie is hit (the client's).
public class cameraShake : MonoBehaviour
{
    public void Shake()
    {
    }
}
