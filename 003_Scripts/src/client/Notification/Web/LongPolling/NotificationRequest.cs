/*
 * Request for the getEvents method on the "/events/v1" path; its reply is parsed as a
 * NotificationResponse.
 */
using com.VelteRel.Web;

namespace com.VelteRel.Notification.Web.LongPolling
{
    internal class NotificationRequest : RequestBase
    {
        public NotificationRequest() : base("/events/v1", typeof(NotificationResponse))
        {
            this.Method = "getEvents";
        }
    }
}
