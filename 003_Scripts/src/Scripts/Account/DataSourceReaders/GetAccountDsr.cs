/*
 * Fills AccountData from a get-account result: the id, nickname, currencies, and the owned and
 * active items and weapons. Unlike the other readers, it derives from DataSourceReaderCore and
 * takes no child reader. Identity does not come from the result; it is copied from the static
 * DAOBase.IDENTITY that the login and registration readers write.
 */
namespace com.VelteRel.Account.DataSourceReaders
{
using JetBrains.Annotations;

using Web.GetAccount;
using com.VelteRel.Account.Data;

/// <summary>
/// Get account data source reader.
/// </summary>
public class GetAccountDsr : DataSourceReaderCore
{

    public GetAccountDsr()
        : base(typeof(GetAccountResult))
    {
    }

    protected override void ReadCore<T>(IData data,
                                        T source,
                                        DataSourceReaderCallback callback = null)
    {
        var accountData = data as AccountData;

        var results = source as GetAccountResult;
        if (accountData != null && results != null)
        {
            // If no login or registration read has stored an identity yet, this copies whatever
            // value the static field currently holds.
            accountData.Identity = DAOBase.IDENTITY;
            accountData.Id = results.Id;
            accountData.Nickname = results.Nickname;
            accountData.Coins = results.Coins;
            accountData.Real = results.Real;
            accountData.Caps = results.Caps;
            accountData.UserOwnedItems = results.UserOwnedItems;
            accountData.ActiveItems = results.ActiveItems;
            accountData.Weapons = results.Weapons;
            accountData.ActiveWeapons = results.ActiveWeapons;
        }
    }
}
}
