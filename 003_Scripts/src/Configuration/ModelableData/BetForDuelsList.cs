/*
 * Keeps duel bet definitions in a list filled once from the constructor's array, and answers
 * lookups on it by currency, by custom bet per currency, by active flag or by id.
 */
using System.Collections.Generic;
using System.Linq;

namespace com.VelteRel.Configuration.Data
{
	public class BetForDuelsList : IData 
	{
		private List<BetForDuels> _betForDuels;

		public BetForDuelsList(BetForDuels[] betForDuels)
		{
			_betForDuels = new List<BetForDuels>();
			_betForDuels.AddRange(betForDuels);
		}

		public BetForDuels[] Get(CurrencyType currencyType)
		{
			// Returns an empty array, not null, when no bet uses the currency.
			return _betForDuels.FindAll(c => c.CurrencyType == currencyType).ToArray();
		}

		public BetForDuels GetCustomBet(CurrencyType currencyType)
		{
			// List.Find gives the first match in insertion order, or the type's default when no
			// custom bet exists for the currency.
			return _betForDuels.Find(c => c.IsCustom && c.CurrencyType == currencyType);
		}

		public BetForDuels[] GetActiveBet(bool isActive)
		{
			return _betForDuels.FindAll(c => c.IsActive == isActive).ToArray();
		}

		public BetForDuels Get(string betId)
		{
			return _betForDuels.Find(c => c.Id == betId);
		}
	}
}
