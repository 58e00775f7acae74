/*
 * Reader for one purchase result. It adds a transaction to the TransactionsDatabase, built from
 * the result's id, product id, product name and quantity, only when the database has no current
 * transaction of type TransactionData.
 */
using com.VelteRel.Web;
using com.VelteRel.IAP.Web.InitPurchase;
using com.VelteRel.IAP.Data;

namespace com.VelteRel.IAP.DataSourceReaders
{
    public class TransactionDsr : DataSourceReaderCore
    {
        public TransactionDsr() : base(typeof(TransactionResult))
        {
            
        }

		protected override void ReadCore<T>(IData data, T source, DataSourceReaderCallback callback = null)
		{
			var transactionsDatabase = data as TransactionsDatabase;
            var transactionResult = source as TransactionResult;
            
			if (transactionsDatabase != null && transactionResult != null)
			{
                // The as cast yields null both when there is no current transaction and when it is
                // of another type, so both cases add a new entry. An existing TransactionData is
                // left as it is.
                var transaction = transactionsDatabase.CurrentTransaction as TransactionData;

                if (transaction == null)
                {
                    transaction = new TransactionData(transactionResult.ID, transactionResult.ProductID, transactionResult.ProductName, transactionResult.ProductQuant);
                    transactionsDatabase.Add(transaction);
                }
            }
		}
    }
}
