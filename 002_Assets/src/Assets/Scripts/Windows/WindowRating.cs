/*
 * Shows a day or week rating list, with one instantiated item widget per public rating entry plus
 * a fixed row for the current player. The argument object holds the per-period data and does the
 * fetching. A tab switch uses cached data if there is any, or requests it, and the argument's
 * OnGetRatingCallback later triggers a rebuild. Created widgets are tracked so they can be
 * unsubscribed, released and destroyed on each rebuild and on Hide, and tab sprites follow the
 * selected period through a private event.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using com.VelteRel;
using com.VelteRel.Friends.Data;
using com.VelteRel.Rating.Data;

public class WindowRating : NGUIWindow
{
    private const int RatingItemCount = 20;

    public WindowRatingItemWidget RatingWidgetPref;
    public WindowRatingItemWidget CurrentUserItem;
    public UILabel LabelRatingMain;
    public UIButton ButDayRating;
    public UIButton ButWeekRating;
    public UIGrid GridRatingList;
    public UIScrollView ScrollRatingList;
    public HourglassWaitingWidget HourglassWaitingWidget;

    /// <summary>
    /// Private event over _tabIsTaped; OpenPeriodTab raises it, and ActivateTab is subscribed to it
    /// between OnEnable and OnDisable.
    /// </summary>
    private event Action TabIsTaped
    {
        add
        {
            _tabIsTaped += value;   
        }
        remove
        {
            _tabIsTaped -= value;

        }
    }

    private Action _tabIsTaped;

    /// <summary>
    /// List widgets created by RebuildShowedWidgets, kept so they can be unsubscribed and destroyed
    /// later.
    /// </summary>
    private readonly List<WindowRatingItemWidget> _widgetsShowed = new List<WindowRatingItemWidget>();


    public IWindowRatingArg Parameter
    {
        get { return (IWindowRatingArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    private void OnShow()
    {
        Parameter.OnGetRatingCallback += OnGetRatingCallback;

        FillCurrentUserItem(null);
        FillStarSpriteName(CurrentUserItem);

        // Resetting to none lets the following OpenDayRatingTab pass its same-period check, so
        // reopening the window reloads the day tab.
        Parameter.CurrentPeriodTab = Period.none;
        
        OpenDayRatingTab();
    }

    public override void Show()
    {
        OnShow();
        base.Show();
    }

    public override void Hide()
    {
        // Unsubscribing first means a rating reply that arrives after hiding no longer rebuilds
        // the list.
        if (Parameter != null)
        {
            Parameter.OnGetRatingCallback -= OnGetRatingCallback;
        }

        RemoveShowedWidgets();

        if (Parameter != null)
        {
            Parameter.Close();
        }

        base.Hide();
    }

    private void Awake()
    {
    }

    void OnEnable()
    {
        TabIsTaped += ActivateTab;
    }

    void OnDisable()
    {
        TabIsTaped -= ActivateTab;
    }

    private void RemoveShowedWidgets()
    {
        foreach (var widget in _widgetsShowed)
        {
            // Detaches this window from the widget's argument and releases that argument before
            // destroying the widget's GameObject.
            widget.Parameter.AddFriendCallback -= OnAddedFriendCallback;

            widget.Parameter.OnDestroy();

            Destroy(widget.gameObject);
        }

        _widgetsShowed.Clear();
    }

    private void RebuildShowedWidgets()
    {
        RemoveShowedWidgets();

        var ratingData = Parameter.GetCurrentRatingData();
        // Without data the list stays empty and the current player row keeps its previous
        // contents.
        if (ratingData == null) return;
        foreach (var ratingElementData in ratingData.PublicRatingList)
        {
            var widget = (WindowRatingItemWidget)Instantiate(RatingWidgetPref);
            _widgetsShowed.Add(widget);

            widget.gameObject.SetActive(true);
            // Parenting under the grid and resetting local position, rotation and scale leaves the
            // layout to GridRatingList.Reposition below.
            widget.transform.parent = GridRatingList.transform;
            widget.transform.localPosition = Vector3.zero;
            widget.transform.localRotation = Quaternion.identity;
            widget.transform.localScale = Vector3.one;
            widget.Parameter = new WindowRatingItemWidgetArg(Parameter.MainScreen, ratingElementData);
            widget.Parameter.AddFriendCallback += OnAddedFriendCallback;

            FillStarSpriteName(widget);
        }

        GridRatingList.Reposition();

        ScrollRatingList.ResetPosition();

        FillCurrentUserItem(ratingData.CurrentUserRating);

        FillStarSpriteName(CurrentUserItem);
    }

    void FillStarSpriteName(WindowRatingItemWidget widget)
    {
        var element = widget.Parameter.Data;
        // Places 1 to 3 get a star sprite by index; for example, place 2 picks "star2". Any other
        // place hides the star.
        if (element.Place >= 1 && element.Place <= 3)
        {
            widget.SpriteStar.gameObject.SetActive(true);
            widget.SpriteStar.spriteName = new[] {"star1", "star2", "star3"}[element.Place - 1];
        }
        else
        {
            widget.SpriteStar.gameObject.SetActive(false);
        }
    }

    private void FillCurrentUserItem(RatingElementData currentUserRating)
    {
        if (currentUserRating == null)
        {
            currentUserRating = new RatingElementData(string.Empty, string.Empty);
        }

        // Identity and nickname always come from the account, so the row names the player even
        // when no rating entry was supplied; a passed element is changed in place.
        currentUserRating.UserId = Game.Account.Data.Identity;
        currentUserRating.UserName = Game.Account.Data.Nickname;

        CurrentUserItem.Parameter = new WindowRatingItemWidgetArg(Parameter.MainScreen, currentUserRating);
    }


    [Obsolete]
    private RatingData CreateStubData()
    {
        var ratingData = new RatingData
            {
                CurrentUserRating = new RatingElementData("CUR1", "CUR1"),
                Period = Period.day,
                PublicRatingList = new List<RatingElementData>()
                                   {
                                       new RatingElementData("1", "Max1")     {Place = 1, WinCount = 100},
                                       new RatingElementData("2", "Max2")     {Place = 2, WinCount = 90},
                                       new RatingElementData("3", "Max3")     {Place = 3, WinCount = 80},
                                       new RatingElementData("4", "Max4")     {Place = 4, WinCount = 70},
                                       new RatingElementData("5", "Max5")     {Place = 5, WinCount = 60},
                                       new RatingElementData("6", "Max6")     {Place = 6, WinCount = 50},
                                       new RatingElementData("7", "Max7")     {Place = 7, WinCount = 40},
                                   }
            };

        return ratingData;
    }

    public void UpdateRating()
    {
        // Requests a fresh list; the widgets are rebuilt when OnGetRatingCallback fires.
        Parameter.GetRatingList();
    }

    private void OpenPeriodTab(Period newPeriod)
    {
        // Selecting the tab already shown does nothing, and the tab event is not raised.
        if (Parameter.CurrentPeriodTab == newPeriod) return;

        Parameter.CurrentPeriodTab = newPeriod;

        LabelRatingMain.text = Parameter.GetCurrentRatingPanelText();

        var currentRatingData = Parameter.GetCurrentRatingData();
        // With no cached data the old rows are cleared at once, and OnGetRatingCallback fills the
        // list later when the request answers.
        if (currentRatingData == null)
        {
            RemoveShowedWidgets();
            Parameter.GetRatingList();
        }
        else
        {
            RebuildShowedWidgets();
        }

        if (_tabIsTaped != null)
        _tabIsTaped();
    }
    public void OpenDayRatingTab()
    {
        OpenPeriodTab(Period.day);
    }

    public void OpenWeekRatingTab()
    {
        OpenPeriodTab(Period.week);
    }

    private void ActivateTab()
    {
        // Both buttons are reset first; the week button is marked for any period other than day.
        ButDayRating.normalSprite = ButWeekRating.normalSprite = "upfrbutton";
        var current = Parameter.CurrentPeriodTab == Period.day ? ButDayRating : ButWeekRating;
        current.normalSprite = "upfrbutton_p";
    }

    private void OnGetRatingCallback()
    {
        RebuildShowedWidgets();
    }

    private void OnAddedFriendCallback(Friend friend)
    {
        // Passes a friend change from a row widget back to the argument so its rating data records
        // the new state.
        Parameter.ChangeFriendStateInRating(friend.Id, friend.State);
    }
}
