/// <summary>
/// Duel request row contract: nickname, bet, schedule strings, Accept, and opening the duel list
/// tab.
/// </summary>
public interface IWindowDuelRequestWidgetArg : IWindowDuelWidgetArg
{
    string Nickname { get; }
    string BetId { get; }
    string ScheduleAt { get; }
    string ValidTill { get; }

    void Accept();
    void OpenDuelListTab();
}
