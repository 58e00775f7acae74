/*
 * Checks the rating window's day and week tabs against wins reported to the TestHost. Player
 * registers accounts directly on the host. Win puts two identities into silver matching and
 * reports their battle to the /battle endpoint as won by the first. Rating logs ann in, records
 * three battles, opens the window and waits for three rows. Rows reads each row as place, nickname
 * and win count, and the tests compare those rows in order.
 */
using com.VelteRel;
using com.VelteRel.Friends.Data;
using Xunit;
using Object = UnityEngine.Object;

namespace ZombiBattle.Tests
{
    // The day and week ratings from the main menu, with wins of battles the battle server reported.
    public class RatingTests : IDisposable
    {
        private readonly TestHost _host = new TestHost();

        public void Dispose() => _host.Dispose();

        private string Player(string email) =>
            (string)_host.Post("/api/v1/sessions", "registerLogin", new { login = email, pass = "secret1", nickname = "", uid = "" })["identity"];

        // A random battle for silver between two players that the battle server reports as won.
        private void Win(string winner, string loser)
        {
            foreach (var player in new[] { winner, loser })
            {
                // Both players enter with betId 3 and betValue 0. After both have entered,
                // checkStatus for the winner returns the battleId that the host paired them into.
                _host.Post("/matcher", "enterMatching", new { identity = player, code = "", betId = "3", betValue = 0, gameId = Game.GameId });
            }
            var battleId = (string)_host.Post("/matcher", "checkStatus", new { identity = winner })["battleId"];
            _host.Post("/battle", "battleFinished", new { battleId, result = new { battleId, winnerId = winner, loserId = loser, draw = false } });
        }

        private WindowRating Rating()
        {
            var screen = ShopTests.MainMenu("ann@test.com");
            var (bob, carl) = (Player("bob@test.com"), Player("carl@test.com"));
            // DAOBase.IDENTITY is the logged-in ann. Bob wins twice, ann once and carl never,
            // which gives the expected rows bob 2, ann 1, carl 0.
            Win(bob, DAOBase.IDENTITY);
            Win(bob, carl);
            Win(DAOBase.IDENTITY, carl);
            screen.OpenRatingWindow();
            var window = Object.FindObjectOfType<WindowRating>();
            Assert.True(TestHost.Frames(() => window.GridRatingList.GetComponentsInChildren<WindowRatingItemWidget>().Length == 3));
            return window;
        }

        private static string[] Rows(WindowRating window) =>
            window.GridRatingList.GetComponentsInChildren<WindowRatingItemWidget>().Select(w => w.LabPlace.text + " " + w.LabNickname.text + " " + w.LabWinCount.text).ToArray();

        [Fact]
        public void DayAndWeekRatingsListWinsAndThePlayersOwnPlace()
        {
            var window = Rating();

            Assert.Equal(new[] { "1 bob 2", "2 ann 1", "3 carl 0" }, Rows(window));
            Assert.Equal(LocalizationManager.Text("WindowRating.PanelName.day"), window.LabelRatingMain.text);
            // Ann's own row repeats her place and wins from the list and shows the star2 sprite
            // for place 2.
            Assert.Equal(("2", "1", "star2"), (window.CurrentUserItem.LabPlace.text, window.CurrentUserItem.LabWinCount.text, window.CurrentUserItem.SpriteStar.spriteName));
            window.OpenWeekRatingTab();
            Assert.True(TestHost.Frames(() => window.LabelRatingMain.text == LocalizationManager.Text("WindowRating.PanelName.week") && Rows(window).Length == 3));
            Assert.Equal(new[] { "1 bob 2", "2 ann 1", "3 carl 0" }, Rows(window));
            Assert.Equal("upfrbutton_p", window.ButWeekRating.normalSprite);
        }

        [Fact]
        public void TheWeekTabChosenBeforeTheDayRatingArrivesLeavesBothTabsWorking()
        {
            var screen = ShopTests.MainMenu("ann@test.com");
            // Only one battle here: bob beats ann, so the lists hold two rows.
            Win(Player("bob@test.com"), DAOBase.IDENTITY);
            var replies = 0;
            Game.Rating.OnRating += data => replies++;
            screen.OpenRatingWindow();
            var window = Object.FindObjectOfType<WindowRating>();

            // The week tab is chosen right after the window opens, before any rating reply
            // arrives. After the one reply, the day tab must show its rows immediately, and
            // switching back to week must still fill in its two rows.
            window.OpenWeekRatingTab();
            Assert.True(TestHost.Frames(() => replies == 1));
            window.OpenDayRatingTab();
            Assert.Equal(new[] { "1 bob 1", "2 ann 0" }, Rows(window));
            window.OpenWeekRatingTab();
            Assert.True(TestHost.Frames(() => Rows(window).Length == 2));
        }

        [Fact]
        public void ARowOffersAddingTheFriend()
        {
            var window = Rating();
            var bob = window.GridRatingList.GetComponentsInChildren<WindowRatingItemWidget>().First(w => w.LabNickname.text == "bob");

            // Clicking a row opens a WindowDialog, and yes sends a friend request for bob. That
            // request shows up as a message naming bob, as the row's pending state, and as a
            // pending entry in the server's friendship list.
            bob.OnItemClicked();
            Object.FindObjectOfType<WindowDialog>().OnYesClicked();

            Assert.True(TestHost.Frames(() => Object.FindObjectOfType<WindowMessage>()));
            Assert.Equal(string.Format(LocalizationManager.Text("WindowMessage.Label Message.Message.AddFriend"), "bob"), Object.FindObjectOfType<WindowMessage>().Message.text);
            Assert.Equal(FriendState.pending, bob.Parameter.Data.FriendState);
            Assert.Equal("pending", (string)_host.Post("/api/v1/friends", "getFriendshipList", new { identity = DAOBase.IDENTITY, state = "all" })["friends"].Single()["state"]);
        }
    }
}
