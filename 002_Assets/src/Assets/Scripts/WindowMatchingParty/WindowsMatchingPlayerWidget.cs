/*
 * Fills one player row each frame from its argument: the bet, the name and the head sprite. A row
 * is revealed either when it belongs to the local player or when the matching status is started or
 * starting. Otherwise the name is cleared and the head hidden. Start blanks the row so nothing
 * shows before the first update.
 */
using com.VelteRel.Games.ZombiBattle;
using UnityEngine;
using com.VelteRel.Matching;

public class WindowsMatchingPlayerWidget : NGUIWindowWidget
{
    public UILabel UserName;
    public UILabel Bet;
    public UILabel QuestText;
    public UISprite Head_Sprite;

    public ZombieHeadIconWidget ZombieHeadIconWidget;

    public new IWindowsMatchingPlayerWidgetArg Parameter
    {
        get { return (IWindowsMatchingPlayerWidgetArg) base.Parameter; }
        set { base.Parameter = value; }
    }

    private void Start()
    {
        UserName.text = string.Empty;
        Head_Sprite.gameObject.SetActive(false);
    }

	private void Update()
	{
		if (Parameter != null)
		{

			// Treats both the started and starting statuses as meaning that an opponent has been
			// found.
			var isOpponentFounded = Parameter.Status == MatchingStatus.started || Parameter.Status ==  MatchingStatus.starting;
			Bet.text = Parameter.Bet.ToString();

			if (Parameter.IsMine)
			{
				UserName.text = Parameter.UserName;
				QuestText.text = string.Empty;
				// SetActive is only called when the state changes, rather than every frame.
				if (!Head_Sprite.gameObject.activeSelf)
					Head_Sprite.gameObject.SetActive(true);
			}
			else if (isOpponentFounded)
			{
				QuestText.text = string.Empty;
				UserName.text = Parameter.UserName;
				if (!Head_Sprite.gameObject.activeSelf)
					Head_Sprite.gameObject.SetActive(true);

			}
			else
			{
				// QuestText is not touched in this branch, so it keeps whatever it showed before.
				UserName.text = string.Empty;
				if (Head_Sprite.gameObject.activeSelf)
					Head_Sprite.gameObject.SetActive(false);
			}
		}
	}
}
