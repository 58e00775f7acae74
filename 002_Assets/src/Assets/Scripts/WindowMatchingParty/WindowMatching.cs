using UnityEngine;
using com.VelteRel;
using com.VelteRel.Matching;
using com.VelteRel.Matching.Data;
using com.VelteRel.Configuration.Data;
using com.VelteRel.Configuration;
using com.VelteRel.Games.ZombiBattle;
using Assets.VelteRel.ZombiBattle.Scripts.Utils;

public class WindowMatching : NGUIWindow
{
    public UILabel GameBetLabel;
    public UIButton ButtonCancle;
    public UISprite S_coin1; // иконки монет (на кнопке отмены матчинга)
    public UISprite S_coin2; // иконки монет (снизу экрана)
    public UISprite S_money; // иконки монет (снизу экрана)
	public AutoCloseWindowByTimeOutWidgetWidget AutoCloseWindowByTimeOutWidgetWidget;
    /// <summary>
    /// виджеты игроков
    /// </summary>
    public System.Collections.Generic.List<PlayerWidget> PlayerWidgets;

    public new IWindowMatchingArg Parameter
    {
        get { return (IWindowMatchingArg) base.Parameter; }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();

        switch (LevelsManager.CurrentCurrency)
        {
            case CurrencyType.silver:
                if (S_money)
                    S_money.spriteName = "Silver_003";
                if (S_coin1 && S_coin2)
                    S_coin1.spriteName = S_coin2.spriteName = "Platina_icon@sprite";
                break;
            case CurrencyType.gold:
                if (S_money)
                    S_money.spriteName = "Money";
                if (S_coin1 && S_coin2)
                    S_coin1.spriteName = S_coin2.spriteName = "gold_icon@sprite";
                break;
            case CurrencyType.caps:
                if (S_money)
                    S_money.spriteName = "Money";
                if (S_coin1)
                    S_coin1.spriteName = "Cup_MainMenu2";
                if (S_coin2)
                    S_coin2.spriteName = "gold_icon@sprite";
                break;
            default:
                Debug.LogError("Unknown currency in LevelsManager.cur: " + LevelsManager.CurrentCurrency);
                break;
        }

        if (Parameter != null)
        {
            Parameter.Hide = Hide;
            Parameter.EnterMatching();

			PlayerWidgets[0].Parameter = new PlayerWidgetArg(Game.Account.Data.Nickname, ZombiesFactory.SelectedType,
				LevelsManager.CurrentCurrency == CurrencyType.caps ? Parameter.Bet.Value * 2 : Parameter.Bet.Value);
			PlayerWidgets[1].Parameter = new PlayerWidgetArg(string.Empty, CharacterType.None, Parameter.Bet.Value);
#if !UNITY_WSA
			if (AutoCloseWindowByTimeOutWidgetWidget)
				AutoCloseWindowByTimeOutWidgetWidget.Parameter = new AutoCloseWindowByTimeOutWidgetWidgetArg(20, LocalizationManager.Text("WindowMessage.Label Message.Message.NoOpponents"), FindObjectOfType<MainScreen>(), Parameter.Cancel);
	#endif
        }
    }

    public void Start()
    { }

    void Update()
    {
        if (Parameter != null)
        {

            if (GameBetLabel)
            {
	            GameBetLabel.gameObject.SetActive(Parameter.Bet != null);
				if (Parameter.Bet != null)
	            	GameBetLabel.text = (Parameter.Bet.Value*2).ToString();

			}

			// Detecting, is opponent is been founded or not
			var isOpponentFounded = Parameter.Status == MatchingStatus.started || Parameter.Status == MatchingStatus.starting;
			if (AutoCloseWindowByTimeOutWidgetWidget && isOpponentFounded)
				AutoCloseWindowByTimeOutWidgetWidget.Stop();
        }
    }

    public void Cancel()
    {
        if (Parameter != null)
        {
            Parameter.Cancel();
            FindObjectOfType<MainScreen>().ShowMenu(true);
            Hide();
        }
    }
}
