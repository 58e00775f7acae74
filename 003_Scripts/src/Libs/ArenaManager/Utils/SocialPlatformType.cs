/*
 * Social platform kinds; fb is the default value zero.
 */
namespace com.VelteRel
{
	public enum SocialPlatformType
	{
		fb,
		vk,
		email
	}
}
