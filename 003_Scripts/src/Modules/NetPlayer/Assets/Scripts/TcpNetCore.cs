using System;
using System.Collections.Concurrent;

namespace com.VelteRel.Net
{
    // What the TCP cores share: socket threads only queue what happens; Sync() raises it on the caller's thread and
    // keeps messages queued while nothing listens to ResponseRecieved.
    public abstract class TcpNetCore : INetComunication, ISynchronizer
    {
        private readonly ConcurrentQueue<object> _queue = new ConcurrentQueue<object>();

        public event Action Disconnected;
        public event Action<byte[]> ResponseRecieved;

        public abstract void Disconnect();
        public abstract void SendRequest(byte[] data);

        public void Sync()
        {
            object item;
            while (_queue.TryPeek(out item) && (ResponseRecieved != null || !(item is byte[])))
            {
                _queue.TryDequeue(out item);
                if (item is byte[] data)
                {
                    ResponseRecieved(data);
                }
                else
                {
                    ((Action)item)();
                }
            }
        }

        // A message (byte[]) or an event to raise (Action).
        protected void Enqueue(object item)
        {
            _queue.Enqueue(item);
        }

        protected void OnDisconnected()
        {
            Disconnected?.Invoke();
        }
    }
}
