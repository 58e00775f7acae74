/*
 * Runs a full two-player battle across real processes. The TestHost starts the host assembly in
 * server mode, and each client is its own dotnet process in client mode, with its own prefs file
 * in a temp directory and the host's URL passed through ZB_SERVER_URL. Accounts are prepared by
 * posting straight to the host. The clients are then driven by writing commands to their standard
 * input and checked by polling their parsed console output until a text appears or a deadline
 * fails the test. Dispose stops the clients first, then the host, then deletes the directory
 * holding the prefs files.
 */
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

namespace ZombiBattle.Tests
{
    // The multiplayer battle end to end: two clients (the host in client mode, each its own process, acted on through
    // its console as the player would) against the game server stand-in, which starts the battle server process.
    public class MultiplayerBattleTests : IDisposable
    {
        /// <summary>
        /// Location of the assembly that contains ClientScenes. It is run with dotnet both as the
        /// server (through TestHost) and as every client.
        /// </summary>
        private static readonly string HostDll = typeof(ClientScenes).Assembly.Location;
        private readonly TestHost _host = new TestHost("dotnet \"" + HostDll + "\" server");
        private readonly List<Client> _clients = new List<Client>();
        private readonly string _dir = Directory.CreateTempSubdirectory().FullName;

        public void Dispose()
        {
            _clients.ForEach(c => c.Dispose());
            _host.Dispose();
            Directory.Delete(_dir, true);
        }

        // A client process and what its screen shows last (the lines printed since the last "===").
        private sealed class Client : IDisposable
        {
            private readonly Process _process;
            private string _screen = string.Empty;

            public Client(string url, string prefs)
            {
                var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
                start.ArgumentList.Add(HostDll);
                start.ArgumentList.Add("client");
                start.ArgumentList.Add("--prefs=" + prefs);
                start.Environment["ZB_SERVER_URL"] = url;
                _process = Process.Start(start);
                _process.OutputDataReceived += (s, e) =>
                {
                    // OutputDataReceived fires on another thread, so both the update here and the
                    // reads in Screen lock on this instance.
                    lock (this)
                    {
                        // A line starting with === replaces the screen, and a line indented by two
                        // spaces is appended to it. Any other line leaves the screen unchanged, as
                        // does the null that marks the end of the output.
                        _screen = e.Data == null ? _screen : e.Data.StartsWith("===") ? e.Data : e.Data.StartsWith("  ") ? _screen + "\n" + e.Data : _screen;
                    }
                };
                _process.BeginOutputReadLine();
            }

            public string Screen
            {
                get
                {
                    lock (this)
                    {
                        return _screen;
                    }
                }
            }

            public void Do(string line) => _process.StandardInput.WriteLine(line);

            /// <summary>
            /// Polls every 50 ms and returns as soon as the text is present. Past the deadline, the
            /// Assert fails with the missing text and the whole current screen.
            /// </summary>
            public void Sees(string text, int seconds = 30)
            {
                var end = DateTime.Now.AddSeconds(seconds);
                while (!Screen.Contains(text))
                {
                    Assert.True(DateTime.Now < end, "not seen: " + text + "\n" + Screen);
                    Thread.Sleep(50);
                }
            }

            // Where the zombie of that name stands, and where its hand is.
            public (float X, float Hand) Zombie(string name)
            {
                // Matches "zombie NAME at x=X, hand at (H," and parses both numbers with the
                // invariant culture, so a decimal point is read the same on any machine.
                var m = Regex.Match(Screen, "zombie " + name + @" at x=(\S+), hand at \((\S+),");
                return (float.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture));
            }

            public void Dispose()
            {
                // Only a running process is killed, and WaitForExit ensures it is gone before
                // Dispose goes on to delete the prefs directory.
                if (!_process.HasExited)
                {
                    _process.Kill();
                }
                _process.WaitForExit();
            }
        }

        private Client Start(string name)
        {
            var client = new Client(_host.Url, Path.Combine(_dir, name + ".json"));
            _clients.Add(client);
            return client;
        }

