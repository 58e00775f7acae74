/*
 * Purchase panel for one customization item. Setting ItemId fills the price labels from the
 * account's shop list. Enabling the panel then picks a layout: four options for a skin, or a
 * single forever-gold button with an icon for a model. Each buy button maps to a purchase type
 * whose price and currency are checked before a buy request goes to the account. A static handler
 * listens for the result, reloads account data and asks the customization window to apply the
 * bought item. ItemId must be set before the panel is enabled, because OnEnable reads it to choose
 * the layout.
 */
using System;
using System.Linq;
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using com.VelteRel;
using com.VelteRel.Account.Web.CustomizationShop;
using com.VelteRel.Games.ZombiBattle;
using UnityEngine;

public class SkinBuyingDialog : NGUIWindow
{
	public UILabel Price1DaySilverLabel;
	public UILabel Price7DaySilverLabel;
	public UILabel Price7DayGoldLabel;
	public UILabel PriceForeverGoldLabel;
	public UILabel PriceForeverGoldLabelForSingleButton;

	public UISprite ModelIcon;
	public GameObject Buttons4Holder;
	public GameObject Buttons1Holder;

	public WindowCustomizationNew wcn;

	/// <summary>
	/// Shop item for buying, contains SkinId or ModelId
	/// </summary>
	private ShopItemInfo.CustomizationItemId _itemId;

	/// <summary>
	/// The setter stores the id first because the lookup below reads it back through this property.
	/// When the id is not in ShopItems it logs an error, and the labels keep the previous item's
	/// prices.
	/// </summary>
	public ShopItemInfo.CustomizationItemId ItemId
	{
		set
		{
			_itemId = value;
			var item = Game.Account.Data.ShopItems.FirstOrDefault(item1 => item1.ItemId == ItemId.ToString());

			if (item == null)
			{
				Debug.LogError("Can't find item to open buyig dialog: " + ItemId);
				return;
			}

			Price1DaySilverLabel.text = item.OneDaySilverPrice.ToString();
			Price7DaySilverLabel.text = item.SevenDaysSilverPrice.ToString();
			Price7DayGoldLabel.text = item.SevenDaysGoldPrice.ToString();
			PriceForeverGoldLabel.text = item.ForeverGoldPrice.ToString();
			// The forever gold price is written to two labels because skins and models show it in
			// different button holders.
			PriceForeverGoldLabelForSingleButton.text = item.ForeverGoldPrice.ToString();
		}

		get { return _itemId; }
	}

	public void Buy1DaySilver()
	{
		CheckIfEnoughGoldAndBuyItem(PurchaseTypeEnum.oneDaySilver);
	}

	public void Buy7DaySilver()
	{
		CheckIfEnoughGoldAndBuyItem(PurchaseTypeEnum.sevenDaySilver);
	}

	public void Buy7DayGold()
	{
		CheckIfEnoughGoldAndBuyItem(PurchaseTypeEnum.sevenDayGold);
	}

	public void BuyForeverGold()
	{
		CheckIfEnoughGoldAndBuyItem(PurchaseTypeEnum.foreverGold);
	}

	/// <summary>
	/// Returns to the skins list of the linked customization window and hides this panel.
	/// </summary>
	public void Close()
	{
		wcn.MainSkinsWindow.SetActive(true);
		gameObject.SetActive(false);
	}

	void OnEnable()
	{
		base.OnEnable();

		// The layout depends on the slot of the current ItemId. Any other slot logs an error and
		// leaves both holders as they were.
		var skinItemIdType = ShopItemInfo.GetItemSlot(ItemId);
		if (skinItemIdType == ShopItemInfo.CustomizationItemSlot.Skin)
		{
			Buttons4Holder.SetActive(true);
			Buttons1Holder.SetActive(false);
		}
		else if (skinItemIdType == ShopItemInfo.CustomizationItemSlot.Model)
		{
			// Models also get an icon sprite chosen from their character type.
			CharacterType characterType = ShopItemInfo.GetCharacterTypeFromModel(ItemId);
			ModelIcon.spriteName = ZombieIconsHelper.GetSpriteNameForCharacterIcon(characterType, true);

			Buttons4Holder.SetActive(false);
			Buttons1Holder.SetActive(true);
		}
		else
		{
			Debug.LogError("ItemId is neither Skin nor Model: " + ItemId);
		}
	}


	void OnDisable()
	{
		base.OnDisable();
	}

	/// <summary>
	/// Looks the item up again in the current shop list. A missing item shows a localized message
	/// and stops before any request.
	/// </summary>
	private void CheckIfEnoughGoldAndBuyItem(PurchaseTypeEnum purchaseType)
	{
		ShopItem item = Game.Account.Data.ShopItems.FirstOrDefault(s => s.ItemId == ItemId.ToString());
		int goldCount;
		CurrencyType currencyType;

		if (item == null)
		{
			Debug.LogError("Can not find ItemId(" + ItemId.ToString() + ") in server items list.");
			Game.ShowSimpleMessageWindow(LocalizationManager.Text("WindowMessage.Label Message.Message.NotServerItem"), true);
			return;
		}

		// Maps the purchase type to price and currency, and goldCount also carries silver prices.
		// Example: sevenDaySilver takes SevenDaysSilverPrice with CurrencyType.silver.
		switch (purchaseType)
		{
			case PurchaseTypeEnum.oneDaySilver:
				{
					goldCount = item.OneDaySilverPrice;
					currencyType = CurrencyType.silver;
				}
				break;
			case PurchaseTypeEnum.sevenDaySilver:
				{
					goldCount = item.SevenDaysSilverPrice;
					currencyType = CurrencyType.silver;
				}
				break;
			case PurchaseTypeEnum.sevenDayGold:
				{
					goldCount = item.SevenDaysGoldPrice;
					currencyType = CurrencyType.gold;
				}
				break;
			case PurchaseTypeEnum.foreverGold:
				{
					goldCount = item.ForeverGoldPrice;
					currencyType = CurrencyType.gold;
				}
				break;
			default:
				throw new ArgumentOutOfRangeException("purchaseType");
		}

		// Subscribes before sending the request so the result event reaches the handler. Nothing
		// is sent when the currency check fails.
		if (Game.CheckIfEnoughGoldForCustomization(goldCount, currencyType, true))
		{
			Game.Account.OnBuyShopItems += OnBuyShopItemsHandler;
			Game.Account.BuyShopItem(ItemId.ToString(), purchaseType);
		}
	}

	/// <summary>
	/// Receives the bought item id as a string. Only when it parses back to a CustomizationItemId
	/// does it unsubscribe, reload account data and apply the item in a customization window found
	/// in the scene.
	/// </summary>
	private static void OnBuyShopItemsHandler(string shopItemId)
	{
		ShopItemInfo.CustomizationItemId skinItemId;
		if (!shopItemId.EnumTryParse<ShopItemInfo.CustomizationItemId>(out skinItemId))
		{
			Debug.LogError("Can not parse ShopItemInfo.CustomizationItemId: " + shopItemId);
			return;
		}

		Game.Account.OnBuyShopItems -= OnBuyShopItemsHandler;

		Game.Account.GetAccountData();

		var wcn = FindObjectOfType<WindowCustomizationNew>();
		if(wcn!=null)
			wcn.SetUsedSkinOrModel(skinItemId);
	}
}
