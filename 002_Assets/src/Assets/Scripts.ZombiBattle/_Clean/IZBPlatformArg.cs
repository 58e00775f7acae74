/*
 * Platform contract: a Vector2 position and a platform direction.
 */
using com.VelteRel.Games.ZombiBattle;
using UnityEngine;

public interface IZBPlatformArg : IParameter
{
    Vector2 Position { get; }
    ZBPlatformDirection Direction { get; }
}
