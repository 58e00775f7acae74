/*
 * Request to the ad_check endpoint with method "check"; its parameters extend the account
 * parameters with a platform code that defaults to empty.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Account.Web.Ads
{
	using com.VelteRel.Web;

	class AdsRequest : RequestBase
	{
		public AdsRequest() : base("/api/v1/ad_check", typeof(AdsResponse))
		{
			Method = "check";
		}
	}

	class AdsRequestParams : AccountRequestParams
	{
		[JsonName(Name = "platform")]
		public string PlatformCode = string.Empty;
	}
}
