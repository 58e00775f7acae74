using com.VelteRel.Games.ZombiBattle;
using UnityEngine;

// The battle HUD's life bars: the left zombie's, and one for each zombie on the right (by its view id).
public class ZBLifeView : MonoBehaviour
{
    public ZBLifeBar LeftLife;
    public ZBLifeBar[] RightLifes;

    public static ZBLifeView I { get; private set; }

    private void Awake()
    {
        I = this;
    }

    public void InitEnemys(CharacterType characterType, string nickname, int index, int hp)
    {
        RightLifes[index].ZombieHeadIconWidget.Parameter = new ZombieHeadIconWidgetArg(characterType);
        RightLifes[index].NicknameLabel.text = nickname;
        RightLifes[index].Value = hp;
    }

    public void UpdateLife(ZombiView zombie, int countDamage)
    {
        UpdatePveLife(zombie, zombie.HP - countDamage, zombie.viewId);
    }

    public void UpdatePveLife(ZombiView zombie, int life, int viewId)
    {
        (zombie.Parameter.Direction == ZBZombiDirection.Left ? LeftLife : RightLifes[viewId]).SetLife(life);
    }
}
