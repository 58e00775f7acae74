/*
 * A row in the rating list that fills its labels from its argument's rating data and reacts to
 * taps according to the friendship state with that user. ReadParameter copies the name, place and
 * win count into whichever labels are assigned. OnItemClicked shows a message for the approved,
 * waiting and pending states. For notfriend it asks for confirmation, and on yes it hooks
 * OnFriendAdded to the argument's callback and calls AddFriend. OnFriendAdded then unhooks itself
 * and reports success.
 */
using com.VelteRel.Dialogs;
using com.VelteRel.Friends.Data;

public class WindowRatingItemWidget : NGUIWindowWidget
{
    public UILabel LabNickname;
    public UILabel LabPlace;
    public UILabel LabWinCount;
    public UISprite SpriteStar;
    public UISprite SpriteAvatar;

    /// <summary>
    /// Typed view over the base parameter; the 'as' cast gives null if the base holds a different
    /// argument type.
    /// </summary>
    public new IWindowRatingItemWidgetArg Parameter
    {
        get { return base.Parameter as IWindowRatingItemWidgetArg; }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();

        // With no data, the labels keep whatever text they already had.
        if (Parameter.Data == null)
        {
            return;
        }

        // Unity objects test false when unassigned or destroyed, so a row prefab may omit any of
        // these labels.
        if (LabNickname)
        {
            LabNickname.text = Parameter.Data.UserName;
        }

        if (LabPlace)
        {
            LabPlace.text = Parameter.Data.Place.ToString();
        }

        if (LabWinCount)
        {
            LabWinCount.text = Parameter.Data.WinCount.ToString();
        }
    }

    void Start()
    {
    }
    void Update()
    {
    }

    public void OnItemClicked()
    {
        UnityEngine.Debug.Log("WindowRatingItemWidget OnItemClicked");

        var ratingElementData = Parameter.Data;

        // Any state other than these four shows nothing.
        if (ratingElementData.FriendState == FriendState.approved)
        {
            DialogManager.ShowDialog(new WindowMessageArg(string.Format(LocalizationManager.Text("WindowMessage.Label Message.Message.AddFreindAlready"), ratingElementData.UserName)));
        }
        else
        if (ratingElementData.FriendState == FriendState.waiting)
        {
            DialogManager.ShowDialog(new WindowMessageArg(string.Format(LocalizationManager.Text("WindowMessage.Label Message.Message.NewFriend"), ratingElementData.UserName)));
        }
        else
        if (ratingElementData.FriendState == FriendState.pending)
        {
            DialogManager.ShowDialog(new WindowMessageArg(string.Format(LocalizationManager.Text("WindowMessage.Label Message.Message.HaveFriend"), ratingElementData.UserName)));
        }
        else
        if (ratingElementData.FriendState == FriendState.notfriend)
        {
            DialogManager.ShowDialog(new WindowDialogArg(string.Format(LocalizationManager.Text("WindowDialog.MessageLabel.Message.AddFriend"), ratingElementData.UserName),
                LocalizationManager.Text("WindowDialog.b_yes"), LocalizationManager.Text("WindowDialog.b_no"), Dialog.other)
                {
                    ActionYes = delegate
                    {
                        // Removing before adding keeps at most one subscription, so repeated yes
                        // answers cannot show the success dialog twice.
                        Parameter.AddFriendCallback -= OnFriendAdded;
                        Parameter.AddFriendCallback += OnFriendAdded;
                        Parameter.AddFriend();
                    }
                });
        }
    }

    private void OnFriendAdded(Friend friend)
    {
        Parameter.AddFriendCallback -= OnFriendAdded;
        DialogManager.ShowDialog(new WindowMessageArg(string.Format(LocalizationManager.Text("WindowMessage.Label Message.Message.AddFriend"), Parameter.Data.UserName)));
    }
}
