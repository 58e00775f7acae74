/*
 * Closes a battle by sending match-end analytics and opening the result window that fits
 * ZBGameController.Mode. It reads the outcome from BattleData and the zombies from Players.
 * Tutorial and PveStory each have their own window and analytics tag, and every other mode uses
 * the general result window. The step finishes in Start whether or not a window was opened.
 */
using System.Linq;
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using com.VelteRel.BattleServer.Model;
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using com.VelteRel.Games.ZombiBattle.Model;

public class ShowWindowOfBattleResultStep : GameStep
{
    public ShowWindowOfBattleResultStep(IGameData gameData)
        : base(gameData)
    {
    }
    public override string StepId
    {
        get { return "ShowWindowOfBattleResultStep"; }
    }

    public override void Start(SendEvent sendEvent)
    {
        var battleData = (BattleData)GameData.GetData<BattleData>();
        var players = (Players)GameData.GetData<Players>();

        var power = players.ToArray<Zombi>();

        // Only the last branch checks BattleResult for null; when it is null there, no analytics
        // are sent and no window opens.
        if (ZBGameController.Mode == com.VelteRel.GameMode.Tutorial)
        {
            CommonAnalyticsHelper.SendMatchHasEnded(battleData.BattleResult.AwardType, battleData.BattleResult.Award, "Single");
            WindowsManager.ShowWindow<WindowTrainingResult>(new WindowTrainingResultArg(power, battleData.BattleResult), (int)WindowsGroup.Middle);
        }
        else if (ZBGameController.Mode == com.VelteRel.GameMode.PveStory)
        {
            CommonAnalyticsHelper.SendMatchHasEnded(battleData.BattleResult.AwardType, battleData.BattleResult.Award, "PveStory");
            // Unlike the training window, the PvE and general result windows also receive the
            // local zombie's facing direction.
            WindowsManager.ShowWindow<WindowPveResult>(new WindowPveResultArg(power, battleData.BattleResult, battleData.YouZombi.Parameter.Direction),
                   (int)WindowsGroup.Middle);
        }
        else
        {
            if (battleData.BattleResult != null)
            {
                CommonAnalyticsHelper.SendMatchHasEnded(
                    battleData.BattleResult.AwardType, 
                    battleData.BattleResult.Award);
                
                WindowsManager.ShowWindow<WindowBattleResult>(new WindowBattleResultArg(power, battleData.BattleResult, battleData.YouZombi.Parameter.Direction),
                   (int)WindowsGroup.Middle);
            }
        }

        OnFinished();
    }

    public override void Update(float value = 0)
    {
    }
}
