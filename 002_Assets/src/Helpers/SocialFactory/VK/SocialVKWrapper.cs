using UnityEngine;

/// 
/// Instantiate the object through the AddComponent!!! 
/// 
public class SocialVKWrapper : MonoBehaviour
{		
	/// 
	/// Inits the wrapper.
	/// 
	/// App identifier.
	public static void Init(string appID)
	{		
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.VKPlugin.SocialVKPlugin.SocialVKWrapper");
		pluginClass.CallStatic("Init", appID);
	}
	
	/// 
	/// Gets the user data.
	/// 
	public static void GetUserData()
	{		
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.VKPlugin.SocialVKPlugin.SocialVKWrapper");
		pluginClass.CallStatic("GetUserData");
	}
	
	/// 
	/// Gets the friends.
	/// 
	public static void GetFriends()
	{		
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.VKPlugin.SocialVKPlugin.SocialVKWrapper");
		pluginClass.CallStatic("GetFriends");
	}
	
	/// 
	/// Login this instance.
	/// 
	public static void Login()
	{		
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.VKPlugin.SocialVKPlugin.SocialVKWrapper");
		pluginClass.CallStatic("Login");
	}
	
	/// 
	/// Logout this instance.
	/// 
	public static void Logout()
	{		
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.VKPlugin.SocialVKPlugin.SocialVKWrapper");
		pluginClass.CallStatic("Logout");
	}
	
	/// 
	/// Posts the text to wall.
	/// 
	/// Text.
	public static void PostTextToWall(string text)
	{		
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.VKPlugin.SocialVKPlugin.SocialVKWrapper");
		pluginClass.CallStatic("PostTextToWall", text);
	}
	
	/// 
	/// Posts the picture named to wall.
	/// 
	/// Path to file.
	public static void PostPictureNamedToWall(string pathToFile)
	{		
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.VKPlugin.SocialVKPlugin.SocialVKWrapper");
		pluginClass.CallStatic("PostPictureNamedToWall", pathToFile);
	}
	
	/// 
	/// Posts the picture URL to wall.
	/// 
	/// Path to file.
	public static void PostPictureURLToWall(string urlToFile)
	{		
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.VKPlugin.SocialVKPlugin.SocialVKWrapper");
		pluginClass.CallStatic("PostPictureURLToWall", urlToFile);
	}
	
	/// 
	/// Posts the message to wall.
	/// 
	/// Text.
	/// Path to file.
	public static void PostMessageToWall(string text, string pathToFile)
	{		
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.VKPlugin.SocialVKPlugin.SocialVKWrapper");
		pluginClass.CallStatic("PostMessageToWall", text, pathToFile);
	}
	
	/// 
	/// Invites a Friend.
	/// 
	/// I.
	public static void InviteFriend(string ID)
	{		
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.VKPlugin.SocialVKPlugin.SocialVKWrapper");
		pluginClass.CallStatic("InviteFriend", ID);
	}
	
	public static void InviteFriends(string[] listID, int idCount)
	{
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.VKPlugin.SocialVKPlugin.SocialVKWrapper");
		Debug.Log("Not implemented for this platform");
	}

	public static void InviteAllFriends(string[] listID, int listLength)
	{
		AndroidJavaClass pluginClass = new AndroidJavaClass("com.VKPlugin.SocialVKPlugin.SocialVKWrapper");
		pluginClass.CallStatic("InviteAllFriends");
	}
}
