/*
 * Displays a found duel opponent's nickname once the base widget reads its parameter, and forwards
 * Add and Remove actions to that parameter.
 */
using UnityEngine;

public class WindowFoundDuelWidget : NGUIWindowWidget
{
	public UILabel NicknameLabel;

	public IWindowFoundDuelWidgetArg Parameter
	{
		get
		{
			return (IWindowFoundDuelWidgetArg) base.Parameter;
		}
		set
		{
			base.Parameter = value;
		}
	}

    protected override void ReadParameter()
    {
        base.ReadParameter();

		if (NicknameLabel) {
			NicknameLabel.text = Parameter.Nickname;
		}
    }

    public void Add()
    {
        // With no parameter set, Add and Remove do nothing.
        if (Parameter != null)
        {
            Parameter.Add();
        }
    }

    public void Remove()
    {
        if (Parameter != null)
        {
            Parameter.Remove();
        }
    }
	
	private void Start() {
	}
	
	private void Update() {
	}
}
