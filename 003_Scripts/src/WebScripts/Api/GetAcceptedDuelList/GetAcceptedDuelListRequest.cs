/*
 * Types for the accepted duel list call: the request that names the method, its page parameter,
 * the response, and the result holding the duel entries. GetAcceptedDuelListDsr reads that result
 * into a DuelList.
 */
namespace com.VelteRel.Duels.Web.GetAcceptedDuelList
{
	using Pathfinding.Serialization.JsonFx;

	using com.VelteRel.Web;

	class GetAcceptedDuelListRequest : DuelRequest
	{
		public GetAcceptedDuelListRequest() : base(typeof(GetAcceptedDuelListResponse))
		{
			Method = "getAcceptedDuelList";
		}
	}

	class GetAcceptedDuelListRequestParams : DuelRequestParams
	{
		public GetAcceptedDuelListRequestParams()
		{
		}

		[JsonName(Name = "page")]
		public int Page { get; set; }
	}

	class GetAcceptedDuelListResponse : ResponseBase
	{
		[JsonName(Name = "result")]
		public GetAcceptedDuelListResult Result;
	}

	class GetAcceptedDuelListResult : IDataSource
	{
		[JsonName(Name = "duels")] 
		public AcceptedDuelDataTmp[] Duels;
	}
}
