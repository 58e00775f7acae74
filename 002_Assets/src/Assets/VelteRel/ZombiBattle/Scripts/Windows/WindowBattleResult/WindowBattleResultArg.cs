/*
 * Builds the data for the battle result window from a finished battle. The constructor plays a win
 * or defeat sound, picks the player names for the left and right widgets from your side and
 * WinnersStatus, and pairs each name with the character type of the zombie on that side. The other
 * properties read through to the stored BattleResultData, and Home leaves the battle for the Main
 * scene.
 */
using com.VelteRel;
using com.VelteRel.Games.ZombiBattle;
using com.VelteRel.Games.ZombiBattle.Model;
using com.VelteRel.Matching.Data;
using UnityEngine;

public class WindowBattleResultArg : IWindowBattleResultArg
{
    #region Public members
    public PlayerWidgetArg PlayerLeftArg { get; private set; }
    public PlayerWidgetArg PlayerRightArg { get; private set; }

    public ZBZombiDirection YourDirection { get; private set; }

    #endregion

    #region Private members

    private readonly BattleResultData _resultData;

    #endregion

    #region Class members

    public WindowBattleResultArg(
        Zombi[] zombis,
        BattleResultData resultData,
        ZBZombiDirection yourDirection)
    {
        _resultData = resultData;
        YourDirection = yourDirection;

		// IsWin reads _resultData, so this line must come after the assignment above.
		SoundController.I.PlaySfx(IsWin ? gamesfx.battle_win : gamesfx.battle_defeat, false);
        string leftPlayerName, rightPlayerName;
        // WinnersStatus says whether you won, so your side gets WinnerName on a win and LoserName
        // otherwise; for example, if you are on Right and lost, right shows LoserName and left
        // shows WinnerName.
        if (_resultData.WinnersStatus)
        {
            leftPlayerName = YourDirection == ZBZombiDirection.Left ? _resultData.WinnerName : _resultData.LoserName;
            rightPlayerName = YourDirection == ZBZombiDirection.Right ? _resultData.WinnerName : _resultData.LoserName;
        }
        else
        {
            leftPlayerName = YourDirection == ZBZombiDirection.Left ? _resultData.LoserName : _resultData.WinnerName;
            rightPlayerName = YourDirection == ZBZombiDirection.Right ? _resultData.LoserName : _resultData.WinnerName;
        }

        // Each zombie fills the widget for its side, and any direction other than Left counts as
        // right. A later zombie on the same side replaces an earlier one, and a side with no
        // zombie keeps a null widget.
        for (int i = 0; i < zombis.Length; i++)
        {
            if (zombis[i].Direction == ZBZombiDirection.Left)
            {
                PlayerLeftArg = new PlayerWidgetArg(leftPlayerName, zombis[i].CharacterType);
            }
            else
            {
                PlayerRightArg = new PlayerWidgetArg(rightPlayerName, zombis[i].CharacterType);
            }
        }
    }

    #endregion

    #region Public members
 
    /// <summary>
    /// When the data is null, these getters return "have not data" for text, 0 for amounts and
    /// silver for currency types.
    /// </summary>
    public bool IsWin
    {
        get { return _resultData != null && _resultData.WinnersStatus; }
    }

    public bool IsDraw
    {
        get { return _resultData != null && _resultData.IsDraw; }
    }

    public string WinnersName
    {
        get { return _resultData != null ? _resultData.WinnerName :"have not data"; }
    }

    public string LoserName
    {
        get { return _resultData != null ? _resultData.LoserName : "have not data"; }
    }

    public string WinnersId
    {
        get { return _resultData != null ? _resultData.WinnerId : "have not data"; }
    }

    public string LoserId
    {
        get { return _resultData != null ? _resultData.LoserId : "have not data"; }
    }

    public float Award
    {
        get { return _resultData != null ? _resultData.Award : 0; }
    }

    public CurrencyType AwardType
    {
        get { return _resultData != null ? _resultData.AwardType : CurrencyType.silver; }
    }

    public CurrencyType WinnerBetMoneyType
    {
        get { return _resultData != null ? _resultData.WinnerBetMoneyType : CurrencyType.silver; }
    }

    public float WinnerBetAmount
    {
        get { return _resultData != null ? _resultData.WinnerBetAmount : 0; }
    }

    public CurrencyType LoserBetMoneyType
    {
        get { return _resultData != null ? _resultData.LoserBetMoneyType : CurrencyType.silver; }
    }

    public float LoserBetAmount
    {
        get { return _resultData != null ? _resultData.LoserBetAmount : 0; }
    }

    #endregion Public members

    #region Interface implementation

    public void Home()
    {
        // The PvE flag is cleared before the Main scene loads.
        Game.isPveGame = false;
        
        Application.LoadLevel("Main");

    }
    #endregion Interface implementation
}
