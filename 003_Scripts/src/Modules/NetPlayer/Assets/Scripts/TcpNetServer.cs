/*
 * Runs the battle server's TCP side: InitializeServer listens on every local address and starts a
 * loop that accepts connections until the listener fails or stops. Each accepted connection joins
 * the player list unless it is full, and it gets its own read loop. Its messages and its connect
 * and disconnect events go into the base class queue, so they are raised only when Sync runs. All
 * access to the list locks it, and SendRequest and Disconnect work on a copy taken under that
 * lock.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;

namespace com.VelteRel.Net
{
    // The battle server's INetServer over TCP: accepts up to the given number of players, broadcasts what it sends.
    public class TcpNetServer : TcpNetCore, INetServer
    {
        private readonly List<TcpNetworkPlayer> _players = new List<TcpNetworkPlayer>();
        private TcpListener _listener;

        public event Action<INetworkPlayer> PlayerConnected;
        public event Action<INetworkPlayer> PlayerDisconnected;
        public event Action ServerInitialized;

        public int MaxConnections { get; private set; }

        public int Connections
        {
            get
            {
                lock (_players)
                {
                    return _players.Count;
                }
            }
        }

        public bool IsInitialized
        {
            get { return _listener != null; }
        }

        public void InitializeServer(int connections, int listenPort)
        {
            MaxConnections = connections;
            _listener = new TcpListener(IPAddress.Any, listenPort);
            _listener.Start();
            // Accept is async void and returns to this method at its first await that has to wait,
            // so ServerInitialized is raised directly, not queued, while the loop waits for its
            // first client.
            Accept(_listener);
            ServerInitialized?.Invoke();
        }

        public override void SendRequest(byte[] data)
        {
            foreach (var player in Players())
            {
                player.Send(data);
            }
        }

        public override void Disconnect()
        {
            _listener?.Stop();
            foreach (var player in Players())
            {
                player.Close();
            }
            lock (_players)
            {
                _players.Clear();
            }
            OnDisconnected();
        }

        private TcpNetworkPlayer[] Players()
        {
            lock (_players)
            {
                return _players.ToArray();
            }
        }

        private async void Accept(TcpListener listener)
        {
            while (true)
            {
                TcpNetworkPlayer player;
                try
                {
                    player = new TcpNetworkPlayer(await listener.AcceptTcpClientAsync());
                }
                catch (SocketException e) when (e.SocketErrorCode == SocketError.ConnectionReset || e.SocketErrorCode == SocketError.ConnectionAborted)
                {
                    // A client that dropped before it was accepted costs only that one connection,
                    // and the loop keeps accepting.
                    continue;
                }
                catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    // Other socket errors, or the listener stopped by Disconnect, end the loop for
                    // good.
                    return;
                }
                lock (_players)
                {
                    // The count is checked under the same lock as Add, so with MaxConnections 2 a
                    // third client is closed at once and is never reported as connected.
                    if (_players.Count >= MaxConnections)
                    {
                        player.Close();
                        continue;
                    }
                    _players.Add(player);
                }
                // The event is queued before the read loop starts, so a later PlayerDisconnected
                // for this player is queued after it.
                Enqueue(new Action(() => PlayerConnected?.Invoke(player)));
                Receive(player);
            }
        }

        private async void Receive(TcpNetworkPlayer player)
        {
            await player.Receive(Enqueue);
            lock (_players)
            {
                // Disconnect may clear the list first, and then it has already closed the player,
                // so nothing is reported twice.
                if (!_players.Remove(player))
                {
                    return;
                }
            }
            player.Close();
            Enqueue(new Action(() => PlayerDisconnected?.Invoke(player)));
        }
    }
}
