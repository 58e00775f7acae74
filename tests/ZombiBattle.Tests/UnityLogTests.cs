/*
 * Checks the JSON records the log client sends over UDP. Most tests call Init, which sends a login
 * record, and read that record off a loopback socket; they then trigger one more send and parse
 * the next datagram. ZB_LOG_HOST is set in the static constructor, before any instance exists, and
 * each instance binds and releases its own socket. AssertRecord checks the fields that every
 * record shares, so each test varies only the type, command and value.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using melvelia.UnityLogClient;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ZombiBattle.Tests
{
    // The log client sends to ZB_LOG_HOST on its fixed port; the listener stands in for the log server.
    public class UnityLogTests : IDisposable
    {
        /// <summary>
        /// Bound in the constructor and closed in Dispose, so the port is free again for the next
        /// test's instance.
        /// </summary>
        private readonly UdpClient _listener;

        static UnityLogTests()
        {
            Environment.SetEnvironmentVariable("ZB_LOG_HOST", "127.0.0.1");
        }

        public UnityLogTests()
        {
            _listener = new UdpClient(new IPEndPoint(IPAddress.Loopback, 40856));
            // The time-out turns a missing record into a SocketException instead of a hang, and
            // NothingIsSentWithoutAProject depends on it.
            _listener.Client.ReceiveTimeout = 2000;
        }

        public void Dispose()
        {
            _listener.Dispose();
        }

        private JObject Receive()
        {
            var from = new IPEndPoint(IPAddress.Any, 0);
            return JObject.Parse(Encoding.UTF8.GetString(_listener.Receive(ref from)));
        }

        private JObject Init()
        {
            // Init sends the login record on its own, so reading it here leaves the next Receive
            // for the caller's own record.
            LogManager.Init("zb", "android", "Linux", "Host", "extra");
            return Receive();
        }

        private static void AssertRecord(JObject record, string uid, string type, string cmd, string value)
        {
            Assert.Equal("zb", (string)record["pid"]);
            Assert.Equal(uid, (string)record["uid"]);
            // Only the length of the session id is checked here; ErrorRecord checks that the same
            // id is kept from one record to the next.
            Assert.Equal(50, ((string)record["sid"]).Length);
            Assert.Matches(@"^\d{4}-\d\d-\d\d-\d\d-\d\d-\d\d$", (string)record["ti"]);
            Assert.Equal(type, (string)record["tp"]);
            Assert.Equal(cmd, (string)record["c"]);
            Assert.Equal(value, (string)record["v"]);
        }

        [Fact]
        public void NothingIsSentWithoutAProject()
        {
            // With an empty project id no datagram is expected, so Receive runs into its time-out.
            LogManager.Init(string.Empty, "android", "Linux", "Host");
            LogManager.SendError("u1", "boom", "stack");

            Assert.Throws<SocketException>(() => Receive());
        }

        [Fact]
        public void InitSendsTheLoginRecord()
        {
            var record = Init();

            // No user exists yet at Init, so uid is empty, and the value packs the OS, the device
            // model and the extra argument as JSON.
            AssertRecord(record, string.Empty, "LogIn", "Init", "{\"os\":\"Linux\",\"dm\":\"Host\",\"c\":\"extra\"}");
        }

        [Fact]
        public void ErrorRecord()
        {
            var sid = (string)Init()["sid"];
            LogManager.SendError("u1", "boom", "at Game.Update");

            var record = Receive();
            AssertRecord(record, "u1", "Error", "boom", "at Game.Update");
            Assert.Equal(sid, (string)record["sid"]);
        }

        [Fact]
        public void PaymentRecord()
        {
            Init();
            LogManager.SendPaymentInfo("u1", "gold_100");

            AssertRecord(Receive(), "u1", "Payment", "Buy", "gold_100");
        }

        [Fact]
        public void BannerRecord()
        {
            Init();
            LogManager.SendAdsBanner("u1", "unityads");

            AssertRecord(Receive(), "u1", "Ads", "Banner", "unityads");
        }

        [Fact]
        public void OfferwallRecord()
        {
            Init();
            LogManager.SendAdsOfferWall("u1", "tapjoy", "25");

            // Unlike a banner, an offerwall record packs the platform and the reward into a JSON
            // value.
            AssertRecord(Receive(), "u1", "Ads", "OfferWall", "{\"pl\":\"tapjoy\",\"rv\":\"25\"}");
        }
    }
}
