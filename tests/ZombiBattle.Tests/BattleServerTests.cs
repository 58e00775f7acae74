/*
 * Runs the battle server in this process the way the matcher would start it. The TestHost's battle
 * server command is a shell script that only writes its arguments to a file and sleeps. Battle
 * waits for that file, replaces the process command line with those arguments and loads scene 0,
 * then connects two TCP players that send and decode the game's events. Engine.Frame advances game
 * time and Sync pumps the sockets between frames. The constructor resets BSManager's static start
 * state. Dispose stops the game, disconnects, resets the engine and restores the command line,
 * because all of this is process-wide.
 */
using System.Reflection;
using Assets.VelteRel.ZombiBattle.Scripts.Server.Data;
using Assets.VelteRel.ZombiBattle.Scripts.Server.Net;
using com.VelteRel.BattleServer;
using com.VelteRel.BattleServer.Data.ServerInfo;
using com.VelteRel.BattleServer.Events;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.Games.ZombiBattle;
using com.VelteRel.Games.ZombiBattle.Controller;
using com.VelteRel.Games.ZombiBattle.Controller.Events;
using com.VelteRel.Net;
using com.VelteRel.Net.Parse;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

namespace ZombiBattle.Tests
{
    // The battle server program run in this process with the arguments the stand-in matcher starts it with (a script
    // in its place writes them down), two players on loopback TCP speaking the game's parser; game time by Engine.Frame.
    public class BattleServerTests : IDisposable
    {
        /// <summary>
        /// The temp directory holds the launcher script, its args file and the server's log folder.
        /// </summary>
        private readonly string _dir = Directory.CreateTempSubdirectory().FullName;
        /// <summary>
        /// Start overwrites the runtime's argument array, so the real one is kept here and put back
        /// in Dispose.
        /// </summary>
        private readonly string[] _commandLine = Environment.GetCommandLineArgs();
        private readonly TestHost _host;

        private sealed class Player
        {
            private readonly ZBGameParser _parser = new ZBGameParser(new NetSerializer());

            public Player(string id, int port)
            {
                Id = id;
                // Each received payload is decoded into an event and appended to Got in arrival
                // order; Frames calls Sync on every player between frames.
                Net.ResponseRecieved += data => Got.Add((IGameEvent)_parser.DecodingData(data));
                Net.Connect("http://127.0.0.1/", port);
            }

            public string Id { get; }
            public TcpNetClient Net { get; } = new TcpNetClient();
            public List<IGameEvent> Got { get; } = new List<IGameEvent>();

            public void Send(IGameEvent e) => Net.SendRequest(_parser.EncodingData((IParserData)e));
            /// <summary>
            /// The latest event of type T received so far, or null when none has arrived.
            /// </summary>
            public T Last<T>() => Got.OfType<T>().LastOrDefault();
        }

