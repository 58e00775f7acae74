/*
 * Runs the customization window: it fills a fixed grid of shop slots from the server shop list,
 * tracks the chosen model, skin, hat and glasses, and renders a spinning preview zombie. Start
 * must keep its order, because the catalog assigns slot ids before owned and empty slots are
 * unlocked, active items are highlighted and the active model and skin are picked. Every later
 * change rebuilds the preview through SelectZombieModel from the four selected-id fields. Hide
 * sends the highlighted slots plus model and skin to the server and refreshes account data once
 * the change is confirmed.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using com.VelteRel.Account.Web.CustomizationShop;
using UnityEngine;

public class WindowCustomization : NGUIWindow
{
	/// <summary>
	/// Shared rate: degrees per second for the idle spin in Update, and the per-frame scale of the
	/// slowing spin in RotateModel.
	/// </summary>
	private const float Smoothing = 0.2f;

	private const float TimeToRotate = 5f;

	public Transform AnchorPoint;

	private Quaternion _defaultZombieModelRotation;

	private readonly List<ShopItemInfo> _shopItemsInfo = new List<ShopItemInfo>();

	/// <summary>
	/// Holds model and skin ids from the server shop list. These never get a grid slot and are only
	/// looked up here.
	/// </summary>
	private readonly List<ShopItemInfo.CustomizationItemId> _shopItemInfosModelsAndSkins = new List<ShopItemInfo.CustomizationItemId>();

	private GameObject _currentZombieModel;

	private Coroutine _prevCoroutine;

	private ShopItemInfo.CustomizationItemId _selectedZombieModelId;

	private ShopItemInfo.CustomizationItemId _selectedhatItemId;

	private ShopItemInfo.CustomizationItemId _selectedGlassesItemId;

	private ShopItemInfo.CustomizationItemId _selectedSkinItemId;

	/// <summary>
	/// Starts true so that the first preview built in Start resets the anchor rotation and plays
	/// the spin.
	/// </summary>
	private bool _isNeedToRotate = true;

	/// <summary>
	/// The cast throws InvalidCastException if the window received a non-null parameter of another
	/// type.
	/// </summary>
	public new WindowCustomizationArg Parameter
	{
		get
		{
			return (WindowCustomizationArg)base.Parameter;
		}
		set
		{
			base.Parameter = value;
		}
	}

	private void Start()
	{
		_defaultZombieModelRotation = AnchorPoint.rotation;

		InitShopItemsCatalog();

		var shopItemInfosWithoutModelsAndSkins = _shopItemsInfo.Where(item => item.ItemSlot != ShopItemInfo.CustomizationItemSlot.Model && item.ItemSlot != ShopItemInfo.CustomizationItemSlot.Skin);
		
		UnlockBoughtItemsInShop(shopItemInfosWithoutModelsAndSkins);
		UnlockAllUnusedSlots();
		ApplyActiveItems(shopItemInfosWithoutModelsAndSkins);
		ApplyZombieModel();
		ApplyZombieSkin();
		SelectZombieModel();
	}

	private void InitShopItemsCatalog()
	{
		// Init mock items in shop
		var shopItems = transform.Find("ShopItems");

		// Every child of ShopItems must carry a ShopItemInfo. Each one is reset to an empty,
		// locked, unselected slot before any server items are placed.
		for (var i = 0; i < shopItems.childCount; i++)
		{
			var shopItemInfo = shopItems.GetChild(i).gameObject.GetComponent<ShopItemInfo>();
			shopItemInfo.ItemId = ShopItemInfo.CustomizationItemId.None;
			shopItemInfo.SetLocked(true);
			shopItemInfo.SetSelected(false);

			_shopItemsInfo.Add(shopItemInfo);
		}

		// Add items to shop
		var nextShopItemIndex = 0;
		// Non-model items fill slots in server order. For example, [Hat1, ZombieModel1,
		// GlassesStars] puts Hat1 in slot 0, GlassesStars in slot 1 and ZombieModel1 in the model
		// list, and leaves the other slots None. The grid needs at least as many children as such
		// items, since nextShopItemIndex indexes the list directly.
		foreach (var serverItemFromShop in Game.Account.Data.ShopItems)
		{
			ShopItemInfo.CustomizationItemId itemId;
			if (!EnumHelper.EnumTryParse(serverItemFromShop.ItemId, out itemId))
			{
				Debug.LogError("Can not parse ShopItemInfo.CustomizationItemId: " + serverItemFromShop.ItemId);

				continue;
			}

			var itemSlot = ShopItemInfo.GetItemSlot(itemId);
			if (itemSlot == ShopItemInfo.CustomizationItemSlot.Model ||
				itemSlot == ShopItemInfo.CustomizationItemSlot.Skin)
			{
				_shopItemInfosModelsAndSkins.Add(itemId);
			}
			else
			{
				_shopItemsInfo[nextShopItemIndex].ItemId = itemId;
				nextShopItemIndex++;
			}
		}
	}

	// Unlock items that are bought
	private static void UnlockBoughtItemsInShop(IEnumerable<ShopItemInfo> shopItemInfosWithoutModelsAndSkins)	// Все элементы, не являющиеся моделью и скином
	{
		foreach (var ownedItem in Game.Account.Data.UserOwnedItems)	// все купленные элементы гардероба
		{
			ShopItemInfo.CustomizationItemId itemId;
			if (!EnumHelper.EnumTryParse(ownedItem, out itemId))
			{
				Debug.LogError("Can not parse ShopItemInfo.CustomizationItemId: " + ownedItem);

				continue;
			}

			var itemSlot = ShopItemInfo.GetItemSlot(itemId);
			if (itemSlot == ShopItemInfo.CustomizationItemSlot.Model || itemSlot == ShopItemInfo.CustomizationItemSlot.Skin)
			{
				continue;
			}

			var shopItemInfo = shopItemInfosWithoutModelsAndSkins.FirstOrDefault(item => item.ItemId.ToString() == ownedItem);
			if (shopItemInfo == null)
			{
				Debug.LogError("Trying to activate item that is not presented. ItemId: " + ownedItem);
			}
			else
			{
				shopItemInfo.SetLocked(false);
			}
		}
	}

	// Unlock all unused slots
	private void UnlockAllUnusedSlots()
	{
		// Empty slots lose the lock overlay. Clicks on them still do nothing, because OnClick
		// returns early for None.
		foreach (var shopItemInfo in _shopItemsInfo.Where(item => item.ItemId == ShopItemInfo.CustomizationItemId.None))
		{
			shopItemInfo.SetLocked(false);
		}
	}

	// Apply active items
	private void ApplyActiveItems(IEnumerable<ShopItemInfo> shopItemInfosWithoutModelsAndSkins)
	{
		foreach (var activeItem in Game.Account.Data.ActiveItems)
		{
			ShopItemInfo.CustomizationItemId itemId;
			if (!EnumHelper.EnumTryParse(activeItem, out itemId))
			{
				Debug.LogError("Can not parse ShopItemInfo.CustomizationItemId: " + activeItem);

				continue;
			}

			var itemSlot = ShopItemInfo.GetItemSlot(itemId);
			if (itemSlot == ShopItemInfo.CustomizationItemSlot.Model ||
				itemSlot == ShopItemInfo.CustomizationItemSlot.Skin)
			{
				continue;
			}

			var shopItemInfo = shopItemInfosWithoutModelsAndSkins.FirstOrDefault(item => item.ItemId.ToString() == activeItem);
			if (shopItemInfo == null)
			{
				Debug.LogError("Trying to wear item that is not presented. ItemId: " + activeItem);
			}
			else
			{
				shopItemInfo.SetSelected(true);
				EquipItem(shopItemInfo);
			}
		}
	}

	private void ApplyZombieModel()
	{
		foreach (var ownedItem in Game.Account.Data.ActiveItems)
		{
			ShopItemInfo.CustomizationItemId itemId;
			if (!EnumHelper.EnumTryParse(ownedItem, out itemId))
			{
				Debug.LogError("Can not parse ShopItemInfo.CustomizationItemId: " + ownedItem);

				continue;
			}

			var itemSlot = ShopItemInfo.GetItemSlot(itemId);
			if (itemSlot != ShopItemInfo.CustomizationItemSlot.Model)
			{
				continue;
			}

			// FirstOrDefault over enum values returns None (0) when the id is absent, which is
			// logged as not presented. If several active items are models, the last one found
			// wins.
			var id = _shopItemInfosModelsAndSkins.FirstOrDefault(item => item.ToString() == ownedItem);
			if (id == ShopItemInfo.CustomizationItemId.None)
			{
				Debug.LogError("Trying to use zombie model that is not presented. ItemId: " + ownedItem);
			}
			else
			{
				_selectedZombieModelId = id;
			}
		}
	}

	private void ApplyZombieSkin()
	{
		foreach (var ownedItem in Game.Account.Data.ActiveItems)
		{
			ShopItemInfo.CustomizationItemId itemId;
			if (!EnumHelper.EnumTryParse(ownedItem, out itemId))
			{
				Debug.LogError("Can not parse ShopItemInfo.CustomizationItemId: " + ownedItem);

				continue;
			}

			var itemSlot = ShopItemInfo.GetItemSlot(itemId);
			if (itemSlot != ShopItemInfo.CustomizationItemSlot.Skin)
			{
				continue;
			}

			// Unlike the model, an absent skin is not logged; it simply leaves the skin as None.
			var id = _shopItemInfosModelsAndSkins.FirstOrDefault(item => item.ToString() == ownedItem);
			_selectedSkinItemId = id;
		}
	}

	// Select Model or Skin
	public void SetUsedSkinOrModel(ShopItemInfo.CustomizationItemId itemId)
	{
		// Choosing a model clears the skin. Passing None falls into the skin branch and clears
		// only the skin. _isNeedToRotate is not set here, so the preview keeps its current angle.
		var itemSlot = ShopItemInfo.GetItemSlot(itemId);

		if (itemSlot == ShopItemInfo.CustomizationItemSlot.Model)
		{
			_selectedZombieModelId = itemId;
			_selectedSkinItemId = ShopItemInfo.CustomizationItemId.None;
		}
		else if (itemSlot == ShopItemInfo.CustomizationItemSlot.Skin ||
			itemId == ShopItemInfo.CustomizationItemId.None)
		{
			_selectedSkinItemId = itemId;
		}
		else
		{
			Debug.LogError("Trying to set a skin/model but it is not a skin/model: " + itemId);

			return;
		}

		SelectZombieModel();
	}

	public void OpenWindowShopModelBuyingDialog()
	{
		var mainScreen = FindObjectOfType<MainScreen>();
		mainScreen.OpenWindowShopModelBuyingDialog(_selectedZombieModelId);
	}

	// Wear items
	public void SelectShopItem(ShopItemInfo shopItemInfo)
	{
		// Toggles the slot. A selected slot is deselected and its hat or glasses field is cleared.
		// Otherwise the slot is selected, and every other slot with the same ItemSlot is
		// deselected, which keeps one highlight per slot type.
		if (shopItemInfo.IsSelected())	// Remove items
		{
			shopItemInfo.SetSelected(false);

			switch (shopItemInfo.ItemSlot)
			{
				case ShopItemInfo.CustomizationItemSlot.Hat:
					_selectedhatItemId = ShopItemInfo.CustomizationItemId.None;
					break;
				case ShopItemInfo.CustomizationItemSlot.Glasses:
					_selectedGlassesItemId = ShopItemInfo.CustomizationItemId.None;
					break;
			}
		}
		else	// Add unique items
		{
			shopItemInfo.SetSelected(true);

			var wereInteractiveItemsUnWorn = _shopItemsInfo.Where(i => i != shopItemInfo && i.ItemSlot == shopItemInfo.ItemSlot);
			foreach (var interactiveItem in wereInteractiveItemsUnWorn)
			{
				interactiveItem.SetSelected(false);
			}

			EquipItem(shopItemInfo);
		}

		SelectZombieModel();
	}

	private void EquipItem(ShopItemInfo shopItemInfo)
	{
		switch (shopItemInfo.ItemSlot)
		{
			case ShopItemInfo.CustomizationItemSlot.Hat:
				_selectedhatItemId = shopItemInfo.ItemId;
				break;
			case ShopItemInfo.CustomizationItemSlot.Glasses:
				_selectedGlassesItemId = shopItemInfo.ItemId;
				break;
		}
	}

	public void SelectZombieModel(ShopItemInfo.CustomizationItemId zombieModelId)
	{
		_selectedZombieModelId = zombieModelId;
		_selectedSkinItemId = ShopItemInfo.CustomizationItemId.None;
		_isNeedToRotate = true;

		SelectZombieModel();
	}

	private void SelectZombieModel()
	{
		if (_isNeedToRotate)
		{
			AnchorPoint.rotation = _defaultZombieModelRotation;
		}

		// The old preview is destroyed and a new one is built on every change. Ids go in model,
		// hat, glasses, skin order, and unset fields pass the string None.
		Destroy(_currentZombieModel);
		var customization = new[] {_selectedZombieModelId.ToString(), _selectedhatItemId.ToString(), _selectedGlassesItemId.ToString(), _selectedSkinItemId.ToString()};
		_currentZombieModel = ZombiesFactory.I.CreateZombie(customization, AnchorPoint.position, AnchorPoint.rotation, 100).gameObject;

		// Layer is set per GameObject and is not inherited, hence the recursive walk. Parenting to
		// AnchorPoint lets the anchor's rotation turn the model, and the 0.4 scale is applied as
		// local scale after parenting.
		SetLayerRecursively(_currentZombieModel, LayerMask.NameToLayer("UI"));
		_currentZombieModel.transform.parent = AnchorPoint;
		_currentZombieModel.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);

		if (_isNeedToRotate)
		{
			// Stopping the previous spin keeps two RotateModel coroutines from adding their
			// rotations together.
			if (_prevCoroutine != null)
			{
				StopCoroutine(_prevCoroutine);
			}

			_prevCoroutine = StartCoroutine(RotateModel());
		}
	}

	public IEnumerator RotateModel()
	{
		// Cleared at once, so later rebuilds from item toggles keep the current angle instead of
		// resetting it.
		_isNeedToRotate = false;
		var timeRotating = 0f;

		while (timeRotating < TimeToRotate)
		{
			timeRotating += Time.deltaTime;
			// The step shrinks from about 1 degree per frame to 0 over 5 seconds. It is applied
			// per frame rather than scaled by deltaTime, so at 60 fps about 300 frames add up to
			// roughly 149.5 degrees.
			AnchorPoint.Rotate(0f, (TimeToRotate - timeRotating) * Smoothing, 0f, Space.World);
			yield return null;
		}
	}

	private void Update()
	{
		// Constant idle spin of 0.2 degrees per second, which makes a full turn take 1800 seconds.
		// It adds to any RotateModel spin.
		AnchorPoint.Rotate(0f, Time.deltaTime * Smoothing, 0f, Space.World);
	}
	
	private void SetLayerRecursively(GameObject obj, int newLayer)
	{
		obj.layer = newLayer;

		foreach (Transform child in obj.transform)
		{
			SetLayerRecursively(child.gameObject, newLayer);
		}
	}

	public void GetAccountDataAfterChangeEquip(string[] activeItems)
	{
		// One-shot handler: it unsubscribes on the first change event, ignores its argument and
		// refreshes account data.
		Game.Account.OnChangeEquippedItems -= GetAccountDataAfterChangeEquip;
		Game.Account.GetAccountData();
	}

	public override void Hide()
	{
		if (_selectedZombieModelId == ShopItemInfo.CustomizationItemId.None)	// Нельзя выходить не выбрав модельку из витрины
		{
			return;
		}

		// Grid highlights cover accessories only, so the model is added explicitly, and the skin
		// only when one is set. For example, Hat1 selected with ZombieModel2 and no skin sends
		// [Hat1, ZombieModel2].
		var activeItems = _shopItemsInfo
			.Where(item => item.IsSelected())
			.Select(item => item.ItemId.ToString())
			.ToList();
		activeItems.Add(_selectedZombieModelId.ToString());
		if (_selectedSkinItemId != ShopItemInfo.CustomizationItemId.None)
		{
			activeItems.Add(_selectedSkinItemId.ToString());
		}
				
		Game.Account.OnChangeEquippedItems += GetAccountDataAfterChangeEquip;
		Game.Account.ChangeEquippedItemsRequest(activeItems.ToArray());

		// Parameter is null when the window was opened without an argument. Otherwise Close
		// restores the main menu.
		if (Parameter != null)
		{
			Parameter.Close();
		}

		base.Hide();
	}
}
