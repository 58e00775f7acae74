/*
 * EventArgs pairing the aiming Zombi with its angle and force, both fixed at construction.
 */
namespace com.VelteRel.Games.ZombiBattle.Model {
    using System;
    using Data;

    public class AimEventArg : EventArgs
    {
        public readonly Zombi Zombi;
        public readonly AimData AimData;

        public AimEventArg(Zombi zombi, AimData aimData)
        {
            Zombi = zombi;
            AimData = aimData;
        }
    }
}
