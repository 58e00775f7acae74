/*
 * Holds the bought item id and, as an IDataSource, can serve as a reader source.
 */
namespace com.VelteRel.Account.Web.CustomizationShop
{
using Pathfinding.Serialization.JsonFx;


internal class BuyShopItemResults : IDataSource
{

    [JsonName(Name = "itemId")]
    public string ShopItemId;
}
}
