/*
 * Drives a long-poll loop for notifications: each request sends an ack value through the DAO and
 * starts a countdown of the poll timeout, and either the reply or the countdown ending sends the
 * next request. Successful replies ack with the queue's Num, while failed replies restart from -1;
 * a timeout re-polls with the queue's Num after resetting the stored ack. An
 * authentication-failure reply stops the countdown, blocks further requests until Reset, and
 * raises OnAuthenticationFailure. UpdateValueExtrapolator passes its delta, negated, to the
 * countdown's Update.
 */
using System;
using com.VelteRel.Extrapolator;
using com.VelteRel.Notification.Data;
using com.VelteRel.Web;

namespace com.VelteRel.Notification
{   
    public class Notifications : ModelBase
    {
        public event Action OnGotNotifications
        {
            add { _onGotNotifications += value; }
            remove { _onGotNotifications -= value; }
        }

        public event Action OnAuthenticationFailure
        {
            add { _onAuthenticationFailure += value; }
            remove { _onAuthenticationFailure -= value; }
        }
        
        private Action _onGotNotifications;
        private Action _onAuthenticationFailure;

        /// <summary>
        /// -1 is the starting ack; it is also sent after a failed reply.
        /// </summary>
        private const int _START_ACK_VALUE = -1;
        private int _ack = _START_ACK_VALUE;
        
        private const int LP_TIMEOUT_DEFAULT = 20;
        
        private Extrapolator.Extrapolator _time;
        
        private readonly int _lpTimeOut = LP_TIMEOUT_DEFAULT;

        private bool _isAuthenticationFailure;

        public Notifications(int lpTimeout, IWebController webController) : base(new NotificationsDAO(webController))
        {
            _lpTimeOut = lpTimeout;
            _ack = _START_ACK_VALUE;
            _time = new Extrapolator.Extrapolator(_lpTimeOut, 0);

            _isAuthenticationFailure = false;
        }
        
        /// <summary>
        /// Only clears the authentication-failure block; polling resumes only when Send is called
        /// again.
        /// </summary>
        public void Reset()
        {
            _isAuthenticationFailure = false;
        }

        public void Send()
        {
            SendRequest(_ack);
        }

        protected new NotificationsDAO Dao
        {
            get
            {
                return (NotificationsDAO) base.Dao;
            }
        }

        public NotificationEventQueue Data
        {
            get
            {
                return Dao.Data;
            }
        }
        
        private void SendRequest(int ack)
        {
            // While the failure flag is set, both the timer path and the reply path stop here, so
            // the loop ends.
            if (!_isAuthenticationFailure)
            {
                StartTime();
                Dao.Send(ack, OnNotificationCompletedHandler);
            }
        }

        private void StartTime()
        {
            try
            {
                // Unsubscribing first keeps repeated sends from attaching OnCompletedTime more
                // than once.
                _time.OnCompleted -= OnCompletedTime;
            }
            catch (Exception)
            {
                throw;
            }

            _time.OnCompleted += OnCompletedTime;
            _time.Reset();
            _time.Start();
        }

        private void OnCompletedTime()
        {
            _ack = _START_ACK_VALUE;
            SendRequest(Data.Num);
        }

        private void OnNotificationCompletedHandler(bool ok, string error)
        {
            switch (error)
            {
                case "api.authenticationFailure":
                {
                    _time.Stop();
                    _isAuthenticationFailure = true;
                    if (_onAuthenticationFailure != null)
                    {
                        _onAuthenticationFailure();
                    }
                    break;
                }
                default:
                {
                    // The next request goes out before OnGotNotifications fires: a successful
                    // reply with Data.Num 5 re-polls with ack 5, and a failed one re-polls with
                    // -1.
                    SendRequest(ok ? Data.Num : _START_ACK_VALUE);
                    if (ok && Data.Count > 0 && _onGotNotifications != null)
                    {
                        _onGotNotifications();
                    }
                    break;
                }
            }
        }
        
        public override void UpdateValueExtrapolator(float dlValue = 0)
        {
            if (_time != null)
            {
                _time.Update(-dlValue);
            }
        }
    }
}
