/*
 * Drives one clickable slot of the customization shop grid and holds the static tables that
 * classify customization ids. Each slot shows its item by using the enum member name as its icon
 * sprite. It keeps selected and locked state only as the active flags of its Highlight and Lock
 * children. A click on an unlocked slot hands the slot to the parent window for equipping. A click
 * on a locked slot opens the buying dialog, whose chosen purchase type is priced against the
 * server shop list and sent as a buy request; when the server reports the purchase, the slot
 * unlocks, refreshes account data and replays the click.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using com.VelteRel;
using com.VelteRel.Account.Web.CustomizationShop;
using com.VelteRel.Games.ZombiBattle;
using UnityEngine;

[RequireComponent(typeof(UIButton))]
public class ShopItemInfo : MonoBehaviour
{
	/// <summary>
	/// Member names double as icon sprite names and as the id strings matched against server data
	/// through ToString, so renaming a member changes both.
	/// </summary>
	public enum CustomizationItemId
	{
		None = 0,

		Hat1 = 1001,
		HatPropeller = 1002,
		HatRednesk = 1003,
		HatSanta = 1004,
		HatUshanka = 1005,

		Glasses1 = 2001,
		GlassesAviator = 2002,
		GlassesRayBan = 2003,
		GlassesRound = 2004,
		GlassesStars = 2005,

		ZombieModel1 = 7001,
		ZombieModel2 = 7002,
		ZombieModel3 = 7003,
		ZombieModel4 = 7004,
		ZombieModel5 = 7005,
		ZombieModel6 = 7006,
		ZombieModel7 = 7007,
		ZombieModel8 = 7008,
		ZombieModel9 = 7009,
		ZombieModel10 = 7010,

		ZombieModel1Skin2 = 8102,
		ZombieModel2Skin2 = 8202,
		ZombieModel3Skin2 = 8302,
		ZombieModel4Skin2 = 8402,
	}
	
	public enum CustomizationItemSlot
	{
		None = 0,
		Hat,
		Glasses,
		Watch,
		Model,
		Skin,
		Weapon
	}

	[SerializeField]
	private CustomizationItemId _itemId;

	private GameObject _highlightTransform;

	private GameObject _lockTransform;

	private WindowCustomizationNew _parentWindowCustomization;

	private UISprite _icon;

	/// <summary>
	/// GetItemSlot reads this table. The Model and Skin entries are what the window uses to keep
	/// models and skins out of the grid.
	/// </summary>
	private static readonly Dictionary<CustomizationItemId, CustomizationItemSlot> ItemIdToSlot = new Dictionary<CustomizationItemId, CustomizationItemSlot>
	{
		{CustomizationItemId.None, CustomizationItemSlot.None},

		{CustomizationItemId.Hat1, CustomizationItemSlot.Hat},
		{CustomizationItemId.HatPropeller, CustomizationItemSlot.Hat},
		{CustomizationItemId.HatRednesk, CustomizationItemSlot.Hat},
		{CustomizationItemId.HatSanta, CustomizationItemSlot.Hat},
		{CustomizationItemId.HatUshanka, CustomizationItemSlot.Hat},

		{CustomizationItemId.Glasses1, CustomizationItemSlot.Glasses},
		{CustomizationItemId.GlassesRayBan, CustomizationItemSlot.Glasses},
		{CustomizationItemId.GlassesAviator, CustomizationItemSlot.Glasses},
		{CustomizationItemId.GlassesRound, CustomizationItemSlot.Glasses},
		{CustomizationItemId.GlassesStars, CustomizationItemSlot.Glasses},

		{CustomizationItemId.ZombieModel1, CustomizationItemSlot.Model},
		{CustomizationItemId.ZombieModel2, CustomizationItemSlot.Model},
		{CustomizationItemId.ZombieModel3, CustomizationItemSlot.Model},
		{CustomizationItemId.ZombieModel4, CustomizationItemSlot.Model},
		{CustomizationItemId.ZombieModel5, CustomizationItemSlot.Model},
		{CustomizationItemId.ZombieModel6, CustomizationItemSlot.Model},
		{CustomizationItemId.ZombieModel7, CustomizationItemSlot.Model},
		{CustomizationItemId.ZombieModel8, CustomizationItemSlot.Model},
		{CustomizationItemId.ZombieModel9, CustomizationItemSlot.Model},
		{CustomizationItemId.ZombieModel10, CustomizationItemSlot.Model},

		{CustomizationItemId.ZombieModel1Skin2, CustomizationItemSlot.Skin},
		{CustomizationItemId.ZombieModel2Skin2, CustomizationItemSlot.Skin},
		{CustomizationItemId.ZombieModel3Skin2, CustomizationItemSlot.Skin},
		{CustomizationItemId.ZombieModel4Skin2, CustomizationItemSlot.Skin}
	};

	private static readonly Dictionary<CustomizationItemId, CustomizationItemId> ZombieSkinIdToModelId = new Dictionary<CustomizationItemId, CustomizationItemId>
	{
		{CustomizationItemId.ZombieModel1Skin2, CustomizationItemId.ZombieModel1},
		{CustomizationItemId.ZombieModel2Skin2, CustomizationItemId.ZombieModel2},
		{CustomizationItemId.ZombieModel3Skin2, CustomizationItemId.ZombieModel3},
		{CustomizationItemId.ZombieModel4Skin2, CustomizationItemId.ZombieModel4}
	};

	/// <summary>
	/// One-to-one table, searched forward by GetCharacterTypeFromModel and in reverse by
	/// GetModelFromCharacterType.
	/// </summary>
	private static readonly Dictionary<CustomizationItemId, CharacterType> ZombieModelIdToCharacterType = new Dictionary<CustomizationItemId, CharacterType>
	{
		{CustomizationItemId.ZombieModel1, CharacterType.ZombieBoyTall},
		{CustomizationItemId.ZombieModel2, CharacterType.ZombieBoyFat},
		{CustomizationItemId.ZombieModel3, CharacterType.ZombieGirlTall},
		{CustomizationItemId.ZombieModel4, CharacterType.ZombieGirlFat},
		{CustomizationItemId.ZombieModel5, CharacterType.ZombieClown},
		{CustomizationItemId.ZombieModel6, CharacterType.ZombieMummy},
		{CustomizationItemId.ZombieModel7, CharacterType.ZombieFaraon},
		{CustomizationItemId.ZombieModel8, CharacterType.ZombieFrankystain},
		{CustomizationItemId.ZombieModel9, CharacterType.ZombieNewClown},
		{CustomizationItemId.ZombieModel10, CharacterType.ZombieDoctor}
	};

	public CustomizationItemSlot ItemSlot
	{
		get
		{
			return GetItemSlot(_itemId);
		}
	}

	public CustomizationItemId ItemId
	{
		get
		{
			return _itemId;
		}
		// The setter uses _icon, which Awake assigns, so ItemId can only be set after Awake;
		// setting None requests a sprite named None.
		set
		{
			_itemId = value;
			_icon.spriteName = _itemId.ToString();
		}
	}

	/// <summary>
	/// Indexes the table directly, so the argument must be one of the four listed skins; any other
	/// id throws KeyNotFoundException.
	/// </summary>
	public static CustomizationItemId GetModelIdFromZombieSkinId(CustomizationItemId zombieSkinId)
	{
		return ZombieSkinIdToModelId[zombieSkinId];
	}

	public static CustomizationItemSlot GetItemSlot(CustomizationItemId customizationItemId)
	{
		if (ItemIdToSlot.ContainsKey(customizationItemId))
		{
			return ItemIdToSlot[customizationItemId];
		}

		return CustomizationItemSlot.None;
	}

	/// <summary>
	/// Linear reverse scan. When nothing matches, FirstOrDefault yields a default pair whose Key is
	/// 0, which is CustomizationItemId.None. Example: ZombieDoctor returns ZombieModel10, and
	/// CharacterType.None returns None.
	/// </summary>
	public static CustomizationItemId GetModelFromCharacterType(CharacterType characterType)
	{
		return ZombieModelIdToCharacterType.FirstOrDefault(item => item.Value == characterType).Key;
	}

	/// <summary>
	/// A non-model id such as Hat1 logs an error and returns CharacterType.None. The id must still
	/// be a key of ItemIdToSlot, because it is looked up without a guard.
	/// </summary>
	public static CharacterType GetCharacterTypeFromModel(CustomizationItemId modelCustomizationItemId)
	{
		if (ItemIdToSlot[modelCustomizationItemId] != CustomizationItemSlot.Model)
		{
			Debug.LogError("Trying to get item Id for zombie model by it is not a nodel Id: " + modelCustomizationItemId);
			return CharacterType.None;
		}

		return ZombieModelIdToCharacterType[modelCustomizationItemId];
	}
	
	/// <summary>
	/// Child objects named Icon, Highlight and Lock must exist under this slot. The parent is the
	/// nearest WindowCustomizationNew up the hierarchy.
	/// </summary>
	private void Awake()
	{
		_icon = transform.Find("Icon").GetComponent<UISprite>();
		_highlightTransform = transform.Find("Highlight").gameObject;
		_lockTransform = transform.Find("Lock").gameObject;
		_parentWindowCustomization = transform.GetComponentInParent<WindowCustomizationNew>();
	}

	public void SetSelected(bool isHighlighted)
	{
		_highlightTransform.SetActive(isHighlighted);
	}

	/// <summary>
	/// There is no separate flag: selection is read back from the Highlight object, which
	/// SetSelected writes, just as IsLocked reads the Lock object.
	/// </summary>
	public bool IsSelected()
	{
		return _highlightTransform.activeSelf;
	}

	public bool IsItem()
	{
		return ItemSlot.Equals(CustomizationItemSlot.Hat) ||
		       ItemSlot.Equals(CustomizationItemSlot.Glasses) ||
		       ItemSlot.Equals(CustomizationItemSlot.Watch);
	}

	public bool IsLocked()
	{
		return _lockTransform.activeSelf;
	}
	
	/// <summary>
	/// Runs on NGUI's click message and again after a purchase. Empty (None) slots ignore clicks,
	/// and unlocked slots go to the parent window to toggle equipping. Locked slots open the buying
	/// dialog with CheckIfEnoughGoldAndBuyItem as its callback.
	/// </summary>
	private void OnClick()
	{
		if (ItemId == CustomizationItemId.None)
		{
			return;
		}

		if (!IsLocked())
		{
			_parentWindowCustomization.SelectShopItem(this);
		}
		else
		{
			var mainScreen = FindObjectOfType<MainScreen>();
			mainScreen.OpenWindowShopItemBuyingDialog(_itemId, CheckIfEnoughGoldAndBuyItem);
		}
	}

	private void CheckIfEnoughGoldAndBuyItem(PurchaseTypeEnum purchaseType)
	{
		// The server entry is found by comparing its ItemId string with this slot's enum name.
		var shopItem = Game.Account.Data.ShopItems.FirstOrDefault(item => item.ItemId == _itemId.ToString());
		
		if (shopItem == null)
		{
			Debug.LogError("Can not find ItemId(" + _itemId + ") in server items list.");
			Game.ShowSimpleMessageWindow(LocalizationManager.Text("WindowMessage.Label Message.Message.NotServerItem"));

			return;
		}

		// Maps the chosen option to one price field and one currency. For example, sevenDayGold
		// reads SevenDaysGoldPrice and charges gold, and oneDaySilver reads OneDaySilverPrice in
		// silver.
		int price;
		CurrencyType currencyType;
		switch (purchaseType)
		{
			case PurchaseTypeEnum.oneDaySilver:
				price = shopItem.OneDaySilverPrice;
				currencyType = CurrencyType.silver;
				break;
			case PurchaseTypeEnum.sevenDaySilver:
				price = shopItem.SevenDaysSilverPrice;
				currencyType = CurrencyType.silver;
				break;
			case PurchaseTypeEnum.sevenDayGold:
				price = shopItem.SevenDaysGoldPrice;
				currencyType = CurrencyType.gold;
				break;
			case PurchaseTypeEnum.foreverGold:
				price = shopItem.ForeverGoldPrice;
				currencyType = CurrencyType.gold;
				break;
			default:
				throw new System.ArgumentOutOfRangeException("purchaseType");
		}

		// Nothing is sent when the check fails. The handler is attached before the request, so it
		// is already in place when the response raises OnBuyShopItems.
		if (Game.CheckIfEnoughGoldForCustomization(price, currencyType))
		{
			Game.Account.OnBuyShopItems += OnBuyShopItemsHandler;
			Game.Account.BuyShopItem(_itemId.ToString(), purchaseType);
		}
	}

	/// <summary>
	/// A matching id hides the lock; on a mismatch the lock stays on and only an error is logged.
	/// </summary>
	private void OnBuyShopItemsHandler(string shopItemId)
	{
		if (shopItemId == _itemId.ToString())
		{
			_lockTransform.SetActive(false);
		}
		else
		{
			Debug.LogError("shopItemId(" + shopItemId + ") that has been bought on server is not equal to the one subscribed to event ItemId(" + _itemId +")");
		}

		// Detaching here makes each subscription serve one response. After the account data
		// refresh is requested, OnClick runs again: with the lock off it takes the unlocked branch
		// and selects the item; with the lock still on it opens the dialog again.
		Game.Account.OnBuyShopItems -= OnBuyShopItemsHandler;
		Game.Account.GetAccountData();

		OnClick();
	}

	public void SetLocked(bool isLocked)
	{
		_lockTransform.SetActive(isLocked);
	}

}
