using UnityEngine;

// One zombie's life bar in the battle's HUD: its head, nickname, and the life it has left (Value: its HP at the start).
public class ZBLifeBar : MonoBehaviour
{
    public ZombieHeadIconWidget ZombieHeadIconWidget;
    public UILabel NicknameLabel;
    public UILabel LifeLabel;

    public int Value
    {
        set { SetLife(value); }
    }

    public void SetLife(int life)
    {
        LifeLabel.text = Mathf.Max(life, 0).ToString();
    }
}
