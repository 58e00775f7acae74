/*
 * One weapon entry for the reward request, written to JSON as weaponId and battleCount.
 */
using JetBrains.Annotations;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Account.Web.SinglePlay
{
	public class WeaponBag
	{
		[JsonName(Name = "weaponId")]
		public string weaponId = string.Empty;
		
		[JsonName(Name = "battleCount")]
		public int battleCount;
		
	}
}
