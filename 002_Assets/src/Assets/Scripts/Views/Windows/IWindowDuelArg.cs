/*
 * Duel window contract: duels by state, list refreshes with or without a callback, a duel request
 * by bet and schedule, and Close.
 */
using System;
using com.VelteRel.Duels.Data;

public interface IWindowDuelArg : IParameter
{
    MainScreen MainScreen { get; }

    Duel[] GetDuels(DuelState state);
    Duel[] GetAcceptedDuels(DuelState state);
    void GetDuelList(Action callback);
    void GetAcceptedDuelList();
    void SendDuelRequest(int betId, string scheduledAt, Action<Duel> callback);
    void Close();
}
