/*
 * Connects to the first host in a list that accepts a TCP connection, then reads from it until it
 * closes. Every outcome, whether connected, lost or no host found, is queued through TcpNetCore
 * and raised by Sync on the game's thread. IsConnected turns true only when the queued connect
 * action runs, not when the socket itself connects.
 */
using System;
using System.Net.Sockets;

namespace com.VelteRel.Net
{
    // The client's INetClient over TCP. The host may come as the battle server's --host URL ("http://127.0.0.1/").
    public class TcpNetClient : TcpNetCore, INetClient
    {
        private TcpNetworkPlayer _server;

        public event Action Connected;

        public bool IsConnected
        {
            get { return _server != null; }
        }

        public void Connect(string ip, int remotePort, string password = "")
        {
            Connect(new[] { ip }, remotePort, password);
        }

        // Tries the hosts in turn; none answering counts as a disconnection.
        public async void Connect(string[] ips, int remotePort, string password = "")
        {
            foreach (var ip in ips)
            {
                var client = new TcpClient();
                try
                {
                    await client.ConnectAsync(ip.Contains("://") ? new Uri(ip).Host : ip, remotePort);
                }
                catch (SocketException)
                {
                    client.Dispose();
                    continue;
                }
                var server = new TcpNetworkPlayer(client);
                Enqueue(new Action(() =>
                {
                    _server = server;
                    Connected?.Invoke();
                }));
                await server.Receive(Enqueue);
                // Lost is queued only when Close returns true; Disconnect uses the same check
                // before calling Lost.
                if (server.Close())
                {
                    Enqueue(new Action(Lost));
                }
                return;
            }
            // Reached only after every host threw a SocketException; an empty list lands here as
            // well.
            Enqueue(new Action(OnDisconnected));
        }

        public override void SendRequest(byte[] data)
        {
            _server?.Send(data);
        }

        public override void Disconnect()
        {
            if (_server != null && _server.Close())
            {
                Lost();
            }
        }

        private void Lost()
        {
            _server = null;
            OnDisconnected();
        }
    }
}
