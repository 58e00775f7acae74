/*
 * Duel invitation contract: duel id, user, time left and bet as strings, Accept with a Duel
 * callback, Decline, and a settable Hide action.
 */
using System;
using com.VelteRel.Duels.Data;

public interface IWindowMatchingDuelArg : IParameter
{
    Action Hide { get; set; }
    string DuelId { get; }
    string UserName { get; }
    string TimeLeft { get; }
    string BetId { get; }

    void Accept(Action<Duel> callback);
    void Decline();
}