        public BattleServerTests()
        {
            // $0 is the script path, so printf writes each argument on its own line to bs.sh.args;
            // sleep keeps the process alive as the matcher's battle server.
            File.WriteAllText(Path.Combine(_dir, "bs.sh"), "printf '%s\\n' \"$@\" > \"$0.args\"; exec sleep 60\n");
            _host = new TestHost("sh " + Path.Combine(_dir, "bs.sh"));
            // BSManager's statics survive from earlier tests; without clearing them a second start
            // in the same process would not run.
            typeof(BSManager).GetField("_isStarted", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
            typeof(BSManager).GetField("_lifecycle", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        public void Dispose()
        {
            ZBGameController.I?.Parameter?.Stop();
            NetServer.Disconnect();
            Engine.Reset();
            typeof(NetServerInitialization).GetProperty("IsServer").SetValue(null, false);
            CommandLine(_commandLine);
            _host.Dispose();
        }

        [Fact]
        public void HitsTeleportAndTheKillWins()
        {
            var (left, right) = Battle();

            // Each shot waits for one more TeleportEvent on the shooter's side, then 2.1 game
            // seconds so the target settles before the next throw. The loop ends when the battle
            // finishes.
            for (var hits = 1; left.Last<BattleFinishedEvent>() == null; hits++)
            {
                left.Send(new ShotEvent(left.Id, Force(left.Id, right.Id), 45f));
                Frames(() => left.Got.OfType<TeleportEvent>().Count() == hits, left, right);
                var settled = Time.time + 2.1f;
                Frames(() => Time.time > settled, left, right);
            }

            Assert.Equal(10, right.Got.OfType<ShotEvent>().Count(e => e.PlayerId == left.Id));
            // Ten hits of 10 damage each empty the target's 100 HP.
            Assert.Equal(Enumerable.Repeat((right.Id, 10), 10), left.Got.OfType<DamageEvent>().Select(e => (e.PlayerId, e.Value)));
            Assert.Equal(new[] { "right_zombie_teleport_2", "right_zombie_teleport_1" }, right.Got.OfType<TeleportEvent>().Take(2).Select(e => e.TeleportId));
            Assert.Equal((left.Id, right.Id), (right.Last<BattleFinishedEvent>().Winned, right.Last<BattleFinishedEvent>().Loose));
            // The result is read only after the server asked to quit and the result is stored.
            Frames(() => Engine.QuitRequested && Result(left.Id) != null, left, right);
            Assert.Equal((true, false), ((bool)Result(left.Id)["winnersStatus"], (bool)Result(left.Id)["draw"]));
        }

        [Fact]
        public void TheTimeOutWithEqualDamageIsADraw()
        {
            var (left, right) = Battle();

            // Frames of 10 game seconds each reach the time-out quickly; no shots are fired, so
            // damage stays equal.
            Frames(() => left.Last<BattleFinishedEvent>() != null, 10f, left, right);

            var times = left.Got.OfType<ChangedTimeOutEvent>().Select(e => e.TimeOut).ToList();
            Assert.InRange(times.First(), 260f, 270f);
            Assert.InRange(times.Last(), 0f, 10f);
            // A list equal to its own distinct descending sort is strictly decreasing, so every
            // time-out update came lower than the one before.
            Assert.Equal(times.OrderByDescending(t => t).Distinct(), times);
            Frames(() => Engine.QuitRequested && Result(right.Id) != null, left, right);
            Assert.True((bool)Result(right.Id)["draw"]);
        }

        [Fact]
        public void AnArgumentThatDoesNotParseStopsTheStart()
        {
            var console = new StringWriter();
            var output = Console.Out;
            // The step's error goes to the console, so it is captured here, and the finally block
            // restores the writer even when a wait fails.
            Console.SetOut(console);
            try
            {
                Start("--port=abc");
                Frames(() => Time.time > 1f);
            }
            finally
            {
                Console.SetOut(output);
            }

            Assert.Contains("Step ParseArguments finished with error Can not parse arg --port=abc.", console.ToString());
            // A failed ParseArguments step must leave the game controller uncreated.
            Assert.Null(UnityEngine.Object.FindObjectOfType<ZBGameController>());
        }

        // The battle's net core set again raises a player's connection once.
        [Fact]
        public void ACoreSetAgainRaisesAConnectionOnce()
        {
            var core = new TcpNetServer();
            var connected = new List<INetworkPlayer>();
            NetServer.SetCore(core);
            NetServer.SetCore(core);
            NetServer.PlayerConnected += connected.Add;
            var port = TestHost.FreePort();
            NetServer.InitializeServer(2, port);
            new TcpNetClient().Connect("127.0.0.1", port);
            // Connections are raised during NetServer.Sync, so the wait syncs the server itself;
            // the core was set twice, yet exactly one connection must be counted.
            Assert.True(TestHost.Frames(() => { NetServer.Sync(); return connected.Count > 0; }));
            NetServer.PlayerConnected -= connected.Add;
            NetServer.Disconnect();
            Assert.Single(connected);
        }

        // Two players are matched, the server starts with the matcher's arguments, reports itself started, and the
        // players connect, get their zombies, are ready and get the start of the battle.
        private (Player left, Player right) Battle()
        {
            var ids = new[] { "Lefty", "Righty" }.Select(n => (string)_host.Post("/api/v1/sessions", "createAccount",
                new { nickname = n, login = n + "@mail.example", pass = "secret1", confirmPass = "secret1", UID = "" })["identity"]).ToArray();
            foreach (var id in ids)
            {
                _host.Post("/matcher", "enterMatching", new { identity = id, gameId = "666", betId = "3", code = "" });
            }
            var args = Path.Combine(_dir, "bs.sh.args");
            // --participant2= in the args file shows the matcher launched the server for both
            // players.
            Assert.True(TestHost.Frames(() => File.Exists(args) && File.ReadAllText(args).Contains("--participant2=")));
            Start(File.ReadAllLines(args));
            Frames(() => ZBGameController.I != null && (string)_host.Post("/matcher", "checkStatus", new { identity = ids[0] })["status"] == "started");
            // The matcher hands out the port the started server reports in its server info.
            Assert.Equal(Info.Port, (int)_host.Post("/matcher", "checkStatus", new { identity = ids[1] })["connData"]["port"]);
            var players = ids.Select(id => new Player(id, Info.Port)).ToArray();
            for (var i = 0; i < players.Length; i++)
            {
                var connected = new PlayerIsConnectedEvent(players[i].Id);
                connected.Attributes["CharacterType"] = (int)CharacterType.ZombieBoyTall;
                // Players connect one at a time: i is read only inside these synchronous waits.
                // Each wait for CountOfConnected == i + 1 confirms that player before the next one
                // sends.
                Frames(() => players[i].Net.IsConnected, players);
                players[i].Send(connected);
                Frames(() => GameServerData.Instance().CountOfConnected == i + 1, players);
            }
            Frames(() => players.All(p => p.Last<PresynchProcessIsFinishedEvent>() != null), players);
            // CreatPlayersEvent places the first-matched identity on the left and the second on
            // the right, each with 100 HP.
            Assert.Equal(new[] { (ids[0], "Lefty", ZBZombiDirection.Left, 100), (ids[1], "Righty", ZBZombiDirection.Right, 100) },
                players[1].Last<CreatPlayersEvent>().Zombis.Select(z => (z.ID, z.Name, z.Direction, z.HP)));
            foreach (var p in players)
            {
                p.Send(new PlayerIsReadyEvent(p.Id));
            }
            Frames(() => players.All(p => p.Last<BeginigBattleEvent>() != null), players);
            return (players[0], players[1]);
        }

        private void Start(params string[] args)
        {
            // "server" and --logFolder lead the matcher's arguments, as the server program expects
            // them on its command line.
            CommandLine(new[] { "Host.dll", "server", "--logFolder=" + _dir }.Concat(args).ToArray());
            ServerScenes.Register(args);
            Application.LoadLevel(0);
            // A zero-length frame runs the loaded scene's start without moving game time.
            Engine.Frame(0f);
        }

        // The force of a throw at 45 degrees from the thrower's hand to the middle of the target's body.
        private static float Force(string thrower, string target)
        {
            var views = UnityEngine.Object.FindObjectsOfType<ZombiView>();
            var from = views.Single(v => v.Parameter.ID == thrower).BarrelPoint.position;
            var to = views.Single(v => v.Parameter.ID == target).transform.position + new Vector3(0f, 1.5f, 0f);
            var d = to.x - from.x;
            return Mathf.Sqrt(9.81f * d * d / (d - (to.y - from.y)));
        }

        private static BSBaseServerInfo Info => (BSBaseServerInfo)BSManager.ServerInfo.GetInfo<BSBaseServerInfo>();

        private JToken Result(string identity)
        {
            // null until the server reports status "ok" for this battle, so callers can wait on
            // it.
            var result = _host.Post("/api/v1/internal", "getBattleResult", new { identity, battleId = Info.BattleId });
            return (string)result["status"] == "ok" ? result["battleResult"] : null;
        }

        /// <summary>
        /// The default frame length is 1/30 of a game second.
        /// </summary>
        private static void Frames(Func<bool> until, params Player[] players) => Frames(until, 1f / 30, players);

        // Frames of dt game seconds, with a moment of real time between them for the sockets, until the condition holds.
        private static void Frames(Func<bool> until, float dt, params Player[] players)
        {
            // A wait fails after 20 real seconds, whatever amount of game time has passed.
            var limit = DateTime.Now.AddSeconds(20);
            while (!until())
            {
                Assert.True(DateTime.Now < limit, "timed out");
                Engine.Frame(dt);
                foreach (var p in players)
                {
                    p.Net.Sync();
                }
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Replaces the array behind Environment.GetCommandLineArgs through its private static
        /// field, so server code reading the process arguments sees the given ones.
        /// </summary>
        private static void CommandLine(string[] args) =>
            typeof(Environment).GetField("s_commandLineArgs", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, args);
    }
}
