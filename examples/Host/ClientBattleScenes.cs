// The client's side of the map scenes ("map1".."map38", "story1".."story24") over the battlefield BattleScenes
// builds: the map with its borders and the battle camera (the main one), the zombies' hands, the HUD under the NGUI
// root (life bars, "FIGHT!", the clock, WaitEnemy), the aim handle, the result and tutorial windows; in the story
// levels the bot's PveZombieConfig. Also the menu's windows that lead to the battles.
using System;
using System.Collections.Generic;
using System.Linq;
using com.VelteRel.Games.ZombiBattle;
using UnityEngine;
using static ClientScenes;

/// <summary>
/// Wraps BattleScenes' battlefield builder so that each map scene it resolves also gets the
/// client's layer. Register installs Resolve as the engine's scene resolver. Resolve passes through
/// null for names BattleScenes does not know; for the rest it runs the battlefield first and then
/// Battle, so Battle's lookups of the SoundController and ZombiesFactory find what that build made.
/// Battle adds the map and camera, the HUD, the aim, and the result and tutorial windows, plus the
/// story setup for "story" names. The menu scene calls MenuWindows on its own for the windows that
/// lead into battles.
/// </summary>
internal static class ClientBattleScenes
{
    public static void Register()
    {
        Engine.SceneResolver = Resolve;
        // Except leaves out any type Shown already holds, so a second Register adds nothing twice.
        ClientConsole.Shown.AddRange(new[] { typeof(FightWidget), typeof(ZBLifeBar), typeof(ZBTimeOut), typeof(WaitEnemy), typeof(PlayerWidget), typeof(StarsController) }.Except(ClientConsole.Shown).ToList());
    }

    private static Action Resolve(string name)
    {
        var build = BattleScenes.Resolve(name);
        // A null result tells the engine the name is no scene; the closure keeps name so Battle
        // can tell story levels from maps.
        return build == null ? null : () =>
        {
            build();
            Battle(name);
        };
    }

    public static void MenuWindows(Transform root)
    {
        Window<WindowSilverOrGold>(root);
        Window<WindowSelectOpponent>(root);
        var matching = Window<WindowMatching>(root);
        // Two player widgets, one for each side of the match.
        matching.PlayerWidgets = Players(matching);
        matching.AutoCloseWindowByTimeOutWidgetWidget = Add<AutoCloseWindowByTimeOutWidgetWidget>(matching.transform);
        Window<WindowInternetCheck>(root);
        var single = Window<WindowSinglePlayer>(root);
        single.sprites = Enumerable.Range(0, 3).Select(i => Add<UISprite>(single.transform)).ToArray();
        // A prefab made by Engine.CreatePrefab and handed to WindowMaps, not a child of the root.
        var mapWidget = Engine.CreatePrefab("MapWidget").AddComponent<MapWidget>();
        Window<WindowMaps>(root).MapWidgetPrefab = mapWidget;
    }

    private static void Battle(string name)
    {
        // An empty clip list, so the battle's sound controller holds no effects.
        UnityEngine.Object.FindObjectOfType<SoundController>().lstSfx = new List<AudioClip>();
        // Every zombie prefab the factory holds gets a child "Hands" carrying HandsPosition.
        foreach (var zombie in UnityEngine.Object.FindObjectOfType<ZombiesFactory>().ZombiePrefabs)
        {
            var hands = new GameObject("Hands");
            hands.transform.parent = zombie.transform;
            hands.AddComponent<HandsPosition>();
        }
        var story = name.StartsWith("story");
        // Story maps are 64 wide and others 44; the extra 20 matches the 10 on each side that
        // Story moves the teleports out.
        BattleCamera(Map(story ? 64f : 44f));
        // A root with no camera of its own, unlike ClientScenes.Root, so the battle camera stays
        // the main one.
        var root = new GameObject("UI Root").transform;
        Hud(root);
        Aim();
        Results(root);
        Window<WindowTutorial>(root);
        Dialogs(root);
        if (story)
        {
            // The level follows "story", e.g. "story12" gives 12; a name with no number after it
            // throws.
            Story(int.Parse(name.Substring(5)));
        }
    }

    // The map 40 high around the battlefield, its borders stopping what flies off.
    private static ZBMap Map(float width)
    {
        var map = new GameObject("Map").AddComponent<ZBMap>();
        map.transform.position = new Vector3(0f, 10f, 0f);
        map.Width = width;
        map.Height = 40f;
        map.SizeNumberOfScreenByHorizontal = 1f;
        // As a trigger, the map's collider reports what enters and leaves it rather than blocking
        // it.
        map.GetComponent<BoxCollider2D>().isTrigger = true;
        map.Borders = Add<ZBMapBorders>(map.transform);
        map.Borders.Top = Border(map.Borders, ZBMapBorderType.Top);
        map.Borders.Bottom = Border(map.Borders, ZBMapBorderType.Bottom);
        map.Borders.Left = Border(map.Borders, ZBMapBorderType.Left);
        map.Borders.Right = Border(map.Borders, ZBMapBorderType.Right);
        return map;
    }

