/*
 * Shows an invitation from a friend and routes Accept or Decline to its argument, closing itself
 * right after either. The argument later opens the bet window when the matching service confirms.
 */
using UnityEngine;
using com.VelteRel.Friends.Data;
using com.VelteRel.Configuration;
using com.VelteRel.Games.ZombiBattle;

public class WindowMatchingFriendIn : NGUIWindow
{
    public System.Collections.Generic.List<PlayerWidget> Players;

    public new IWindowMatchingFriendInArg Parameter
    {
        get { return (IWindowMatchingFriendInArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();

        if (Parameter != null)
        {
            Parameter.Hide = Hide;

            Debug.Log("Parameter.FriendId = " + Parameter.FriendId + " Friend =" + Game.Friends.Data.GetFriend(Parameter.FriendId));

			// The order is the reverse of the duel window: slot 0 holds the inviting friend, and
			// slot 1 holds the local player with the selected zombie type.
			Players[0].Parameter = new PlayerWidgetArg(Game.Friends.Data.GetFriend(Parameter.FriendId).Nickname, CharacterType.None, 0);
            Players[1].Parameter = new PlayerWidgetArg(Game.Account.Data.Nickname, ZombiesFactory.SelectedType, 0);


        }
    }

    public void Accept()
    {
        if (Parameter != null)
        {
            Parameter.Accept();
            // Runs right after the accept request is sent, before the matching service responds.
            // Opening the bet window happens later in the argument's handler.
            Hide();
        }
    }

    public void Decline()
    {
        if (Parameter != null)
        {
            Parameter.Decline();
            Hide();
        }
    }
}
