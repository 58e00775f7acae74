/*
 * Rating window contract: a settable period tab, the main screen, the current tab's rating data
 * and panel text, a list request, an OnGetRatingCallback event, and a change to a user's friend
 * state.
 */
using System;
using com.VelteRel;
using com.VelteRel.Friends.Data;
using com.VelteRel.Rating.Data;

public interface IWindowRatingArg : IParameter
{
    event Action OnGetRatingCallback;

    Period CurrentPeriodTab { get; set; }
    MainScreen MainScreen { get; }

    void Close();
    RatingData GetCurrentRatingData();
    string GetCurrentRatingPanelText();
    void GetRatingList();
    void ChangeFriendStateInRating(string userId, FriendState newFriendState);
}
