/*
 * Device record written with short JSON keys, such as Udid under "id" and TypeCode under "type",
 * and it holds a nested DeviceProfile.
 */
using System;
using JetBrains.Annotations;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Web
{
    public class DeviceDescription
    {
        [JsonName("id")] public string Udid;
        [JsonName("type")] public int TypeCode;
        [JsonName("name")] public string Name;
        [JsonName("title")] public string Title;
        [JsonName("profile")] public DeviceProfile Profile;
    }
}
