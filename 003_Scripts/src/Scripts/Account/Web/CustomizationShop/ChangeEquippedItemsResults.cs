/*
 * Holds the item id array the server returns under "items", usable as an IDataSource.
 */
namespace com.VelteRel.Account.Web.CustomizationShop
{
using Pathfinding.Serialization.JsonFx;


internal class ChangeEquippedItemsResults : IDataSource
{
    [JsonName(Name = "items")]
    public string[] EquippedItems;
}
}
