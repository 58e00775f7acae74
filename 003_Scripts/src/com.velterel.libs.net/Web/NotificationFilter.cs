/*
 * Web controller wrapper: it hooks each request's Completed action so that server notifications in
 * the response are copied into WebNotifications. It then hands the request, unchanged, to the next
 * controller.
 */
using JetBrains.Annotations;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Web
{
    public class NotificationFilter : IWebController
    {
        public NotificationFilter(IWebController next)
        {
            _next = next;
        }


        public void SendRequest(RequestBase request)
        {
            // Hooked before forwarding, so a request that completes during the next controller's
            // SendRequest is still caught.
            request.Completed += () => ReadNotifications(request);
            _next.SendRequest(request);
        }


        private static void ReadNotifications(RequestBase request)
        {
            var notifs = request.Response.Notifications;
            if (notifs == null) return;

            for (var i = 0; i < notifs.Length; i++)
                WebNotifications.Add(notifs[i]);
        }


        #region Private Fields

        private readonly IWebController _next;

        #endregion
    }
}
