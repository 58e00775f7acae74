using System;
using JsonFx.Json;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Bridges the VK wrapper to ISocialFactory. Requests go out through SocialVKWrapper, and results
/// come back later as JSON strings through the public ...Callback methods, which raise the matching
/// events.
/// </summary>
public class SocialVK : ISocialFactory
{
	public const string APP_ID = "YOUR_VK_APP_ID";

	private bool mIsInit;
	private bool mIsLogged;
	
	public SocialVK()
		: base(SocialIndex.VKontakte)
	{
		// The listener is created only when none is in the scene, so building several SocialVK
		// instances still leaves a single SocialVKListener.
		if (GameObject.FindObjectOfType<SocialVKListener>() == null)
		{
			GameObject gameObject = new GameObject("VKListener");
			gameObject.AddComponent<SocialVKListener>();
		}
	}
	
	public override event Action<bool> OnInit;
	public override event Action<string> OnLoginError;
	public override event Action<string, string> OnLogin;
	public override event Action<SocialUser> OnGetUserData;
	public override event Action<List<SocialUser>> OnGetFriends;
	public override event Action<bool> OnPostTextToWall;
	public override event Action<bool> OnPostPictureNamedToWall;
	public override event Action<bool> OnPostPictureURLToWall;
	public override event Action<bool> OnPostMessageToWall;
	public override event Action<bool> OnInviteFriend;
	public override event Action<bool> OnInviteFriends;
	public override event Action<bool> OnInviteAllFriends;
	
	public override bool IsInit 
	{
		get
		{ 
			return mIsInit; 
		}
	}
	

	
	public override bool IsLoggedIn
	{
		get
		{
			return mIsLogged;
		}
	}
	
	/// 
	/// Raises the login call back event.
	/// 
	/// On login call back.
	public void LoginCallback(string response)
	{
		Debug.Log("********************** LoginCallback " + response);		
		var reader = new JsonReader(response);	
		// The response must hold both "userID" and "access_token", because the dictionary indexer
		// throws if either key is missing. A null parse leaves the login state unchanged and
		// raises no event.
		Dictionary<string,string> LoginObject = reader.Deserialize<Dictionary<string,string>>();
		if(LoginObject != null)
		{			
			mCurrentUser = new SocialUser();
			mCurrentUser.ID = LoginObject["userID"];		
			mIsLogged = true;
		}
		
		if(LoginObject != null && OnLogin != null)
			OnLogin(mCurrentUser.ID,  LoginObject["access_token"]);
	}
	
	/// 
	/// Raises the error call back event.
	/// 
	/// On error call back.
	public void ErrorCallback(string response)
	{
		Debug.Log("********************** ErrorCallback " + response);
		if(OnLoginError != null)
			OnLoginError(response);
	}
	
	/// 
	/// Raises the get user data call back event.
	/// 
	/// On get user data call back.
	public void GetUserDataCallback(string response)
	{
		var reader = new JsonReader(response);
		Dictionary<string,string> result = reader.Deserialize<Dictionary<string,string>>();
		if(result != null)
		{
			if(mCurrentUser == null)
			{
				mCurrentUser = new SocialUser();
			}
			string value;
			// Missing or null fields become empty strings here, while in GetFriendsCallback they
			// stay null.
			mCurrentUser.Country = result.TryGetValue("country", out value) && value != null ? value : string.Empty;
			mCurrentUser.Name = result.TryGetValue("first_name", out value) && value != null ? value : string.Empty;
			mCurrentUser.ID = result.TryGetValue("id", out value) && value != null ? value : string.Empty;
			mCurrentUser.UrlToPicture = result.TryGetValue("photo_200", out value) && value != null ? value : string.Empty;
			// "2" is the only value read as male, and a missing key gives false.
			mCurrentUser.Male = result.TryGetValue("sex", out value) && value == "2";
			
			DateTime birthDate;
			
			if (DateTime.TryParse(result.TryGetValue("bdate", out value) && value != null ? value : string.Empty, out birthDate))
			{
				DateTime current = DateTime.Now;
				// Age counts calendar years only and ignores month and day. A missing or
				// unparseable date gives 0.
				mCurrentUser.Age =  current.Year - birthDate.Year;
			}
			else
			{
				mCurrentUser.Age = 0;
			}
		}

		// This is raised even when parsing fails, so subscribers may get the previous user or
		// null.
		if(OnGetUserData != null)
			OnGetUserData(mCurrentUser);
	}
	
