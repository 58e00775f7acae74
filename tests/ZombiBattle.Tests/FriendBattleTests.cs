/*
 * Takes friend invitations and scheduled duels through to the point where a battle server reports
 * it has started. The player under test works the matching windows, while the second player and
 * the battle server are plain posts to the host. Event finds what the second player received, and
 * BattleServerStarts waits for a battle id, reports the start and expects the client to load the
 * map. Each test builds and disposes its own host.
 */
using com.VelteRel;
using com.VelteRel.BattleServer;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using static ZombiBattle.Tests.TestHost;

namespace ZombiBattle.Tests
{
    public class FriendBattleTests
    {
        private const string InviteSync = "/api/v1/matcher/inviteSync";

        // The other player's next event of that type, read from the server's long poll.
        private static JToken Event(TestHost host, string identity, string type)
        {
            // Up to three polls with ack 0; the first event of the wanted type is returned. If
            // none of the three polls holds one, the test fails with the type in the message.
            for (var i = 0; i < 3; i++)
            {
                var e = host.Post("/events/v1", "getEvents", new { ack = 0, identity })["events"].FirstOrDefault(x => (string)x["type"] == type);
                if (e != null)
                {
                    return e;
                }
            }
            throw new Xunit.Sdk.XunitException("No " + type + " event");
        }

        // The battle server reports it has started; the player under test goes to its map.
        private static void BattleServerStarts(TestHost host, string identity)
        {
            var battleId = "";
            // The assignment inside the lambda keeps the last polled id, so after the wait it
            // holds the non-empty battle id.
            Assert.True(TestHost.Frames(() => (battleId = (string)host.Post("/matcher", "checkStatus", new { identity })["battleId"]) != ""));
            // An empty scene is registered under the name the server will send, so the client's
            // level load has something to load.
            Engine.RegisterScene("map7", () => { });
            host.Post("/battle", "serverStarted", new { battleId, connData = new { host = "127.0.0.1", port = 27003, map = "map7" } });
            // The client must switch to the map named in the connection data; the wait has a limit
            // of 15.
            Assert.True(TestHost.Frames(() => Application.loadedLevelName == "map7", 15));
            Assert.Equal(battleId, BCManager.BattleId);
        }

        private static MainScreen InviteBob(TestHost host, (string Identity, string Id) bob)
        {
            var main = Social.EnterMain("ann@test.com");
            Social.Befriend(host, bob);
            Social.OpenFriends(main);
            Shown<WindowFriends>().FriendsGrid.GetComponentInChildren<WindowFriendWidget>().Invite();
            // The invite is confirmed by the matching code appearing. The second player's
            // invitation event must carry the same code.
            Assert.True(TestHost.Frames(() => Game.Matching.Data.Code != null));
            Assert.True(Shown<WindowMatchingFriendOut>());
            Assert.Equal(Game.Matching.Data.Code, (string)Event(host, bob.Identity, "friendBattleInvitation")["code"]);
            return main;
        }

        [Fact]
        public void InviteAFriendBothBidAndApproveThenTheBattleStarts()
        {
            using var host = new TestHost();
            var bob = Social.Register(host, "bob@test.com");
            InviteBob(host, bob);
            var code = Game.Matching.Data.Code;
            var state = Game.Matching.Data.BiddingState;

            // The second player accepts with its own bet; the shared bidding state then starts at
            // 10.
            host.Post(InviteSync, "accept", new { identity = bob.Identity, code, betId = "1", betValue = 50, gameId = Game.GameId });
            Assert.True(TestHost.Frames(() => Shown<WindowMatchingBet>() && state.Bid == 10));
            host.Post(InviteSync, "bid", new { identity = bob.Identity, code, bid = 12 });
            Assert.True(TestHost.Frames(() => state.Bid == 12));
            var window = Shown<WindowMatchingBet>();
            // The slider at 0.75 followed by OnPress sets the bid to 15.
            window.BetValueSlider.value = 0.75f;
            window.OnPress();
            Assert.True(TestHost.Frames(() => state.Bid == 15));
            // Approving only this side is enough to make the state ready; the second player's
            // approval and entry into matching follow.
            window.Players[0].ApproveBet();
            Assert.True(TestHost.Frames(() => state.Ready));
            host.Post(InviteSync, "approve", new { identity = bob.Identity, code, bid = 15 });
            host.Post("/matcher", "enterMatching", new { identity = bob.Identity, code, betId = "5", betValue = 15, gameId = Game.GameId });

            BattleServerStarts(host, bob.Identity);
        }

