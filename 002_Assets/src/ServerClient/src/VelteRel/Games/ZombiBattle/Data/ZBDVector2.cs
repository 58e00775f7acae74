/*
 * Immutable 2D point that defaults to the origin; changing it means making a new one.
 */
namespace com.VelteRel.Games.ZombiBattle.Data {
	public class ZBDVector2 {
		private readonly float _x;
		private readonly float _y;

		public ZBDVector2(float x = 0, float y = 0) {
			_x = x;
			_y = y;
		}

		public float X { get { return _x; } }
		public float Y { get { return _y; } }
	}
}
