/*
 * Starts an outgoing match invitation to a friend as soon as it is constructed. It hides the main
 * menu, switches the game to multiplayer, installs a debugger, subscribes for the invitation code
 * and sends the invite. The code arrives later through OnGotInvitationCodeHandler, which stores
 * it. Decline cancels with whatever code is stored, which is still null if no code has arrived
 * yet.
 */
using System;
using com.VelteRel;
using com.VelteRel.Friends.Data;
using com.VelteRel.Debug;
using com.VelteRel.Matching;

public class WindowMatchingFriendOutArg : IWindowMatchingFriendOutArg
{
    private readonly MainScreen _mainScreen;
    private readonly string _friendId;
    private string _code;

    public WindowMatchingFriendOutArg(string friendId, MainScreen mainScreen)
    {
        _mainScreen = mainScreen;
        _mainScreen.ShowMenu(false);

        ZBGameController.Mode = GameMode.Multiplayer;
        DebugManager.SetDebuger(new UDebuger());

        _friendId = friendId;

        // Subscribe before sending the invite so that a code raised during the InviteFriend call
        // is still caught.
        Game.Matching.OnGotInvitationCode += OnGotInvitationCodeHandler;

        Game.Matching.InviteFriend(friendId, "666", Game.Configurations.Data.Bets.Get("1"), 2, 20);
    }

    private void OnGotInvitationCodeHandler(string code)
    {
        // One-shot handler: after the first code it stops listening, so later invitations do not
        // overwrite this one.
        Game.Matching.OnGotInvitationCode -= OnGotInvitationCodeHandler;
        _code = code;
    }

    public string FriendId
    {
        get { return _friendId; }
    }

    public void Decline()
    {
        // Unsubscribe here too in case no code arrived; in C#, removing a handler that is not
        // attached does nothing.
        Game.Matching.OnGotInvitationCode -= OnGotInvitationCodeHandler;
        Game.Matching.Decline(_code, "666", Game.Configurations.Data.Bets.Get("1"));
    }

    public Action Hide { get; set; }
}
