/*
 * Parameters of the getEvents request, which JsonFx serializes under the keys ack and identity.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Notification.Web.LongPolling
{
    internal class NotificationRequestParams : RequestParamsBase
    {
        [JsonName(Name = "ack")]
        public int Ack;

        [JsonName(Name = "identity")]
        public string Identity;
    }
}
