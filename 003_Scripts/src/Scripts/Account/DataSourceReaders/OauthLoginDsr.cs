/*
 * Handles OAuth login results the way AuthorizationDsr handles email logins. It stores the
 * identity in the static DAOBase.IDENTITY and copies the nickname requirement, server time and Uid
 * into AccountData. Nothing is written unless both casts succeed.
 */
namespace com.VelteRel.Account.DataSourceReaders
{
using JetBrains.Annotations;

using com.VelteRel.Account.Data;
using Web.Oauth.OauthLogin;

/// <summary>
/// Oauth login data source reader.
/// </summary>
public class OauthLoginDsr : DataSourceReaderWrapper
{

    public OauthLoginDsr([NotNull] IDataSourceReader childReader)
        : base(childReader, typeof(OauthLoginResults)) {}

    protected override void ReadCore<T>([NotNull] IData data,
                                        [NotNull] T source,
                                        DataSourceReaderCallback callback = null)
    {
        var accountData = data as AccountData;
        var results = source as OauthLoginResults;
        if (results != null && accountData != null)
        {
            DAOBase.IDENTITY = results.Identity;
            accountData.IsRequiredNickname = results.IsRequiredNickname;
            accountData.CurrentTime = results.CurrentTime;
            // Sets LoggedInWith to fb for every result this reader handles.
            accountData.LoggedInWith = SocialPlatformType.fb;
            accountData.Uid = results.Uid;
        }
    }
}
}
