/*
 * Request parameters serialized to JSON under the JsonName keys; weaponGroupId, betId and arenaHp
 * default to 0 and Identity to null.
 */
using com.VelteRel.Web;
using Pathfinding.Serialization.JsonFx;

class CreateNewArenaRequestParams : RequestParamsBase
{
	[JsonName(Name = "weaponGroupId")]
	public int weaponGroupId = 0;

	[JsonName(Name = "betId")]
	public int betId = 0;

	[JsonName(Name = "arenaHp")]
	public int arenaHp = 0;
	
	[JsonName(Name = "identity")]
	public string Identity;
}
