/*
 * Shows an incoming duel invitation with both players, the doubled bet and a countdown. The window
 * hands its own Hide to the argument object so the argument can close it. Accept and Decline
 * forward to that argument, which talks to the duel service. After an accept, the button stays
 * enabled until the service raises its ready event, and DisableAcceptButton then turns it off.
 */
using UnityEngine;
using com.VelteRel.Matching;
using com.VelteRel.Matching.Data;
using com.VelteRel.Configuration.Data;
using com.VelteRel.Games.ZombiBattle;
using System.Collections.Generic;
using com.VelteRel.Duels.Data;

public class WindowMatchingDuel : NGUIWindow
{
    public System.Collections.Generic.List<PlayerWidget> Players;
    public UILabel BetLabel;
    public UIButton AcceptButton;
    public TimerWidget timerWidget;

    public new IWindowMatchingDuelArg Parameter
    {
        get { return (IWindowMatchingDuelArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();

        if (Parameter != null)
        {
            Parameter.Hide = Hide;

            Debug.Log("Parameter.DuelId = " + Parameter.DuelId + " Duel =" + Game.Duels.Data.GetDuel(Parameter.DuelId));

            // Slot 0 always holds the local player with the currently selected zombie type, and
            // slot 1 holds the opponent with CharacterType.None.
            Players[0].Parameter = new PlayerWidgetArg(Game.Account.Data.Nickname, ZombiesFactory.SelectedType, 0);
            Players[1].Parameter = new PlayerWidgetArg(Parameter.UserName, CharacterType.None, 0);
            // The label shows the pot, which is twice the configured bet: a bet whose Value is 50
            // displays "100".
            BetLabel.text = (Game.Configurations.Data.BetsForDuels.Get(Parameter.BetId).Value * 2).ToString();

            // TimeLeft arrives as a string and goes through int.Parse, so a non-numeric value
            // throws FormatException before the Accept button is enabled.
            timerWidget.Parameter = new TimerWidgetArg(int.Parse(Parameter.TimeLeft), LocalizationManager.Text("WindowMessage.Label Message.Message.TimedOut"),FindObjectOfType<MainScreen>());
            AcceptButton.isEnabled = true;
        }
    }

    public void Accept()
    {
        if (Parameter != null)
        {
            // DisableAcceptButton is passed as the callback, and the argument subscribes it to the
            // ready-for-duel event.
            Parameter.Accept(DisableAcceptButton);
        }
    }

    public void DisableAcceptButton(Duel duel)
    {
        // The handler removes itself on its first call, so later ready events do not reach this
        // window.
        Game.Duels.OnReadyForDuel -= DisableAcceptButton;
        AcceptButton.isEnabled = false;
    }
    public void Decline()
    {
        if (Parameter != null)
        {
            Parameter.Decline();
            Hide();
        }
    }
}
