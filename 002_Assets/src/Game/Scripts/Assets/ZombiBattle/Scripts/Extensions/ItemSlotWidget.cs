/*
 * Shows one weapon in a selection list with its damage, reload time and remaining rounds. The slot
 * stays gray and locked unless the account holds a usable copy, meaning a battle count above 0 or
 * exactly -1. Clicking a usable weapon equips it and publishes its id on updateSelectWeapon, so
 * every subscribed slot updates its selection mark. Clicking any other weapon opens a
 * not-enough-gold dialog or a purchase confirmation. A completed purchase arrives through
 * OnBuyShopItems and equips the weapon the same way. Account data is reloaded with a delay after
 * each change.
 */
using System.Linq;
using com.VelteRel.Account.Web;
using com.VelteRel.Account.Web.CustomizationShop;
using com.VelteRel.Account.Web.SinglePlay;
using UnityEngine;

public class ItemSlotWidget : MonoBehaviour
{
	public UILabel dmgValue;
	public UILabel cdValue;
	public UILabel rndValue;

	public UISprite icon;
	public UISprite bg;

	public GameObject select;
	public GameObject locked;

	public Weapon weapon;

	void OnEnable()
	{
		if (weapon != null)
		{
			Init(weapon);
		}

		dmgValue.trueTypeFont = LocalizationManager.FontMain;
		cdValue.trueTypeFont = LocalizationManager.FontMain;
		rndValue.trueTypeFont = LocalizationManager.FontMain;
	}

	public void Init(Weapon w)
	{
		weapon = w;

		icon.spriteName = w.GetIcon();

		dmgValue.text = w.DMG + string.Empty;
		cdValue.text = w.CD + LocalizationManager.Text("WindowCustomizationNew.ShopItems.ShopItemSlot.value_reload");

		// Copies with a battle count of 0 are ignored, so an exhausted weapon counts as not held.
		var weaponBag = Game.Account.Data.Weapons.Where(wpn => wpn.weaponId == weapon.ID.ToString() && (wpn.battleCount>0 || wpn.battleCount == -1)).FirstOrDefault();
		
        if (weaponBag != null)
        {
			// A positive count shows as a number; -1 shows the localized StoneAmountOfRounds text.
			rndValue.text = weaponBag.battleCount > 0 ? weaponBag.battleCount + string.Empty : LocalizationManager.Text("StoneAmountOfRounds");
        }
        else
        {
			// Without a usable copy, a weapon with positive ROUNDS shows "0"; otherwise it shows
			// the localized text.
			rndValue.text = w.ROUNDS > 0 ? 0 + string.Empty : LocalizationManager.Text("StoneAmountOfRounds");
        }

		// The query already matched this weapon's id, so color and lock depend only on whether a
		// usable copy was found.
		bg.color = (weaponBag != null && weaponBag.weaponId == weapon.ID.ToString()) ? Color.white : Color.gray;
		locked.SetActive(weaponBag == null || (weaponBag!= null && weaponBag.weaponId != weapon.ID.ToString()));

        EventAggregator.updateSelectWeapon.Subscribe(UpdateState);

		dmgValue.trueTypeFont = LocalizationManager.FontMain;
		cdValue.trueTypeFont = LocalizationManager.FontMain;
		rndValue.trueTypeFont = LocalizationManager.FontMain;
    }

