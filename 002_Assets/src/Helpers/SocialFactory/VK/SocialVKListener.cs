/*
 * Relays string responses into the VK factory. Start keeps the object alive across scene loads and
 * caches the factory registered under SocialIndex.VKontakte. Each public method then passes its
 * response unchanged to the same-named method on that factory.
 */
using UnityEngine;

public class SocialVKListener : MonoBehaviour
{	
	private SocialVK mVKFactory;
	
	private void Start()
	{
		DontDestroyOnLoad(gameObject);
		
		// This lookup runs once, in Start, so
		// SocialManager.InitSocialByIndex(SocialIndex.VKontakte) must have run before it.
		// Otherwise the lookup yields null and every callback below throws a
		// NullReferenceException.
		mVKFactory = (SocialVK)SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.VKontakte);
	}
	
	public void LoginCallback(string response)
	{
		mVKFactory.LoginCallback(response);
	}
	
	public void ErrorCallback(string response)
	{
		mVKFactory.ErrorCallback(response);
	}
	
	public void GetUserDataCallback(string response)
	{
		mVKFactory.GetUserDataCallback(response);
	}
	
	public void GetFriendsCallback(string response)
	{
		mVKFactory.GetFriendsCallback(response);
	}
	
	public void PostTextToWallCallback(string response)
	{
		mVKFactory.PostTextToWallCallback(response);
	}
	
	public void PostPictureNamedToWallCallback(string response)
	{
		mVKFactory.PostPictureNamedToWallCallback(response);
	}
	
	public void PostPictureURLToWallCallback(string response)
	{
		mVKFactory.PostPictureURLToWallCallback(response);
	}
	
	public void PostMessageToWallCallback(string response)
	{
		mVKFactory.PostMessageToWallCallback(response);
	}
	
	public void InviteFriendCallback(string response)
	{
		mVKFactory.InviteFriendCallback(response);
	}
	
	public void InviteFriendsCallback(string response)
	{
		mVKFactory.InviteFriendsCallback(response);
	}

	public void InviteAllFriendsCallback(string response)
	{
		mVKFactory.InviteAllFriendsCallback(response);
	}
}
