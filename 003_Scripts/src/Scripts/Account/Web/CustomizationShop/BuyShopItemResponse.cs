/*
 * Purchase reply whose "result" member deserializes into BuyShopItemResults.
 */
namespace com.VelteRel.Account.Web.CustomizationShop
{
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;


internal class BuyShopItemResponse : ResponseBase
{

    [JsonName(Name = "result")]
    public BuyShopItemResults Result;
}
}
