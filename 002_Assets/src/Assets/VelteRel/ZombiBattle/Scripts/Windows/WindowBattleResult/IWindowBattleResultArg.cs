/*
 * Battle result contract: both player widgets, your side, win and draw flags, winner and loser
 * names and ids, the award and its currency, each side's bet amount and currency, and Home.
 */
using com.VelteRel;

public interface IWindowBattleResultArg : IParameter
{
    PlayerWidgetArg PlayerLeftArg { get; }
    PlayerWidgetArg PlayerRightArg { get; }
    ZBZombiDirection YourDirection { get; }
    bool IsWin { get; }
    bool IsDraw { get; }
    string WinnersName { get; }
    string LoserName { get; }
    string WinnersId { get; }
    string LoserId { get; }
    float Award { get; }
    CurrencyType AwardType { get; }
    CurrencyType WinnerBetMoneyType { get; }
    float WinnerBetAmount { get; }
    CurrencyType LoserBetMoneyType { get; }
    float LoserBetAmount { get; }

    void Home();
}
