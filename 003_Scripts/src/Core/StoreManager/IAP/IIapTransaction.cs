/*
 * Purchase transaction record: store fields such as receipt, token and signature are settable,
 * while ID, ProductID, State and Product are read-only, and ToJson serializes it.
 */
namespace com.VelteRel.IAP.Data
{
	public interface IIapTransaction
	{
		string ID { get; }
		string IapID { get; set; }
		string Receipt { get; set; }
		string OrderId { get; set; }
		string PurchaseToken { get; set; }
		string Signature { get; set; }
		string OriginalJson { get; set; }
		string PackageName { get; set; }
		string ProductID{ get; }
		PurchaseTransactionState State { get; }
		IIapProduct Product { get; }
		string ToJson();
	}

}
