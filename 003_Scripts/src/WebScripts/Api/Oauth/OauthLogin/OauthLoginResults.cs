/*
 * Result of OAuth login: the identity string, whether a nickname is still required, the server's
 * current time as text, and the uid.
 */
namespace com.VelteRel.Account.Web.Oauth.OauthLogin
{
    using Pathfinding.Serialization.JsonFx;

    using VelteRel.Web;

    class OauthLoginResults : IDataSource
    {
        [JsonName(Name = "identity")]
        public string Identity;

        [JsonName(Name = "required_nickname")]
        public bool IsRequiredNickname;

        [JsonName(Name = "currentTime")]
        public string CurrentTime;

        [JsonName(Name = "uid")]
        public string Uid;
    }
}
