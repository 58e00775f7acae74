/*
 * Drives the client's battle screens in order: Menu creates an account over the web API, logs in
 * and waits for the main menu, then Fight waits until the aim handle holds the player's zombie.
 * Drag and Kill then make throws, and Play steps frames until the expected result window appears.
 * Some tests skip the fighting and show a result window themselves with built data, checking only
 * what that window and the level counters do with it. Each test instance owns its own host and
 * prefs file path, and Dispose removes both.
 */
using com.VelteRel;
using com.VelteRel.Games.ZombiBattle;
using com.VelteRel.Games.ZombiBattle.Model;
using com.VelteRel.Matching.Data;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;
using static ZombiBattle.Tests.TestHost;

namespace ZombiBattle.Tests
{
    // The client's battles without a battle server, in this process through the host's scenes: logged in against the
    // game server stand-in, then game time in quick frames; throws are drags on the aim handle as EasyTouch reports them.
    public class ClientBattleTests : IDisposable
    {
        /// <summary>
        /// A unique file name per test instance, so progress saved by one test cannot be read by
        /// another.
        /// </summary>
        private readonly string _prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        private readonly TestHost _host = new TestHost();

        public void Dispose()
        {
            _host.Dispose();
            // File.Delete does not throw when the file was never written, so tests that never log
            // in still dispose cleanly.
            File.Delete(_prefs);
        }

        // Game time in frames of 30 ms (real time passes too, for the web), until the condition or the limit of game time.
        private static bool Play(Func<bool> until, float seconds = 120f)
        {
            // The end is fixed once from game time, so the default 120 s allows about 4000 frames
            // of 0.03 s each. The 1 ms sleep per frame is what lets real time pass.
            for (var end = Time.time + seconds; Time.time < end; Thread.Sleep(1))
            {
                Engine.Frame(0.03f);
                // The condition is tested only after a frame, so even a condition that is already
                // true costs one frame. On timeout the result is false; callers assert it where
                // the wait must succeed and ignore it where a miss is acceptable.
                if (until())
                {
                    return true;
                }
            }
            return false;
        }

        private MainScreen Menu()
        {
            // The account exists on the server before the login, which reads and writes this
            // test's own prefs file.
            _host.Post("/api/v1/sessions", "createAccount", new { nickname = "Ann", login = "ann@example.com", pass = "secret1", confirmPass = "secret1" });
            TestHost.LogIn(_prefs, "ann@example.com", "secret1");
            // The menu counts as ready only once the next-duel time has also arrived, not just
            // when the screen is shown.
            Assert.True(Play(() => Shown<MainScreen>() && Game.Matching.Data.NextDuelStartsIn != null));
            return Shown<MainScreen>();
        }

        // The fight has begun: the aim handle holds the player's zombie.
        private static AimController Fight()
        {
            // Unity's bool conversion of objects makes this true only once the handle exists and
            // has a zombie assigned.
            Assert.True(Play(() => Shown<AimController>() && Shown<AimController>().Zombi));
            // The result is ignored: a handle that never reaches the barrel point only costs the
            // time limit, and the test goes on.
            Play(() => Shown<AimController>().transform.position == Shown<AimController>().Zombi.BarrelPoint.position);
            return Shown<AimController>();
        }

        // A drag on the aim handle by (dx, dy) world units, as the finger makes it.
        private static void Drag(float dx, float dy)
        {
            var handle = Shown<AimController>();
            // Gestures carry screen points, so both ends of the world-space drag go through the
            // main camera.
            Vector2 from = Camera.main.WorldToScreenPoint(handle.transform.position);
            Vector2 to = Camera.main.WorldToScreenPoint(handle.transform.position + new Vector3(dx, dy, 0f));
            // Down, one drag step and up, all picking the handle, make a single-step drag that
            // ends exactly at the target point.
            EasyTouch.RaiseTouchDown(new Gesture { position = from, pickObject = handle.gameObject });
            EasyTouch.RaiseDrag(new Gesture { position = to, pickObject = handle.gameObject });
            EasyTouch.RaiseTouchUp(new Gesture { position = to, pickObject = handle.gameObject });
        }

