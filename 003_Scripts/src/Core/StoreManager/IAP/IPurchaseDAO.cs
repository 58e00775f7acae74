/*
 * Asynchronous purchase data-access contract: every method reports through a
 * PurchaseDaoAsyncCallback carrying an ok flag, error text and a result, and most accept an
 * optional PurchaseCallback that travels along with it.
 */
using System.Collections.Generic;
using com.VelteRel.IAP.Data;
using com.VelteRel.IAP.Web.GetCatalogue;

namespace com.VelteRel.IAP
{
    public interface IPurchaseDAO
    {
        void InitPurchase(IIapProduct product, PurchaseDaoAsyncCallback<IIapTransaction> callback,
            PurchaseCallback purchaseCallback = null);

        /// <summary>
        /// Both callbacks default to null, so callers may cancel without supplying either.
        /// </summary>
        void CancelPurchase(string reason, IIapTransaction transaction,
            PurchaseDaoAsyncCallback<IIapTransaction> callback = null, PurchaseCallback purchaseCallback = null);

        void LoadProductData(PurchaseDaoAsyncCallback<List<IAPItemData>> callback);

        void LoadOrders(PurchaseDaoAsyncCallback<List<IIapTransaction>> callback);

        void Validate(IIapTransaction transaction, PurchaseDaoAsyncCallback<IIapTransaction> callback, PurchaseCallback purchaseCallback = null);

        void Enroll(IIapTransaction transaction, PurchaseDaoAsyncCallback<IIapTransaction> callback = null, PurchaseCallback purchaseCallback = null);

        TransactionsDatabase TransactiosDatabase
        {
            get;
        }
    }
}
