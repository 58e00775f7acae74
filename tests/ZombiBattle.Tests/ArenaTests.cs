/*
 * Drives the client's arena window for "ann" while "bob" acts only through HTTP posts to the same
 * TestHost, and checks both the window's fields and the server's arena list. Each helper opens the
 * window from a ShopTests main menu and waits frames until the bet grid and list data are ready.
 * It then creates or joins an arena and clicks through the ping message. List reads the server's
 * view back through bob's identity, so every test checks the client against what the server holds.
 * The arena model and engine are static, so tests depend on the assembly's serial run.
 */
using com.VelteRel;
using com.VelteRel.BattleServer;
using com.VelteRel.Matching;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace ZombiBattle.Tests
{
    // Arenas from the main menu: the player under test on WindowArena, the other player by plain web calls.
    public class ArenaTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets a fresh host, and
        /// Dispose tears it down afterwards.
        /// </summary>
        private readonly TestHost _host = new TestHost();

        public void Dispose() => _host.Dispose();

        /// <summary>
        /// Registers bob and returns his identity; each weapon id given is bought once with silver,
        /// so Bob("3") leaves him owning item "3".
        /// </summary>
        private string Bob(params string[] weapons)
        {
            var bob = (string)_host.Post("/api/v1/sessions", "registerLogin", new { login = "bob@test.com", pass = "secret1", nickname = "", uid = "" })["identity"];
            foreach (var weapon in weapons)
            {
                _host.Post("/api/v1/items", "buyItem", new { identity = bob, itemId = weapon, purchaseType = "onceSilver" });
            }
            return bob;
        }

        /// <summary>
        /// The silver arena list as the server reports it to the given identity; tests read
        /// ownerName, betId, weaponGroupId, arenaHp, available and id from it.
        /// </summary>
        private JArray List(string identity) => (JArray)_host.Post("/api/v1/arena", "getList", new { identity, currency = "silver" })["items"];

        private static WindowArena OpenArena(MainScreen screen)
        {
            screen.OpenArena();
            var arena = Object.FindObjectOfType<WindowArena>();
            // Four bet grid children plus non-null list data mean the window has finished loading;
            // the assert fails if TestHost.Frames reports the condition never held.
            Assert.True(TestHost.Frames(() => arena.betGrid.transform.childCount == 4 && Game.Arena.GetArenaData().lists != null));
            return arena;
        }

        // The bad-ping message asks first when the ping is under a millisecond; its OK goes on.
        private static void Confirm()
        {
            var message = Object.FindObjectOfType<WindowMessage>();
            if (message)
            {
                message.OnOkClick();
            }
        }

        private static WindowArena Create(MainScreen screen, int bet, int hp, Action<WindowArena> weapon)
        {
            var arena = OpenArena(screen);
            // Toggle false selects silver; TheGoldToggleListsTheGoldArenas sets it true for gold.
            arena.toggle.value = false;
            arena.ToggleUpdate();
            arena.OpenCreateWindow();
            // Slider values are step indices over 3, and UpdateSliderValues then refreshes the
            // texts. In the first test, bet 1 (0.333) shows "100" and lists betId 2, and hp 2
            // (0.667) gives 150.
            arena.betSlider.value = bet / 3f;
            arena.hpSlider.value = hp / 3f;
            arena.UpdateSliderValues();
            weapon(arena);
            arena.CreateArena();
            Confirm();
            // waitGo turning active shows the created arena is waiting for a second player.
            Assert.True(TestHost.Frames(() => arena.waitGo.activeSelf));
            return arena;
        }

        private static WindowArena Join(MainScreen screen, string owner)
        {
            var arena = OpenArena(screen);
            // The slot list fills asynchronously, so the wait comes before Single, which fails if
            // bob's name appears in more or fewer than one slot.
            Assert.True(TestHost.Frames(() => arena.listGrid.GetComponentsInChildren<ArenaSlotWidget>().Any(s => s.arenaOwner.text == owner)));
            arena.listGrid.GetComponentsInChildren<ArenaSlotWidget>().Single(s => s.arenaOwner.text == owner).Click();
            Confirm();
            // itemsGo is the weapon choice shown once both players are in the arena.
            Assert.True(TestHost.Frames(() => arena.itemsGo.activeSelf));
            return arena;
        }

        [Fact]
        public void CreateAnArenaWithABetWeaponGroupAndHitPoints()
        {
            // Ann owns item "3", bought once with silver, before creating an arena.
            ShopTests.Own(_host, "ann@test.com", ("3", "onceSilver"));
            var bob = Bob();
            var arena = Create(ShopTests.MainMenu("ann@test.com"), 1, 2, a => a.SelectTrash());

            Assert.Equal("100", arena.coinValue.text);
            Assert.Equal("150", arena.hpValue.text);
            var listed = Assert.Single(List(bob));
            // SelectTrash lists as weaponGroupId 1, and available stays true because nobody has
            // joined yet.
            Assert.Equal(("ann", 2, 1, 150, true), ((string)listed["ownerName"], (int)listed["betId"], (int)listed["weaponGroupId"], (int)listed["arenaHp"], (bool)listed["available"]));
        }

        [Fact]
        public void TheOtherPlayerSeesTheArenaAndJoins()
        {
            var bob = Bob();
            // Bob creates a silver arena directly on the server, so ann only has to find and join
            // it.
            _host.Post("/api/v1/arena", "create", new { identity = bob, weaponGroupId = 0, betId = 1, arenaHp = 100 });

            var arena = Join(ShopTests.MainMenu("ann@test.com"), "bob");

            // After joining, the selected weapon type is 0 and the choice timer starts at "20".
            // The arena stops being available, and bob is sent a startArenaBattle event.
            Assert.Equal((0, "20"), (arena.lastSelectWeaponType, arena.timerText.text));
            Assert.False((bool)List(bob)[0]["available"]);
            Assert.Contains("startArenaBattle", _host.Post("/events/v1", "getEvents", new { identity = bob, ack = 0 })["events"].Select(e => (string)e["type"]));
            Assert.Equal((int)List(bob)[0]["id"], arena.lastSelectArena);
        }

        [Fact]
        public void TheGoldToggleListsTheGoldArenas()
        {
            var bob = Bob();
            // Bob's arena here has betId 5; the test expects it to appear once the gold toggle is
            // set.
            _host.Post("/api/v1/arena", "create", new { identity = bob, weaponGroupId = 0, betId = 5, arenaHp = 100 });
            var arena = OpenArena(ShopTests.MainMenu("ann@test.com"));

            arena.toggle.value = true;
            arena.ToggleUpdate();
            arena.OpenListWindow();

            Assert.True(TestHost.Frames(() => arena.listGrid.GetComponentsInChildren<ArenaSlotWidget>().Any(s => s.arenaOwner.text == "bob")));
        }

        [Fact]
        public void BothChooseAWeaponAndAreReadyThenTheBattleStarts()
        {
            ShopTests.Own(_host, "ann@test.com", ("3", "onceSilver"));
            var bob = Bob("3");
            var arena = Create(ShopTests.MainMenu("ann@test.com"), 0, 0, a => a.SelectTrash());
            var id = (int)List(bob)[0]["id"];
            _host.Post("/api/v1/arena", "accept", new { identity = bob, arenaId = id });
            // Bob accepts through the web API, and ann's window moves to the weapon choice without
            // any click from her.
            Assert.True(TestHost.Frames(() => arena.itemsGo.activeSelf));

            Assert.Equal("20", arena.timerText.text);
            var nodes = arena.waitItems.GetComponentsInChildren<WeaponNodeWidget>();
            // The trash group offers weapons 2, 3 and 4; ann owns 3, and clicking it must reach
            // GameConfig before she is ready.
            Assert.Equal(new[] { 2, 3, 4 }, nodes.Select(n => n.weaponId));
            nodes.Single(n => n.weaponId == 3).Click();
            Assert.True(TestHost.Frames(() => GameConfig.GetPlayerSelectWeapon() == 3));
            arena.Ready();
            _host.Post("/api/v1/arena", "ready", new { identity = bob, arenaId = id, weaponId = 3, ready = true });

            var battleId = (string)_host.Post("/matcher", "checkStatus", new { identity = bob })["battleId"];
            Assert.NotEqual("", battleId);
            // An empty map7 scene is registered so the level load triggered by ServerStarted has
            // something to load.
            Engine.RegisterScene("map7", () => { });
            // The client is told that the battle server for the matcher's battleId runs on
            // loopback port 27003. It must then load map7 and remember the battle id.
            new Matching(UnityWebController.WebController).ServerStarted(battleId, "127.0.0.1", 27003, "map7");
            Assert.True(TestHost.Frames(() => Application.loadedLevelName == "map7"));
            Assert.Equal(battleId, BCManager.BattleId);
        }

        [Fact]
        public void TheOwnerClosesAnArena()
        {
            var bob = Bob();
            var arena = Create(ShopTests.MainMenu("ann@test.com"), 0, 0, a => a.SelectStone());
            Assert.Single(List(bob));

            arena.CloseArena();

            // Closing as owner removes the arena from the server list and resets myArenaId to -1.
            Assert.True(TestHost.Frames(() => List(bob).Count == 0));
            Assert.Equal(-1, Game.Arena.GetArenaData().myArenaId);
        }

        [Fact]
        public void APlayerExitsAnArena()
        {
            var bob = Bob();
            _host.Post("/api/v1/arena", "create", new { identity = bob, weaponGroupId = 0, betId = 1, arenaHp = 100 });
            var arena = Join(ShopTests.MainMenu("ann@test.com"), "bob");

            // The same CloseArena from the joining player only leaves: the arena becomes available
            // again and ann's wait view closes.
            arena.CloseArena();

            Assert.True(TestHost.Frames(() => (bool)List(bob)[0]["available"]));
            Assert.False(arena.waitGo.activeSelf);
        }

        [Fact]
        public void JoiningAnArenaClosedMeanwhileRaisesError()
        {
            var bob = Bob();
            var id = (int)_host.Post("/api/v1/arena", "create", new { identity = bob, weaponGroupId = 0, betId = 1, arenaHp = 100 })["arenaId"];
            ShopTests.MainMenu("ann@test.com");
            // Bob closes the arena before ann selects it, so her Select reaches an arena the
            // server no longer has, and the model must raise Error.
            _host.Post("/api/v1/arena", "close", new { identity = bob, arenaId = id });
            var failed = false;
            Game.Arena.Error += () => failed = true;

            Game.Arena.Select(id);

            Assert.True(TestHost.Frames(() => failed));
        }

        [Fact]
        public void TheListAskedWhileJoiningIsPendingIsShownWhenBothAnswer()
        {
            // Both answers are queued before any request is sent: the first answers Select, the
            // second GetList. Both calls are issued before Deliver, so the list request is made
            // while the join is still pending.
            var transport = new MendedCallsTests.Transport().Answer("{\"arenaId\":1}").Answer("{\"items\":[]}");
            var arena = new com.VelteRel.Arena.Arena(MendedCallsTests.Web(transport));
            var listed = false;
            arena.OnUpdateList += ok => listed = ok;

            arena.Select(1);
            arena.GetList("silver");
            transport.Deliver();

            Assert.True(listed);
        }
    }
}
