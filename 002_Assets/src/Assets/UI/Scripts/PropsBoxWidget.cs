using UnityEngine;

/// <summary>
/// Ящик с реквизитом в главном меню.
/// </summary>
public class PropsBoxWidget : MonoBehaviour
{
}
