/*
 * Feeds WindowTrainingResult the battle's zombies and the win flag, plays the win or defeat sound
 * as soon as it is built, and Home reloads the Main scene.
 */
using com.VelteRel.Games.ZombiBattle.Model;
using com.VelteRel.Matching.Data;
using UnityEngine;

// The training result's figures: the battle's zombies and whether the player won.
public class WindowTrainingResultArg : IParameter
{
    private readonly BattleResultData _resultData;

    public WindowTrainingResultArg(Zombi[] zombis, BattleResultData resultData)
    {
        Zombis = zombis;
        _resultData = resultData;
        // IsWin reads _resultData, so the field must be assigned before this line.
        SoundController.I.PlaySfx(IsWin ? gamesfx.battle_win : gamesfx.battle_defeat, false);
    }

    public Zombi[] Zombis { get; private set; }

    public bool IsWin
    {
        get { return _resultData.WinnersStatus; }
    }

    public void Home()
    {
        Application.LoadLevel("Main");
    }
}
