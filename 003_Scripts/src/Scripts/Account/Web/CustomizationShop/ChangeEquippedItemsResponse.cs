/*
 * Equip-change reply whose "result" member deserializes into ChangeEquippedItemsResults.
 */
namespace com.VelteRel.Account.Web.CustomizationShop
{
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;


internal class ChangeEquippedItemsResponse : ResponseBase
{

    [JsonName(Name = "result")]
    public ChangeEquippedItemsResults Result;
}
}
