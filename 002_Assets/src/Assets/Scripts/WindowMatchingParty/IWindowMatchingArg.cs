/*
 * Matching window contract: status, bet, a settable Hide action, entering matching and cancelling.
 */
using System;
using com.VelteRel.Configuration.Data;
using com.VelteRel.Matching;

public interface IWindowMatchingArg : IParameter
{
    MatchingStatus Status { get; }
    Action Hide { get; set; }
    Bet Bet { get; }

    void EnterMatching();
    void Cancel();
}
