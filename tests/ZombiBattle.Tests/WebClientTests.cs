/*
 * End-to-end tests of the client's web layer against the local game server that TestHost starts.
 * Each test builds a host and starts the game so the models exist. Then it logs in, loads data, or
 * posts calls as a second player straight to the server. The LogIn and LoadAccountData helpers set
 * a flag from a callback and pump frames until the flag flips, so replies are handled on the frame
 * loop instead of by blocking. The assertions then read the models that the replies filled.
 */
using com.VelteRel;
using com.VelteRel.Matching;
using Xunit;

namespace ZombiBattle.Tests
{
    public class WebClientTests
    {
        private static void LogIn(string email)
        {
            var authorized = false;
            // The flag is set from the callback during a pumped frame; if it never comes, Frames
            // gives up after its default ten seconds and the assert fails.
            Game.Account.OnAuthorized += needsNickname => authorized = true;
            Game.Account.Authorize("android", email, "", "secret1", "", null, null);
            Assert.True(TestHost.Frames(() => authorized));
        }

        private static void LoadAccountData()
        {
            var loaded = false;
            // The completion callback is the only thing waited for, and the test below reads
            // account, shop, bet and exchange-rate data right after it.
            Game.LoadAccountData(() => loaded = true);
            Assert.True(TestHost.Frames(() => loaded));
        }

        [Fact]
        public void LogInThenLoadAccountDataRunsTheWholeChain()
        {
            using var host = new TestHost();
            TestHost.StartGame();

            LogIn("ann@test.com");
            LoadAccountData();

            // No nickname was given at login, so the expected nickname is the e-mail's local part.
            Assert.Equal("ann", Game.Account.Data.Nickname);
            Assert.NotEmpty(Game.Account.Data.ShopItems);
            Assert.Equal(100, Game.Configurations.Data.Bets.Get("3").Value);
            Assert.NotEmpty(Game.Configurations.Data.BetsForDuels.GetActiveBet(true));
            Assert.Equal(100f, Game.Configurations.Data.ExchangeRate.Value);
        }

        [Fact]
        public void WrongPasswordFailsWithTheServersMessage()
        {
            using var host = new TestHost();
            // Registers the account with the first password before the client logs in with a
            // different one.
            host.Post("/api/v1/sessions", "registerLogin", new { login = "bob@test.com", pass = "secret1", nickname = "", uid = "" });
            TestHost.StartGame();
            string error = null;
            // Hooked before Authorize so that the failure reply cannot arrive unobserved.
            Game.Account.OnAuthorizedFaild += e => error = e;

            Game.Account.Authorize("android", "bob@test.com", "", "secret2", "", null, null);

            Assert.True(TestHost.Frames(() => error != null));
            Assert.Equal("Неверный email или пароль", error);
            // A failed login must leave the identity empty, as TestHost set it.
            Assert.Equal(string.Empty, DAOBase.IDENTITY);
        }

        [Fact]
        public void LongPollDeliversEachEventOnce()
        {
            using var host = new TestHost();
            TestHost.StartGame();
            LogIn("ann@test.com");
            LoadAccountData();
            // Registering returns the second player's identity token, which the friendship calls
            // below use to act as that player.
            var other = (string)host.Post("/api/v1/sessions", "registerLogin", new { login = "bob@test.com", pass = "secret1", nickname = "", uid = "" })["identity"];
            var annId = Game.Account.Data.Id;

            host.Post("/api/v1/friends", "createFriendship", new { identity = other, friendId = annId });
            // Each friendship change is one event for the logged-in player, so Num reaching 1 and
            // then 2 shows that both came through.
            Assert.True(TestHost.Frames(() => Game.Notifications.Data.Num == 1));
            host.Post("/api/v1/friends", "cancelFriendship", new { identity = other, friendId = annId });
            Assert.True(TestHost.Frames(() => Game.Notifications.Data.Num == 2));

            // Half a second more of frames with no condition: if an event were handed out twice,
            // Num would go past 2 here.
            TestHost.Frames(() => false, 0.5f);
            Assert.Equal(2, Game.Notifications.Data.Num);
        }

        [Fact]
        public void BattleResultRoundTrip()
        {
            using var host = new TestHost();
            TestHost.StartGame();
            LogIn("ann@test.com");
            LoadAccountData();
            var ann = DAOBase.IDENTITY;
            var bob = (string)host.Post("/api/v1/sessions", "registerLogin", new { login = "bob@test.com", pass = "secret1", nickname = "", uid = "" })["identity"];
            // The second player enters matching first, with the same bet id and game id, so the
            // client's own entry below can be paired with it.
            host.Post("/matcher", "enterMatching", new { identity = bob, code = "", betId = "3", betValue = 0, gameId = Game.GameId });
            var started = false;
            Game.Matching.OnStarted += () => started = true;

            Game.Matching.EnterMatching(Game.GameId, Game.Configurations.Data.Bets.Get("3"));
            // Once the status is starting, the battle id can be read from the second player's
            // status.
            Assert.True(TestHost.Frames(() => Game.Matching.Data.Status == MatchingStatus.starting));
            var battleId = (string)host.Post("/matcher", "checkStatus", new { identity = bob })["battleId"];
            // A Matching built on the shared web controller plays the battle server's part,
            // reporting first the start and then the result.
            var battleServer = new Matching(UnityWebController.WebController);
            // OnStarted fires once the client has the address, port and map, and the map is
            // checked after that.
            battleServer.ServerStarted(battleId, "127.0.0.1", 27003, "map7");
            Assert.True(TestHost.Frames(() => started));
            Assert.Equal("map7", Game.Matching.Data.ConnectionInfo.Map);
            // The client's identity is passed before the other player's, and the asserts below
            // expect the client to be the winner.
            battleServer.BattleIsFinished(battleId, ann, bob, "3", 100, false, BattleType.random);
            var gotResult = false;
            // Hooked before GetBattleResult, which is the call that starts the fetch.
            Game.Matching.OnGotBattleResult += () => gotResult = true;
            Game.Matching.GetBattleResult(battleId, 2, 10);

            Assert.True(TestHost.Frames(() => gotResult));
            Assert.True(Game.Matching.Data.BattleResult.WinnersStatus);
            Assert.Equal("bob", Game.Matching.Data.BattleResult.LoserName);
        }
    }
}
