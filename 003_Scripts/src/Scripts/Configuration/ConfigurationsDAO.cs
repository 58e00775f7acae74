/*
 * Sends the four configuration requests and reads their results into one ConfigurationsData
 * through a chain of data source readers built in the constructor. Only one request can be in
 * flight: the shared _request field is set when a request is sent and cleared in its completion
 * handler. Each handler reads the typed result and then calls the saved callback, but only on
 * success.
 */
namespace com.VelteRel.Configuration
{
	using Configuration.Data;
	using Configuration.DataSourceReaders;
	using Configuration.Web.GetBetConfiguration;
	using Configuration.Web.GetBetForDuelsConfiguration;
	using Configuration.Web.GetExchangeRate;
	using Configuration.Web.GetGameList;
	using com.VelteRel.Web;

	using System;

	public class ConfigurationsDAO : DAOBase
	{
		/// <summary>
		/// Non-null while a request is pending; every Send method checks it and returns without
		/// doing anything if it is set, so its callback is never called.
		/// </summary>
		private RequestBase _request = null;

		/// <summary>
		/// Callback for the pending request; only one is kept, matching the single _request.
		/// </summary>
		private Action _callback = null;

		/// <summary>
		/// Readers nest outward from BetConfigurationDsr; each wrapper gets the result type it
		/// handles and the reader it wraps.
		/// </summary>
		public ConfigurationsDAO(IWebController webController) : base(new ConfigurationsData(), webController,
			new ExchangeRateConfigurationDsr(
			new GameListConfigurationDsr(
			new DuelSettingsConfigurationDsr(
			new BetConfigurationDsr()))))
		{
		}

		public void SendGetBetConfigurationQuery(Action callback = null)
		{
			if (_request == null)
			{
				_request = new GetBetConfigurationRequest
				{
					Parameters = new Account.Web.AccountRequestParams
					{
						Identity = IDENTITY
					}
				};

				_callback = callback;

				SendRequest(_request, OnGetBetConfigurationCompletedHandler);
			}
		}

		public void SendGetDuelsSettingsConfigurationQuery(Action callback = null)
		{
			if (_request == null)
			{
				_request = new GetBetForDuelsConfigurationRequest
				{
					Parameters = new Account.Web.AccountRequestParams
					{
						Identity = IDENTITY
					}
				};

				_callback = callback;

				SendRequest(_request, OnGetDuelsSettingsConfigurationCompletedHandler);
			}
		}

		public void SendGetGameListQuery(Action callback = null)
		{
			if (_request == null)
			{
				_request = new GetGameListRequest
				{
					Parameters = new Account.Web.AccountRequestParams
					{
						Identity = IDENTITY
					}
				};

				_callback = callback;

				SendRequest(_request, OnGetGameListHandler);
			}
		}

		public void SendGetExchangeRateQuery(Action callback = null)
		{
			if (_request == null)
			{
				_request = new GetExchangeRateRequest
				{
					Parameters = new Account.Web.AccountRequestParams
					{
						Identity = IDENTITY
					}
				};

				_callback = callback;

				SendRequest(_request, OnGetExchangeRateHandler);
			}
		}

		private void OnGetBetConfigurationCompletedHandler()
		{
			if (_request.Response.Ok)
			{
				Read(((GetBetConfigurationResponse)_request.Response).Result);

				// Clearing _request before the callback runs lets the callback start another
				// request at once.
				_request = null;

				if (_callback != null)
				{
					_callback();
				}
			}
			else
			{
				// On failure the request slot is freed, but the callback is not called, so the
				// caller's event never fires.
				_request = null;
			}
		}

		private void OnGetDuelsSettingsConfigurationCompletedHandler()
		{
			if (_request.Response.Ok)
			{
				Read(((GetBetForDuelsConfigurationResponse)_request.Response).Result);

				_request = null;

				if (_callback != null)
				{
					_callback();
				}
			}
			else
			{
				_request = null;
			}
		}

		private void OnGetGameListHandler()
		{
			if (_request.Response.Ok)
			{
				Read(((GetGameListResponse)_request.Response).Result);

				_request = null;

				if (_callback != null)
				{
					_callback();
				}
			}
			else
			{
				_request = null;
			}
		}

		private void OnGetExchangeRateHandler()
		{
			if (_request.Response.Ok)
			{
				Read(((GetExchangeRateResponse)_request.Response).Result);

				_request = null;

				if (_callback != null)
				{
					_callback();
				}
			}
			else
			{
				_request = null;
			}
		}
	}
}
