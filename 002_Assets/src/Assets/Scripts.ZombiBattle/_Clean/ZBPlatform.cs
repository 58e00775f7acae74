/*
 * Places a platform object from its parameter: when the parameter is read, the platform is shifted
 * by half its length along x according to its direction, keeping its own z.
 */
using com.VelteRel.Games.ZombiBattle;
using com.VelteRel.Games.ZombiBattle.Model;
using UnityEngine;


public class ZBPlatform : HasParameter
{
    public float PlatformLength;

    public new IZBPlatformArg Parameter
    {
        get { return (IZBPlatformArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
        SetPosition();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void SetPosition()
    {
        // No move happens without a parameter; with Position.x 10 and length 4, Left gives x 12
        // and any other direction gives x 8.
        if (Parameter != null)
            transform.position = new Vector3(Parameter.Position.x - (Parameter.Direction == ZBPlatformDirection.Left ? -1 : 1) * PlatformLength / 2,
                Parameter.Position.y, transform.position.z);
    }


}
