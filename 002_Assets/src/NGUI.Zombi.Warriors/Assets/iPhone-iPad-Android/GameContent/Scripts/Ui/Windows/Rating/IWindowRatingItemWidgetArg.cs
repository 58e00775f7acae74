/*
 * Rating row argument: its data, AddFriend, an event carrying a Friend, and OnDestroy.
 */
using System;
using com.VelteRel.Friends.Data;
using com.VelteRel.Rating.Data;

public interface IWindowRatingItemWidgetArg : IParameter
{
    event Action<Friend> AddFriendCallback;

    RatingElementData Data { get; }

    void AddFriend();
    void OnDestroy();
}
