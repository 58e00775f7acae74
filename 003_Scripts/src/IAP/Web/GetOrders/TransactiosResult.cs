/*
 * Holds the order list from a getOrders reply, read from the "ords" key as TransactionResult
 * entries.
 */
using System.Collections.Generic;
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;
using com.VelteRel.IAP.Web.InitPurchase;

namespace com.VelteRel.IAP.Web.GetOrders
{
	public class TransactiosResult : IDataSource
	{
		[JsonName(Name = "ords")]
		public List<TransactionResult> Orders;
	}
}
