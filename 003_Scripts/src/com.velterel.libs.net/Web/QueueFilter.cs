using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using NLog;

namespace com.VelteRel.Web
{
    /// <summary>
    /// Пропускает только один запрос. Если второй запрос отправлен пока первый запрос не ответил,
    /// он будет добавлен в очередь. Когда первый запрос вернёт результат, второй запрос будет отправлен.
    /// </summary>
    public class QueueFilter : IWebController
    {
        /// <summary>
        /// Decorator that lets only one request through to the inner controller at a time.
        /// </summary>
        public QueueFilter(IWebController webController)
        {
            _webController = webController;
        }


        /// <summary>
        /// Requests sent while one is pending wait in FIFO order.
        /// </summary>
        public void SendRequest(RequestBase request)
        {
            if (_isWorking)
                _requests.Enqueue(request);
            else
                SendNow(request);
        }


        private void SendNow(RequestBase request)
        {
            // SendNow is only reached with the flag clear; a set flag means two requests would be
            // in flight.
            if (_isWorking)
                throw new InvalidOperationException("Attempted to sen parallel request.");

            var completed = request.Completed;
            // Wraps Completed so the queue advances only after the caller's handler has run.
            request.Completed = () => RequestCompleted(request, completed);

            _webController.SendRequest(request);
            _isWorking = true;
        }


        /// <summary>
        /// The caller's handler runs while _isWorking is still true. Any request it sends is queued
        /// behind the others rather than sent in parallel.
        /// </summary>
        private void RequestCompleted(RequestBase request, Action callback)
        {
            if (callback != null) 
                callback();

            _isWorking = false;

            // At most one queued request is sent per completion. The rest follow as each one
            // completes.
            if (_requests.Count > 0)
            {
                var next = _requests.Dequeue();
                SendNow(next);
            }
        }


        #region Private Fields

        private readonly IWebController _webController;

        private readonly Queue<RequestBase> _requests = new Queue<RequestBase>();

        /// <summary>
        /// Флаг, установленный после отправки запроса и до обработки его ответа.
        /// </summary>
        private bool _isWorking;

        #endregion
    }
}
