/*
 * Fetches notification events from the server one request at a time and feeds successful results
 * into a NotificationEventQueue presized for 15 events. Send builds the request from the ack value
 * and the base class's IDENTITY, and it is ignored while an earlier request is in flight. The
 * completion handler passes a successful result to the base Read, using the reader given to the
 * base constructor, or clears the queue on failure. It then releases the in-flight request before
 * calling back with the success flag and the error name.
 */
using System;
using com.VelteRel.Debug;
using com.VelteRel.Notification.Data;
using com.VelteRel.Notification.DataSourceReader;
using com.VelteRel.Notification.Web.LongPolling;
using com.VelteRel.Web;

namespace com.VelteRel.Notification
{
    public class NotificationsDAO : DAOBase
    {
        private const int _MAX_PENDING = 15;
        
        private NotificationRequest _request;
        private Action<bool, string> _callback;

        public NotificationsDAO(IWebController webController)
            : base(new NotificationEventQueue(_MAX_PENDING), webController, new NotificationEventDsr())
        {
        }

        /// <summary>
        /// Typed view of the base data, which is the queue passed to the base constructor.
        /// </summary>
        public new NotificationEventQueue Data
        {
            get
            {
                return (NotificationEventQueue) base.Data;
            }
        }

        public void Send(int ack, Action<bool, string> callback)
        {
            // While a request is pending, further calls are dropped and their callbacks are never
            // invoked.
            if (_request == null)
            {
                _request = new NotificationRequest()
                {
                    Parameters = new NotificationRequestParams()
                    {
                        Ack = ack,
                        Identity = IDENTITY
                    }
                };
                _callback = callback;
                
                SendRequest(_request, OnCompletedNotificationRequestHandler);
            }
        }

      private void OnCompletedNotificationRequestHandler()
        {
            // With no request or no response nothing happens, and the callback is not called.
            if (_request != null && _request.Response != null)
            {
                bool ok = _request.Response.Ok;
                if (ok)
                {
                    // A successful response of any other type is not read, but the callback still
                    // reports success.
                    if (_request.Response is NotificationResponse)
                    {
                        Read<NotificationResults>(((NotificationResponse) _request.Response).Result);
                    }
                }
                else
                {
                    // On failure the buffered events are discarded together with the Num counter.
                    Data.Clear();
                    // Notifications reports a lost session itself (OnAuthenticationFailure).
                    _request.Response.Error.IsProcessed = _request.Response.Error.Name == "api.authenticationFailure";
                }
                
                // The request is released before the callback runs, so the callback can call Send
                // again to start the next poll.
                var request = _request;
                _request = null;

                DebugManager.Log("OnCompletedNotificationRequestHandler error = " + request.Response.Error);
                
                if (_callback != null)
                {
                    // The error name is "none" when the response has no error object.
                    _callback(ok, request.Response.Error != null ? request.Response.Error.Name : "none");
                }
            }
        }

    }
}
