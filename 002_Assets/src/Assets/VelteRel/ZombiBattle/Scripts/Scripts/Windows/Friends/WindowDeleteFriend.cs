/*
 * Confirmation window for removing a friend. The window forwards Delete and Cancel to an
 * IWindowDeleteFriendArg and then hides. WindowDeleteFriendArg removes the friendship through
 * Game.Friends and then runs an optional callback.
 */
using UnityEngine;
using com.VelteRel.Friends.Data;


public class WindowDeleteFriend : NGUIWindow {
    public IWindowDeleteFriendArg Parameter {
        get { return (IWindowDeleteFriendArg)base.Parameter; }
        set { base.Parameter = value; }
    }
	
	protected override void ReadParameter ()
	{
		base.ReadParameter ();
	}

    /// <summary>
    /// With no parameter the button only hides the window.
    /// </summary>
    public void Delete() {
		if(Parameter != null)
			Parameter.Delete();
        Hide();
    }

    public void Cancel() {
		if(Parameter != null)
        	Parameter.Cancel();
        Hide();
    }
}

public class WindowDeleteFriendArg : IWindowDeleteFriendArg {
    
	readonly Friend _friend;

    public delegate void RemoveCallback();
    readonly RemoveCallback _removeCallback;

    public WindowDeleteFriendArg(Friend friend, RemoveCallback removeCallback)
	{
        _friend = friend;
        _removeCallback = removeCallback;
	}

    /// <summary>
    /// The removal is requested by friend id before the callback runs. A null callback is skipped.
    /// </summary>
    public void Delete()
    {
		Game.Friends.RemoveFriendship(_friend.Id);
        if (_removeCallback != null)
            _removeCallback();
    }

    /// <summary>
    /// Cancel has no effect beyond the window closing.
    /// </summary>
    public void Cancel()
    {
    }

    public Friend Friend
    {
        get { return _friend; }
    }
}
