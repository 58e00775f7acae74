/*
 * Equip-change parameters. items has no initializer, so it stays null unless set, while identity
 * defaults to empty.
 */
namespace com.VelteRel.Account.Web.CustomizationShop
{
using Pathfinding.Serialization.JsonFx;

using com.VelteRel.Web;

internal class ChangeEquippedItemsRequestParams : RequestParamsBase
{

  [JsonName(Name = "items")]
    public string[] EquippedItems;

    [JsonName(Name = "identity")]
    public string Identity = string.Empty;
}
}
