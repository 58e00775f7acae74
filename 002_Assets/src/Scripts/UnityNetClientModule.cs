using Assets.VelteRel.ZombiBattle.Scripts.Server.Data;
using UnityEngine;

// The map's module on Unity's legacy network, on both ends: a client back in a running battle asks the server for
// the players' state ("NeedPlayerData"); the server answers with GameServerData's zombie data, which the client's
// InitGameForClientStep applies.
[RequireComponent(typeof(NetworkView))]
public class UnityNetClientModule : MonoBehaviour
{
    public static UnityNetClientModule Instance { get; private set; }

    private void Awake()
    {
        Instance = this;
    }

    [RPC]
    private void NeedPlayerData()
    {
        networkView.RPC("PlayerData", RPCMode.Others, GameServerData.Instance().GetZombieData());
    }

    [RPC]
    private void PlayerData(string data)
    {
        InitGameForClientStep.Instance().Data(data);
    }
}
