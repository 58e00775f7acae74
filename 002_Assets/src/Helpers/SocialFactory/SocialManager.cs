/*
 * Keeps one lazily created SocialManager that builds platform factories from a SocialIndex, stores
 * them, finds them by index and sends one text post to all of them.
 */
using System.Collections.Generic;

public class SocialManager
{
	private static SocialManager gsSharedInstance;
	private List<ISocialFactory> mSocialList = new List<ISocialFactory>();

	/// 
	/// Returns unique class SocialManager's instance cause its static class.
	/// 
	public static SocialManager sharedInstance
	{
		get
		{
			if (gsSharedInstance == null)
				gsSharedInstance = new SocialManager();
			return gsSharedInstance;
		}
	}
	
	/// 
	/// Initializes social factory by enum index.
	/// 
	/// the index of the platform.
	public bool InitSocialByIndex(SocialIndex socialIndex)
	{
		// Stays null for any index other than S_Facebook or VKontakte, so the method adds nothing
		// and returns false. Each successful call appends a new factory, even for an index already
		// registered.
		ISocialFactory socialFactory = null;

		switch(socialIndex)
		{
			case SocialIndex.S_Facebook:
			{
				socialFactory = new Facebook.SocialFacebook();
				mSocialList.Add(socialFactory);
				break;
			}
			case SocialIndex.VKontakte:
			{
				socialFactory = new SocialVK();
				mSocialList.Add(socialFactory);
				break;
			}
		}
		
		return (socialFactory != null);
	}

	public ISocialFactory GetSocialByIndex(SocialIndex socialIndex)
	{
		// Returns the first registered factory whose index matches, or null when none does.
		return mSocialList.Find((ISocialFactory c) => c.SocialIndex == socialIndex);
	}

	public void postAllToWall(string text)
	{
		foreach (ISocialFactory socialFactory in mSocialList)
		{
			socialFactory.PostTextToWall(text);
		}
	}
}
