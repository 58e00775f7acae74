/*
 * Social signs the player under test in the way the login window does: it starts the game,
 * registers the client scenes with a fresh prefs file, authorizes, waits for an identity, and only
 * then loads the account data and the Main scene. The other players exist only as web calls,
 * through Register and the friendship endpoints. FriendsTests sends, approves, rejects, cancels
 * and deletes friend requests. Each result is checked both in the client's rows and data and in
 * the second player's list on the server.
 */
using com.VelteRel;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using static ZombiBattle.Tests.TestHost;

namespace ZombiBattle.Tests
{
    // The player under test signs in as the login window does and enters the main menu the host builds; another player
    // is plain web calls.
    internal static class Social
    {
        public static MainScreen EnterMain(string email)
        {
            TestHost.StartGame();
            // A new prefs path on each call, so each sign-in starts without saved settings.
            ClientScenes.Register(new[] { "client", "--prefs=" + Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json") });
            Game.Account.Authorize("android", email, "", "secret1", "", null, null);
            // The identity is set only after the server answers the authorization; account data is
            // loaded after that.
            Assert.True(TestHost.Frames(() => DAOBase.IDENTITY != ""));
            // The Main scene is loaded only from the callback, once the account data has arrived.
            Game.LoadAccountData(() => Application.LoadLevel("Main"));
            Assert.True(TestHost.Frames(() => Shown<MainScreen>() && Game.Matching.Data.NextDuelStartsIn != null));
            return Shown<MainScreen>();
        }

        // Another player: its identity and account id.
        public static (string Identity, string Id) Register(TestHost host, string email)
        {
            // Registration returns the identity, and a second call with it returns the account id
            // the friend endpoints expect.
            var identity = (string)host.Post("/api/v1/sessions", "registerLogin", new { login = email, pass = "secret1", nickname = "", uid = "" })["identity"];
            return (identity, (string)host.Post("/api/v1/users", "getAccount", new { identity })["id"]);
        }

        public static JToken Friends(TestHost host, string identity) =>
            host.Post("/api/v1/friends", "getFriendshipList", new { identity })["friends"];

        public static void Befriend(TestHost host, (string Identity, string Id) other)
        {
            // The second player asks and the player under test approves, both on the server. The
            // wait then holds until the client's friend data includes the new friend.
            host.Post("/api/v1/friends", "createFriendship", new { identity = other.Identity, friendId = Game.Account.Data.Id });
            host.Post("/api/v1/friends", "approveFriendship", new { identity = DAOBase.IDENTITY, friendId = other.Id });
            Assert.True(TestHost.Frames(() => Game.Friends.Data.Has(other.Id)));
        }

        // Opens the friend list and waits for the server's list, as the player sees it before acting.
        public static void OpenFriends(MainScreen main)
        {
            var got = false;
            // Subscribed before opening, so a reply that arrives in the first frame is not missed.
            Game.Friends.OnGotFriendshipList += () => got = true;
            main.OpenFriends();
            Assert.True(TestHost.Frames(() => got));
        }
    }

    public class FriendsTests
    {
        private static WindowFriendWidget[] Rows() => Shown<WindowFriends>().FriendsGrid.GetComponentsInChildren<WindowFriendWidget>();

        [Fact]
        public void SearchAPlayerAndSendAFriendRequest()
        {
            using var host = new TestHost();
            var bob = Social.Register(host, "bob@test.com");
            Social.OpenFriends(Social.EnterMain("ann@test.com"));

            // A search by nickname asks for confirmation before the request is sent.
            Shown<WindowFriends>().SearchInput.value = "bob";
            Shown<WindowFriends>().Search();
            Assert.True(TestHost.Frames(() => Shown<WindowDialog>()));
            Assert.Equal("Add bob to your friends?", Shown<WindowDialog>().Message.text);
            Shown<WindowDialog>().OnYesClicked();

            // The one row shows a cancel button, which marks an outgoing request still pending.
            Assert.True(TestHost.Frames(() => Rows().Length == 1 && Rows()[0].CancelButton.activeSelf));
            Assert.Equal("A friend request was sent to bob.", Shown<WindowMessage>().Message.text);
            Assert.Equal("waiting", (string)Social.Friends(host, bob.Identity)[0]["state"]);
        }

        [Fact]
        public void TheOtherSeesTheRequestCountAndApproves()
        {
            using var host = new TestHost();
            var bob = Social.Register(host, "bob@test.com");
            var main = Social.EnterMain("ann@test.com");

            host.Post("/api/v1/friends", "createFriendship", new { identity = bob.Identity, friendId = Game.Account.Data.Id });
            // The request count on the menu updates without the friend list being opened.
            Assert.True(TestHost.Frames(() => main.FriendRequestCountWidget.RequestCountLabel.text == "1"));
            Social.OpenFriends(main);
            Assert.True(Rows()[0].ApproveButton.activeSelf);
            Rows()[0].Approve();

            // Once approved, the row switches to the invite button.
            Assert.True(TestHost.Frames(() => Rows().Length == 1 && Rows()[0].InviteButton.activeSelf));
            Assert.Equal("approved", (string)Social.Friends(host, bob.Identity)[0]["state"]);
            Assert.Equal(0, Game.Friends.Data.CountRequest);
        }

        [Fact]
        public void RejectedRequestLeavesBothLists()
        {
            using var host = new TestHost();
            var bob = Social.Register(host, "bob@test.com");
            var main = Social.EnterMain("ann@test.com");
            host.Post("/api/v1/friends", "createFriendship", new { identity = bob.Identity, friendId = Game.Account.Data.Id });
            Social.OpenFriends(main);

            Rows()[0].Reject();

            // A rejection must clear the row, the client's request count and the second player's
            // list.
            Assert.True(TestHost.Frames(() => Rows().Length == 0 && Game.Friends.Data.CountRequest == 0 && !Social.Friends(host, bob.Identity).HasValues));
        }

        [Fact]
        public void CancelASentRequest()
        {
            using var host = new TestHost();
            var bob = Social.Register(host, "bob@test.com");
            var main = Social.EnterMain("ann@test.com");
            // This request is sent by the player under test, so the row shows the cancel button.
            host.Post("/api/v1/friends", "createFriendship", new { identity = DAOBase.IDENTITY, friendId = bob.Id });
            Social.OpenFriends(main);
            Assert.True(Rows()[0].CancelButton.activeSelf);

            Rows()[0].Cancel();

            Assert.True(TestHost.Frames(() => Rows().Length == 0 && !Social.Friends(host, bob.Identity).HasValues));
        }

        [Fact]
        public void RemoveAFriend()
        {
            using var host = new TestHost();
            var bob = Social.Register(host, "bob@test.com");
            var main = Social.EnterMain("ann@test.com");
            Social.Befriend(host, bob);
            Social.OpenFriends(main);

            Rows()[0].Delete();
            // Deleting a friend needs the confirmation window.
            Shown<WindowDeleteFriend>().Delete();

            Assert.True(TestHost.Frames(() => Rows().Length == 0 && !Game.Friends.Data.Has(bob.Id) && !Social.Friends(host, bob.Identity).HasValues));
        }

        [Fact]
        public void AFriendListReplyAfterTheMenuIsUnloadedBuildsNoRow()
        {
            using var host = new TestHost();
            var bob = Social.Register(host, "bob@test.com");
            var main = Social.EnterMain("ann@test.com");
            Social.Befriend(host, bob);
            Social.OpenFriends(main);
            Engine.RegisterScene("map7", () => { });
            // Loading another level unloads the menu and its friends window before a new list is
            // asked for.
            Application.LoadLevel("map7");
            Assert.True(TestHost.Frames(() => Application.loadedLevelName == "map7" && !Shown<WindowFriends>()));

            var got = false;
            Game.Friends.OnGotFriendshipList += () => got = true;
            Game.Friends.GetFriendshipList();

            Assert.True(TestHost.Frames(() => got));
            // The reply still raises the event, but no row widget may appear.
            Assert.False(Shown<WindowFriendWidget>());
        }
    }
}
