/*
 * Shop listing call: it uses the method "getShopItems" and parses the reply as a
 * GetShopItemsResponse.
 */
namespace com.VelteRel.Account.Web.CustomizationShop
{
using com.VelteRel.Web;
using com.VelteRel.Account.Web;


internal class GetShopItemsRequest : ShopItemsRequest
{

    public GetShopItemsRequest()
        : base(typeof(GetShopItemsResponse))
    {
        Method = "getShopItems";
    }
}
}
