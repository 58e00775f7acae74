/*
 * Static front for one swappable client connection. SetCore must run before Connect, Sync,
 * SendRequest or Disconnect, because each of them forwards straight to the stored core. The core's
 * connected, disconnected and response events are relayed to static subscribers, so listeners
 * registered here stay attached when the core is replaced.
 */
namespace com.VelteRel.Net
{
    public class NetClient
    {
        public static event System.Action Disconnected
        {
            add
            {
                _disconnected += value;
            }
            remove
            {
                _disconnected -= value;
            }
        }

        public static event System.Action Connected
        {
            add
            {
                _connected += value;
            }
            remove
            {
                _connected -= value;
            }
        }

        public static event System.Action<byte[]> ResponseRecieved
        {
            add
            {
                _responseRecieved += value;
            }
            remove
            {
                _responseRecieved -= value;
            }
        }

        /// <summary>
        /// Detaching from the previous core before attaching to the new one means each core's
        /// events are relayed once, even when the same core is set twice.
        /// </summary>
        public static void SetCore(INetClient core)
        {
            if (_core != null)
            {
                _core.ResponseRecieved -= OnResponseRecieved;
                _core.Disconnected -= OnDisconnected;
                _core.Connected -= OnConnected;
            }

            if (core == null)
                throw new System.Exception("Not set net client");

            _core = core;
            _core.Disconnected += OnDisconnected;
            _core.Connected += OnConnected;
            _core.ResponseRecieved += OnResponseRecieved;
        }

        /// <summary>
        /// The null checks are needed because invoking an event with no subscribers throws a
        /// NullReferenceException.
        /// </summary>
        private static void OnDisconnected()
        {
            if (_disconnected != null)
                _disconnected();
        }

        private static void OnConnected()
        {
            if (_connected != null)
                _connected();
        }

        private static void OnResponseRecieved(byte[] data)
        {
            if (_responseRecieved != null)
                _responseRecieved(data);
        }

        /// <summary>
        /// Backing delegates for the static events. Subscriptions live here rather than on the
        /// core, which is why they outlast SetCore calls.
        /// </summary>
        private static System.Action _disconnected;

        private static System.Action _connected;

        private static System.Action<byte[]> _responseRecieved;

        public static void Disconnect()
        {
            _core.Disconnect();
        }

        public static void SendRequest(byte[] data)
        {
            _core.SendRequest(data);
        }

        public static void Connect(string ip, int remotePort, string password = "")
        {
            _core.Connect(ip, remotePort, password);
        }

        /// <summary>
        /// Passes the whole address array to the core's matching overload unchanged.
        /// </summary>
        public static void Connect(string[] ips, int remotePort, string password = "")
        {
            _core.Connect(ips, remotePort, password);
        }

        public static void Sync()
        {
            _core.Sync();
        }

        /// <summary>
        /// Null until SetCore succeeds, and every forwarding method dereferences it without a
        /// check.
        /// </summary>
        private static INetClient _core;
    }
}
