/*
 * Static front for one swappable server. SetCore stores the core and keeps relaying its response,
 * player-connected and player-disconnected events to static subscribers. Disconnected and
 * ServerInitialized work differently: Disconnect and InitializeServer attach a one-shot handler
 * just before calling the core, and that handler removes itself when the core raises the event.
 * MaxConnections, Connections and every command read the core directly, so SetCore must run first.
 */
namespace com.VelteRel.Net
{
    public static class NetServer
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

        public static event System.Action<INetworkPlayer> PlayerConnected
        {
            add
            {
                _playerConnected += value;
            }
            remove
            {
                _playerConnected -= value;
            }
        }

        public static event System.Action<INetworkPlayer> PlayerDisconnected
        {
            add
            {
                _playerDisconnected += value;
            }
            remove
            {
                _playerDisconnected -= value;
            }
        }

        public static event System.Action ServerInitialized
        {
            add
            {
                _serverInitialized += value;
            }
            remove
            {
                _serverInitialized -= value;
            }
        }

        /// <summary>
        /// Only the three permanent relays are swapped here. A pending one-shot disconnect or
        /// initialization handler stays on whichever core it was added to.
        /// </summary>
        public static void SetCore(INetServer core)
        {
            if (_core != null)
            {
                _core.ResponseRecieved -= OnResponseRecieved;
                _core.PlayerConnected -= OnPlayerConnected;
                _core.PlayerDisconnected -= OnPlayerDisconnected;
            }

            if (core == null)
                throw new System.Exception("Not set net server");

            _core = core;
            _core.ResponseRecieved += OnResponseRecieved;
            _core.PlayerConnected += OnPlayerConnected;
            _core.PlayerDisconnected += OnPlayerDisconnected;
        }

        /// <summary>
        /// Reads through to the core, so it throws a NullReferenceException if SetCore has not run.
        /// </summary>
        public static int MaxConnections
        {
            get
            {
                return _core.MaxConnections;
            }
        }

        public static int Connections
        {
            get
            {
                return _core.Connections;
            }
        }

        private static void OnPlayerConnected(INetworkPlayer networkPlayer)
        {
            if (_playerConnected != null)
                _playerConnected(networkPlayer);
        }

        private static void OnPlayerDisconnected(INetworkPlayer networkPlayer)
        {
            if (_playerDisconnected != null)
                _playerDisconnected(networkPlayer);
        }

        /// <summary>
        /// Removes itself before notifying, so one Disconnect call produces one relayed
        /// notification. A core Disconnected event raised when no Disconnect call is pending is not
        /// relayed.
        /// </summary>
        private static void OnDisconnected()
        {
            _core.Disconnected -= OnDisconnected;

            if (_disconnected != null)
                _disconnected();
        }

        /// <summary>
        /// Same one-shot pattern as OnDisconnected, tied to each InitializeServer call.
        /// </summary>
        private static void OnServerInitialized()
        {
            _core.ServerInitialized -= OnServerInitialized;

            if (_serverInitialized != null)
                _serverInitialized();
        }

        private static void OnResponseRecieved(byte[] data)
        {
            if (_responseRecieved != null)
                _responseRecieved(data);
        }

        /// <summary>
        /// Backing delegates for the static events, kept apart from the core so that subscribers
        /// survive SetCore.
        /// </summary>
        private static System.Action _disconnected;

        private static System.Action<byte[]> _responseRecieved;

        private static System.Action<INetworkPlayer> _playerConnected;

        private static System.Action<INetworkPlayer> _playerDisconnected;

        private static System.Action _serverInitialized;

        /// <summary>
        /// The handler is attached before the call, so a core that raises Disconnected
        /// synchronously inside Disconnect is still relayed.
        /// </summary>
        public static void Disconnect()
        {
            _core.Disconnected += OnDisconnected;
            _core.Disconnect();
        }

        public static void SendRequest(byte[] data)
        {
            _core.SendRequest(data);
        }

        /// <summary>
        /// Both arguments go to the core unchanged. The handler is attached first for the same
        /// reason as in Disconnect.
        /// </summary>
        public static void InitializeServer(int connections, int listenPort)
        {
            _core.ServerInitialized += OnServerInitialized;
            _core.InitializeServer(connections, listenPort);
        }

        public static void Sync()
        {
            _core.Sync();
        }

        private static INetServer _core;
    }
}
