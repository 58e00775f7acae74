// The battle server's scenes, as the headless Unity build held them: scene 0 holds NetServerInitialization, which
// reads the process's --name=value arguments; it loads its map ("--map=") additively from BattleScenes.
using Assets.VelteRel.ZombiBattle.Scripts.Server.Net;
using UnityEngine;

internal static class ServerScenes
{
    public static void Register(string[] args)
    {
        Engine.RegisterScene("Server", () =>
        {
            var server = new GameObject("NetServerInitialization");
            server.AddComponent<NetServerInitialization>();
            server.AddComponent<NetworkView>();
        });
        Engine.SceneResolver = BattleScenes.Resolve;
    }
}