	/// 
	/// Raises the get friends call back event.
	/// 
	/// On get friends call back.
	public void GetFriendsCallback(string response)
	{
		var reader = new JsonReader(response);
		Dictionary<string,string>[] result = reader.Deserialize<Dictionary<string,string>[]>();
		if(result != null)
		{
			// The friend list is replaced only on a successful parse. A null parse keeps the old
			// list but still raises OnGetFriends below.
			mFriends.Clear();
			foreach(Dictionary<string,string> friendData in result)
			{
				SocialUser friend = new SocialUser();

				// TryGetValue sets its out field to null on a missing key, so absent fields stay
				// null here.
				friendData.TryGetValue("country", out friend.Country);
				friendData.TryGetValue("first_name", out friend.Name);				
				friendData.TryGetValue("id", out friend.ID);
				friendData.TryGetValue("photo_200", out friend.UrlToPicture);

				var val = "2";
				// The "2" above is always overwritten. A missing key sets val to null, so Male is
				// false.
				friendData.TryGetValue("sex", out val);
				friend.Male = val == "2";
				DateTime birthDate;
				var bday = string.Empty;

				if (friendData.TryGetValue("bdate", out bday) && DateTime.TryParse(bday, out birthDate))
				{
					DateTime current = DateTime.Now;
					friend.Age =  current.Year - birthDate.Year;
				}
				else
				{
					friend.Age = 0;
				}
				mFriends.Add(friend);
			}
		}
		
		if(OnGetFriends != null)
			OnGetFriends(mFriends);
	}
	
	/// 
	/// Raises the post text to wall call back event.
	/// 
	/// On post text to wall call back.
	public void PostTextToWallCallback(string response)
	{
		// The response is not read here or in the other post and invite callbacks, so their events
		// always carry true.
		if(OnPostTextToWall != null)
			OnPostTextToWall(true);
	}
	
	/// 
	/// Raises the post picture named to wall call back event.
	/// 
	/// On post picture to wall call back.
	public void PostPictureNamedToWallCallback(string response)
	{
		if(OnPostPictureNamedToWall != null)
			OnPostPictureNamedToWall(true);
	}
	
	/// 
	/// Raises the post picture url to wall call back event.
	/// 
	/// On post picture url to wall call back.
	public void PostPictureURLToWallCallback(string response)
	{
		if(OnPostPictureURLToWall != null)
			OnPostPictureURLToWall(true);
	}
	
	/// 
	/// Raises the post message to wall call back event.
	/// 
	/// On post message to wall call back.
	public void PostMessageToWallCallback(string response)
	{
		if(OnPostMessageToWall != null)
			OnPostMessageToWall(true);
	}
	
	/// 
	/// Raises the invite friend call back event.
	/// 
	/// On invite friend call back.
	public void InviteFriendCallback(string response)
	{
		if(OnInviteFriend != null)
			OnInviteFriend(true);
	}
	
	/// 
	/// Raises the invite friends call back event.
	/// 
	/// On invite friend call back.
	public void InviteFriendsCallback(string response)
	{
		if(OnInviteFriends != null)
			OnInviteFriends(true);
	}

	/// 
	/// Raises the invite all friends call back event.
	/// 
	/// On invite friend call back.
	public void InviteAllFriendsCallback(string response)
	{
		if(OnInviteAllFriends != null)
			OnInviteAllFriends(true);
	}

	#region --------------- Social ---------------
	
	/// 
	/// Init this instance.
	/// 
	public override void Init()
	{
		SocialVKWrapper.Init(APP_ID);
	}
	
	/// 
	/// Gets the user data.
	/// 
	public override void GetUserData()
	{
		SocialVKWrapper.GetUserData();
	}
	
	/// 
	/// Gets the friends.
	/// 
	public override void GetFriends()
	{
		SocialVKWrapper.GetFriends();
	}
	
	/// 
	/// Login this instance.
	/// 
	public override void Login()
	{
		SocialVKWrapper.Login();
	}
	
	/// 
	/// Logout this instance.
	/// 
	public override void Logout()
	{
		SocialVKWrapper.Logout();
	}
	
	/// 
	/// Posts the text to wall.
	/// 
	/// Text.
	public override void PostTextToWall(string text)
	{
		SocialVKWrapper.PostTextToWall(text);		
	}
	
	/// 
	/// Posts the picture named to wall.
	/// 
	/// Path to file.
	public override void PostPictureNamedToWall(string pathToFile)
	{
		SocialVKWrapper.PostPictureNamedToWall(pathToFile);		
	}
	
	/// 
	/// Posts the picture url to wall.
	/// 
	/// Path to file.
	public override void PostPictureURLToWall(string urlToFile)
	{
		SocialVKWrapper.PostPictureURLToWall(urlToFile);		
	}
	
	/// 
	/// Posts the message to wall.
	/// 
	/// Text.
	/// Path to file.
	public override void PostMessageToWall(string text, string pathToFile)
	{
		SocialVKWrapper.PostMessageToWall(text, pathToFile);		
	}
	
	/// 
	/// Invites the friend.
	/// 
	/// I.
	public override void InviteFriend(string ID)
	{
		SocialVKWrapper.InviteFriend(ID);
	}
	
	/// 
	/// Invites the friends.
	/// 
	/// List I.
	public override void InviteFriends(List<string> listID)
	{
		// listID must not be null. Its count is passed alongside the array.
		SocialVKWrapper.InviteFriends(listID.ToArray(), listID.Count);
	}

	public override void InviteAllFriends()
	{
		// This uses the friends cached by the last GetFriendsCallback. Before that call, or with
		// no friends, it sends an empty array with count 0.
		List<string> friendIds = new List<string>();
		foreach (var profile in mFriends)
			friendIds.Add(profile.ID);
		SocialVKWrapper.InviteAllFriends(friendIds.ToArray(), friendIds.Count);
	}
	
	#endregion
}