        private Client LogIn(string name)
        {
            // Goes from WindowSelectAutoLogin to the authorization window and logs in with the
            // e-mail built from the name and the password secret1. It waits until the menu shows
            // that name with 1000 coins, then pauses for a fixed second before returning.
            var client = Start(name);
            client.Sees("WindowSelectAutoLogin");
            client.Do("click WindowSelectAutoLogin.OpenWindowAuthorization");
            client.Do("type WindowAuthorization.Email " + name + "@example.com");
            client.Do("type WindowAuthorization.Password secret1");
            client.Do("click WindowAuthorization.Authorize");
            client.Sees("player_name=\"" + name + "\" coins_count=\"1000\"");
            Thread.Sleep(1000);
            return client;
        }

        [Fact]
        public void TwoPlayersMeetForSilverTheKillWinsTheWebsAwardAndARestartedClientIsBackInTheBattle()
        {
            foreach (var name in new[] { "Ann", "Bob" })
            {
                // Each account is created on the host, buys item 4 with onceGold and makes it its
                // weapon, so both players fight with weapon 4.
                var identity = (string)_host.Post("/api/v1/sessions", "createAccount", new { nickname = name, login = name + "@example.com", pass = "secret1", confirmPass = "secret1" })["identity"];
                _host.Post("/api/v1/items", "buyItem", new { identity, itemId = "4", purchaseType = "onceGold" });
                _host.Post("/api/v1/items", "changeWeapon", new { identity, weapon = "4" });
            }
            var clients = new[] { LogIn("Ann"), LogIn("Bob") };
            foreach (var c in clients)
            {
                c.Do("click MainScreen.OpenPlay");
                c.Do("click WindowSilverOrGold.PlaySilver");
            }
            foreach (var c in clients)
            {
                // A time label starting with 04: on both screens shows that the battle has begun
                // for each of them.
                c.Sees("TimeLabel=\"04:");
            }
            // The player whose own zombie stands at a negative x is the left one and becomes the
            // thrower; the other player is the target.
            var left = clients[0].Zombie("Ann").X < 0 ? 0 : 1;
            var (thrower, target) = (clients[left], left == 0 ? "Bob" : "Ann");

            // The target's process is killed and a new one is started on the same prefs file. It
            // must get back into the running battle without logging in again, which shows as the
            // time label reappearing.
            clients[1 - left].Dispose();
            var restarted = Start(target);
            restarted.Sees("TimeLabel=\"04:");
            // The result shows the award for 2.5 s before it counts into the winner's cash: look for it often, aim every 3.3 s.
            for (DateTime end = DateTime.Now.AddSeconds(40), aim = DateTime.Now; !thrower.Screen.Contains("WindowBattleResult"); Thread.Sleep(50))
            {
                Assert.True(DateTime.Now < end, thrower.Screen);
                if (DateTime.Now < aim)
                {
                    continue;
                }
                // d is the horizontal gap from the thrower's hand to the target zombie, and the
                // aim command gets d/2 - 3 and 2. For example, a gap of 20 sends "aim 7 2",
                // formatted with the invariant culture so the decimal point stays a dot.
                var d = thrower.Zombie(target).X - thrower.Zombie(left == 0 ? "Ann" : "Bob").Hand;
                thrower.Do(string.Format(CultureInfo.InvariantCulture, "aim {0} 2", d / 2 - 3));
                aim = DateTime.Now.AddSeconds(3.3);
            }

            // Both sides show an award of 200. After each presses Home, the thrower has 1100 coins
            // and the target 900, each 100 away from the 1000 seen at login.
            thrower.Sees("WindowTitleLabel=\"Victory\" BannerForFailingGameBackground=BannerForWindowResultChangeGold Award=\"200\"");
            restarted.Sees("WindowTitleLabel=\"Defeat\" BannerForFailingGameBackground=BannerForWindowResultGetGold Award=\"200\"");
            thrower.Do("click WindowBattleResult.Home");
            restarted.Do("click WindowBattleResult.Home");
            thrower.Sees("coins_count=\"1100\"");
            restarted.Sees("coins_count=\"900\"");
        }
    }
}
