/*
 * Keeps a list of bets and answers lookups by currency or by id.
 */
namespace com.VelteRel.Configuration.Data
{
	using System.Collections.Generic;
	using System.Linq;

	public class BetList : IData
	{
		private List<Bet> _bets;

		/// <summary>
		/// Copies the array's elements into a new list, so changing the array's slots later does
		/// not change the list.
		/// </summary>
		public BetList(Bet[] bets)
		{
			_bets = new List<Bet>();
			_bets.AddRange(bets);
		}

		public Bet[] Get(CurrencyType currencyType)
		{
			return _bets.FindAll(c => c.CurrencyType == currencyType).ToArray();
		}

		public Bet GetCustomBet(CurrencyType currencyType)
		{
			// Returns the first custom bet in that currency, or the default value when none
			// matches.
			return _bets.Find(c => c.IsCustom && c.CurrencyType == currencyType);
		}

		public Bet Get(string betId)
		{
			return _bets.Find(c => c.Id == betId);
		}
	}
}
