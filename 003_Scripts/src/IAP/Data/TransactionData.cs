/*
 * Describes one purchase transaction as a JSON-mapped object; each JsonName attribute ties a
 * property to the short key used in the serialized data, such as "quant" for ProductQuant.
 */
using Pathfinding.Serialization.JsonFx;

namespace ElvaNia.Billing.Data
{
	public class TransactionDS
	{
		public TransactionDS () { }

		[JsonName(Name = "id")]
		public string ID { get; internal set; }

		[JsonName(Name = "prod")]
		public string ProductID { get; internal set; }

		[JsonName(Name = "name")]
		public string ProductName { get; internal set; }

		[JsonName(Name = "quant")]
		public int ProductQuant { get; internal set; }

		[JsonName(Name = "state")]
		public int State { get; internal set; }

		[JsonName(Name = "attrs")]
		public object Attrs { get; internal set; }

		/// <summary>
		/// Both timestamps are held as plain int values rather than DateTime.
		/// </summary>
		[JsonName(Name = "с")]
		public int TimeOfBegin { get; internal set; }

		[JsonName(Name = "u")]
		public int TimeOfLastState { get; internal set; }
	}
}