        // Throws at the enemy where it stands (the drag's end, 3 off the finger, is the throw's highest point), once the
        // weapon is ready and the enemy has come out of its teleport, until the condition holds.
        private static bool Kill(ZombiView enemy, Func<bool> until)
        {
            var hand = Shown<AimController>();
            return Play(() =>
            {
                // A throw is made only when the enemy is attached in the scene, fully opaque, and
                // the clock's first particle system has stopped. A throw can repeat on every frame
                // where all three hold.
                if (enemy.transform.parent && enemy.Transparency >= 1f && hand.Clock.pSys[0].isStopped)
                {
                    var d = enemy.transform.position.x - hand.transform.position.x;
                    // With the enemy 10 units to the right, d is 10 and the drag goes 10/2 − 3 = 2
                    // units right and 2 up. With the enemy 10 units to the left, the drag goes 2
                    // units left.
                    Drag(d / 2 - 3f * Mathf.Sign(d), 2f);
                }
                return until();
            });
        }

        /// <summary>
        /// The view's Parameter must be a ZombiViewArg; any other type makes this cast throw.
        /// </summary>
        private static Zombi Model(ZombiView view) => ((ZombiViewArg)view.Parameter).GetZombData();

        [Fact]
        public void ALocalGameAgainstTheScarecrowIsWonByKillingIt()
        {
            Menu().OpenPlayLocal();
            var hand = Fight();

            var scarecrow = Object.FindObjectsOfType<ZombiView>().Single(z => z.CharacterType == CharacterType.Scarecrow);
            Assert.True(Kill(scarecrow, () => Shown<WindowBattleResult>()));

            // Local play is expected to load map30.
            Assert.Equal("map30", Application.loadedLevelName);
            // The test expects exactly ten throws to finish the scarecrow.
            Assert.Equal(10, Model(hand.Zombi).GetShootCount());
            Assert.Equal("Victory", Shown<WindowBattleResult>().WindowTitleLabel.text);
            Shown<WindowBattleResult>().Home();
            Assert.True(Play(() => Shown<MainScreen>()));
        }

        [Fact]
        public void AThrowTakesItsAngleAndForceFromADragTowardTheEnemyCappedAtTheMaximum()
        {
            Menu().OpenPlayLocal();
            var hand = Fight();
            var player = Model(hand.Zombi);

            Drag(7f, 2f);
            // The drag of (7, 2) must give angle 45 and force 14.007 after rounding to three
            // decimals.
            Assert.Equal((45f, 14.007f), (MathF.Round(player.AimData.Angle, 3), MathF.Round(player.AimData.Force, 3)));
            // Waits for the weapon to be ready again before the next throw; the result is not
            // checked.
            Play(() => hand.Clock.pSys[0].isStopped);
            Drag(7f, 40f);
            // A drag 40 units high gives a force of exactly 28, the cap.
            Assert.Equal(28f, player.AimData.Force);
            Play(() => hand.Clock.pSys[0].isStopped);
            Drag(-12f, 2f);
            // The third drag goes left and is made without waiting for the clock, and it must not
            // add a throw, so the count stays at 2.
            Assert.Equal(2, player.GetShootCount());
        }

        [Fact]
        public void TheBattleResultShowsTheFiguresFromThePlayersSide()
        {
            Menu().OpenPlayLocal();
            Fight();
            var zombis = new[] { new Zombi("Bob", CharacterType.ZombieClown, ZBZombiDirection.Left, 100), new Zombi("Ann", CharacterType.ZombieMummy, ZBZombiDirection.Right, 100) };
            // The winner is the zombie on the right, and the player is told to be on the right as
            // well.
            var won = new BattleResultData { Award = 12, AwardType = CurrencyType.gold, WinnersStatus = true, WinnerName = "Ann", LoserName = "Bob", WinnerBetMoneyType = CurrencyType.gold, LoserBetMoneyType = CurrencyType.gold };

            WindowsManager.ShowWindow<WindowBattleResult>(new WindowBattleResultArg(zombis, won, ZBZombiDirection.Right));

            var window = Shown<WindowBattleResult>();
            // Left and right labels follow the zombies' sides: the right side shows the player. A
            // 12 gold award shows the gold icon.
            Assert.Equal(("Victory", "Bob", "Ann", "12", "gold_icon@sprite"), (window.WindowTitleLabel.text, window.PlayerLeftNameLabel.text, window.PlayerRightNameLabel.text, window.Award.text, window.CoinSpritePlayer1.spriteName));
            // Only the winner's side, the right, gets a star.
            Assert.Equal((false, true), (window.LeftStar.activeSelf, window.RightStar.activeSelf));
            Assert.Equal(("Bob", "Ann"), (window.PlayerWidgets[0].UserName.text, window.PlayerWidgets[1].UserName.text));
            Assert.Equal("BannerForWindowResultChangeGold", window.BannerForFailingGameBackground.mainTexture.name);

            // Shown again with a draw and no award type; the same window object is reused, as the
            // reads below use the earlier reference.
            WindowsManager.ShowWindow<WindowBattleResult>(new WindowBattleResultArg(zombis, new BattleResultData { Award = 12, IsDraw = true, WinnerName = "Ann", LoserName = "Bob" }, ZBZombiDirection.Right));

            // A draw with no award type set shows the platina icon.
            Assert.Equal(("Draw", "Platina_icon@sprite"), (window.WindowTitleLabel.text, window.CoinSpritePlayer1.spriteName));
            Assert.Equal((false, false, false), (window.LeftStar.activeSelf, window.RightStar.activeSelf, window.BannerForFailingGame.activeSelf));
        }

