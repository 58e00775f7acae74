/*
 * Holds an immutable nickname, character type and bet, all set in the constructor. The bet
 * defaults to 0, which PlayerWidget treats as no bet, leaving its bet label untouched.
 */
using com.VelteRel.Games.ZombiBattle;

public class PlayerWidgetArg : IPlayerWidgetArg
{
    private readonly string _nickname;
    private readonly CharacterType _characterType;
    private readonly int _betValue;

    public PlayerWidgetArg(string nickname, CharacterType characterType, int bet = 0)
    {
        _nickname = nickname;
        _characterType = characterType;
        _betValue = bet;
    }

    public string UserName
    {
        get { return _nickname; }
    }

    public CharacterType CharacterType
    {
        get { return _characterType; }
    }

    public int BetValue
    {
        get { return _betValue; }
    }
}
