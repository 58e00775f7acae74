/*
 * Points the camera at the local player's zombie, which it reads from the shared BattleData, and
 * zooms in on it.
 */
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;

public class CameraFocusInToOwnZombiStep : GameStep
{
    private readonly ZBCamera _camera;    

    /// <summary>
    /// Zoom into to own zombi.
    /// </summary>
    /// <param name="gameData">Game data.</param>
    /// <param name="camera">Camera.</param>
    public CameraFocusInToOwnZombiStep (IGameData gameData, ZBCamera camera): base(gameData)
    {
        _camera = camera;
    }

    public override void Start(SendEvent sendEvent)
    {
        BattleData battleData = (BattleData)GameData.GetData<BattleData>();

        _camera.Target = battleData.YouZombi.transform ;
        // OnFinished is passed as the zoom callback, so this step stays active until the camera
        // reports that the zoom has ended. Update does nothing in the meantime.
        _camera.ZoomIn(OnFinished);
    }

    private void Finish()
    {
        OnFinished ();
    }

    public override void Update(float value = 0)
    {
    }

    public override string StepId
    {
        get { return "CameraFocusInToOwnZombiStep";}
    }
}
