using UnityEngine;

// The battle's opening ("FIGHT!" object): the nicknames face to face, the 3-2-1 countdown, the wait before it.
public class FightWidget : MonoBehaviour
{
    public HourglassWaitingWidget HourglassWaitingWidget;
    public UILabel VSLabel;
    public UILabel NicknameLeft;
    public UILabel NicknameRight;
    public UILabel FightLabel;
    public GameObject NicknameGroup;
}
