/*
 * Reports the pending friend request count from the friend data taken from Game.Friends.Data at
 * construction, and counts as active whenever that count is nonzero.
 */
using com.VelteRel.Friends.Data;
using com.VelteRel.Games.ZombiBattle;

public class FriendRequestCountWidgetArg : IFriendRequestCountWidgetArg
{
    private readonly FriendList _friendList;

    private readonly CharacterType _characterType;

    public FriendRequestCountWidgetArg()
    {
        _friendList = Game.Friends.Data;
    }

    public int Count
    {
        get { return _friendList.CountRequest; }
    }

    public bool IsActive
    {
        get { return Count != 0; }
    }
}
