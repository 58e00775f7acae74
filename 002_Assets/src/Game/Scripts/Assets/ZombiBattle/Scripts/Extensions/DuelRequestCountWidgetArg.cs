/*
 * Reports the pending duel request count from the duel data taken from Game.Duels.Data at
 * construction, and counts as active whenever that count is nonzero.
 */
using com.VelteRel.Duels.Data;
using com.VelteRel.Games.ZombiBattle;

public class DuelRequestCountWidgetArg : IDuelRequestCountWidgetArg
{
    private readonly DuelList _duelList;

    private readonly CharacterType _characterType;

    public DuelRequestCountWidgetArg()
    {
        _duelList = Game.Duels.Data;
    }

    public int Count
    {
        get { return _duelList.CountRequest; }
    }

    public bool IsActive
    {
        get { return Count != 0; }
    }
}
