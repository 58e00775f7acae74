/*
 * Asks its DAO to fetch bets, duel bet settings, the game list or the exchange rate, and raises
 * the matching event when that fetch succeeds. The DAO fills one shared ConfigurationsData, which
 * callers read through Data once the event has fired. Subscribers are kept in private delegate
 * fields behind explicit event accessors.
 */
using com.VelteRel.Configuration.Data;
using com.VelteRel.Web;

namespace com.VelteRel.Configuration
{
	using System;

	public class Configurations : ModelBase
	{
		private Action _onGotBets;
		private Action _onGotBetsForDuels;
		private Action _onGotGameList;
		private Action _onGotExchangeRate;

		public Configurations(IWebController webController) : base(new ConfigurationsDAO(webController))
		{
		}

		public event Action OnGotBets
		{
			add
			{
				_onGotBets += value;
			}

			remove
			{
				_onGotBets -= value;
			}
		}

		public event Action OnGotBetsForDuels
		{
			add
			{
				_onGotBetsForDuels += value;
			}

			remove
			{
				_onGotBetsForDuels -= value;
			}
		}

		public event Action OnGotGameList
		{
			add
			{
				_onGotGameList += value;
			}

			remove
			{
				_onGotGameList -= value;
			}
		}

		public event Action OnGotExchangeRate
		{
			add
			{
				_onGotExchangeRate += value;
			}

			remove
			{
				_onGotExchangeRate -= value;
			}
		}

		protected ConfigurationsDAO Dao
		{
			get
			{
				// Narrows the base DAO, which the constructor always creates as a
				// ConfigurationsDAO.
				return (ConfigurationsDAO)base.Dao;
			}
		}

		public ConfigurationsData Data
		{
			get
			{
				return (ConfigurationsData)Dao.Data;
			}
		}

		public void GetBetConfiguration()
		{
			// This callback runs only after a successful response; while any other configuration
			// request is pending, the DAO ignores this call and the event is not raised.
			Dao.SendGetBetConfigurationQuery(() => 
			{
				if (_onGotBets != null)
				{
					_onGotBets();
				}	
			});
		}

		public void GetDuelsSettingsConfiguration()
		{
			Dao.SendGetDuelsSettingsConfigurationQuery(() =>
			{
				if (_onGotBetsForDuels != null)
				{
					_onGotBetsForDuels();
				}
			});
		}

		public void GetGameList()
		{
			Dao.SendGetGameListQuery(() => 
			{
				if (_onGotGameList != null)
				{
					_onGotGameList();
				}
			});
		}

		public void GetExchangeRate()
		{
			Dao.SendGetExchangeRateQuery(() =>
			{
				if (_onGotExchangeRate != null)
				{
					_onGotExchangeRate();
				}
			});
		}
	}
}
