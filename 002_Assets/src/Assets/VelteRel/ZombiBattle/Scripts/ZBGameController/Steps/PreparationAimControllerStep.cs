/*
 * Wires the scene's AimController to the local player's zombie view. It gives the controller that
 * zombie, the zombie's facing direction from the view parameter and the scene's ZBGameController,
 * then finishes at once.
 */
using System;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using UnityEngine;

public class PreparationAimControllerStep : GameStep
{
    private readonly AimController _aimController;

    /// <summary>
    /// The AimController is looked up only once, at construction, so the step must be created after
    /// it exists in the scene; otherwise construction throws.
    /// </summary>
    public PreparationAimControllerStep(IGameData gameData) : base(gameData)
    {
        _aimController = UnityEngine.Object.FindObjectOfType<AimController>();
        if (!_aimController)
        {
            throw new ArgumentNullException ("aimController");
        }
    }

    public override void Start(SendEvent sendEvent)
    {
        BattleData battleData = (BattleData)GameData.GetData<BattleData>();

        _aimController.Zombi = battleData.YouZombi;
        _aimController.Direction = battleData.YouZombi.Parameter.Direction;
        _aimController.Controller = UnityEngine.Object.FindObjectOfType<ZBGameController>();
        OnFinished();
    }

    public override void Update(float value = 0)
    {
    }

    public override string StepId
    {
        get { return "PreparationAimControllerStep"; }
    }
}