        [Fact]
        public void TrainingOnTheFirstMapShowsTheTutorialThenItsResultAndOpensTheNextMap()
        {
            Menu().OpenTraning();
            var maps = Object.FindObjectsOfType<MapWidget>();
            // Training offers 38 maps, and only the first is open.
            Assert.Equal((38, true, false), (maps.Length, maps[0].Parameter.Active, maps[1].Parameter.Active));
            maps[0].OnClick();
            Fight();
            Assert.True(Play(() => Shown<WindowTutorial>()));
            Assert.Equal("map1", Application.loadedLevelName);
            Assert.StartsWith("Drag from your zombie", Shown<WindowTutorial>().TextLabel.text);

            Shown<WindowTutorial>().Close();
            var scarecrow = Object.FindObjectsOfType<ZombiView>().Single(z => z.CharacterType == CharacterType.Scarecrow);
            Assert.True(Kill(scarecrow, () => Shown<WindowTrainingResult>()));

            Assert.Equal(("Victory", "Ann", "Scarecrow"), (Shown<WindowTrainingResult>().WindowTitleLabel.text, Shown<WindowTrainingResult>().PlayerLeftNameLabel.text, Shown<WindowTrainingResult>().PlayerRightNameLabel.text));
            // Winning the first training map raises LevelsDone to 2.
            Assert.Equal(2, LevelsManager.LevelsDone);
            Shown<WindowTrainingResult>().Home();
            Assert.True(Play(() => Shown<MainScreen>()));
        }

        [Fact]
        public void TheLastTrainingMapWonCountsAsDoneAndTheHandsStayOnTheZombies()
        {
            Menu();
            // Setting LevelsDone to the map count opens every training map, so index 37, the last
            // widget, can be clicked.
            LevelsManager.LevelsDone = LevelsManager.NumberOfMaps;
            Shown<MainScreen>().OpenTraning();
            Object.FindObjectsOfType<MapWidget>()[37].OnClick();
            Fight();
            var zombis = new[] { new Zombi("Ann", CharacterType.ZombieBoyTall, ZBZombiDirection.Left, 100), new Zombi("Scarecrow", CharacterType.Scarecrow, ZBZombiDirection.Right, 100) };

            WindowsManager.ShowWindow<WindowBattleResult>(new WindowBattleResultArg(zombis, new BattleResultData { WinnersStatus = true, WinnerName = "Ann", LoserName = "Scarecrow" }, ZBZombiDirection.Left));

            // The win on the last map raises LevelsDone to 39.
            Assert.Equal(("map38", 39), (Application.loadedLevelName, LevelsManager.LevelsDone));
            // Every hands object must sit exactly on its parent's position.
            Assert.All(Object.FindObjectsOfType<HandsPosition>(), h => Assert.Equal(h.transform.parent.position, h.transform.position));
        }

        [Fact]
        public void AStoryLevelWonPaysTheAwardOfItsLifeAndThrowsWithStarsAndNextLoadsTheNextLevel()
        {
            Menu().OpenSingle();
            Shown<WindowSinglePlayer>().OpenChapterOne();
            Object.FindObjectsOfType<MapWidget>()[0].OnClick();
            var player = Model(Fight().Zombi);
            Assert.True(Play(() => Shown<WindowTutorial>()));
            Shown<WindowTutorial>().Close();
            // The bot is found through its model flag, since its character type is not fixed here.
            var bot = Object.FindObjectsOfType<ZombiView>().Single(z => Model(z).isBot);
            Assert.True(Kill(bot, () => Shown<WindowPveResult>()));

            // The award is 50 × (life/100 + 10/throws), truncated. With full life and 5 throws
            // that is 50 × (1 + 2) = 150.
            var award = (int)(50 * (player.Life() / 100f + 10f / player.GetShootCount()));
            var window = Shown<WindowPveResult>();
            Assert.Equal((award.ToString(), player.Life().ToString(), player.GetShootCount().ToString()), (window.Award.text, window.HpValue.text, window.AimValue.text));
            Assert.Equal(GameConfig.GetPveStars(award, 100), window.Stars.Count(s => s.gameObject.activeSelf));
            // Polls until the balance equals the starting 1000 plus the award.
            Assert.True(Play(() => Game.Account.Data.Coins == 1000 + award));
            Assert.Equal(2, LevelsManagerSingle.LevelsDone);
            window.NextOrReplay();
            // Next on the first story level loads story2 and starts a new fight there.
            Assert.True(Play(() => Application.loadedLevelName == "story2" && Shown<AimController>()));
        }

