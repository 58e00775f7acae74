/*
 * Empty profile object nested in DeviceDescription under the "profile" key.
 */
using JetBrains.Annotations;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Web
{
    public class DeviceProfile
    {
    }
}
