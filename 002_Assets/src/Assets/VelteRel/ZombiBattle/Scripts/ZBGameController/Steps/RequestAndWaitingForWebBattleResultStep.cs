/*
 * Fetches the battle result, then refreshes account data before finishing. Start subscribes to the
 * matching service's result and not-found events and requests the result for the current battle
 * ID. Whichever event fires first removes both handlers. On success, the step waits for account
 * data, stores Game.Matching.Data.BattleResult in BattleData, clears the saved session data and
 * finishes. If no result is found, it reports a battle.resultNotFound error and finishes without
 * touching account data or the session.
 */
using System;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Error;
using com.VelteRel.Account.Web.SinglePlay;
using com.VelteRel.BattleServer;
using com.VelteRel;

public class RequestAndWaitingForWebBattleResultStep : GameStep
{
    private readonly BattleData _battleData;
    
    public RequestAndWaitingForWebBattleResultStep(IGameData gameData) : base(gameData)
    {
        // BattleData is fetched at construction, so it must already be registered in the game data
        // when the step is created.
        _battleData = (BattleData) GameData.GetData<BattleData>();
    }

    public override void Start(SendEvent sendEvent)
    {
        Game.Matching.OnGotBattleResult += OnGotBattleResultHandler;
        Game.Matching.OnNotFoundBattleResult += OnNotFoundBattleResultHandler;

        // The values 2 and 10 are passed straight through to GetBattleResult.
        Game.Matching.GetBattleResult(BCManager.BattleId, 2, 10);
    }

    public void OnGotBattleResultHandler()
    {
        Game.Matching.OnGotBattleResult -= OnGotBattleResultHandler;
        Game.Matching.OnNotFoundBattleResult -= OnNotFoundBattleResultHandler;

        Game.Account.OnGotData += OnGotDataHandler;
        Game.Account.GetAccountData();
    }

    public void OnNotFoundBattleResultHandler()
    {
        Game.Matching.OnGotBattleResult -= OnGotBattleResultHandler;
        Game.Matching.OnNotFoundBattleResult -= OnNotFoundBattleResultHandler;

        ErrorsManager.ErrorHandle(new ErrorData(String.Empty, ErrorType.None, "battle.resultNotFound", "result of battle " + _battleData.BattleID + " is not found", String.Empty));

        OnFinished();
    }

    private void OnGotDataHandler(bool isOk)
    {
        // The handler is removed first so that a later account refresh does not repeat this
        // handling.
        Game.Account.OnGotData -= OnGotDataHandler;

        _battleData.SetBattleResult(Game.Matching.Data.BattleResult);

        WeaponBag[] reqWeaponBag = new WeaponBag[1];
        reqWeaponBag[0] = new WeaponBag();
        reqWeaponBag[0].battleCount = 1;
        reqWeaponBag[0].weaponId = GameConfig.GetPlayerSelectWeapon() + String.Empty;

        SessionData.GetInstance.DeleteSessionData();

        OnFinished();
    }

    public override void Update(float value = 0)
    {
    }

    public override string StepId
    {
        get { return "RequestAndWaitingForWebBattleResultStep";}
    }
}
