/*
 * Request parameters holding only the identity string, serialized under the key identity.
 */
namespace com.VelteRel.Arena
{
	using Web;
	using Pathfinding.Serialization.JsonFx;

	class SimpleArenaParameters : RequestParamsBase
	{
		[JsonName(Name = "identity")]
		public string Identity;
	}
}
