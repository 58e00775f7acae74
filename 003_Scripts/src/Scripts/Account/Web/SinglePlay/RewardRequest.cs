/*
 * Request types for the single-play endpoint: RewardRequest fixes the path, SetRewardRequest sends
 * "notify" and expects GetRewardResponse, and RewardRequestParams carries identity, award and
 * weapon entries.
 */
using System;
using com.VelteRel.Web;
using JetBrains.Annotations;
using Pathfinding.Serialization.JsonFx;

namespace com.VelteRel.Account.Web.SinglePlay {
	internal class RewardRequest : RequestBase {
		public RewardRequest(Type typeResponse)
			: base("/api/v1/singleplay", typeResponse) {
		}
	}

	internal class SetRewardRequest : RewardRequest {
		public SetRewardRequest()
			: base(typeof(GetRewardResponse)) {
			Method = "notify";
		}
	}

	internal class RewardRequestParams : RequestParamsBase {
		[JsonName(Name = "identity")] public string Identity = string.Empty;
		[JsonName(Name = "award")] public int Award;
		/// <summary>
		/// Stays null unless set, while Identity starts as an empty string.
		/// </summary>
		[JsonName(Name = "weapons")] public WeaponBag[] Weapons;
	}
}
