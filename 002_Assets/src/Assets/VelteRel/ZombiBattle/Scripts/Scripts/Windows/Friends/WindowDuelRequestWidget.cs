/*
 * Row widget for an incoming duel request. ReadParameter fills nickname, bet value and start time
 * from an IWindowDuelRequestWidgetArg. Accept asks for confirmation through DialogManager. On yes,
 * a coroutine waits briefly, checks gold against the bet shown in BetLabel, approves the duel and
 * switches to the duel list tab. UpdateGold is subscribed to Game.Duels.OnApproveDuel just before
 * approval, removes itself on the first event and reloads account data. WindowDuelRequestWidgetArg
 * wraps the Duel and carries the accept and tab-switch callbacks.
 */
using System.Collections;
using UnityEngine;
using com.VelteRel;
using com.VelteRel.Duels.Data;
using com.VelteRel.Dialogs;
using com.VelteRel.Duels;


public class WindowDuelRequestWidget : NGUIWindowWidget
{
	public UILabel NicknameLabel;
	public UILabel BetLabel;
	public UILabel ScheduleLabel;


    public IWindowDuelRequestWidgetArg Parameter {
        get { return (IWindowDuelRequestWidgetArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    


	protected override void ReadParameter ()
	{
		base.ReadParameter();
		if(NicknameLabel)
		{
			NicknameLabel.text = Parameter.Nickname;
		}
		if(BetLabel)
		{
			BetLabel.text = Game.Configurations.Data.BetsForDuels.Get(Parameter.BetId).Value.ToString();
		}
		if(ScheduleLabel)
        {
			// Only the start time is shown here; the end time appears in the confirmation message.
			ScheduleLabel.text = Parameter.ScheduleAt;
		}
	}

	public void Accept()
	{
	   // The message is built from the label texts, so ReadParameter must have run and both labels
	   // must be assigned. Choosing No does nothing.
	   DialogManager.ShowDialog(new WindowDialogArg("Вы собираетесь принять заявку на бой от игрока \"" + NicknameLabel.text + "\" на сумму \"" + BetLabel.text + "\". Чтобы начать бой, вы должны быть в Меню игры в указанное время: с \"" + Parameter.ScheduleAt + "\" до \"" + Parameter.ValidTill +
	     "\"\nНеявка на бой приведет к техническому поражению!" + "\n Принять заявку?", "Да" ,"Нет", Dialog.other)
         {ActionYes= delegate 
	     {
	        if (Parameter != null)
	        {
				StartCoroutine ( CheckGold ());
			}
	     },  ActionNo=delegate { }});
	}

	/// <summary>
	/// After a quarter-second delay the bet is read back from BetLabel, so the label must hold
	/// plain digits. Example: a configured bet of 50 shows as "50", and 50 gold is checked. If the
	/// check fails, nothing is approved.
	/// </summary>
	private IEnumerator CheckGold()
    {
		yield return new WaitForSeconds (0.25f);

		if(Game.CheckMoney(int.Parse(BetLabel.text), com.VelteRel.CurrencyType.gold, false, false, true))
		{		
			// Subscribed before Accept so the approval event reaches UpdateGold.
			Game.Duels.OnApproveDuel += UpdateGold;
			Parameter.Accept();
			Parameter.OpenDuelListTab();
		}
    }
    
	/// <summary>
	/// One-shot handler: it unsubscribes first, then reloads account data.
	/// </summary>
	public void UpdateGold()
	{
			Game.Duels.OnApproveDuel -= UpdateGold;
			Game.Account.GetAccountData();
	}
	
	void Start () 
	{
	}
	
	void Update () 
	{
	}
}

public class WindowDuelRequestWidgetArg : IWindowDuelRequestWidgetArg
{
    private readonly Duel _duel;
    private AcceptCallbackDuel _acceptCallback;

    private readonly MainScreen _mainScreen;
    private System.Action _openDuelListTab;

    public WindowDuelRequestWidgetArg(Duel duel, MainScreen mainScreen, AcceptCallbackDuel acceptCallback, System.Action openDuelListTab)
    {
        _duel = duel;
        _acceptCallback = acceptCallback;
        _mainScreen = mainScreen;
        _openDuelListTab = openDuelListTab;
    }

    public string Id
    {
        get
        {
            return _duel.Id;
        }
    }

	public string Nickname
	{
		get
		{
			return _duel.Nickname;
		}
	}
	
	public string BetId
	{
		get
		{
			return _duel.BetId;
		}
	}
	
	public string ScheduleAt
	{
		get
		{
			return _duel.ScheduleAt;
		}
	}
	
	public string ValidTill
	{
		get
		{
			return _duel.ValidTill;
		}
	}
	
	public DuelState State
	{
		get
		{
			return _duel.State;
		}
	}
	
	public DuelAvailabilityStatus AvailabilityStatus
	{
		get
		{
			return _duel.AvailabilityStatus;
		}
	}

    public MainScreen MainScreen
    {
        get
        {
            return _mainScreen;
        }
    }

    /// <summary>
    /// Invokes the delegate given at construction.
    /// </summary>
    public void OpenDuelListTab()
    {
        _openDuelListTab();
    }

    /// <summary>
    /// Sends the approval by duel id, then passes the duel to the accept callback when one was
    /// given.
    /// </summary>
    public void Accept()
    {
        Game.Duels.ApproveDuel(_duel.Id);

        if (_acceptCallback != null)
        {
            _acceptCallback(_duel);
        }
    }
}
