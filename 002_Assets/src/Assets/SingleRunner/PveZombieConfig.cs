/*
 * Scene component that holds the single-player bot setup and drives bot fire. Once
 * CreatePveZombiesStep fills zombies and playerZomb, Update counts down a cooldown for each bot,
 * and each living bot shoots when its cooldown runs out.
 */
using UnityEngine;
using com.VelteRel.Games.ZombiBattle;
using com.VelteRel.Games.ZombiBattle.Model;
[System.Serializable]
public class PveZombParam
{
    public string name;
    public int hp;
    public int weaponId;
    public CharacterType type;
}
public class PveZombieConfig : MonoBehaviour
{
    public static PveZombieConfig I;

	public int SilverAward = 100;
    public int SilverAwardLoop;

	public int BestShootCount = 20;
    public PveZombParam[] bots;
    [HideInInspector]
    public Zombi[] zombies;

    [HideInInspector]
    public Zombi playerZomb;

    private float[] CDs;

    private void Awake()
    {
        I = this;
    }

    private void Update()
    {
        // Cooldowns start at 0, so every living bot fires on the first frame after zombies is set.
        if (CDs == null && zombies != null)
            CDs = new float[zombies.Length];

        if (CDs != null && zombies != null)
            for (int i = 0; i < zombies.Length; i++)
        {
            if(CDs[i] > 0)
                CDs[i] -= Time.deltaTime;

            if (zombies[i] != null && CDs[i] <= 0 && !zombies[i].isDie)
            {
                // Random.Range with ints gives 20 to 27.
                zombies[i].Shoot(Random.Range(20, 28), 155 - GetHeight(zombies[i]));
                
                // For a weapon CD of 2, the next cooldown is drawn between 1.8 and 3.2.
                CDs[i] = Random.Range(GameConfig.GetWeapon(zombies[i].WeaponId).CD - 0.2f, GameConfig.GetWeapon(zombies[i].WeaponId).CD + 1.2f);
            }
        }
    }

    private float GetHeight(Zombi z)
    {
        float h = playerZomb.GetZombieView().tr.position.y - z.GetZombieView().tr.position.y;

        // A player at y 5 and a bot at y 2 give 3; swapped, they give -3, which is scaled to
        // -3.75.
        return h >= 0 ? h : h * 1.25f;
    }
}
