/*
 * Transaction buffer: Save takes no callback, while Remove and Load return their results through
 * callbacks, and NumberOfTransactions gives the count.
 */
using System.Collections.Generic;

namespace com.VelteRel.IAP.Data
{
	public interface IBufferingTransaction
	{
		void Save(IIapTransaction transaction);
		void Remove(IIapTransaction transaction, System.Action<IIapTransaction> callback);
		void Load(List<IIapTransaction> transactions, System.Action<List<IIapTransaction>> callback);
		int NumberOfTransactions { get; }
	}
}
