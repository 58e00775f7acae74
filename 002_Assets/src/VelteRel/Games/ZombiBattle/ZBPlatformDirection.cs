/*
 * Left or right side for a platform.
 */
namespace com.VelteRel.Games.ZombiBattle
{
    public enum ZBPlatformDirection
    {
        Left,
        Right
    }
}
