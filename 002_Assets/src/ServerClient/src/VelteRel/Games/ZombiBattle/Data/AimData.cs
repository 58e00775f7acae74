/*
 * Immutable angle and force pair; the constructor takes angle first, force second.
 */
namespace com.VelteRel.Games.ZombiBattle.Data
{
    public class AimData
    {
        public readonly float Angle;
        public readonly float Force;

        public AimData(float angle, float force)
        {
            Angle = angle;
            Force = force;
        }
    }
}