        [Fact]
        public void TheInvitedFriendAcceptsSeesTheBidAndOffersAnother()
        {
            using var host = new TestHost();
            var bob = Social.Register(host, "bob@test.com");
            Social.EnterMain("ann@test.com");
            Social.Befriend(host, bob);

            // This time the second player sends the invitation, to the player's account id.
            var code = (string)host.Post(InviteSync, "inviteFriend", new { identity = bob.Identity, friendId = Game.Account.Data.Id, betId = "1", betValue = 50, gameId = Game.GameId })["code"];
            Assert.True(TestHost.Frames(() => Shown<WindowMatchingFriendIn>()));
            Assert.Equal("bob", Shown<WindowMatchingFriendIn>().Players[0].UserName.text);
            Shown<WindowMatchingFriendIn>().Accept();
            Assert.True(TestHost.Frames(() => Shown<WindowMatchingBet>()));
            // Accepting puts the second player into bidding, as its event reports.
            Assert.True((bool)Event(host, bob.Identity, "friendBattleEvent")["state"]["bidding"]);
            host.Post(InviteSync, "bid", new { identity = bob.Identity, code, bid = 12 });
            host.Post(InviteSync, "approve", new { identity = bob.Identity, code, bid = 12 });

            var window = Shown<WindowMatchingBet>();
            // After the second player bids 12 and approves, the window shows 12 and offers a
            // counter-bid.
            Assert.True(TestHost.Frames(() => window.BetValueLabel.text == "12" && window.OfferButton.gameObject.activeSelf));
            Assert.Equal("bob", window.Players[0].UserName.text);
            window.OfferOtherBet();
            // Offering another bid raises the bid by one, to 13, and reopens bidding.
            Assert.True(TestHost.Frames(() => Game.Matching.Data.BiddingState.Bid == 13 && Game.Matching.Data.BiddingState.Bidding));
        }

        [Fact]
        public void DeclinedInvitationClosesTheInvitersWindow()
        {
            using var host = new TestHost();
            var bob = Social.Register(host, "bob@test.com");
            var main = InviteBob(host, bob);

            // The second player declines the invitation through the same sync endpoint.
            host.Post(InviteSync, "decline", new { identity = bob.Identity, code = Game.Matching.Data.Code, betId = "1", betValue = 50, gameId = Game.GameId });

            Assert.True(TestHost.Frames(() => !Shown<WindowMatchingFriendOut>() && main.IsShowed));
        }

        [Fact]
        public void MatchingCancelledByThePlayerShowsTheMenuAgain()
        {
            using var host = new TestHost();
            var main = Social.EnterMain("ann@test.com");
            // Opens the matching window directly with bet "3" from the configuration.
            WindowsManager.ShowWindow<WindowMatching>(new WindowMatchingArg(main, Game.Configurations.Data.Bets.Get("3")));

            Shown<WindowMatching>().Cancel();

            Assert.True(main.IsShowed && !Shown<WindowMatching>());
        }

        [Fact]
        public void AtTheDuelsTimeBothGetTheReadyWindowAndTheBattleStarts()
        {
            using var host = new TestHost();
            var bob = Social.Register(host, "bob@test.com");
            Social.EnterMain("ann@test.com");
            // Scheduled for the current minute so the duel's time arrives at once. The duel is
            // then accepted as the player under test.
            var duelId = (string)host.Post("/api/v1/duel", "sendDuelRequest", new { identity = bob.Identity, scheduledAt = DateTime.Now.ToString("HH:mm"), betId = 2 })["duelId"];
            host.Post("/api/v1/duel", "acceptDuel", new { identity = DAOBase.IDENTITY, duelId });

            Assert.True(TestHost.Frames(() => Shown<WindowMatchingDuel>()));
            var window = Shown<WindowMatchingDuel>();
            // Players[1] is the second player; the bet is shown as 10.
            Assert.Equal(new[] { "bob", "10" }, new[] { window.Players[1].UserName.text, window.BetLabel.text });
            Assert.Equal(duelId, (string)Event(host, bob.Identity, "timeForDuel")["duelId"]);
            window.Accept();
            // Accepting disables the button so it cannot be pressed twice.
            Assert.True(TestHost.Frames(() => !window.AcceptButton.isEnabled));
            host.Post("/api/v1/duel", "readyForDuel", new { identity = bob.Identity, duelId, ready = true });

            BattleServerStarts(host, bob.Identity);
        }

        [Fact]
        public void AnExpiredSessionGoesBackToTheStartWithTheBadPingMessage()
        {
            using var host = new TestHost();
            Social.EnterMain("ann@test.com");

            // Registering the same login again from the web ends the client's session; the client
            // is expected to report it with the bad-ping message.
            host.Post("/api/v1/sessions", "registerLogin", new { login = "ann@test.com", pass = "secret1", nickname = "", uid = "" });

            Assert.True(TestHost.Frames(() => Shown<WindowMessage>()));
            Assert.Equal(LocalizationManager.Text("WindowMessage.Label Message.Message.BadPing"), Shown<WindowMessage>().Message.text);
            Shown<WindowMessage>().OnOkClick();
            // OK on the message returns the client to level 1.
            Assert.True(TestHost.Frames(() => Application.loadedLevel == 1));
        }
    }
}
