/*
 * Defines the JSON shapes for fetching shop items. The request parameters carry an identity. The
 * response wraps a result whose items array lists each item id with its silver and gold prices for
 * one day, seven days or forever. The request object fixes the items endpoint path, and the caller
 * picks the response type.
 */
namespace com.VelteRel.Account.Web.CustomizationShop
{
    using Pathfinding.Serialization.JsonFx;

    using VelteRel.Web;

    using System;

    class GetShopItemsRequestParams : RequestParamsBase
    {
        [JsonName(Name = "identity")]
        public string Identity = string.Empty;

    }

    class GetShopItemsResponse : ResponseBase
    {
        [JsonName(Name = "result")]
        public GetShopItemsResult Result;
    }

    class GetShopItemsResult : IDataSource
    {
        [JsonName(Name = "items")]
        public ShopItem[] ShopItems;
    }

    public class ShopItem
    {
        [JsonName(Name = "oneDaySilverPrice")]
        public int OneDaySilverPrice;
        [JsonName(Name = "sevenDaysSilverPrice")]
        public int SevenDaysSilverPrice;
        [JsonName(Name = "sevenDaysGoldPrice")]
        public int SevenDaysGoldPrice;
        [JsonName(Name = "foreverGoldPrice")]
        public int ForeverGoldPrice;
        [JsonName(Name = "itemId")]
        public string ItemId = string.Empty;
    }

    class ShopItemsRequest : RequestBase
    {
        /// <summary>
        /// The caller supplies the response type, normally the response class above, and the base
        /// class receives it with the fixed path.
        /// </summary>
        public ShopItemsRequest(Type typeResponse)
            : base("/api/v1/items", typeResponse)
        {

        }
    }
}
