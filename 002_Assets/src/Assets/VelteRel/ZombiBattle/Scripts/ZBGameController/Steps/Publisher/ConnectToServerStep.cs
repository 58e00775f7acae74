/*
 * Connects to the battle server and finishes once NetClient raises Connected. That handler removes
 * itself and then attaches a one-shot Disconnected handler that only logs.
 */
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Net;
using com.VelteRel.BattleServer;
using UnityEngine;

public class ConnectToServerStep : GameStep
{
    public ConnectToServerStep(IGameData gameData) : base(gameData)
    {
    }

    public override void Start(SendEvent sendEvent)
    {
        // The handler is subscribed before Connect so that Connected cannot be raised before it is
        // attached.
        NetClient.Connected += OnConnectedHandler;
        BCManager.Connect();
    }

    private void OnConnectedHandler()
    {
        NetClient.Connected -= OnConnectedHandler;
        NetClient.Disconnected += OnDisconnectedHandler;
        OnFinished();
    }

    private void OnDisconnectedHandler()
    {
        NetClient.Disconnected -= OnDisconnectedHandler;
        Debug.Log("Client Disconnected");
    }

    public override void Update(float value = 0)
    {
    }

    public override string StepId
    {
        get { return "ConnectToServerStep";}
    }
}
