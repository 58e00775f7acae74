/*
 * Zombie view contract: its direction, its id, and its model data.
 */
using com.VelteRel.Games.ZombiBattle.Model;

public interface IZombiViewArg : IParameter
{
    ZBZombiDirection Direction { get; }
    string ID { get; }

    Zombi GetZombData();
}
