/*
 * Wraps one found Duel for its list widget. Each data property reads straight through to the
 * wrapped duel, and the owning window supplies the main screen and both callbacks. Remove hands
 * this same duel back to the remove callback. WindowDuel passes RemoveFromDuels here, which drops
 * the widget from its duels grid; with a null callback, Remove does nothing.
 */
using com.VelteRel;
using com.VelteRel.Duels.Data;
using com.VelteRel.Configuration.Data;

public class WindowFoundDuelWidgetArg : IWindowDuelWidgetArg, IWindowFoundDuelWidgetArg
{
    public delegate void AddCallback(Duel duel);
    public delegate void RemoveCallback(Duel duel);

	private readonly Duel _duel;
	private readonly AddCallback _addCallback;
	private readonly RemoveCallback _removeCallback;
	private readonly MainScreen _mainScreen;

	public WindowFoundDuelWidgetArg (Duel duel, MainScreen mainScreen, AddCallback addCallback, RemoveCallback removeCallback)
	{
		_duel = duel;
		_addCallback = addCallback;
		_removeCallback = removeCallback;
		_mainScreen = mainScreen;
	}

	public string Id
	{
		get {
			return  _duel.Id;
		}
	}

	public string Nickname
	{
		get {
			return  _duel.Nickname;
		}
	}

	public string BetId
	{
		get {
			return  _duel.BetId;
		}
	}

	public string ScheduleAt
	{
		get {
			return  _duel.ScheduleAt;
		}
	}

	public string ValidTill
	{
		get {
			return  _duel.ValidTill;
		}
	}

	public  DuelState State
	{
		get {
			return  _duel.State;
		}
	}
	
	public MainScreen MainScreen
	{
		get {
			return _mainScreen;
		}
	}


	public DuelAvailabilityStatus AvailabilityStatus {
		get {
			return _duel.AvailabilityStatus;
		}
	}

	public void Add() {
    }

    private void OnCreatedDuelHandler(Duel duel)
    {
    }

    public void Remove()
    {
        // The callback is optional, so a null one is skipped rather than invoked.
        if (_removeCallback != null)
        {
            _removeCallback(_duel);
        }
    }
}