	public void OnClick()
	{
		var weaponBag = Game.Account.Data.Weapons.Where(wpn => wpn.weaponId == weapon.ID.ToString() && (wpn.battleCount > 0 || wpn.battleCount == -1)).FirstOrDefault();

		if (weaponBag != null && weaponBag.weaponId == weapon.ID.ToString())
		{
			Game.Account.ChangeEquippedItemsRequest(new[] { weapon.ID.ToString() });
			Game.Instance.GetAccountDataWithDelay(1);
			EventAggregator.updateSelectWeapon.Publish(weapon.ID);

		}
		else
		{
			// Only gold prices are compared with Data.Real, and other currencies go straight to
			// confirmation. Example: a price of 50 gold with Real at 30 reports 20 missing.
			if (weapon.PRICE.type == com.VelteRel.CurrencyType.gold && weapon.PRICE.value > Game.Account.Data.Real)
			{
				var msg = string.Format(LocalizationManager.Text("WindowDialog.MessageLabel.Message.NotEnoughGoldItemSlot"),
				weapon.PRICE.value - Game.Account.Data.Real, weapon.PRICE.GetTypeName(), weapon.PRICE.GetTypeName());
				var win = GameObject.FindObjectOfType<MainScreen>();

				// OK opens the gold shop through the main screen; cancel runs NotBuyItem, which
				// reopens customization.
				Game.ShowDialog(win.OpenRShop, NotBuyItem, win, msg, true, false);
			}
			else
			{
				string Message = string.Format(LocalizationManager.Text("WindowDialog.MessageLabel.Message.BuyConfirm"), weapon.GetName(), weapon.PRICE.value, weapon.PRICE.GetTypeName());
				var win = GameObject.FindObjectOfType<MainScreen>();
				Game.ShowDialog(BuyItem, NotBuyItem,win, Message, false, false);
			}
		}
    }

	public void BuyItem()
    {
		if(Game.CheckIfEnoughGoldForCustomization(weapon.PRICE.value, weapon.PRICE.type, false))
		{
            // Removing the handler before adding it keeps a single registration when BuyItem runs
            // more than once.
            Game.Account.OnBuyShopItems -= OnBuyShopItemsHandler;
            Game.Account.OnBuyShopItems += OnBuyShopItemsHandler;
            Game.Account.BuyShopItem(weapon.ID.ToString(), weapon.PRICE.type == com.VelteRel.CurrencyType.gold ? PurchaseTypeEnum.onceGold : PurchaseTypeEnum.onceSilver);
		}
    }

    public void NotBuyItem()
	{
		MainScreen.I.OpenCustomization();
    }

    private void OnBuyShopItemsHandler(string shopItemId)
    {
		// The event fires for any purchased shop item; only this weapon's id is handled. The
		// handler stays subscribed until that id arrives.
		if (shopItemId == weapon.ID.ToString())
		{
			Game.Account.ChangeEquippedItemsRequest(new[] { weapon.ID.ToString() });
			EventAggregator.updateSelectWeapon.Publish(weapon.ID);

			Game.Account.OnBuyShopItems -= OnBuyShopItemsHandler;
			locked.SetActive(false);
			// The label shows 5 rounds right away, until the delayed account reload refreshes the
			// data.
			rndValue.text = 5 + string.Empty;
			Game.Instance.GetAccountDataWithDelay(1);
		}
    }

	public void UpdateState(int id)
	{
		// Only the slot whose weapon id was published shows the selection mark.
		select.SetActive(weapon.ID == id);
		var weaponBag = Game.Account.Data.Weapons.Where(wpn => wpn.weaponId == weapon.ID.ToString() && (wpn.battleCount > 0 || wpn.battleCount == -1)).FirstOrDefault();
		bg.color = (weaponBag != null) ? Color.white : Color.gray;

        if (weaponBag != null)
        {
			rndValue.text = weaponBag.battleCount >= 0 ? weaponBag.battleCount + string.Empty : LocalizationManager.Text("StoneAmountOfRounds");
        }
        else
        {
			rndValue.text = weapon.ROUNDS >= 0 ? 0 + string.Empty : LocalizationManager.Text("StoneAmountOfRounds");
        }

		// Each subscribed slot asks for its own delayed account reload on every selection event.
		Game.Instance.GetAccountDataWithDelay(1);
	}

    void OnDisable()
    {
        EventAggregator.updateSelectWeapon.Del(UpdateState);
    }

    /// <summary>
    /// OnDestroy also drops the purchase handler, which OnDisable leaves registered.
    /// </summary>
    private void OnDestroy()
    {
        EventAggregator.updateSelectWeapon.Del(UpdateState);
        Game.Account.OnBuyShopItems -= OnBuyShopItemsHandler;
    }
}
