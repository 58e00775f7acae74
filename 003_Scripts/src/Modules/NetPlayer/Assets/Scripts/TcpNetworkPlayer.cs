/*
 * Wraps one accepted TCP client as a network player. Outgoing messages get a 4-byte big-endian
 * length prefix, and incoming frames are read back the same way until the stream fails. IpAddress
 * and ExternalIP both hold the remote end's address, Port and ExternalPort its port, and GUID is a
 * new random id for each connection. Close may be called more than once, and only the first call
 * closes the client.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace com.VelteRel.Net
{
    // One TCP connection of the battle: a message travels as a frame, its length (4 bytes, big-endian) then its bytes.
    public class TcpNetworkPlayer : INetworkPlayer
    {
        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private int _closed;

        public TcpNetworkPlayer(TcpClient client)
        {
            _client = client;
            _stream = client.GetStream();
            var remote = (IPEndPoint)client.Client.RemoteEndPoint;
            ExternalIP = IpAddress = remote.Address.ToString();
            ExternalPort = Port = remote.Port;
            GUID = Guid.NewGuid().ToString();
        }

        public string ExternalIP { get; private set; }
        public int ExternalPort { get; private set; }
        public string GUID { get; private set; }
        public string IpAddress { get; private set; }
        public int Port { get; private set; }

        // A connection that is gone drops what is sent; its reader reports the loss.
        internal void Send(byte[] data)
        {
            // For a 3-byte message the frame is 7 bytes: 00 00 00 03, then the message.
            var frame = new byte[data.Length + 4];
            BinaryPrimitives.WriteInt32BigEndian(frame, data.Length);
            data.CopyTo(frame, 4);
            // The lock keeps frames from two concurrent senders from interleaving on the stream.
            lock (_stream)
            {
                try
                {
                    _stream.Write(frame, 0, frame.Length);
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException)
                {
                }
            }
        }

        // Hands each message over until the connection ends.
        internal async Task Receive(Action<byte[]> onMessage)
        {
            var header = new byte[4];
            try
            {
                while (true)
                {
                    await _stream.ReadExactlyAsync(header);
                    // The length comes from the peer: a negative one throws OverflowException,
                    // which ends the loop, and zero hands over an empty array.
                    var data = new byte[BinaryPrimitives.ReadInt32BigEndian(header)];
                    await _stream.ReadExactlyAsync(data);
                    onMessage(data);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is OverflowException || e is OutOfMemoryException)
            {
            }
        }

        // True for the call that closed it.
        internal bool Close()
        {
            // The exchange is atomic, so a second call from any thread sees 1 and returns false.
            if (Interlocked.Exchange(ref _closed, 1) == 1)
            {
                return false;
            }
            _client.Close();
            return true;
        }
    }
}
