/*
 * Arena-endpoint request with method "getList", answered by GetArenaListsResponse; its parameters
 * send a currency string and identity, both null unless set.
 */
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Arena
{
	using Web;

	class GetArenaListsRequest : RequestBase
	{
		public GetArenaListsRequest() : base("/api/v1/arena", typeof(GetArenaListsResponse))
		{
			Method = "getList";
		}
	}

	class GetArenaListsRequestParams : RequestParamsBase
	{
		[JsonName(Name = "currency")]
		public string currency;
		
		[JsonName(Name = "identity")]
		public string Identity;
	}
}
