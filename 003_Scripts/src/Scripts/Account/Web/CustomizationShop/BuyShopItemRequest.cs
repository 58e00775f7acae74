/*
 * Describes the shop purchase call: it uses the method name "buyItem" and parses the reply as a
 * BuyShopItemResponse.
 */
namespace com.VelteRel.Account.Web.CustomizationShop
{
using com.VelteRel.Web;
using com.VelteRel.Account.Web;
using Pathfinding.Serialization.JsonFx;

internal class BuyShopItemRequest : ShopItemsRequest
{

    public BuyShopItemRequest()
        : base(typeof(BuyShopItemResponse))
    {
        Method = "buyItem";
    }
}
}
