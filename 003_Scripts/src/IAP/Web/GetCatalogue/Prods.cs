/*
 * Wraps the catalogue's product list, read from the "prods" JSON key.
 */
using System.Collections.Generic;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.IAP.Web.GetCatalogue
{
	public class Prods : IDataSource
	{
		[JsonName(Name = "prods")]
		public List<IAPItemData> ListProds;
	}
}
