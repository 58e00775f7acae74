/*
 * Reader for a list of orders. Given a TransactionsDatabase and a TransactiosResult, it adds one
 * TransactionData per entry in Orders, built from the entry's id, product id, product name and
 * quantity. If either the data or the source is of another type, nothing is added.
 */
using com.VelteRel.Web;
using com.VelteRel.IAP.Data;
using com.VelteRel.IAP.Web.GetOrders;
using com.VelteRel.IAP.Web.InitPurchase;

namespace com.VelteRel.IAP.DataSourceReaders
{
    public class LoadOrdersDsr : DataSourceReaderCore
    {
        public LoadOrdersDsr() : base(typeof(TransactiosResult))
        {
            
        }

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			var transactionsDatabase = data as TransactionsDatabase;
            var transactionsResult = source as TransactiosResult;
            
			if (transactionsDatabase != null && transactionsResult != null)
			{
                // Expects Orders to be set; a null array throws here.
                foreach (var transactionResult in transactionsResult.Orders)
                {
                    transactionsDatabase.Add(new TransactionData(transactionResult.ID, transactionResult.ProductID, transactionResult.ProductName, transactionResult.ProductQuant));
                }
            }
		}
    }
}
