/*
 * Holds the battle lifecycle until the network presynch process reports that it is done. Start
 * finishes at once on a reconnect or when there is no NetSynchStateData; otherwise Update polls
 * PresynchProcessIsFinished each frame.
 */
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;

public class WaitingForServerWhileFinishedSetPresynchStep : GameStep
{
    private readonly NetSynchStateData _synchStateData;

    public WaitingForServerWhileFinishedSetPresynchStep(IGameData gameData) : base(gameData)
    {
        // Read once at construction, so the data must already be registered in GameData when the
        // step is created.
        _synchStateData = (NetSynchStateData)GameData.GetData<NetSynchStateData>();
    }

    public override void Start(SendEvent sendEvent)
    {
        if (SessionData.GetInstance.IsReconnect())
        {
            OnFinished();
            return;
        }

        if (_synchStateData == null)
            OnFinished();
    }

    public override void Update(float value = 0)
    {
        if (_synchStateData != null && _synchStateData.PresynchProcessIsFinished)
            OnFinished();
    }

    public override string StepId
    {
        get { return "WaitingForServerWhileFinishedSetPresynchStep"; }
    }
}
