/*
 * Carries one rating row's data and the main screen for the widget, and sends the friend request
 * on its behalf. AddFriend listens to the global friendship-created event and requests friendship
 * with the row's user. The handler ignores other users, then unsubscribes and forwards the friend
 * to AddFriendCallback subscribers. OnDestroy clears those subscribers so that a late result
 * reaches no widget.
 */
using System;

using com.VelteRel.Friends.Data;
using com.VelteRel.Rating.Data;

public class WindowRatingItemWidgetArg : IWindowRatingItemWidgetArg
{
    private readonly MainScreen _mainScreen;
    private readonly RatingElementData _ratingElementData;

    private Action<Friend> _addFriendCallback;

    /// <summary>
    /// Explicit accessors over a private delegate let this class invoke and clear it directly.
    /// </summary>
    public event Action<Friend> AddFriendCallback
    {
        add
        {
            _addFriendCallback += value;
        }
        remove
        {
            _addFriendCallback -= value;
        }
    }

    public WindowRatingItemWidgetArg(MainScreen mainScreen,  RatingElementData ratingElementData)
    {
        _mainScreen = mainScreen;
        _ratingElementData = ratingElementData;
    }

    public RatingElementData Data
    {
        get { return _ratingElementData; }
    }

    public MainScreen MainScreen
    {
        get { return _mainScreen; }
    }

    public void AddFriend()
    {
        Game.Friends.OnCreatedFriendship += OnCreatedFriendshipHandler;
        Game.Friends.CreateFriendship(Data.UserId);
    }

    private void OnCreatedFriendshipHandler(Friend friend)
    {
        UnityEngine.Debug.Log("OnCreatedFriendshipHandler");
        // The event is global, so results for other rows' users are skipped and the handler stays
        // attached.
        if (friend.Id != Data.UserId)
        {
            return;
        }

        Game.Friends.OnCreatedFriendship -= OnCreatedFriendshipHandler;

        if (_addFriendCallback != null)
        {
            _addFriendCallback(friend);
        }
    }

    public void OnDestroy()
    {
        _addFriendCallback = null;
    }
}
