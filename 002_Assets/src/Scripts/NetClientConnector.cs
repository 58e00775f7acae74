/*
 * Handles the client side of networking. On the server instance the object deactivates itself. On
 * a client, connecting starts the game controller's parameter, and disconnecting detaches both
 * handlers from NetClient's events. The SetNetworkId RPC gives a matching synchronized object a
 * NetworkView with the view id chosen remotely.
 */
using Assets.VelteRel.ZombiBattle.Scripts.Net;
using UnityEngine;

using com.VelteRel.Games.ZombiBattle.Controller;
using com.VelteRel.BattleServer.Events;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.Games.ZombiBattle.Controller.Events;
using Newtonsoft.Json;
using com.VelteRel.Net;

using Assets.VelteRel.ZombiBattle.Scripts.Server.Net;


public class NetClientConnector : MonoBehaviour {

    void Start()
    {
        if (NetServerInitialization.IsServer) { gameObject.SetActive(false); return; }
    }
    private void OnConnectedHandler()
    {
        if (NetServerInitialization.IsServer)
        {

            return; // server
        }

        Debug.Log("Client Connected");

        FindObjectOfType<ZBGameController>().Parameter.Start();


    }

    private void OnDisconnectedHandler()
    {
        if (NetServerInitialization.IsServer)
            return; // server

        NetClient.Connected -= OnConnectedHandler;
        NetClient.Disconnected -= OnDisconnectedHandler;
        Debug.Log("Client Disconnected");
    }

    [RPC]
    public void SetNetworkId(string objId, NetworkViewID viewId)
    {
        Debug.Log("SetNetworkId " + viewId) ;

        NetSynchObject[] nsynchObjs = FindObjectsOfType<NetSynchObject>();
        foreach (NetSynchObject nso in nsynchObjs)
        {
            // Objects are matched by their Id string. Only the first match is set up, and if
            // nothing matches, nothing changes.
            if (nso.Id != objId) { continue; }
            Debug.Log("SetNetworkId " + viewId + " done");
            NetworkView netView = nso.gameObject.AddComponent<NetworkView>();
            // State synchronization is switched off, so the observed transform is not streamed
            // automatically.
            netView.stateSynchronization = NetworkStateSynchronization.Off;
            netView.observed = nso.transform;
            netView.viewID = viewId;
            break;
        }
    }
}
