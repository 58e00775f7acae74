using UnityEngine;

// Shakes the battle camera for a moment when the player's own zombie is hit.
public class cameraShake : MonoBehaviour
{
    public float Duration = 0.3f;
    public float Amount = 0.2f;

    private float _left;
    private Vector3 _origin;

    public void Shake()
    {
        if (_left <= 0f)
        {
            _origin = transform.localPosition;
        }
        _left = Duration;
    }

    private void Update()
    {
        if (_left > 0f)
        {
            _left -= Time.deltaTime;
            transform.localPosition = _left > 0f ? _origin + new Vector3(Random.Range(-Amount, Amount), Random.Range(-Amount, Amount), 0f) : _origin;
        }
    }
}
