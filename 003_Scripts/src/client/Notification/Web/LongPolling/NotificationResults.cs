/*
 * Result payload of getEvents, read from the JSON keys num and events into Num and Events.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Notification.Web.LongPolling
{
    internal class NotificationResults : IDataSource
    {
        [JsonName(Name = "num")]
        public int Num;

        [JsonName(Name = "events")]
        public WebNotificationEvent[] Events;
    }
}
