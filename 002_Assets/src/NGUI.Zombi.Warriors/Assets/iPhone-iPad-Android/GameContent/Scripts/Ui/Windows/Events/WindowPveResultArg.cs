/*
 * Adapts a BattleResultData record to the result window's interface. The constructor plays the win
 * or lose sound. It then works out which name belongs on each side of the screen from the result
 * and the player's direction, and builds one PlayerWidgetArg per zombie according to that zombie's
 * direction. Each result property reads through to the record and returns a default (placeholder
 * text, zero or silver) when the record is null. Home and NextOrReplay clear the PvE flag and load
 * a scene.
 */
using com.VelteRel.Games.ZombiBattle.Model;

using com.VelteRel;
using com.VelteRel.Games.ZombiBattle;
using com.VelteRel.Matching.Data;
using UnityEngine;

public class WindowPveResultArg : IWindowPveResultArg
{
    private readonly BattleResultData _resultData;

    public WindowPveResultArg(Zombi[] zombis, BattleResultData resultData, ZBZombiDirection yourDirection)
    {
        _resultData = resultData;
        YourDirection = yourDirection;

        // IsWin is read here, so _resultData must be assigned first.
        SoundController.I.PlaySfx(IsWin ? gamesfx.pve_game_winner : gamesfx.game_loser, false);

        string leftName;
        string rightName;

        // When the player won, their side gets WinnerName and the other side gets LoserName; a
        // loss reverses this. Example: a loss with YourDirection Right gives the right side
        // LoserName and the left side WinnerName.
        if (_resultData.WinnersStatus)
        {
            leftName = YourDirection == ZBZombiDirection.Left ? _resultData.WinnerName : _resultData.LoserName;
            rightName = YourDirection == ZBZombiDirection.Right ? _resultData.WinnerName : _resultData.LoserName;
        }
        else
        {
            leftName = YourDirection == ZBZombiDirection.Left ? _resultData.LoserName : _resultData.WinnerName;
            rightName = YourDirection == ZBZombiDirection.Right ? _resultData.LoserName : _resultData.WinnerName;
        }

        // Any direction other than Left fills the right side. A later zombie facing the same way
        // replaces the earlier argument, and a side no zombie faces keeps a null argument.
        for (int i = 0; i < zombis.Length; i++)
        {
            if (zombis[i].Direction == ZBZombiDirection.Left)
            {
                PlayerLeftArg = new PlayerWidgetArg(leftName, zombis[i].CharacterType);
            }
            else
            {
                PlayerRightArg = new PlayerWidgetArg(rightName, zombis[i].CharacterType);
            }
        }

    }

    public PlayerWidgetArg PlayerLeftArg { get; private set; }
    public PlayerWidgetArg PlayerRightArg { get; private set; }

    public ZBZombiDirection YourDirection { get; private set; }

    public bool IsWin
    {
        get { return (_resultData != null) && _resultData.WinnersStatus; }
    }

    public bool IsDraw
    {
        get { return (_resultData != null) && _resultData.IsDraw; }
    }

    public string WinnersName
    {
        get { return (_resultData != null) ? _resultData.WinnerName : "have not data"; }
    }

    public string LoserName
    {
        get { return (_resultData != null) ? _resultData.LoserName : "have not data"; }
    }

    public string WinnersId
    {
        get { return (_resultData != null) ? _resultData.WinnerId : "have not data"; }
    }

    public string LoserId
    {
        get { return (_resultData != null) ? _resultData.LoserId : "have not data"; }
    }

    public float Award
    {
        get { return (_resultData != null) ? _resultData.Award : 0; }
    }

    public int Aim
    {
        get { return (_resultData != null) ? _resultData.AimCount : 0; }
    }

    public int Hp
    {
        get { return (_resultData != null) ? _resultData.HpResult : 0; }
    }

    public int Wpn
    {
        get { return (_resultData != null) ? _resultData.WpnRound : 0; }
    }

    public int Stars
    {
        get { return (_resultData != null) ? _resultData.StarsCount : 0; }
    }

    public CurrencyType AwardType
    {
        get { return (_resultData != null) ? _resultData.AwardType : CurrencyType.silver; }
    }

    public CurrencyType WinnerBetMoneyType
    {
        get { return (_resultData != null) ? _resultData.WinnerBetMoneyType : CurrencyType.silver; }
    }

    public float WinnerBetAmount
    {
        get { return (_resultData != null) ? _resultData.WinnerBetAmount : 0; }
    }

    public CurrencyType LoserBetMoneyType
    {
        get { return (_resultData != null) ? _resultData.LoserBetMoneyType : CurrencyType.silver; }
    }

    public float LoserBetAmount
    {
        get { return (_resultData != null) ? _resultData.LoserBetAmount : 0; }
    }

    /// <summary>
    /// Clears the PvE flag before loading the Main scene.
    /// </summary>
    public void Home()
    {
        Game.isPveGame = false;
        Application.LoadLevel("Main");
    }

    public void NextOrReplay(int level)
    {
        Game.isPveGame = false;
        // The scene to load comes from LevelsManagerSingle.NextOrReplay, based on IsWin.
        Application.LoadLevel(LevelsManagerSingle.NextOrReplay(IsWin));
    }

    public void Share()
    {
    }
}
