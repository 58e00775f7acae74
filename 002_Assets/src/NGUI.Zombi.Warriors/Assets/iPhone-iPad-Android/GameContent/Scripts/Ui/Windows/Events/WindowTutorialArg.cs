using System;
using com.VelteRel;

// The tutorial of a level; a training battle it is shown in becomes the tutorial battle (its own result window).
public class WindowTutorialArg : IParameter
{
    private readonly Action _onFinished;

    public WindowTutorialArg(string levelName, Action onFinished)
    {
        LevelName = levelName;
        _onFinished = onFinished;
        if (ZBGameController.Mode == GameMode.Single)
        {
            ZBGameController.Mode = GameMode.Tutorial;
        }
    }

    public string LevelName { get; private set; }

    public void Finish()
    {
        _onFinished();
    }
}
