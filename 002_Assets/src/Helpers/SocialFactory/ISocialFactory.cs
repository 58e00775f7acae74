/*
 * Models a social platform integration. SocialUser is a plain profile record, SocialError has no
 * members, and ISocialFactory is the abstract base that each platform subclass extends. The base
 * holds the logged-in user, a friend list and a platform index fixed at construction. Each action
 * is a void method, and the subclass reports its outcome through a matching event, such as Login
 * with OnLogin or OnLoginError.
 */
using System.Collections.Generic;

public class SocialUser
{
	public string ID;
	public string Name;
	public string Email;
	public bool Male;
	public int Age;
	public string Country;
	public string UrlToPicture;
}


public class SocialError
{
}

public abstract class ISocialFactory
{
	/// <summary>
	/// Stays null until a subclass assigns it; currentUser returns it as is.
	/// </summary>
	protected SocialUser mCurrentUser;
	protected List<SocialUser> mFriends = new List<SocialUser>();

	/// <summary>
	/// Returns the list object the factory itself holds, so a caller's changes to it are seen by
	/// the factory.
	/// </summary>
	public List<SocialUser> friends
	{
		get
		{
			return mFriends;
		}
	}

	public SocialUser currentUser
	{
		get
		{
			return mCurrentUser;
		}
	}

	public readonly SocialIndex SocialIndex;

	public SocialIndex index
	{
		get
		{
			return SocialIndex;
		}
	}
	
	protected ISocialFactory(SocialIndex socialIndex)
	{
		SocialIndex = socialIndex;
	}

	public abstract event System.Action<bool> OnInit;

	public abstract event System.Action<string, string> OnLogin;

	public abstract event System.Action<string> OnLoginError;
	
	public abstract event System.Action<SocialUser> OnGetUserData;

	public abstract event System.Action<List<SocialUser>> OnGetFriends;

	public abstract event System.Action<bool> OnPostTextToWall;

	public abstract event System.Action<bool> OnPostPictureNamedToWall;

	public abstract event System.Action<bool> OnPostMessageToWall;

	public abstract event System.Action<bool> OnInviteFriend;
	
	public abstract event System.Action<bool> OnPostPictureURLToWall;
	
	public abstract event System.Action<bool> OnInviteFriends;

	public abstract event System.Action<bool> OnInviteAllFriends;


	public abstract bool IsInit { get; }
	public abstract bool IsLoggedIn { get; }

	public abstract void Init();
	public abstract void GetUserData();
	public abstract void GetFriends();
	public abstract void Login();
	public abstract void Logout();
	public abstract void PostTextToWall(string text);
	public abstract void PostPictureNamedToWall(string pathToFile);
	public abstract void PostPictureURLToWall(string urlToFile);
	public abstract void PostMessageToWall(string text, string pathToFile);
	public abstract void InviteFriend(string ID);
	public abstract void InviteFriends(List<string> listID);
	public abstract void InviteAllFriends();
}
