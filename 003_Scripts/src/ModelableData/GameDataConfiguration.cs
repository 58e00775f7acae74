/*
 * Describes one game by id and name, filled either from JSON or through the two-argument
 * constructor.
 */
namespace com.VelteRel.Configuration.Data
{
	using Pathfinding.Serialization.JsonFx;

	public class GameDataConfiguration : IData
	{
		public GameDataConfiguration()
		{
		}

		public GameDataConfiguration(string gameId, string gameName)
		{
			GameId = gameId;
			GameName = gameName;
		}

		[JsonName (Name = "gameId")]
		public string GameId { get; internal set; }

		[JsonName (Name = "gameName")]
		public string GameName { get; internal set; }
	}
}
