/*
 * A game step that zooms the camera out unless the session is a reconnect, and reports itself
 * finished in either case.
 */
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;

public class CamerZoomOutStep : GameStep
{
    private readonly ZBCamera _camera;
    public override string StepId
    {
        get
        {
            return "CamerZoomOutStep";
        }
    }

    public CamerZoomOutStep(IGameData gameData, ZBCamera camera) : base(gameData)
    {
        _camera = camera;
    }

    public override void Start(SendEvent sendEvent)
    {
        if (SessionData.GetInstance.IsReconnect())
        {
            OnFinished();
            return;
        }

        // OnFinished runs right after the ZoomOut call returns, and Update does no work.
        _camera.ZoomOut(2f, null);
        OnFinished();
    }

    public override void Update(float value = 0) { }
}
