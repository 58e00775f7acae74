using UnityEngine;

/// <summary>
/// Данные игрока на устройстве: аватар из социальной сети.
/// </summary>
public class PlayerLocalDate
{
    /// <summary>
    /// Null until a texture is assigned.
    /// </summary>
    public Texture avater_l;
    public string avatar_url;
}
