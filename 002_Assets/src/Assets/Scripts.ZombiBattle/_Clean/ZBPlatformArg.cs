using com.VelteRel.Games.ZombiBattle;
using com.VelteRel.Games.ZombiBattle.Model;
using UnityEngine;

// A platform of the map's model, as its view places it.
public class ZBPlatformArg : IZBPlatformArg
{
    private readonly ZBMPlatform _platform;

    public ZBPlatformArg(ZBMPlatform platform)
    {
        _platform = platform;
    }

    public Vector2 Position
    {
        get { return new Vector2(_platform.Position.X, _platform.Position.Y); }
    }

    public ZBPlatformDirection Direction
    {
        get { return _platform.Derection; }
    }
}
