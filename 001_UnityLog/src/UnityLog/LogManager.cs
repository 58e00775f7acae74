/*
 * Sends game telemetry events as JSON over UDP to a log host, using static state shared by every
 * caller. Init stores the project ID, makes a new 50-letter session ID and sends a login event.
 * Every Send wrapper maps its arguments to a type, command and value for SendCustomLogMessage.
 * That method drops events until Init has run, and the socket is created on the first send.
 */
namespace melvelia.UnityLogClient
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Security.Cryptography;
    using System.Text;

    public class LogManager
    {
        /// <summary>
        /// Socket and endpoint stay null until the first Send creates them, then every later send
        /// reuses them.
        /// </summary>
        private static UdpClient SocketServer_sock;
        private static IPEndPoint SocketServer_addr;
        private static string sessionID;
        private static string projectID;

        #region basic methods

        /// <summary>
        /// Resolves the host in ZB_LOG_HOST, or the built-in name if that variable is unset, and
        /// keeps only the first address; a failed lookup throws to whoever called Send.
        /// </summary>
        private static void startUdp()
        {
            SocketServer_sock = new UdpClient();
            IPAddress address = Dns.GetHostAddresses(Environment.GetEnvironmentVariable("ZB_LOG_HOST") ?? "logsrv.example")[0];
            SocketServer_addr = new IPEndPoint(address, 40856);
            SocketServer_sock.Client.SendTimeout = 100; //100 millisec
        }

        private static void Send(string msg)
        {
            byte[] data = Encoding.UTF8.GetBytes(msg);
            if (SocketServer_sock != null && SocketServer_addr != null)
            {
                SocketServer_sock.Send(data, data.Length, SocketServer_addr);
            }
            else
            {
                startUdp();
                SocketServer_sock.Send(data, data.Length, SocketServer_addr);
            }
        }

        public static void SendCustomLogMessage(string userID, string Type, string cmd, string value)
        {
            // Events are silently dropped until Init has set a non-empty project ID.
            if (!string.IsNullOrEmpty(projectID))
            {
                LogObject logObject = new LogObject(projectID, userID, sessionID, Util.ClientTime, Type, cmd, value);
                Send(logObject.toJson());
            }
        }

        #endregion
        #region Log Message

        public static void Init(string ProjectId, string Platform, string Operationsystem, string DeviceModel, string OtherParam = "")
        {
            // The session ID is assigned before the login event is sent, so that event already
            // carries it.
            sessionID = Util.RandomString(50);
            projectID = ProjectId;
            InitObject init = new InitObject(Operationsystem, DeviceModel, OtherParam);
            SendCustomLogMessage(string.Empty, "LogIn", "Init", init.toJson());
        }

        public static void SendError(string userID, string Condition, string StackTrace)
        {
            SendCustomLogMessage(userID, "Error", Condition, StackTrace);
        }
        public static void SendPaymentInfo(string userID, string BundleItem)
        {
            SendCustomLogMessage(userID, "Payment", "Buy", BundleItem);
        }

        public static void SendAdsBanner(string userID, string AdsPlatform)
        {
            SendCustomLogMessage(userID, "Ads", "Banner", AdsPlatform);
        }

        public static void SendAdsOfferWall(string userID, string AdsPlatform, string RewardValue)
        {
            OfferwallObject offerwall = new OfferwallObject(AdsPlatform, RewardValue);
            SendCustomLogMessage(userID, "Ads", "OfferWall", offerwall.toJson());
        }
        #endregion
    }
}
