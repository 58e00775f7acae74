/*
 * Friends window. On Show it subscribes to six Game.Friends events, draws rows from cached data
 * and requests a fresh list; list and friend changes rebuild every row. A found player opens a
 * yes/no dialog whose yes creates a friendship, and a created one shows a message and joins the
 * data. Hide unsubscribes and restores the menu through its argument.
 */
using UnityEngine;
using com.VelteRel.Dialogs;
using com.VelteRel.Friends.Data;

/// <summary>
/// Окно друзей: список из Friends.Data (заявки, друзья, отправленные заявки) и поиск игрока.
/// </summary>
public class WindowFriends : NGUIWindow
{
    public UIInput SearchInput;
    public UIGrid FriendsGrid;
    public WindowFriendWidget FriendWidgetPref;

    public new WindowFriendsArg Parameter
    {
        get { return (WindowFriendsArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    public override void Show()
    {
        base.Show();
        Game.Friends.OnGotFriendshipList += CreateWidgets;
        Game.Friends.OnAddedFriend += OnFriendHandler;
        Game.Friends.OnChangedFriendState += OnFriendHandler;
        Game.Friends.OnCanceledFriendship += OnFriendHandler;
        Game.Friends.OnFoundFriend += OnFoundFriendHandler;
        Game.Friends.OnCreatedFriendship += OnCreatedFriendshipHandler;
        // Rows are drawn from the cached data first, so the window is not empty while the list
        // request is out; the answer redraws them.
        CreateWidgets();
        Game.Friends.GetFriendshipList();
    }

    public override void Hide()
    {
        // OnDestroy is called directly to reuse its unsubscribes; removing a handler that is not
        // attached does nothing, so a second run when Unity destroys the object changes nothing.
        OnDestroy();
        if (Parameter != null)
        {
            Parameter.Close();
        }
        base.Hide();
    }

    // The events are dropped when the window is hidden, or destroyed with its scene.
    private void OnDestroy()
    {
        Game.Friends.OnGotFriendshipList -= CreateWidgets;
        Game.Friends.OnAddedFriend -= OnFriendHandler;
        Game.Friends.OnChangedFriendState -= OnFriendHandler;
        Game.Friends.OnCanceledFriendship -= OnFriendHandler;
        Game.Friends.OnFoundFriend -= OnFoundFriendHandler;
        Game.Friends.OnCreatedFriendship -= OnCreatedFriendshipHandler;
    }

    public void Search()
    {
        Game.Friends.SearchForFriends(SearchInput.value);
    }

    private void OnFoundFriendHandler(Friend friend)
    {
        DialogManager.ShowDialog(new WindowDialogArg(string.Format(LocalizationManager.Text("WindowDialog.MessageLabel.Message.AddFriend"), friend.Nickname),
            LocalizationManager.Text("WindowDialog.b_yes"), LocalizationManager.Text("WindowDialog.b_no"), Dialog.other)
            {
                ActionYes = () => Game.Friends.CreateFriendship(friend.Id)
            });
    }

    private void OnCreatedFriendshipHandler(Friend friend)
    {
        DialogManager.ShowDialog(new WindowMessageArg(string.Format(LocalizationManager.Text("WindowMessage.Label Message.Message.AddFriend"), friend.Nickname)));
        Game.Friends.Data.Add(friend);
    }

    private void OnFriendHandler(Friend friend)
    {
        CreateWidgets();
    }

    private void CreateWidgets()
    {
        // Destroy is deferred to the end of the frame, so the old rows stay children during this
        // pass; repositionNow then asks the grid to lay out again.
        foreach (Transform row in FriendsGrid.transform)
        {
            Destroy(row.gameObject);
        }

        // Rows come in this order: waiting, then approved, then pending.
        foreach (var state in new[] { FriendState.waiting, FriendState.approved, FriendState.pending })
        {
            foreach (var friend in Game.Friends.Data.GetFriends(state))
            {
                NGUITools.AddChild(FriendsGrid.gameObject, FriendWidgetPref.gameObject).GetComponent<WindowFriendWidget>().Parameter = new WindowFriendWidgetArg(friend, Parameter.MainScreen);
            }
        }

        FriendsGrid.repositionNow = true;
    }
}
