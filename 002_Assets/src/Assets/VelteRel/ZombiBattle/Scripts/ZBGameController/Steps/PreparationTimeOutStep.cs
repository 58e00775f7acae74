/*
 * Finds the scene's ZBTimeOut widget, gives it a fresh ZBTimeOutArg parameter, finishes, and then
 * saves the reconnect status in SessionData. If the widget is missing, Start throws instead of
 * finishing.
 */
using System;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using UnityEngine;

public class PreparationTimeOutStep : GameStep
{
    public PreparationTimeOutStep(IGameData gameData)
        : base(gameData)
    {
    }
    public override void Start(SendEvent sendEvent)
    {
        ZBTimeOut timeOutWidget = UnityEngine.Object.FindObjectOfType<ZBTimeOut>();
        if (!timeOutWidget)
        {
            throw new Exception("PreparationTimeOutStep error in function Start: ZBTimeOut is not found");
        }
        timeOutWidget.Parameter = new ZBTimeOutArg();
        // The reconnect status is saved only after OnFinished has returned.
        OnFinished();
        SessionData.GetInstance.SaveIsReconnectStatus();

    }

    public override void Update(float value = 0)
    {
    }

    public override string StepId
    {
        get { return "PreparationTimeOutStep"; }
    }
}
