/*
 * Values are explicit, so Enrolled (8) sorts before Canceled (64), and no member is 0.
 */
namespace com.VelteRel
{
	public enum PurchaseTransactionState
	{
		Init = 1,
		Validated = 2,
		Canceled = 64,
		Enrolled = 8,
	}
}
