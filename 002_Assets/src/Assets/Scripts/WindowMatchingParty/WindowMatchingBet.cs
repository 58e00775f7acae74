/*
 * Lets two players agree on a bet for a friend match. ReadParameter places the local and opponent
 * rows and sets the initial slider. From then on, Update polls the argument's bidding and
 * readiness flags every frame to show or hide the slider and the offer button. Slider handlers
 * turn a 0–1 slider position into a currency amount based on the account's Real balance and send
 * it as a bid. When the argument's Check returns true, the auto-close timer is stopped.
 */
using UnityEngine;
using com.VelteRel.Matching;

public class WindowMatchingBet : NGUIWindow
{
    public System.Collections.Generic.List<WindowsPlayerBetWidget> Players;
    public UILabel BetValueLabel;
    public UISlider BetValueSlider;
    public UIButton OfferButton;
	public AutoCloseWindowByTimeOutWidgetWidget AutoCloseWindowByTimeOutWidgetWidget;

    public new IWindowMatchingBetArg Parameter
    {
        get { return (IWindowMatchingBetArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    public int MinBetValue = 10;

    protected override void ReadParameter()
    {
        base.ReadParameter();

        if (Parameter != null)
        {
            Parameter.Hide = Hide;
            Parameter.OnChangedBet += OnChangedBetHandler;
            // The invited player sits in slot 0 and the inviter in slot 1. Both widget args take
            // the same Parameter as their bidding state, so the rows read one shared set of
            // readiness flags.
            if (Parameter.IsInvited)
            {
                Players[0].Parameter = new WindowsPlayerBetWidgetArg(Parameter,
                                                                    () => Parameter.ApproveBet(),
                                                                    () => Parameter.DisproveBet());
                Players[1].Parameter = new WindowsOpponentBetWidgetArg(Parameter.OpponentId, Parameter);
            }
            else
            {
                Players[1].Parameter = new WindowsPlayerBetWidgetArg(Parameter,
                                                                    () => Parameter.ApproveBet(),
                                                                    () => Parameter.DisproveBet());
                Players[0].Parameter = new WindowsOpponentBetWidgetArg(Parameter.OpponentId, Parameter);
            }
            // Only applies to the argument here. OnChangeSlideValue separately clamps the label to
            // the same MinBetValue.
            Parameter.SetMinBet(MinBetValue);

            if (BetValueSlider)
                BetValueSlider.value = (Game.Account.Data.Real / 2f) / Game.Account.Data.Real;

			AutoCloseWindowByTimeOutWidgetWidget.Parameter = new AutoCloseWindowByTimeOutWidgetWidgetArg(AutoCloseWindowByTimeOutWidgetWidget.TimeOut, "Время ожидания истекло", FindObjectOfType<MainScreen>());
		
		}   
    }

    private void OnChangedBetHandler(int value)
    { }

    void Update()
    {
        if (Parameter != null)
        {
            if (BetValueSlider)
                BetValueSlider.gameObject.SetActive(Parameter.IsBidding && !Parameter.IsMeReady);
            if (OfferButton)
                OfferButton.gameObject.SetActive(!Parameter.IsBidding && Parameter.IsOppReady && !Parameter.IsMeReady);

            // While bidding, the label is left to OnChangeSlideValue, so the slider preview is not
            // overwritten by the current bet each frame.
            if (BetValueLabel && !Parameter.IsBidding)
                BetValueLabel.text = Parameter.Bet.ToString();

			if (Parameter.Check())
				AutoCloseWindowByTimeOutWidgetWidget.Stop();

        }

    }

    public void OnChangeSlideValue()
    {
		// The slider fraction times the balance is truncated and then clamped to at least
		// MinBetValue and at most Real. With Real 100, slider 0.05 gives 5, which is raised to 10.
		// If Real is 8, the result of 10 is lowered to 8, because the upper clamp runs last.
		int betValue = (int)(BetValueSlider.value * Game.Account.Data.Real);
        betValue = betValue < MinBetValue ? MinBetValue : betValue;
        betValue = betValue > Game.Account.Data.Real ? Game.Account.Data.Real : betValue;
        
        if (BetValueLabel && BetValueSlider)
            BetValueLabel.text = betValue.ToString();
    }

    public void OnPress()
    {
        if (Parameter != null)
        {
            Debug.Log("OnPress ");
            // Sends the truncated product with no clamping: slider 0.25 with Real 200 bids 50.
            Parameter.SetBid((int)(BetValueSlider.value * Game.Account.Data.Real));
        }
    }

    public void OfferOtherBet()
    {
        if (Parameter != null)
        {
            if (BetValueSlider)
                BetValueSlider.value = (Parameter.Bet + 1) / (float)Game.Account.Data.Real;

            Parameter.OfferOtherBet();
        }
    }
}