        [Fact]
        public void AStoryLevelLostByTheBotsThrowsHasNoStarsOpensNothingAndReplaysTheLevel()
        {
            Menu();
            // Sets the chapter, index and mode directly and loads story24 without going through
            // the menus.
            LevelsManagerSingle.ChapterStory = 2;
            LevelsManagerSingle.currentIndex = 8;
            ZBGameController.Mode = GameMode.PveStory;
            Application.LoadLevel("story24");
            var player = Model(Fight().Zombi);

            // Allows 600 s of game time, about 20000 frames, because the player never throws and
            // only the bot's throws end the fight.
            Assert.True(Play(() => Shown<WindowPveResult>(), 600f));

            Assert.Equal((0, 0), (player.GetShootCount(), Shown<WindowPveResult>().Stars.Count(s => s.gameObject.activeSelf)));
            // A loss pays nothing and leaves LevelsDone at 1.
            Assert.Equal(("0", 1), (Shown<WindowPveResult>().Award.text, LevelsManagerSingle.LevelsDone));
            Shown<WindowPveResult>().NextOrReplay();
            // Replay restarts the same level; the fight countdown showing 3 marks the new start.
            Assert.True(Play(() => Shown<FightWidget>() && Shown<FightWidget>().FightLabel.text == "3"));
            Assert.Equal("story24", Application.loadedLevelName);
        }

        [Fact]
        public void TheLastLevelOfAChapterWonOpensTheNextChapterAtItsFirstLevel()
        {
            var menu = Menu();
            LevelsManagerSingle.ChapterStory = 0;
            LevelsManagerSingle.LevelsDone = 8;
            LevelsManagerSingle.currentIndex = 8;
            ZBGameController.Mode = GameMode.PveStory;
            Application.LoadLevel("story8");
            Fight();
            var zombis = new[] { new Zombi("Ann", CharacterType.ZombieBoyTall, ZBZombiDirection.Left, 100), new Zombi("Bot", CharacterType.ZombieDoctor, ZBZombiDirection.Right, 100) };

            // A win on the last level of the chapter, reported with 2 stars.
            WindowsManager.ShowWindow<WindowPveResult>(new WindowPveResultArg(zombis, new BattleResultData { WinnersStatus = true, StarsCount = 2 }, ZBZombiDirection.Left));

            // LevelsDone goes from 8 to 9, and the stars are saved under the level's name. The
            // next-level button is hidden because the chapter has ended.
            Assert.Equal((9, 2, false), (LevelsManagerSingle.LevelsDone, PlayerPrefs.GetInt("LevelStar_story8"), Shown<WindowPveResult>().nextLevelBtn.activeSelf));
            Shown<WindowPveResult>().Home();
            Assert.True(Play(() => Shown<MainScreen>()));
            Shown<MainScreen>().OpenSingle();
            Shown<WindowSinglePlayer>().OpenChapterTwo();
            var maps = Object.FindObjectsOfType<MapWidget>();
            // Chapter two opens with story9 as its only active map.
            Assert.Equal(("story9", true, false), (maps[0].Parameter.Id, maps[0].Parameter.Active, maps[1].Parameter.Active));
        }

        [Fact]
        public void TheStoryAwardFallsWithLifeLostAndThrowsMadeAndGivesOneToThreeStars()
        {
            // Each row matches the formula above: 50 × (1 + 10/5) = 150, 50 × (0.5 + 10/20) = 50
            // and 50 × (0.1 + 10/50) = 15. These give 3, 2 and 1 stars.
            Assert.Equal((150, 3), (GameConfig.GetPveReward(100, 100, 5), GameConfig.GetPveStars(150, 100)));
            Assert.Equal((50, 2), (GameConfig.GetPveReward(100, 50, 20), GameConfig.GetPveStars(50, 100)));
            Assert.Equal((15, 1), (GameConfig.GetPveReward(100, 10, 50), GameConfig.GetPveStars(15, 100)));
        }
    }
}
