/*
 * Tests duels between the player under test, who works the duel window, and a second account that
 * acts only through plain web posts to the host. Outcomes are checked on both sides: in the
 * client's duel data and in the second account's lists read back from the server. Each test builds
 * and disposes its own host.
 */
using com.VelteRel;
using com.VelteRel.Duels.Data;
using Newtonsoft.Json.Linq;
using Xunit;
using static ZombiBattle.Tests.TestHost;

namespace ZombiBattle.Tests
{
    public class DuelsTests
    {
        /// <summary>
        /// Computed once for the whole class as HH:mm two minutes ahead; the tests split it into
        /// hours with Substring(0, 2) and minutes with Substring(3).
        /// </summary>
        private static readonly string Soon = DateTime.Now.AddMinutes(2).ToString("HH:mm");

        /// <summary>
        /// First page of the accepted duels for that identity, as the server returns it.
        /// </summary>
        private static JToken Accepted(TestHost host, string identity) =>
            host.Post("/api/v1/duel", "getAcceptedDuelList", new { identity, page = 0 })["duels"];

        private static WindowDuel OpenDuel(MainScreen main)
        {
            main.OpenDuel();
            return Shown<WindowDuel>();
        }

        [Fact]
        public void SendADuelRequestWithABetAndATime()
        {
            using var host = new TestHost();
            var bob = Social.Register(host, "bob@test.com");
            var window = OpenDuel(Social.EnterMain("ann@test.com"));

            window.OpenDuelSendRequestTab();
            // Picks the second bet; the server is then expected to store betId 2 while the window
            // shows 5.
            window.betsButton[1].GetComponent<UIToggle>().value = true;
            window.startHours.text = Soon.Substring(0, 2);
            window.startMinutes.text = Soon.Substring(3);
            // Refreshes the send button's state after the fields change, before the request is
            // created.
            window.CheckActiveSendRequestButton();
            window.CreateRequest();
            Shown<WindowDialog>().OnYesClicked();

            Assert.True(TestHost.Frames(() => window.panelInfo.activeSelf));
            Assert.Equal("5", window.panelInfoBet.text);
            var duel = host.Post("/api/v1/duel", "getDuelList", new { identity = bob.Identity, page = 0 })["duels"][0];
            // Reads the four fields from the second account's first duel in a fixed order and
            // compares them with the expected values.
            Assert.Equal(new[] { "ann", "waiting", "2", Soon }, new[] { "userName", "state", "betId", "scheduledAt" }.Select(k => (string)duel[k]));
        }

        [Fact]
        public void TheOtherSeesTheDuelAcceptsAndBothListsShowIt()
        {
            using var host = new TestHost();
            var bob = Social.Register(host, "bob@test.com");
            // The second account sends a request that the player under test then finds in the
            // request tab.
            host.Post("/api/v1/duel", "sendDuelRequest", new { identity = bob.Identity, scheduledAt = Soon, betId = 2 });
            var window = OpenDuel(Social.EnterMain("ann@test.com"));

            window.OpenDuelRequestListTab();
            Assert.True(TestHost.Frames(() => window.RequestGrid.GetComponentInChildren<WindowDuelRequestWidget>()));
            Assert.Equal(1, Game.Duels.Data.CountRequest);
            var request = window.RequestGrid.GetComponentInChildren<WindowDuelRequestWidget>();
            Assert.Equal("bob", request.NicknameLabel.text);
            request.Accept();
            Shown<WindowDialog>().OnYesClicked();

            // The accepted duel is first waited for in the client's own duel data, then in the
            // accepted list once that tab opens.
            Assert.True(TestHost.Frames(() => Game.Duels.Data.GetDuels(DuelState.approved).Length == 1));
            window.OpenDuelListTab();
            Assert.True(TestHost.Frames(() => Game.Duels.Data.GetAcceptedDuels(DuelState.approved).Length == 1));
            Assert.Equal("bob", window.DuelsGrid.GetComponentInChildren<WindowDuelApprovedWidget>().NicknameLabel.text);
            Assert.Equal("ann", (string)Accepted(host, bob.Identity)[0]["userName"]);
        }

        [Fact]
        public void CancelADuel()
        {
            using var host = new TestHost();
            var bob = Social.Register(host, "bob@test.com");
            var main = Social.EnterMain("ann@test.com");
            var duelId = (string)host.Post("/api/v1/duel", "sendDuelRequest", new { identity = bob.Identity, scheduledAt = Soon, betId = 2 })["duelId"];
            // Accepting as the player under test sets the duel to approved before the window is
            // opened.
            host.Post("/api/v1/duel", "acceptDuel", new { identity = DAOBase.IDENTITY, duelId });
            var window = OpenDuel(main);
            window.OpenDuelListTab();
            Assert.True(TestHost.Frames(() => window.DuelsGrid.GetComponentInChildren<WindowDuelApprovedWidget>()));

            window.DuelsGrid.GetComponentInChildren<WindowDuelApprovedWidget>().Remove();

            Assert.True(TestHost.Frames(() => !window.DuelsGrid.GetComponentInChildren<WindowDuelApprovedWidget>() && Game.Duels.Data.GetAcceptedDuels(DuelState.approved).Length == 0));
            // The removal must also reach the server: the second account's accepted list becomes
            // empty.
            Assert.False(Accepted(host, bob.Identity).HasValues);
        }
    }
}
