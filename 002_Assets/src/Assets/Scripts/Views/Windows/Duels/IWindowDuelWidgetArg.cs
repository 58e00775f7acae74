/*
 * Duel widget contract: the duel's id and its DuelState.
 */
using com.VelteRel.Duels.Data;

public interface IWindowDuelWidgetArg : IParameter
{
    string Id { get; }
    DuelState State { get; }
}
