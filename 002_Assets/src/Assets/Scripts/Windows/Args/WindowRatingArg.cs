/*
 * Holds the state behind the rating window. It caches the latest day and week rating lists from
 * Game.Rating, tracks the selected period tab and tells the window through OnGetRatingCallback
 * when new data arrives. The constructor hides the main menu and subscribes to
 * Game.Rating.OnRating, so Close must be called to unsubscribe and show the menu again.
 * GetRatingList requests the selected period, and the answer arrives in OnGetRating.
 */
using System;
using com.VelteRel;
using com.VelteRel.Friends.Data;
using com.VelteRel.Rating.Data;
using System.Linq;
using UnityEngine;

public class WindowRatingArg : IWindowRatingArg
{
    private MainScreen _mainScreen;
    private RatingData _ratingDay;
    private RatingData _ratingWeek;
    private Period _currentPeriodTab;

    private Action _onGetRatingCallback;

    public WindowRatingArg(MainScreen mainScreen)
    {
        _mainScreen = mainScreen;
        _mainScreen.ShowMenu(false);

        Game.State = GameState.Free;
        // Starts with no tab; until a tab is set, both getters below take the week branch.
        CurrentPeriodTab = Period.none;

        Game.Rating.OnRating += OnGetRating;
    }

    public event Action OnGetRatingCallback
    {
        add { _onGetRatingCallback += value; }
        remove { _onGetRatingCallback -= value; }
    }

    public Period CurrentPeriodTab
    {
        get { return _currentPeriodTab; }
        set { _currentPeriodTab = value; }
    }

    public MainScreen MainScreen
    {
        get { return _mainScreen; }
    }

    public void Close()
    {
        Game.Rating.OnRating -= OnGetRating;
        _mainScreen.ShowMenu(true);
    }


    public RatingData GetCurrentRatingData()
    {
        return CurrentPeriodTab == Period.day ? _ratingDay : _ratingWeek;
    }

    public string GetCurrentRatingPanelText()
    {
        return CurrentPeriodTab == Period.day ? LocalizationManager.Text("WindowRating.PanelName.day") : LocalizationManager.Text("WindowRating.PanelName.week");
    }

    public void GetRatingList()
    {
        Game.Rating.GetRating(CurrentPeriodTab);
    }

    void OnGetRating(RatingData ratingData)
    {
        var ratingDataShadowCopy = ratingData.ShallowCopy();

        // A result with Period.day replaces the day cache; every other period, none included,
        // replaces the week cache.
        if (ratingDataShadowCopy.Period == Period.day)
        {
            _ratingDay = ratingDataShadowCopy;
        }
        else
        {
            _ratingWeek = ratingDataShadowCopy;
        }

        if (_onGetRatingCallback != null)
        {
            _onGetRatingCallback();
        }
    }

    public void ChangeFriendStateInRating(string userId, FriendState newFriendState)
    {
        Action<RatingData> action = ratingData =>
        {
            if (ratingData == null) return;
            // Only the first entry with this user id in each list is changed, and a list not yet
            // received is skipped.
            var ratingElementData = ratingData.PublicRatingList.Where(r => r.UserId == userId).FirstOrDefault();
            if (ratingElementData != null) ratingElementData.FriendState = newFriendState;
        };

        action(_ratingDay);
        action(_ratingWeek);
    }
}
