/*
 * Reply of getEvents; its result key holds the event count and the events.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.Notification.Web.LongPolling
{
    internal class NotificationResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public NotificationResults Result;
    }
}
