/*
 * Wraps one Duel for a pending-request widget. Its fields pass through to the duel, except State,
 * which is fixed. The window supplies the main screen and a remove callback.
 */
using UnityEngine;
using com.VelteRel;
using com.VelteRel.Duels.Data;
using com.VelteRel.Configuration.Data;

public class WindowPendingDuelWidgetArg : IWindowDuelWidgetArg, IWindowPendingDuelWidgetArg
{
    public delegate void RemoveCallback(Duel duel);

	private readonly Duel _duel;
	private readonly RemoveCallback _removeCallback;
	private readonly MainScreen _mainScreen;

	public WindowPendingDuelWidgetArg (Duel duel, MainScreen mainScreen, RemoveCallback removeCallback)
	{
		_duel = duel;
		_mainScreen = mainScreen;
		_removeCallback = removeCallback;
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
			// Fixed to pending so that the pending pass of WindowDuel.CheckAndRemove, which drops
			// same-Id widgets whose state differs, keeps this widget.
			return  DuelState.pending;
		}
	}

	public DuelAvailabilityStatus AvailabilityStatus {
		get {
			return _duel.AvailabilityStatus;
		}
	}

	public MainScreen MainScreen
	{
		get {
			return _mainScreen;
		}
	}
}
