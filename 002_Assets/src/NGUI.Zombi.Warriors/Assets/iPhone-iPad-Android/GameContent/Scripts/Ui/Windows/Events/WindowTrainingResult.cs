using com.VelteRel.Games.ZombiBattle;
using UnityEngine;

// The result of a training battle with the tutorial: victory or defeat, both zombies' names; a won level opens the
// next training map; Home goes back to the menu.
public class WindowTrainingResult : UiWindow
{
    public UILabel WindowTitleLabel;
    public UILabel PlayerLeftNameLabel;
    public UILabel PlayerRightNameLabel;

    public new WindowTrainingResultArg Parameter
    {
        get { return (WindowTrainingResultArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
        if (Parameter.IsWin && LevelsManager.currentIndex == LevelsManager.LevelsDone)
        {
            LevelsManager.LevelsDone++;
        }
        WindowTitleLabel.text = LocalizationManager.Text(Parameter.IsWin ? "WindowBattleResult.Win" : "WindowBattleResult.Lose");
        foreach (var zombi in Parameter.Zombis)
        {
            (zombi.Direction == ZBZombiDirection.Left ? PlayerLeftNameLabel : PlayerRightNameLabel).text = zombi.Name;
        }
    }

    public void Home()
    {
        Hide();
        Parameter.Home();
    }
}
