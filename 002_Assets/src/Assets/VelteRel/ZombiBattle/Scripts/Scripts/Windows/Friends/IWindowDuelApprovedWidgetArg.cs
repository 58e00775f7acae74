/*
 * Approved duel row contract: nickname, bet, schedule and valid-till strings, availability status,
 * Play and Remove.
 */
using com.VelteRel;

public interface IWindowDuelApprovedWidgetArg : IWindowDuelWidgetArg
{
    string Nickname { get; }
    string BetId { get; }
    string ScheduleAt { get; }
    string ValidTill { get; }
    DuelAvailabilityStatus AvailabilityStatus { get; }

    void Play();
    void Remove();
}
