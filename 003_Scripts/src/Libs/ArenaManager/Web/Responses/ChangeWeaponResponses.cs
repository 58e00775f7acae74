/*
 * Response whose result object, read as a data source, carries the weapon string under the key
 * weapon.
 */
using Pathfinding.Serialization.JsonFx;


namespace com.VelteRel.Account.Web.CustomizationShop
{
	using com.VelteRel.Web;
	
	class ChangeWeaponResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public ChangeWeaponResults Result;
	}

	class ChangeWeaponResults : IDataSource
	{
		[JsonName(Name = "weapon")]
		public string weapon;
	}
}
