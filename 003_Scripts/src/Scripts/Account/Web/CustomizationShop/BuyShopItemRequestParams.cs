/*
 * JSON parameters of a purchase. JsonFx writes each field under its JsonName key, and the
 * empty-string defaults mean an unset field is never null.
 */
namespace com.VelteRel.Account.Web.CustomizationShop
{
using Pathfinding.Serialization.JsonFx;

using com.VelteRel.Web;

internal class BuyShopItemRequestParams : RequestParamsBase
{

    [JsonName(Name = "identity")]
    public string Identity = string.Empty;

    [JsonName(Name = "itemId")]
    public string ShopItemId = string.Empty;

    [JsonName(Name = "purchaseType")]
    public string PurchaseType = string.Empty;
}
}
