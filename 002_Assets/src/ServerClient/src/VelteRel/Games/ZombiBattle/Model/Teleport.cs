/*
 * Model of a teleport, identified only by its string Id.
 */
namespace com.VelteRel.Games.ZombiBattle.Model {
	public class Teleport  {
		public string Id;
	}
}
