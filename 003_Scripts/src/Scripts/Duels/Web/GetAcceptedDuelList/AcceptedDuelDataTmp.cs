/*
 * Describes the JSON shape of one accepted-duel entry. The JsonName attributes map the server keys
 * onto fields, so duelId fills Id, userName fills Nickname and state is read into a DuelState.
 */
using Pathfinding.Serialization.JsonFx;
using com.VelteRel.Duels.Data;

namespace com.VelteRel.Duels.Web.GetAcceptedDuelList
{
	class AcceptedDuelDataTmp
	{
		[JsonNameAttribute(Name="duelId")]
		public string Id;
		
		[JsonNameAttribute(Name="userId")]
		public string UserId;

		[JsonNameAttribute(Name="betId")]
		public string BetId;
		
		[JsonNameAttribute(Name="userName")]
		public string Nickname;
		
		[JsonNameAttribute(Name="scheduledAt")]
		public string ScheduledAt;

		[JsonNameAttribute(Name="validTill")]
		public string ValidTill;

		[JsonNameAttribute(Name="state")]
		public DuelState State { get; set;}
	}
}
