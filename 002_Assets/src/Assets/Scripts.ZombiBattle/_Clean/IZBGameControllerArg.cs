/// <summary>
/// Contract for a battle controller: start, stop, update by a float, aim and shoot by force and
/// angle, damage a zombie by id, teleport.
/// </summary>
public interface IZBGameControllerArg : IParameter
{
    void Start();
    void Stop();
    void Update(float dl);
    void Shoot(float force, float angle);
    void Aim(float force, float angle);
    void Damage(string zombiID, int dmg);
    void Teleport(string zombieId, string teleportId);
}
