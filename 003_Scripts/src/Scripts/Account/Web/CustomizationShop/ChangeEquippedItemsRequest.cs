/*
 * Equip-change call: it uses the method "changeItem" and parses the reply as a
 * ChangeEquippedItemsResponse.
 */
namespace com.VelteRel.Account.Web.CustomizationShop
{
using com.VelteRel.Web;

internal class ChangeEquippedItemsRequest : ShopItemsRequest
{

    public ChangeEquippedItemsRequest()
        : base(typeof(ChangeEquippedItemsResponse))
    {
        Method = "changeItem";
    }
}
}
