/*
 * Displays one arena entry with its owner, bet, weapon icon and HP, and on click selects that
 * arena through Game.Arena and switches the owning WindowArena to its waiting view. Init must run
 * before Click, since the bet, the arena id and the window reference all come from it.
 */
using com.VelteRel.Arena;
using com.VelteRel.Dialogs;
using UnityEngine;

public class ArenaSlotWidget : MonoBehaviour
{
	public UILabel arenaOwner;
	public UILabel arenaBetValue;
	public UISprite arenaBetIcon;
	public UISprite arenaWeapnType;
	public UILabel arenaHP;
	public UISprite bg;

	private int id;
	private bool availible;
	private WindowArena arena;
	private int weaponSlotId;

	private Bet _bet;

    public void Init(string owner, int aId, int bId, int wId, int hp, bool available, bool bgColor, WindowArena _arena)
    {
		arenaOwner.text = owner;
		weaponSlotId = wId;
		arenaWeapnType.spriteName = "weapon_icon_" + wId;
		arenaHP.text =  "" + hp;
		id = aId;
		availible = available;
		arena = _arena;
		// The bet is found by id in the arena data. If several bets match, the last one wins. If
		// none match, _bet and the bet labels keep whatever they held before.
		foreach(var bt in Game.Arena.GetArenaData().bets)
		{
		  if(bt.id == bId)
		  {
			_bet = bt;
			// Only the exact currency string "gold" gets the gold icon; any other currency shows
			// the platina icon.
			arenaBetIcon.spriteName = bt.currency == "gold" ? "gold_icon@sprite" : "Platina_icon@sprite";
			arenaBetValue.text = "" + bt.value;
		  }
		}
    }

	public void Click()
	{
		// When the ping time is below 1, a message dialog appears first, and the selection runs
		// only from its OK action.
		if(WebPing._instance.PingTime<1)
		{
			DialogManager.ShowDialog(new WindowMessageArg(LocalizationManager.Text("WindowMessage.Label Message.Message.LogosBadPing")){ActionOk = () =>{_Click();}, LabelOk = LocalizationManager.Text("WindowMessage.ButtonOkBadPing")});
		}
		else
		{
			_Click();
		}
	}
	
	private void _Click()
	{
		Debug.Log("Click");
		// Both checks only write a log line; whether the arena is selected below depends on
		// availible alone.
		if(arena.checkGold(_bet.currency, _bet.value))
		{
			Debug.Log("need more gold");
		}

		if(arena.checkItem(weaponSlotId))
		{
			Debug.Log("need more item");
		}
		if(availible)
		{
			Game.Arena.Select(id);
			arena.lastSelectArena = id;
			arena.OpenWait();
			arena.isOpenListWindow = false;
			arena.listGrid.DestroyChilds();
			// Clearing the flag makes later clicks do nothing until Init sets it again.
			availible = false;
		}
	}
}
