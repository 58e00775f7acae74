// Stand-in for the game's web API server (the real one can't be had): HttpListener on 127.0.0.1 over the in-memory State.
using System;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZombiBattle.WebApi
{
    public class GameServer
    {
        private readonly State _state;
        private HttpListener _listener;

        // battleServer: the command line that starts a battle server; null = ZB_BATTLE_SERVER or the example host.
        public GameServer(string battleServer = null)
        {
            _state = new State(battleServer ?? Environment.GetEnvironmentVariable("ZB_BATTLE_SERVER") ?? DefaultBattleServer());
        }

        public static void Main(string[] args)
        {
            var port = 8080;
            string battleServer = null;
            foreach (var arg in args)
            {
                if (arg.StartsWith("--port="))
                {
                    port = int.Parse(arg.Substring(7));
                }
                else if (arg.StartsWith("--battleServer="))
                {
                    battleServer = arg.Substring(15).Trim('"');
                }
            }

            var server = new GameServer(battleServer);
            var stop = new ManualResetEventSlim();
            using var onInt = PosixSignalRegistration.Create(PosixSignal.SIGINT, Stop);
            using var onTerm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, Stop);
            server.Start(port);
            Console.WriteLine("Game server stand-in on http://127.0.0.1:" + port + "/");
            stop.Wait();
            server.Stop();

            void Stop(PosixSignalContext context)
            {
                context.Cancel = true;
                stop.Set();
            }
        }

        public void Start(int port)
        {
            _state.MatcherUri = "http://127.0.0.1:" + port + "/";
            _listener = new HttpListener();
            _listener.Prefixes.Add(_state.MatcherUri);
            _listener.Start();
            Task.Run(Listen);
        }

        public void Stop()
        {
            _listener?.Close();
            _listener = null;
            _state.Stop();
        }

        private async Task Listen()
        {
            var listener = _listener;
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }

                _ = Task.Run(() => Handle(context));
            }
        }

        private async Task Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath.TrimEnd('/');
            var text = "";
            if (request.HttpMethod == "GET" && path == "/ping_api")
            {
                text = "pong";
            }
            else if (request.HttpMethod != "POST")
            {
                context.Response.StatusCode = 404;
            }
            else
            {
                try
                {
                    var body = JObject.Parse(await new StreamReader(request.InputStream, Encoding.UTF8).ReadToEndAsync());
                    var reply = await _state.Call(path, (string)body["method"] ?? "", body["params"] as JObject ?? new JObject());
                    text = reply.ToString(Formatting.None);
                    context.Response.ContentType = "application/json";
                }
                catch (JsonException)
                {
                    context.Response.StatusCode = 400;
                }
            }

            var bytes = Encoding.UTF8.GetBytes(text);
            try
            {
                await context.Response.OutputStream.WriteAsync(bytes);
                context.Response.Close();
            }
            catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException)
            {
            }
        }

        private static string DefaultBattleServer()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "ZombiBattle.sln")))
            {
                dir = dir.Parent;
            }

            var root = dir?.FullName ?? AppContext.BaseDirectory;
            return "dotnet \"" + Path.Combine(root, "examples", "Host", "bin", "Debug", "net10.0", "Host.dll") + "\" server";
        }
    }
}
