/*
 * Holds one duel bet option read from JSON: its id, name, custom and active flags, amount and
 * currency.
 */
namespace com.VelteRel.Configuration.Data
{
	using Pathfinding.Serialization.JsonFx;

	public class BetForDuels : IData
	{
		[JsonName(Name = "betId")]
		public string Id;

		[JsonName (Name = "betName")]
		public string Name;

		[JsonName(Name = "betCustom")]
		public bool IsCustom;

		[JsonName( Name = "isActive")]
		public bool IsActive;

		[JsonName( Name = "betValue")]
		public int Value;

		[JsonName( Name = "betMoneyType")]
		public CurrencyType CurrencyType;
    }
}
