/*
 * Row widget for an approved duel. ReadParameter fills optional nickname, bet and schedule labels
 * from an IWindowDuelApprovedWidgetArg, and the Play and Remove buttons forward to it.
 * WindowDuelApprovedWidgetArg wraps a Duel, exposes its fields read-only and always reports the
 * state as approved. Play hands the duel to a play callback. Remove cancels the duel through
 * Game.Duels and then hands it to a remove callback so the owner can drop the row.
 */
using UnityEngine;
using com.VelteRel;
using com.VelteRel.Duels.Data;
using com.VelteRel.Dialogs;
using com.VelteRel.Duels;


public class WindowDuelApprovedWidget : NGUIWindowWidget
{

    public IWindowDuelApprovedWidgetArg Parameter {
        get { return (IWindowDuelApprovedWidgetArg)base.Parameter; }
        set { base.Parameter = value; }
    }

	public UILabel NicknameLabel;
	public UILabel BetLabel;
	public UILabel ScheduleLabel;
	
	
	
	protected override void ReadParameter ()
	{
		base.ReadParameter();
		// Each label is optional; unassigned ones are skipped.
		if(NicknameLabel)
		{
			NicknameLabel.text = Parameter.Nickname;
		}
		if(BetLabel)
		{
			// Shows the configured bet value for BetId rather than the id itself.
			BetLabel.text = Game.Configurations.Data.BetsForDuels.Get(Parameter.BetId).Value.ToString();
		}
		if(ScheduleLabel)
		{
			// Displays ScheduleAt and ValidTill joined by a dash.
			ScheduleLabel.text = Parameter.ScheduleAt + " - " + Parameter.ValidTill;
		}
	}
	
	public void Play()
	{
		Parameter.Play();
	}

	public void Remove()
	{
		Parameter.Remove();
    }
	
	void Start () 
	{
	}

    /// <summary>
    /// Reads the duel's availability status through the argument.
    /// </summary>
    public DuelAvailabilityStatus GetDuelsStatus()
    {
        return Parameter.AvailabilityStatus;
    }
}

public class WindowDuelApprovedWidgetArg : IWindowDuelApprovedWidgetArg
{
    private readonly Duel _duel;

    public delegate void PlayCallback(Duel duel);
    readonly PlayCallback _playCallback;

    public delegate void RemoveCallback(Duel duel);
    readonly RemoveCallback _removeCallback;

    private readonly MainScreen _mainScreen;

    public WindowDuelApprovedWidgetArg(Duel duel, MainScreen mainScreen, PlayCallback playCallback, RemoveCallback removeCallback)
    {
        _duel = duel;
        _mainScreen = mainScreen;
        _playCallback = playCallback;
        _removeCallback = removeCallback;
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
	
	/// <summary>
	/// Fixed to approved, whatever the wrapped duel's own state.
	/// </summary>
	public DuelState State
	{
		get
		{
			return DuelState.approved;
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
    /// Calls the remove callback with the wrapped duel when one was given.
    /// </summary>
    void RemoveFromDuels()
    {
        if (_removeCallback != null)
            _removeCallback(_duel);
    }


    public void Play()
    {
        Debug.Log("Play");
        if (_playCallback != null)
            _playCallback(_duel);
    }

    /// <summary>
    /// Cancels the duel by id first, then notifies the owner through the remove callback.
    /// </summary>
    public void Remove()
    {
        Debug.Log("Remove");
        Game.Duels.CancelDuel(_duel.Id);
        RemoveFromDuels();
    }
}
