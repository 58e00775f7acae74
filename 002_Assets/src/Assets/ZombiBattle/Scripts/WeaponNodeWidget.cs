/*
 * A list entry for one weapon in the arena's weapon-choice panel. Init loads the weapon from
 * GameConfig, subscribes UpdateState to the updateSelectWeapon event and draws the entry. Click
 * equips a weapon the account can still use, or else opens a purchase dialog whose confirm action
 * is Buy. Buy hooks OnBuyShopItems so that the handler equips the bought weapon, announces it and
 * unhooks itself. Every selection change is published through the shared event, so all entries
 * redraw their pressed or price state together.
 */
using System;
using System.Linq;
using Assets.VelteRel.ZombiBattle.Scripts;
using UnityEngine;

public class WeaponNodeWidget : MonoBehaviour {

	public int weaponId;
	public UILabel label;
	public UISprite btn;
	public UISprite icon;
	public UILabel btnName;
	public UISprite coin_icon;
	public UILabel coin_value;
	
	/// <summary>
	/// Receives lastSelectWeapon, which WindowArena.Ready later sends with the battle-ready
	/// request.
	/// </summary>
	private WindowArena arena;
	private Weapon weapon;
	
	/// <summary>
	/// Must run before Click, Buy or UpdateState, because weapon stays null until
	/// GameConfig.GetWeapon fills it here.
	/// </summary>
	public void Init(int id, WindowArena ar){
		arena = ar;
		weapon = GameConfig.GetWeapon(id);
		weaponId = id;
		EventAggregator.updateSelectWeapon.Subscribe(UpdateState);
		label.text = weapon.GetName();
		icon.spriteName = weapon.GetIcon();
		
		UpdateState(GameConfig.GetPlayerSelectWeapon());
	}

	
	public void Click(){
		// A weapon is usable when the account has an entry with the same id string and a
		// battleCount that is positive or exactly -1; an entry with battleCount 0 falls through to
		// the buy dialog.
		var validUserWeapon = Game.Account.Data.Weapons.Where(wpn=>wpn.weaponId==weapon.ID.ToString() && (wpn.battleCount>0 || wpn.battleCount == -1)).FirstOrDefault();
		if (validUserWeapon != null){
			Game.Account.ChangeWeaponRequest(weapon.ID.ToString());
            Game.Instance.GetAccountDataWithDelay(1);
			// Each subscribed widget runs UpdateState with this id, so only the matching entry
			// shows as pressed.
			EventAggregator.updateSelectWeapon.Publish(weapon.ID);
			arena.lastSelectWeapon = weapon.ID;
		}
		else{
			// The localized template gets the weapon name, the price amount and the currency name,
			// in that order.
			string message = string.Format(LocalizationManager.Text("WindowDialog.MessageLabel.Message.BuyConfirm"), weapon.GetName(),  weapon.PRICE.value, weapon.PRICE.GetTypeName());
			MainScreen mainScreen = FindObjectOfType<MainScreen>();
			Game.ShowDialog(Buy, null, mainScreen, message);
		}
		EventAggregator.updateSelectWeapon.Publish(weaponId);
	}
	
	public void Buy(){
		if (Game.CheckIfEnoughGoldForCustomizationWeapon(weapon.PRICE.value, weapon.PRICE.type))
	    {
	        // Removing the handler before adding it keeps a single subscription even when Buy runs
	        // more than once.
	        Game.Account.OnBuyShopItems -= OnBuyShopItemsHandler;
	        Game.Account.OnBuyShopItems += OnBuyShopItemsHandler;
	        // A gold price buys with onceGold; any other currency buys with onceSilver.
	        Game.Account.BuyShopItem(weapon.ID.ToString(), weapon.PRICE.type == com.VelteRel.CurrencyType.gold ? com.VelteRel.Account.Web.CustomizationShop.PurchaseTypeEnum.onceGold : com.VelteRel.Account.Web.CustomizationShop.PurchaseTypeEnum.onceSilver);
	    }
	}
	
	public void OnDestroy(){
		EventAggregator.updateSelectWeapon.Del(UpdateState);
		Game.Account.OnBuyShopItems -= OnBuyShopItemsHandler;
	}
	
	/// <summary>
	/// Works in two passes: it first draws selected or unselected, then overrides the button with a
	/// price tag when the weapon is not usable. For example, a selected weapon with battleCount 0
	/// ends with the normal sprite and its price.
	/// </summary>
	public void UpdateState(int id){
		if (weapon.ID == id){
			btn.spriteName = "big_button_pressed";
			btnName.text = LocalizationManager.Text("WindowsArena.Ready.Taken");
			btnName.gameObject.SetActive(true);
			coin_icon.gameObject.SetActive(false);
		}
		else{
			btn.spriteName = "big_button_normal";
			btnName.text = LocalizationManager.Text("WindowsArena.Ready.Take");
			btnName.gameObject.SetActive(true);
			coin_icon.gameObject.SetActive(false);
		}

        com.VelteRel.Account.Web.SinglePlay.WeaponBag validUserWeapon = Game.Account.Data.Weapons.Where(wpn => wpn.weaponId == weapon.ID.ToString() && (wpn.battleCount > 0 || wpn.battleCount == -1)).FirstOrDefault();
		if (validUserWeapon == null) {
			btn.spriteName = "big_button_normal";
			btnName.gameObject.SetActive(false);
			coin_icon.gameObject.SetActive(true);
			// The gold icon is used for gold; any other currency gets the platinum icon.
			coin_icon.spriteName = weapon.PRICE.type == com.VelteRel.CurrencyType.gold ? "gold_icon@sprite" : "Platina_icon@sprite";
			coin_value.text = weapon.PRICE.value + "";
		}
	}
	
	/// <summary>
	/// Runs for every purchase while subscribed. Only a matching id equips the weapon, but the
	/// selection event, the unhook and the account refresh happen for any id.
	/// </summary>
	void OnBuyShopItemsHandler(string shopItemId)
    {
        if (shopItemId == weapon.ID.ToString())
        {
            Game.Account.ChangeEquippedItemsRequest(new[] {weapon.ID.ToString()});
		    arena.lastSelectWeapon = weapon.ID;
        }
		EventAggregator.updateSelectWeapon.Publish(weapon.ID);
        Game.Account.OnBuyShopItems -= OnBuyShopItemsHandler;
        Game.Instance.GetAccountDataWithDelay(1);
    }
    
}
