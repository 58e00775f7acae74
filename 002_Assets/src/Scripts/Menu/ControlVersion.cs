using UnityEngine;

/// <summary>
/// Контроль версии клиента на заставке.
/// </summary>
public class ControlVersion : MonoBehaviour
{
}
