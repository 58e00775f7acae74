/*
 * Tells the server the player is ready to fight by sending PlayerIsReadyEvent with the DevAccount
 * ID from the shared game data, then finishes. On a reconnect, the send is skipped and the step
 * finishes straight away.
 */
using com.VelteRel.BattleServer.Events;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using UnityEngine;

public class ReportToServerThanIsReadyToFightStep : GameStep
{
    public ReportToServerThanIsReadyToFightStep(IGameData gameData) : base(gameData)
    {
    }

    public override void Start(SendEvent sendEvent)
    {
        if (SessionData.GetInstance.IsReconnect())
        {
            OnFinished();
        }
        else{
            
            DevAccount accout = (DevAccount)GameData.GetData<DevAccount>();
            Debug.Log("ReportToServerThanIsReadyToFightStep devAccout = " + accout);
            // Finishing right after the send means the step does not wait for any server reply.
            sendEvent(new PlayerIsReadyEvent(accout.ID));
            OnFinished();
        }

    }

    public override void Update(float value = 0)
    {
    }

    public override string StepId
    {
        get { return "ReportToServerThanIsReadyToFightStep";}
    }
}
