/*
 * Builds purchase web requests (catalogue, orders, purchase start, validation, enrollment,
 * cancellation) and sends them through the base class's SendRequest. Each request goes with a
 * completion lambda that routes to a matching private handler. Every request carries
 * DAOBase.IDENTITY and the platform string, which PurchaseModel sets through Platform. On success
 * each handler passes the response payload to Read; the validate, cancel and enroll handlers set
 * the database's CurrentTransaction only while Read runs. Handlers then report ok, an error string
 * and the data to the caller's callback, forwarding any PurchaseCallback untouched.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.IAP.Data;
using com.VelteRel.IAP.DataSourceReaders;
using com.VelteRel.IAP.Web;
using com.VelteRel.IAP.Web.InitPurchase;
using com.VelteRel.Web;
using NLog;

namespace com.VelteRel.IAP
{
	public class PurchaseDAO : DAOBase, IPurchaseDAO
	{
		private readonly Logger _logger = LogManager.GetLogger("PurchaseDAO");

		/// <summary>
		/// Platform string copied into every request; it is "a" until PurchaseModel's constructor
		/// overwrites it through Platform.
		/// </summary>
		private string _platform = "a";

		/// <summary>
		/// Gives the base class a new TransactionsDatabase and TransactionDsr, so each PurchaseDAO
		/// instance gets its own transaction store, exposed as TransactiosDatabase.
		/// </summary>
		public PurchaseDAO(IWebController webController) : base(new TransactionsDatabase(), webController, new TransactionDsr()) { }

		internal string Platform
		{
			get { return _platform; }
			set { _platform = value; }
		}

		/// <summary>
		/// Casts the base Data back to the TransactionsDatabase passed in by the constructor;
		/// PurchaseModel reads it once and keeps the reference.
		/// </summary>
		public TransactionsDatabase TransactiosDatabase {
			get { return (TransactionsDatabase) Data; }
		}

		/// <summary>
		/// A null product sends nothing, and the callback never runs.
		/// </summary>
		public void InitPurchase(IIapProduct product, PurchaseDaoAsyncCallback<IIapTransaction> callback, PurchaseCallback purchaseCallback = null)
		{
			if (product != null)
			{
				// The product price is converted to double and then narrowed to float for the
				// request's finance info.
				var request = new InitPurchaseRequest
				{
					Parameters = new InitPurchaseRequestParams
					{
						Identity = DAOBase.IDENTITY,
						PlatformType = _platform,
						ProdID = product.ProductId,
						Attrs = new InitPurchaseRequestParams.Attributes {
							Finance = new InitPurchaseRequestParams.Attributes.FinanceInfo {
								Price = (float) Convert.ToDouble(product.Price),
								Currency = product.CurrencyCode
							}}
					}
				};

				// The lambda captures the request, the product and both callbacks, so the handler
				// can read request.Response once SendRequest completes and still reach the
				// product.
				SendRequest(request, () => { OnCompletedInitPurchaseHandler(request, product, callback, purchaseCallback); });
			}
		}

		/// <summary>
		/// Asks the server to cancel by transaction ID with a free-text reason; a null transaction
		/// sends nothing.
		/// </summary>
		public void CancelPurchase(string reason, IIapTransaction transaction, PurchaseDaoAsyncCallback<IIapTransaction> callback = null, PurchaseCallback purchaseCallback = null)
		{
			if (transaction != null)
			{
				var request = new Web.CancelPurchase.CancelPurchaseRequest
				{
					Parameters = new Web.CancelPurchase.CancelPurchaseRequestParams()
					{
						Identity = DAOBase.IDENTITY,
						PlatformType = _platform,
						ID = transaction.ID,
						Reason = reason
					}
				};

				SendRequest(request, () => { OnCompletedCancel(request, transaction, callback, purchaseCallback); });
			}
		}

		public void LoadProductData(PurchaseDaoAsyncCallback<List<Web.GetCatalogue.IAPItemData>> callback)
		{
			var request = new Web.GetCatalogue.GetCatalogueRequest
			{
				Parameters = new PurchaseRequestParams
				{
					Identity = DAOBase.IDENTITY,
					PlatformType = _platform
				}
			};

			SendRequest(request, () => { OnCompletedQueryProductDataHandler(request, callback); });
		}

		public void LoadOrders(PurchaseDaoAsyncCallback<List<IIapTransaction>> callback)
		{
			var request = new Web.GetOrders.GetOrdersRequest
			{
				Parameters = new PurchaseRequestParams
				{
					Identity = DAOBase.IDENTITY,
					PlatformType = _platform
				}
			};

			SendRequest(request, () => { OnCompletedLoadOrders(request, callback); });
		}

		/// <summary>
		/// Sends the transaction's ID and Receipt for checking on the server; a null transaction
		/// sends nothing and no callback runs.
		/// </summary>
		public void Validate(IIapTransaction transaction, PurchaseDaoAsyncCallback<IIapTransaction> callback, PurchaseCallback purchaseCallback = null)
		{
			if (transaction != null)
			{
				var request = new Web.ValidatePurchase.ValidatePurchaseRequest
				{
					Parameters = new Web.ValidatePurchase.ValidatePurchaseRequestParams
					{
						Identity = DAOBase.IDENTITY,
						PlatformType = _platform,
						ID = transaction.ID,
						Attrs = new Web.ValidatePurchase.ValidatePurchaseRequestParams.Attributes
						{
							Receipt = transaction.Receipt
						}

					}
				};

				SendRequest(request, () => { OnCompletedValidate(request, transaction, callback, purchaseCallback); });
			}
		}

		/// <summary>
		/// Sends the transaction's ID and OriginalJson; PurchaseModel calls this from
		/// ConsumeProduct.
		/// </summary>
		public void Enroll(IIapTransaction transaction, PurchaseDaoAsyncCallback<IIapTransaction> callback = null, PurchaseCallback purchaseCallback = null)
		{
			if (transaction != null)
			{
				var request = new Web.Enroll.EnrollRequest
				{
					Parameters = new Web.Enroll.EnrollRequestParams
					{
						Identity = DAOBase.IDENTITY,
						PlatformType = _platform,
						ID = transaction.ID,
						OriginalJson = transaction.OriginalJson
					}
				};

				SendRequest(request, () => { OnCompletedEnroll(request, transaction, callback, purchaseCallback); });
			}
		}

		private void OnCompletedQueryProductDataHandler(PurchaseRequest request, PurchaseDaoAsyncCallback<List<Web.GetCatalogue.IAPItemData>> callback)
		{
			var response = (Web.GetCatalogue.GetCatalogueResponse) request.Response;

			// Read runs only on success, while the callback below is gated separately on the shape
			// of the result.
			if (request.Response.Ok)
			{
				Read(response.Result);
			}

			// If the response has no result or no product list, the callback is not called at all,
			// whatever Ok says, so PurchaseModel.LoadIapCatalog never runs.
			if (response.Result != null && response.Result.ListProds != null && callback != null)
			{
				callback(request.Response.Ok, request.Response.Error.Name, response.Result.ListProds);
			}
		}

		private void OnCompletedInitPurchaseHandler(PurchaseRequest request, IIapProduct product, PurchaseDaoAsyncCallback<IIapTransaction> callback, PurchaseCallback purchaseCallback = null)
		{
			var response = (InitPurchaseResponse) request.Response;

			if (request.Response.Ok)
			{
				Read(response.Transaction);
			}

			// Looks the transaction up by the response's ID; only a TransactionData gets the
			// product stamped on, otherwise the callback receives null.
			var transaction = TransactiosDatabase.Get(response.Transaction.ID) as TransactionData;

			if (transaction != null)
			{
				transaction.ProductID = product.ProductId;
				transaction.Product = product;
			}

			if (callback != null)
			{
				// This handler reports Error.Message, while the others report Error.Name.
				callback(request.Response.Ok, request.Response.Error.Message, transaction, purchaseCallback);
			}
		}

		private void OnCompletedValidate(PurchaseRequest request, IIapTransaction transaction, PurchaseDaoAsyncCallback<IIapTransaction> callback, PurchaseCallback purchaseCallback = null)
		{
			var response = (Web.ValidatePurchase.ValidatePurchaseResponse) request.Response;

			// CurrentTransaction is set only for the span of Read and cleared before the callback,
			// so code run from the callback sees it as null.
			TransactiosDatabase.CurrentTransaction = transaction;

			if (request.Response.Ok)
			{
				Read(response.Transaction);
			}

			TransactiosDatabase.CurrentTransaction = null;

			if (callback != null)
			{
				// The callback receives the caller's own transaction object, not one built from
				// the response.
				callback(request.Response.Ok, request.Response.Error.Name, transaction, purchaseCallback);
			}
		}

		/// <summary>
		/// Follows the same pattern as OnCompletedValidate: expose the transaction during Read,
		/// clear it, then report.
		/// </summary>
		private void OnCompletedCancel(PurchaseRequest request, IIapTransaction transaction, PurchaseDaoAsyncCallback<IIapTransaction> callback, PurchaseCallback purchaseCallback = null)
		{
			var response = (Web.CancelPurchase.CancelPurchaseResponse) request.Response;

			TransactiosDatabase.CurrentTransaction = transaction;

			if (request.Response.Ok)
			{
				Read(response.Transaction);
			}

			TransactiosDatabase.CurrentTransaction = null;

			if (callback != null)
			{
				callback(request.Response.Ok, request.Response.Error.Name, transaction, purchaseCallback);
			}
		}

		/// <summary>
		/// Follows the same pattern as OnCompletedValidate, for enrollment.
		/// </summary>
		private void OnCompletedEnroll(PurchaseRequest request, IIapTransaction transaction, PurchaseDaoAsyncCallback<IIapTransaction> callback, PurchaseCallback purchaseCallback = null)
		{
			var response = (Web.Enroll.EnrollResponse) request.Response;

			TransactiosDatabase.CurrentTransaction = transaction;

			if (request.Response.Ok)
			{
				Read(response.Transaction);
			}

			TransactiosDatabase.CurrentTransaction = null;

			if (callback != null)
			{
				callback(request.Response.Ok, request.Response.Error.Name, transaction, purchaseCallback);
			}
		}

		/// <summary>
		/// Orders from a successful response go to Read; the callback runs on failure too, with ok
		/// false and the error name.
		/// </summary>
		private void OnCompletedLoadOrders(PurchaseRequest request, PurchaseDaoAsyncCallback<List<IIapTransaction>> callback)
		{
			var response = (Web.GetOrders.GetOrdersResponse) request.Response;

			List<IIapTransaction> transactions = new List<IIapTransaction>();

			if (request.Response.Ok)
			{
				Read(response.Result);
			}

			if (callback != null)
			{
				callback(request.Response.Ok, request.Response.Error.Name, transactions);
			}
		}
	}
}
