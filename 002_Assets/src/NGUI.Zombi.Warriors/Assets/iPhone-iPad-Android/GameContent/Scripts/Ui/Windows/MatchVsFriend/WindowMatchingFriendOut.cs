/*
 * Shows an outgoing match request to a friend. The left slot shows the player's nickname and
 * selected character, and the right slot shows the friend's nickname. A 30-second auto-close timer
 * shows a localized busy message and calls the argument's Decline. ReadParameter gives the
 * argument this window's Hide so the request side can close it.
 */
using System.Collections.Generic;
using com.VelteRel.Dialogs;
using com.VelteRel.Friends.Data;
using com.VelteRel.Games.ZombiBattle;
using com.VelteRel.Games.ZombiBattle.Model;

public class WindowMatchingFriendOut : NGUIWindow
{
    public List<PlayerWidget> Players;
    public AutoCloseWindowByTimeOutWidgetWidget AutoCloseWindowByTimeOutWidgetWidget;

    public new IWindowMatchingFriendOutArg Parameter
    {
        get { return (IWindowMatchingFriendOutArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();

        if (Parameter != null)
        {
            Parameter.Hide = Hide;

            Players[0].Parameter = new PlayerWidgetArg(Game.Account.Data.Nickname, ZombiesFactory.SelectedType);
            Players[1].Parameter = new PlayerWidgetArg(Game.Friends.Data.GetFriend(Parameter.FriendId).Nickname, CharacterType.None);
            AutoCloseWindowByTimeOutWidgetWidget.Parameter = new AutoCloseWindowByTimeOutWidgetWidgetArg(30, LocalizationManager.Text("WindowMessage.Label Message.Message.FriendBusy"), FindObjectOfType<MainScreen>(), Parameter.Decline);
        }
    }

    /// <summary>
    /// Without an argument nothing happens. Otherwise it declines through the argument, hides the
    /// window, then restores the main menu.
    /// </summary>
    public void Decline()
    {
        if (Parameter != null)
        {
            Parameter.Decline();

            Hide();

            var mainScreen = FindObjectOfType<MainScreen>();
            mainScreen.ShowMenu(true);
        }
    }
}
