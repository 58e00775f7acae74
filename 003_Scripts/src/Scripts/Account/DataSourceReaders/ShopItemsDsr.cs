/*
 * Replaces AccountData.ShopItems with the list from a GetShopItemsResult. As with the other
 * readers, a data or source of the wrong type, or a null one, leaves the account unchanged.
 */
namespace com.VelteRel.Account.DataSourceReaders
{
using JetBrains.Annotations;

using Web.GetAccount;
using Web.CustomizationShop;

using com.VelteRel.Account.Data;

internal class ShopItemsDsr : DataSourceReaderWrapper
{
    public ShopItemsDsr([NotNull] IDataSourceReader childReader)
        : base(childReader, typeof(GetShopItemsResult)) {}

    protected override void ReadCore<T>([NotNull] IData data,
                                        [NotNull] T source,
                                        DataSourceReaderCallback callback = null)
    {
        var accountData = data as AccountData;
        var results = source as GetShopItemsResult;
        if (results != null && accountData != null)
        {
            accountData.ShopItems = results.ShopItems;
        }
    }
}
}
