/*
 * Copies the results of an email/password authorization into AccountData and into the static
 * DAOBase.IDENTITY, which is process-wide. It writes only when data is an AccountData and source
 * is an AuthorizationResults; any other pair, including null, changes nothing. The child reader
 * goes to the base along with the accepted source type.
 */
namespace com.VelteRel.Account.DataSourceReaders
{
using com.VelteRel.Account.Data;
using JetBrains.Annotations;

using Web.Authorization;

/// <summary>
/// Authorization data source reader.
/// </summary>
public class AuthorizationDsr : DataSourceReaderWrapper
{

    public AuthorizationDsr([NotNull] IDataSourceReader childReader)
        : base(childReader, typeof(AuthorizationResults))
    {
    }

    protected override void ReadCore<T>([NotNull] IData data,
                                        [NotNull] T source,
                                        DataSourceReaderCallback callback = null)
    {
        var accountData = data as AccountData;

        var results = source as AuthorizationResults;

        if (results != null && accountData != null)
        {
          // Because this field is static, GetAccountDsr later copies it into AccountData.Identity;
          // this read must come first for that field to be meaningful.
          DAOBase.IDENTITY = results.Identity;
          accountData.IsRequiredNickname = results.IsRequiredNickname;
          accountData.CurrentTime = results.CurrentTime;
          // Always marks the login as email.
          accountData.LoggedInWith = SocialPlatformType.email;
          accountData.Uid = results.Uid;
        }
    }
}
}
