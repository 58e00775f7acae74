/*
 * Tests the client's start-up and login through its scenes against a TestHost, with a fresh prefs
 * file for each test instance; Dispose stops the host and then deletes that file. Start resets the
 * engine, registers the client scenes with the prefs path, loads level 0 and waits for the
 * Authorization scene. LogIn resets the engine and logs in through TestHost.LogIn. Main waits for
 * the main menu to show a given nickname. The local Frames wrapper sleeps 30 ms before each check
 * and passes 20 to TestHost.Frames.
 */
using UnityEngine;
using Xunit;
using static ZombiBattle.Tests.TestHost;

namespace ZombiBattle.Tests
{
    // The client's start through the host's scenes (splash, ping, authorization, main menu) against the game server
    // stand-in, as the player would act on its windows.
    public class StartTests : IDisposable
    {
        private readonly string _prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        private readonly TestHost _host = new TestHost();

        public void Dispose()
        {
            _host.Dispose();
            File.Delete(_prefs);
        }

        // Frames of a real game's length: the splash's ping must take at least a millisecond.
        private static bool Frames(Func<bool> until) => TestHost.Frames(() => { Thread.Sleep(30); return until(); }, 20);

        private void Start()
        {
            Engine.Reset();
            ClientScenes.Register(new[] { "client", "--prefs=" + _prefs });
            Application.LoadLevel(0);
            // Either window is accepted: in the registration test the first start shows
            // WindowSelectAutoLogin and the second shows WindowAuthorization.
            Assert.True(Frames(() => Application.loadedLevelName == "Authorization" && (Shown<WindowSelectAutoLogin>() || Shown<WindowAuthorization>())));
        }

        private WindowAuthorization LogIn(string email, string password)
        {
            // Every login starts from a reset engine, just as Start does, and reuses this
            // instance's prefs file.
            Engine.Reset();
            return TestHost.LogIn(_prefs, email, password);
        }

        private static MainScreen Main(string nickname)
        {
            Assert.True(Frames(() => Application.loadedLevelName == "Main" && Shown<MainScreen>() && Shown<MainScreen>().player_name.text == nickname));
            return Shown<MainScreen>();
        }

        [Fact]
        public void LogsInToTheMainMenuShowingTheAccountFromTheServer()
        {
            var identity = (string)_host.Post("/api/v1/sessions", "createAccount", new { nickname = "Bob", login = "bob@example.com", pass = "secret1", confirmPass = "secret1" })["identity"];
            // The account is read from the server before login, so the menu's coin and gold labels
            // can be compared with it as text.
            var account = _host.Post("/api/v1/users", "getAccount", new { identity });

            LogIn("bob@example.com", "secret1");

            var menu = Main("Bob");
            Assert.Equal((string)account["coins"], menu.coins_count.text);
            Assert.Equal((string)account["real"], menu.gold_count.text);
        }

        [Fact]
        public void AWrongPasswordShowsTheServersMessageAndStays()
        {
            _host.Post("/api/v1/sessions", "createAccount", new { nickname = "Bob", login = "bob@example.com", pass = "secret1", confirmPass = "secret1" });

            var window = LogIn("bob@example.com", "wrong-password");

            Assert.True(Frames(() => Shown<WindowMessage>()));
            // The message is the server's own text and is compared verbatim.
            Assert.Equal("Неверный email или пароль", Shown<WindowMessage>().Message.text);
            Assert.Equal("Authorization", Application.loadedLevelName);
            Assert.True(window.ButtonAuthorization.gameObject.activeSelf);
        }

        [Fact]
        public void RegistersChoosesANicknameAndLogsInByItselfOnTheNextStart()
        {
            // Registering with e-mail and password leads to WindowEnterName, where the nickname is
            // set before the main menu appears.
            Start();
            Shown<WindowSelectAutoLogin>().NewPlayer();
            var registration = Shown<WindowEnterRegistrationName>();
            registration.Email.value = "new@example.com";
            registration.Password.value = "secret1";
            registration.ConfirmPassword.value = "secret1";
            registration.Register();
            Assert.True(Frames(() => Shown<WindowEnterName>()));
            Shown<WindowEnterName>().Nickname.value = "Newbie";
            Shown<WindowEnterName>().OnOkClick();
            Main("Newbie");

            // A second start on the same prefs file opens WindowAuthorization with UseAutoLogin
            // set, and the main menu comes up without any credentials being entered.
            Start();

            Assert.True(Shown<WindowAuthorization>().Parameter.UseAutoLogin);
            Main("Newbie");
        }
    }
}