    private static ZBMapBorder Border(ZBMapBorders borders, ZBMapBorderType type)
    {
        var border = Add<ZBMapBorder>(borders.transform);
        border.Type = type;
        return border;
    }

    private static void BattleCamera(ZBMap map)
    {
        var camera = new GameObject("ZBCamera").AddComponent<ZBCamera>();
        // At z=-10 the camera sits in front of the 2D scene at z=0, at the map's height of 10.
        camera.transform.position = new Vector3(0f, 10f, -10f);
        camera.Map = map;
        camera.CameraBorder.isTrigger = true;
        // The tag makes Camera.main return this camera, which ClientConsole's aim uses to turn
        // world points into screen points.
        camera.Camera.gameObject.tag = "MainCamera";
        camera.Camera.gameObject.AddComponent<AudioSource>();
        camera.Camera.gameObject.AddComponent<cameraShake>();
    }

    private static void Hud(Transform root)
    {
        var fight = Add<FightWidget>(root);
        fight.gameObject.name = "FIGHT!";
        fight.HourglassWaitingWidget = Add<HourglassWaitingWidget>(fight.transform);
        var life = Add<ZBLifeView>(root);
        life.LeftLife = LifeBar(life);
        // One bar on the left and an array of one on the right, so the HUD serves a single
        // opponent.
        life.RightLifes = new[] { LifeBar(life) };
        Add<ZBTimeOut>(root);
        Add<WaitEnemy>(root);
    }

    private static ZBLifeBar LifeBar(ZBLifeView view)
    {
        var bar = Add<ZBLifeBar>(view.transform);
        bar.ZombieHeadIconWidget = Add<ZombieHeadIconWidget>(bar.transform);
        return bar;
    }

    // The aim handle follows the player's hand; the trajectory's dots and the cooldown clock go with it.
    private static void Aim()
    {
        var aim = new GameObject("AimController").AddComponent<AimController>();
        aim.Trajectory = Add<TrajectoryPredictor>(aim.transform);
        // Ten dot transforms, created at the scene root rather than under the predictor.
        aim.Trajectory.Dots = Enumerable.Range(0, 10).Select(i => new GameObject("Dot").transform).ToArray();
        // A null parent leaves the clock at the scene root, outside the aim's transform.
        aim.Clock = Add<ClockParticle>(null);
        aim.Clock.pSys = new[] { Add<ParticleSystem>(aim.Clock.transform) };
    }

    private static void Results(Transform root)
    {
        var battle = Window<WindowBattleResult>(root);
        battle.PlayerWidgets = Players(battle);
        battle.LeftStarWinSprite.AddComponent<UISprite>();
        battle.RightStarWinSprite.AddComponent<UISprite>();
        var pve = Window<WindowPveResult>(root);
        pve.PlayerWidgets = Players(pve);
        pve.LeftStarWinSprite.AddComponent<UISprite>();
        pve.RightStarWinSprite.AddComponent<UISprite>();
        pve.Stars = Enumerable.Range(0, 3).Select(i => Add<StarsController>(pve.transform)).ToArray();
        foreach (var star in pve.Stars)
        {
            // An empty array rather than null, so each star has no tweeners to run.
            star.tweenners = new UITweener[0];
        }
        Window<WindowTrainingResult>(root);
    }

    /// <summary>
    /// Each side gets a player widget with a head icon child.
    /// </summary>
    private static List<PlayerWidget> Players(NGUIWindow window) => Enumerable.Range(0, 2).Select(i =>
    {
        var player = Add<PlayerWidget>(window.transform);
        player.ZombieHeadIconWidget = Add<ZombieHeadIconWidget>(player.transform);
        return player;
    }).ToList();

    // Story level n: the sides 10 further apart (within reach of the bot's throws), one bot, of a zombie kind by the
    // level, stronger and better armed chapter by chapter.
    private static void Story(int level)
    {
        foreach (var teleport in UnityEngine.Object.FindObjectsOfType<TeleportView>())
        {
            // Each teleport moves 10 away from x=0 on its own side and drops to y=0, z=0. For
            // example, -12 becomes -22 and 12 becomes 22; Mathf.Sign(0) is 1, so x=0 moves to 10.
            var x = teleport.transform.position.x;
            teleport.transform.position = new Vector3(x + Mathf.Sign(x) * 10f, 0f, 0f);
        }
        var config = new GameObject("PveZombieConfig").AddComponent<PveZombieConfig>();
        // Level 5: 80 + 100 = 180 silver, and 90 when the level is played again in the loop.
        config.SilverAward = 80 + 20 * level;
        config.SilverAwardLoop = config.SilverAward / 2;
        // Kinds cycle 1 to 10: level 1 gives 1, level 10 gives 10 and level 11 gives 1 again.
        var type = (CharacterType)(1 + (level - 1) % 10);
        // Level 12: hp 40 + 120 = 160, weaponId 1 + (11 / 8) * 2 = 3. Levels 1-8 get weapon 1,
        // levels 9-16 weapon 3 and levels 17-24 weapon 5.
        config.bots = new[] { new PveZombParam { name = "bot_" + type, hp = 40 + 10 * level, weaponId = 1 + (level - 1) / 8 * 2, type = type } };
    }
}
