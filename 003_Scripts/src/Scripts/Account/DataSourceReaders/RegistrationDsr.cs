/*
 * Stores a registration result: the identity goes to the static DAOBase.IDENTITY, and the server
 * time and an email login marker go into AccountData. Unlike the login readers, it leaves Uid and
 * IsRequiredNickname untouched, and it does nothing if either cast fails.
 */
namespace com.VelteRel.Account.DataSourceReaders
{
using com.VelteRel.Account.Data;
using JetBrains.Annotations;

using Web.Registration;

/// <summary>
/// Registration data source reader.
/// </summary>
public class RegistrationDsr : DataSourceReaderWrapper
{

    public RegistrationDsr([NotNull] IDataSourceReader childReader)
        : base(childReader, typeof(RegistrationResult)) {}

    protected override void ReadCore<T>([NotNull] IData data,
                                        [NotNull] T source,
                                        DataSourceReaderCallback callback = null)
    {
        var accountData = data as AccountData;
        var results = source as RegistrationResult;
        if (results != null && accountData != null)
        {
            DAOBase.IDENTITY = results.Identity;
            accountData.CurrentTime = results.CurrentTime;
            accountData.LoggedInWith = SocialPlatformType.email;
        }
    }
}
}
