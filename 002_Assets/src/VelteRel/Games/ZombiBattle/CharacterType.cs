/*
 * The zombie characters with None first; BattleScenes builds one prefab per value, None included,
 * named after it.
 */
namespace com.VelteRel.Games.ZombiBattle
{
    public enum CharacterType
    {
        None,
        ZombieBoyTall,
        ZombieBoyFat,
        ZombieGirlTall,
        ZombieGirlFat,
        ZombieClown,
        ZombieMummy,
        ZombieFaraon,
        ZombieFrankystain,
        ZombieNewClown,
        ZombieDoctor,
        Scarecrow
    }
}
