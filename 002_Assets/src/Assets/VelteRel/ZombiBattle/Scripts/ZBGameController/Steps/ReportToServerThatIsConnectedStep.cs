/*
 * Reports to the server that this player has connected by sending PlayerIsConnectedEvent with the
 * account identity, then finishes. On a reconnect, nothing is sent and the step finishes at once.
 */
using System;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.Events;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.BattleServer.Events;
using com.VelteRel.Games.ZombiBattle.Model;
using UnityEngine;

public class ReportToServerThatIsConnectedStep : GameStep
{
    public ReportToServerThatIsConnectedStep(IGameData gameData) : base(gameData)
    {
    }

    public override void Start(SendEvent sendEvent)
    {
        if (SessionData.GetInstance.IsReconnect())
        {
            OnFinished();
        }
        else
        {
            // The null check on the sender applies only to the send path, because the reconnect
            // path never uses it.
            if (sendEvent == null)
            {
                throw new ArgumentNullException("sendEvent");
            }
            Debug.Log("Game.Account.Data.Identity = " + Game.Account.Data.Identity + "CharacterType = " + ZombiesFactory.SelectedType);
            PlayerIsConnectedEvent e = new PlayerIsConnectedEvent(Game.Account.Data.Identity);
            // The character type selected in ZombiesFactory is sent as an attribute under the key
            // CharacterType.
            e.Attributes.Add("CharacterType", ZombiesFactory.SelectedType);
            sendEvent(e);
            OnFinished();
        }
    }

    public override void Update(float value = 0)
    {
    }

    public override string StepId
    {
        get { return "ReportToServerThatIsConnectedStep";}
    }
}
