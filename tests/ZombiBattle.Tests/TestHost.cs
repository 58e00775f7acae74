using System.Diagnostics;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using com.VelteRel;
using com.VelteRel.Error;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using ZombiBattle.WebApi;

namespace ZombiBattle.Tests
{
    // One test's world: a reset engine and game statics, the game server stand-in on a free loopback port
    // (ZB_SERVER_URL points at it), and the frame pump.
    public sealed class TestHost : IDisposable
    {
        private static readonly HttpClient Http = new HttpClient();
        private readonly GameServer _server;

        // battleServer: the command the server runs for each battle (it gets the battle's arguments appended).
        public TestHost(string battleServer = "sh -c \"sleep 60\"")
        {
            Engine.Reset();
            // No session identity carries over from an earlier test.
            DAOBase.IDENTITY = string.Empty;
            // Clears the static error event, so handlers subscribed in earlier tests no longer
            // fire.
            typeof(ErrorsManager).GetField("_onErrorEvent", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            var port = FreePort();
            _server = new GameServer(battleServer);
            _server.Start(port);
            Url = "http://127.0.0.1:" + port + "/";
            // Set for the process, so client code and the processes it starts reach this server.
            Environment.SetEnvironmentVariable("ZB_SERVER_URL", Url);
        }

        public string Url { get; }

        // Scene 0 as the program starts it: Logos sets the base URL and the dialog actions, Game builds the models;
        // then Logos loads scene 1.
        public static Game StartGame()
        {
            Engine.RegisterScene("Logos", () => { });
            Engine.RegisterScene("SelectServer", () => { });
            var logos = new GameObject("Logos").AddComponent<Logos>();
            logos.Textures = new Texture[] { new Texture2D(1, 1) };
            var game = new GameObject("Game").AddComponent<Game>();
            Frames(() => Application.loadedLevel == 1);
            return game;
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static T Shown<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

        // The client started through the host's scenes with this PlayerPrefs file, logging in by e-mail on WindowAuthorization.
        public static WindowAuthorization LogIn(string prefs, string email, string password)
        {
            ClientScenes.Register(new[] { "client", "--prefs=" + prefs });
            Application.LoadLevel(0);
            Assert.True(Frames(() =>
            {
                // Each frame lasts at least 30 ms of real time, within 20 s in all.
                Thread.Sleep(30);
                return Application.loadedLevelName == "Authorization" && Shown<WindowSelectAutoLogin>();
            }, 20));
            Shown<WindowSelectAutoLogin>().OpenWindowAuthorization();
            var window = Shown<WindowAuthorization>();
            window.Email.value = email;
            window.Password.value = password;
            window.Authorize();
            return window;
        }

        // Pumps frames (with real time passing) until the condition holds; false on time-out.
        public static bool Frames(Func<bool> until, float seconds = 10)
        {
            var clock = Stopwatch.StartNew();
            var last = 0.0;
            do
            {
                var now = clock.Elapsed.TotalSeconds;
                // Each frame's delta is the real time since the previous frame, so the first is
                // close to zero.
                Engine.Frame((float)(now - last));
                last = now;
                // The condition is checked at least once, even with zero seconds.
                if (until())
                {
                    return true;
                }
                Thread.Sleep(5);
            }
            while (clock.Elapsed.TotalSeconds < seconds);
            return false;
        }

        // A call of another player straight to the server; returns the reply's result.
        public JToken Post(string path, string method, object parameters)
        {
            var body = new JObject { ["method"] = method, ["params"] = JObject.FromObject(parameters) }.ToString();
            var reply = JObject.Parse(Http.PostAsync(Url.TrimEnd('/') + path, new StringContent(body, Encoding.UTF8, "application/json")).Result.Content.ReadAsStringAsync().Result);
            // Any reply that is not ok fails the test and shows the whole reply.
            Assert.True((bool)reply["ok"], reply.ToString());
            return reply["result"];
        }

        public void Dispose()
        {
            _server.Stop();
            Environment.SetEnvironmentVariable("ZB_SERVER_URL", null);
        }
    }
}
