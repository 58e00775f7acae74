/*
 * Adapts a ZBMMap to IZBMapArg by converting between Vector2 and ZBDVector2 and forwarding
 * Generate and platform lookups; the constructor overwrites the map's size with the given one.
 */
using com.VelteRel.Games.ZombiBattle;
using com.VelteRel.Games.ZombiBattle.Data;
using com.VelteRel.Games.ZombiBattle.Model;

using UnityEngine;

public class ZBMapArg : IZBMapArg
{
    private readonly ZBMMap _data;

    public ZBMapArg(ZBMMap data, Vector2 size)
    {
        _data = data;
        _data.Size = new ZBDVector2(size.x, size.y);
    }

    public void Generate()
    {
        _data.Generate();
    }

    public Vector2 Size
    {
        get { return new Vector2(_data.Size.X, _data.Size.Y); }
    }



    public ZBMPlatform GetPlatform(ZBPlatformDirection direction)
    {
        return _data.GetPlatform(direction);
    }
}
