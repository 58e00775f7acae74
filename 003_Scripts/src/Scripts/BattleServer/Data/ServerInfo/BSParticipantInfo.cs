/*
 * Decorates server info with the two duel participants, each passed in as a JSON string argument,
 * and looks them up by id. The strings are parsed only on the first GetParticipant call, and the
 * list is kept for later calls. Participant and its nested data give the JSON shape: id, nickname,
 * game id, active items and weapon bags.
 */
namespace com.VelteRel.BattleServer.Data.ServerInfo
{
	using Account.Web.SinglePlay;
	using BattleServer.CommandLineArguments;
	using Debug;
	using Pathfinding.Serialization.JsonFx;
	using Serializer;
	using System.Collections.Generic;

	// Server info wrapper
	public class BSParticipantInfo : BSServerInfoWrapper
	{
		private List<Participant> _participants;
		private BSStringArgument _participantJson1;
		private BSStringArgument _participantJson2;

		public BSParticipantInfo(BSStringArgument participantJson1, BSStringArgument participantJson2, IBSServerInfoData child) : base(child)
		{
			_participantJson1 = participantJson1;
			_participantJson2 = participantJson2;
		}

		public Participant GetParticipant(string id)
		{
			// A non-null list means both participants were already added, so parsing happens once.
			if (_participants == null)
			{
				JsonFxSerializer serializer = new JsonFxSerializer();

				_participants = new List<Participant>();

				DebugManager.Log("_participantJson1 = " + _participantJson1.Value + " _participantJson2 = " + _participantJson2.Value);

				// This log line deserializes both strings a second time only to print them; those
				// parsed objects are not kept.
				DebugManager.Log("_participant1 = " + serializer.Deserialize(_participantJson1.Value, typeof(Participant)) + " _participant2 = " + serializer.Deserialize(_participantJson2.Value, typeof(Participant)));

				_participants.Add(serializer.Deserialize(_participantJson1.Value, typeof(Participant)) as Participant);
				_participants.Add(serializer.Deserialize(_participantJson2.Value, typeof(Participant)) as Participant);
			}

			// Returns the first participant whose ID equals id, or null when neither matches.
			return _participants.Find(delegate (Participant c)
			{
				return c.ID == id;
			});
		}
	}

	public class Participant
	{
		[JsonName(Name = "id")]
		public string ID;

		[JsonName(Name = "data")]
		public ParticipantData Data;

		public class ParticipantData
		{
			[JsonName(Name = "nickname")]
			public string Nickname;
			[JsonName(Name = "gameId")]
			public string GameId;
			[JsonName(Name = "activeItems")]
			public string[] ActiveItems;
			[JsonName(Name = "activeWeapons")]
			public WeaponBag[] weapon;
		}
	}
}
