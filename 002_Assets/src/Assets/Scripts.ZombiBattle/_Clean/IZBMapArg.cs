/*
 * Map contract: a Vector2 size, Generate, and platform lookup by direction.
 */
using com.VelteRel.Games.ZombiBattle;
using com.VelteRel.Games.ZombiBattle.Model;
using UnityEngine;

public interface IZBMapArg : IParameter
{
    Vector2 Size { get; }

    void Generate();
    ZBMPlatform GetPlatform(ZBPlatformDirection direction);
}
