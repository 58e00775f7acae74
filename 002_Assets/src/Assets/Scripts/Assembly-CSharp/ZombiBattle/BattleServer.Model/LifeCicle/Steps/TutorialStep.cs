/*
 * Opening battle step that shows the tutorial window for the current scene when the tutorial
 * config asks for it, and otherwise finishes at once.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;

public class TutorialStep : GameStep
{
    public TutorialStep(IGameData gameData)
        : base(gameData)
    {
    }

    public override string StepId
    {
        get { return "TutorialStep"; }
    }

    public override void Start(com.VelteRel.BattleServer.Model.SendEvent sendEvent)
    {
        if (TutorialConfigParser.NeedShowTutorial(UnityEngine.Application.loadedLevelName))
        {
            // OnFinished is handed to the window as its callback, so the step completes only when
            // the tutorial window invokes it.
            WindowsManager.ShowWindow<WindowTutorial>(new WindowTutorialArg(UnityEngine.Application.loadedLevelName, OnFinished), (int)WindowsGroup.Highest);
        }
        else
        {
            OnFinished();
        }
    }

    public override void Update(float value = 0)
    {
    }
}
