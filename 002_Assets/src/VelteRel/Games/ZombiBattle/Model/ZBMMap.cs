/*
 * Models the battle map: screen multipliers, size, allowed platform heights and two platforms,
 * left and right. A changed size raises OnChangedSize, which each platform subscribes to when it
 * is built, so platform positions follow the size; Generate gives each platform a random allowed
 * height.
 */
namespace com.VelteRel.Games.ZombiBattle.Model {
    using System;
    using System.Collections.Generic;
    
    using Data;

    public class ZBMMap {
        public readonly float MultScreenHorizontal;
        public readonly float MultScreenVertical;
        public List<float> PlatformLevels;
        private System.Action _onChangedSize = null;

        public event Action OnChangedSize {
			add { _onChangedSize += value; }
			remove { _onChangedSize -= value; }
		}

		public ZBMMap(float msh, float msv) {
            MultScreenHorizontal = msh;
            MultScreenVertical = msv;

            PlatformLevels = new List<float>() {  0.4f, 0.5f, 0.6f, 0.7f };

            _size = new ZBDVector2(0f, 0f);

            // Left sits at index 0 and Right at index 1, and GetPlatform casts the direction to
            // that index, so the enum's values must match those indexes.
            _platforms = new ZBMPlatform[] {
                new ZBMPlatform(this, ZBPlatformDirection.Left),
                new ZBMPlatform(this, ZBPlatformDirection.Right)
            };
        }

        public ZBDVector2 Size {
            get { return _size; }
            set {
                // Null or an equal size is ignored, so setting (0, 0) at the start raises nothing.
                if (value != null && (value.X != _size.X || value.Y != _size.Y)) {
                    _size = value;

                    if(_onChangedSize != null) _onChangedSize();
                }

            }
        }

        public ZBMPlatform GetPlatform(ZBPlatformDirection direction) {
            return _platforms[(int)direction];
        }

        public void Generate() {
            var random = new Random();
            _platforms[0].Level = PlatformLevels[random.Next(0, PlatformLevels.Count)];
            _platforms[1].Level = PlatformLevels[random.Next(0, PlatformLevels.Count)];
        }

        #region private properties
        private ZBDVector2 _size;
        private ZBMPlatform[] _platforms;
        #endregion
    }
}
