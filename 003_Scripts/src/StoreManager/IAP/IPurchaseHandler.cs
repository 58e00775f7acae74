/*
 * Declares the purchase callback delegates and the store-facing IIap contract; IAPCallback carries
 * the same ok, error and transaction triple plus a PurchaseCallback to pass along.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.IAP.Data;

namespace com.VelteRel.IAP
{
	public delegate void IAPCallback(bool ok, string error, IIapTransaction transaction, PurchaseCallback callback);
	public delegate void PurchaseCallback(bool ok, string error, IIapTransaction transaction);
	/// <summary>
	/// The in modifier lets a callback written for a base type stand in for one over a derived
	/// result type.
	/// </summary>
	public delegate void PurchaseDaoAsyncCallback<in T>(bool ok, string error, T data, PurchaseCallback purchaseCallback = null);

	namespace Data
	{

		public interface IIap
		{
			event Action<List<IIapProduct>> ProductListReceivedEvent;
			void RequestProductData(List<Web.GetCatalogue.IAPItemData> productIdentifiers);
			void PurchaseConsumableProduct(IIapTransaction transaction, IAPCallback callback, PurchaseCallback purchaseCallback);
			void PurchaseNonconsumableProduct(IIapTransaction transaction, IAPCallback callback);
			void ConsumeProduct(string productId);
		}
	}
}
