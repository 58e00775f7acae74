/*
 * A platform on one side of the map that recomputes its position whenever its level or the map's
 * size changes.
 */
using com.VelteRel.Games.ZombiBattle.Data;

namespace com.VelteRel.Games.ZombiBattle.Model {
    public class ZBMPlatform {
        public readonly ZBPlatformDirection Derection;
        private readonly ZBMMap _map;
        public float _level;
        private ZBDVector2 _position;

        public ZBMPlatform(ZBMMap map, ZBPlatformDirection direction) {
            _map = map;
            _map.OnChangedSize += OnChangedSizeHandler;
            Derection = direction;
        }

        private void OnChangedSizeHandler() {
            CalcPosition();
        }

        private void CalcPosition() {
            float px = ((Derection == ZBPlatformDirection.Left) ? -1 : 1) * _map.Size.X / 2;
            // x is the map's left or right edge, and y rises from the bottom edge by Level: on a
            // 10 by 6 map, level 0.4 puts the Left platform at (-5, -0.6).
            float py = -_map.Size.Y / 2 + _map.Size.Y * Level;

            _position = new ZBDVector2(px, py);
        }

        #region Getters and setters

        public ZBDVector2 Position { get { return _position; } }

        public float Level {
            get { return _level; }
            set {
                // Levels outside 0 to 1 are ignored and the old level is kept.
                if (value >= 0f && value <= 1f) {
                    _level = value;
                    CalcPosition();
                }
            }
        }
        #endregion
    }
}
