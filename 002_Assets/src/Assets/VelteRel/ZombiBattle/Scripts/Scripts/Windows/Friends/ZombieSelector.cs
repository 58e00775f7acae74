using UnityEngine;

/// <summary>
/// Ячейка выбора модели зомби: точка, в которую ставится модель.
/// </summary>
public class ZombieSelector : MonoBehaviour
{
    /// <summary>
    /// Must be assigned in the scene; nothing in this class sets it.
    /// </summary>
    public Transform AnchorPoint;
}
