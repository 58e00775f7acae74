/*
 * Displays a pending duel opponent's nickname, copied from the widget's parameter after the base
 * class reads it.
 */
using UnityEngine;
using com.VelteRel.Duels.Data;
using com.VelteRel.Configuration.Data;

public class WindowPendingDuelWidget : NGUIWindowWidget
{
	public UILabel NicknameLabel;

	public IWindowPendingDuelWidgetArg Parameter
	{
		get
		{
			return (IWindowPendingDuelWidgetArg) base.Parameter;
		}
		set
		{
			base.Parameter = value;
		}
	}

    protected override void ReadParameter()
    {
        base.ReadParameter();

		// An unassigned label tests false, so setting the nickname is then skipped.
		if (NicknameLabel) {
			NicknameLabel.text = Parameter.Nickname;
		}
    }

	
	private void Start() {
	}
	
	private void Update() {
	}
}
