/*
 * Draws one row of the bet window: the name, zombie head, approve button and hourglass.
 * ReadParameter sets the first state. Update then repaints the button each frame from the
 * argument's bidding and readiness flags. IsButtonEnabled picks the mode: false gives a
 * display-only opponent row, true gives the local player's interactive row.
 */
using UnityEngine;

public class WindowsPlayerBetWidget : NGUIWindowWidget
{
    public UILabel UserName;
    public ZombieHeadIconWidget ZombieHeadIconWidget;
    public UIButton ApproveButton;
    public HourglassWaitingWidget HourGlass;
    public UIWidget[] widgets;
    public RenderQueueModifier render;

    public new IWindowsPlayerBetWidgetArg Parameter
    {
        get { return (IWindowsPlayerBetWidgetArg)base.Parameter; }
        set { base.Parameter = value; }
    }
    public void Awake()
    {
        // Runs before ReadParameter, so the render-queue modifier has its widgets before any of
        // them change.
        render.Targets = widgets;
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();

        if (UserName)
            UserName.text = Parameter.UserName;
        if (ZombieHeadIconWidget)
            ZombieHeadIconWidget.Parameter = new ZombieHeadIconWidgetArg(ZombiesFactory.SelectedType);

		ApproveButton.gameObject.SetActive(true);
        ApproveButton.normalSprite = "Create_Button";

		if (HourGlass.ParticleSystem && HourGlass.ParticleSystem1)
		{
			HourGlass.ParticleSystem.startSize = 0.2f;
			HourGlass.ParticleSystem1.startSize = 0.3f;
		}

		if (ApproveButton)
        {
            ApproveButton.isEnabled = Parameter.IsButtonEnabled;
            ApproveButton.normalSprite = "Create_Button";

            // The hourglass is only managed on the local player's row, found by comparing the
            // row's name to the account nickname. It shows while the button is disabled.
            if (Game.Account.Data.Nickname == Parameter.UserName)
            {
                if (ApproveButton.isEnabled)
                {
                    HourGlass.gameObject.SetActive(false);
                }
                else
                {
                    HourGlass.gameObject.SetActive(true);
                }
            }
        }
    }
    private void Start()
    { }

    public void ApproveBet()
    {
        if (Parameter != null)
        {
			Parameter.ApproveBet();
        }
    }

    private void Update()
    {
        // Display-only row: the button appears once the opponent is ready, its sprite switches to
        // "Button_Home", and it stays disabled.
        if (!Parameter.IsButtonEnabled)
        {
            ApproveButton.gameObject.SetActive(Parameter.IsOppReady);
            ApproveButton.normalSprite = Parameter.IsOppReady ? "Button_Home" : "Create_Button";
          
            ApproveButton.isEnabled = Parameter.IsButtonEnabled;

        }

        // After bidding closes, the local row shows the hourglass until the opponent is ready,
        // then shows the button. The button becomes disabled once this player is ready.
        if (!Parameter.IsBidding && Parameter.IsButtonEnabled)
        {
            if (Game.Account.Data.Nickname == Parameter.UserName)
            {
                HourGlass.gameObject.SetActive(!Parameter.IsOppReady);
            }

            ApproveButton.gameObject.SetActive(Parameter.IsOppReady);
            ApproveButton.normalSprite = Parameter.IsReady ? "Button_Home" : "Create_Button";
            
            ApproveButton.isEnabled = !Parameter.IsReady;
        }

        // During bidding, only the sprite and the enabled state follow readiness. Visibility keeps
        // whatever was set last.
        if (Parameter.IsBidding && Parameter.IsButtonEnabled)
        {
            ApproveButton.normalSprite = Parameter.IsReady ? "Button_Home" : "Create_Button";
            ApproveButton.isEnabled = !Parameter.IsReady;
        }
    }
}
