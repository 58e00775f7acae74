/// <summary>
/// Unity component whose Start and Update hooks are empty and which holds no state.
/// </summary>
public class DuelWidget : UnityEngine.MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
