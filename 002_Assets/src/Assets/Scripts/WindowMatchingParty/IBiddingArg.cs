/*
 * Bidding contract: a Hide action, both sides' ready flags, the opponent id and an invited flag.
 */
using System;

public interface IBiddingArg : IParameter
{
    Action Hide { get; set; }
    bool IsBidding { get; }
    bool IsMeReady { get; }
    bool IsOppReady { get; }
    string OpponentId { get; }
    bool IsInvited { get; }
}
