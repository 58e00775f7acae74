/*
 * Player widget argument: the user's name, character type and bet value.
 */
using com.VelteRel.Games.ZombiBattle;

public interface IPlayerWidgetArg : IParameter
{
    string UserName { get; }
    CharacterType CharacterType { get; }
    int BetValue { get; }
}
