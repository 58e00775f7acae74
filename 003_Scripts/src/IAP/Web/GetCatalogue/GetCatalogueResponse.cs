/*
 * Reply to getCatalogue; its "result" field holds the Prods product list.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Web;

namespace com.VelteRel.IAP.Web.GetCatalogue
{
	public class GetCatalogueResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public Prods Result;
	}
}
