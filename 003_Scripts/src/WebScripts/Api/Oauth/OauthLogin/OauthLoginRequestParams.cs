/*
 * Parameters for OAuth login: the token, the social platform, the id, conversion data passed as a
 * raw JSON string, and the uid, each under its JSON field name.
 */
namespace com.VelteRel.Account.Web.Oauth.OauthLogin
{
    using Pathfinding.Serialization.JsonFx;

    using VelteRel.Web;

    class OauthLoginRequestParams : RequestParamsBase
    {
        [JsonName(Name = "token")]
        public string Token;

        [JsonName(Name = "social_platform")]
        public string SocialPlatformType;

        [JsonName(Name = "id")]
        public string Id;

        [JsonName(Name = "appsFlyerJsonConversionData")]
        public string AppsFlyerJsonConversionData;

        [JsonName(Name = "uid")]
        public string Uid;
    }
}
