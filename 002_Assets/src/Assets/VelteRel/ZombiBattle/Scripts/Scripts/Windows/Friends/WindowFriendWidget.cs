/*
 * A friends-list row and its argument. ReadParameter shows the nickname and turns buttons on by
 * friendship state: approve and reject for waiting, cancel for pending, delete and invite for
 * approved. Any other state shows none of them. The button handlers call Game.Friends with the
 * friend's id, or open windows.
 */
using UnityEngine;
using com.VelteRel.Friends.Data;

/// <summary>
/// Строка списка друзей: ник и кнопки, которые допускает состояние дружбы.
/// </summary>
public class WindowFriendWidget : NGUIWindowWidget
{
    public UILabel NicknameLabel;
    public GameObject ApproveButton;
    public GameObject RejectButton;
    public GameObject CancelButton;
    public GameObject DeleteButton;
    public GameObject InviteButton;

    public new WindowFriendWidgetArg Parameter
    {
        get { return (WindowFriendWidgetArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
        NicknameLabel.text = Parameter.Friend.Nickname;
        ApproveButton.SetActive(Parameter.Friend.State == FriendState.waiting);
        RejectButton.SetActive(Parameter.Friend.State == FriendState.waiting);
        CancelButton.SetActive(Parameter.Friend.State == FriendState.pending);
        DeleteButton.SetActive(Parameter.Friend.State == FriendState.approved);
        InviteButton.SetActive(Parameter.Friend.State == FriendState.approved);
    }

    public void Approve()
    {
        Game.Friends.ApproveFriendship(Parameter.Friend.Id);
    }

    public void Reject()
    {
        Game.Friends.RejectFriendship(Parameter.Friend.Id);
        // Reject removes the row at once; approve and cancel leave it in place until the friends
        // window rebuilds its rows.
        Destroy(gameObject);
    }

    public void Cancel()
    {
        Game.Friends.CancelFriendship(Parameter.Friend.Id);
    }

    public void Delete()
    {
        // The row is destroyed only if the confirmation window runs the callback it is given.
        WindowsManager.ShowWindow<WindowDeleteFriend>(new WindowDeleteFriendArg(Parameter.Friend, () => Destroy(gameObject)));
    }

    public void Invite()
    {
        // The friends window is hidden before the invite window opens, and the main screen is
        // handed on to it.
        WindowsManager.HideWindow<WindowFriends>();
        WindowsManager.ShowWindow<WindowMatchingFriendOut>(new WindowMatchingFriendOutArg(Parameter.Friend.Id, Parameter.MainScreen));
    }
}

public class WindowFriendWidgetArg : IParameter
{
    public readonly Friend Friend;
    public readonly MainScreen MainScreen;

    public WindowFriendWidgetArg(Friend friend, MainScreen mainScreen)
    {
        Friend = friend;
        MainScreen = mainScreen;
    }
}
