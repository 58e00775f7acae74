/*
 * Identifies the app store platform, either AppStore or GooglePlay.
 */
namespace com.VelteRel.IAP.Web
{
	public enum PlatformType
	{
		AppStore,
		GooglePlay
	}
}
