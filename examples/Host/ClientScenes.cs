// The client's scenes, as the Unity project's scene files held them: the objects each scene holds and the
// fields the scene sets. Windows wait inactive under the NGUI root until WindowsManager shows them.
//   --prefs=<file>   the PlayerPrefs file (default: ZombiBattle.prefs.json in the temp folder)
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

internal static class ClientScenes
{
    public static void Register(string[] args)
    {
        Engine.PlayerPrefsPath = args.Where(a => a.StartsWith("--prefs=")).Select(a => a.Substring(8))
            .DefaultIfEmpty(Path.Combine(Path.GetTempPath(), "ZombiBattle.prefs.json")).Last();
        Engine.RegisterScene("Logos", Logos);
        Engine.RegisterScene("SelectServer", SelectServer);
        Engine.RegisterScene("Authorization", Authorization);
        Engine.RegisterScene("Main", Menu);
        ClientBattleScenes.Register();
    }

    // Scene 0: the splash on the release path (ping, then "Authorization") and Game, kept across loads.
    private static void Logos()
    {
        var logos = new GameObject("Logos");
        logos.AddComponent<ControlVersion>();
        var splash = logos.AddComponent<Logos>();
        splash.Textures = new Texture[] { new Texture2D(2, 2) { name = "VelteRel" } };
        splash.IsRelease = true;
        new GameObject("Game").AddComponent<Game>();
        Dialogs(Root());
    }

    // Scene 1: the debug choice of the web server.
    private static void SelectServer()
    {
        new GameObject("SelectServerScreen").AddComponent<SelectServerScreen>();
        Dialogs(Root());
    }

    private static void Authorization()
    {
        new GameObject("AuthorizationScreen").AddComponent<AuthorizationScreen>();
        var root = Root();
        Window<WindowSelectAutoLogin>(root);
        Window<WindowAuthorization>(root);
        Window<WindowEnterRegistrationName>(root);
        Window<WindowEnterName>(root);
        Window<WindowWait>(root);
        Dialogs(root);
    }

    // The main menu: MainScreen and its widgets, the zombie on show, the menu's music; the windows it opens.
    private static void Menu()
    {
        var root = Root();
        MainScreen(root);
        ShopScenes.Build(root);
        SocialScenes.Windows(root);
        BattleScenes.Factory();
        Sound(false);
        ClientBattleScenes.MenuWindows(root);
        Dialogs(root);
    }

    private static void MainScreen(Transform root)
    {
        var screen = Add<MainScreen>(root);
        screen.ZombieHeadIconWidget = Add<ZombieHeadIconWidget>(screen.Menu.transform);
        screen.FriendRequestCountWidget = Add<FriendRequestCountWidget>(screen.Menu.transform);
        screen.DuelRequestCountWidget = Add<DuelRequestCountWidget>(screen.Menu.transform);
        screen.PropsBoxWidget = Add<PropsBoxWidget>(screen.Menu.transform);
        screen.nextDuelTimeUpdater = Add<NextDuelTimeUpdater>(screen.Menu.transform);
        Add<ServerTimeUpdater>(screen.Menu.transform);
        Add<SelectedZombieMainScreen>(screen.transform);
        var festoon = Add<MainScreenFestoon>(screen.Menu.transform);
        for (var i = 0; i < 4; i++)
        {
            Add<UISprite>(festoon.transform);
        }
    }

    // The NGUI root and its camera, the main one, whose AudioSource plays the sound effects.
    internal static Transform Root()
    {
        var root = new GameObject("UI Root");
        var camera = Add<Camera>(root.transform);
        camera.gameObject.tag = "MainCamera";
        camera.gameObject.AddComponent<AudioSource>();
        return root.transform;
    }

    internal static void Dialogs(Transform root)
    {
        Window<WindowMessage>(root);
        Window<WindowDialog>(root);
    }

    internal static T Window<T>(Transform root) where T : NGUIWindow
    {
        var window = new GameObject(typeof(T).Name);
        window.SetActive(false);
        window.transform.parent = root;
        window.AddComponent<UIPanel>();
        return window.AddComponent<T>();
    }

    internal static void Sound(bool battle)
    {
        var sound = Add<SoundController>(null);
        sound.IsBattleMode = battle;
        sound.lstSfx = new List<AudioClip>();
    }

    internal static T Add<T>(Transform parent) where T : Component
    {
        var child = new GameObject(typeof(T).Name);
        child.transform.parent = parent;
        return child.AddComponent<T>();
    }
}
