using UnityEngine;

/// <summary>
/// Заранее загружает баннеры окон результата боя.
/// </summary>
public class BannersPreload : MonoBehaviour
{
}
