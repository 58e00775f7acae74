/// <summary>
/// Pairs an enemy's id with the zombie view that shows it.
/// </summary>
public class BattleEnemy
{
    public string EnemyID;
    public ZombiView Zombie;
}
