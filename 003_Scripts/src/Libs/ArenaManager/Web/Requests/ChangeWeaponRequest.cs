/*
 * Shop request using method "changeWeapon" and expecting ChangeWeaponResponse; its parameters send
 * the weapon as a string, and identity, which defaults to empty rather than null.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Account.Web.CustomizationShop
{
    using com.VelteRel.Web;

    class ChangeWeaponRequest : ShopItemsRequest
    {
        public ChangeWeaponRequest() : base(typeof(ChangeWeaponResponse))
        {
            Method = "changeWeapon";
        }
    }

    class ChangeWeaponRequestParams : RequestParamsBase
    {
        [JsonName(Name = "weapon")]
        public string Weapon;

        [JsonName(Name = "identity")]
        public string Identity = string.Empty;
    }
}
