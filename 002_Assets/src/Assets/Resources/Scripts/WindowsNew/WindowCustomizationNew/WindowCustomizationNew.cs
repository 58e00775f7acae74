/*
 * Drives the zombie customization screen. It lays out hat and glasses slots and weapon widgets
 * from the account's shop catalog. It restores the player's active model, skin, hat and glasses
 * from account data, and rebuilds a rotating 3D preview whenever a selection changes. Start runs
 * its setup steps in a fixed order, because unlocking and equipping read the slots that
 * InitShopItemsCatalog fills. The four selected-id fields are the shared state: selection handlers
 * and the skin slots write them, SelectZombieModel reads them to rebuild the preview, and Hide
 * sends them, with the chosen weapon, in one equip request.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using Assets.VelteRel.ZombiBattle.Scripts.Utils;

using com.VelteRel.Account.Web.CustomizationShop;

// ReSharper disable once CheckNamespace
public class WindowCustomizationNew : NGUIWindow
{
    /// <summary>
    /// Slot components in the same order as SkinItems. After InitShopItemsCatalog, hats sit from
    /// index 0 and glasses from index 5 upward, and any slot left empty keeps the None id.
    /// </summary>
    private readonly List<ShopItemInfo> _shopItemsInfo = new List<ShopItemInfo>();
    /// <summary>
    /// Ids of every parsed catalog entry whose slot is Model or Skin. These get no slot component
    /// and are matched by enum name when the active model and skin are restored.
    /// </summary>
    private readonly List<ShopItemInfo.CustomizationItemId> _shopItemInfosModelsAndSkins = new List<ShopItemInfo.CustomizationItemId>();
    private readonly Dictionary<ZombieSelector, GameObject> _currentZombieModels = new Dictionary<ZombieSelector, GameObject>();
    /// <summary>
    /// Skin preview slots created by CreateSkinWindow, all destroyed and replaced on each rebuild.
    /// </summary>
    private readonly List<AvatarSkinSlot> _zombieModelViews = new List<AvatarSkinSlot>();

    /// <summary>
    /// Starts true, so the first preview is reset to the default rotation and spun. RotateModel
    /// clears it, and only the public SelectZombieModel overload sets it again, so hat, glasses and
    /// skin changes keep the current angle.
    /// </summary>
    private bool _isNeedToRotate = true;
    /// <summary>
    /// Used both as the idle turn in degrees per second in Update and as the multiplier of the
    /// remaining seconds in RotateModel's per-frame turn.
    /// </summary>
    private const float Smoothing = 0.2f;
    private const float TimeToRotate = 5f;
    public Transform AnchorPoint;
    public UILabel ActiveZombieName;
    public GameObject CustomizationSlot;
    public GameObject SkinSlot;
    public GameObject WeaponSlot;
    public GameObject AvatarSlot;
    public UISprite CustomizationSlotIcon;
    public UISprite SkinSlotIcon;
    public UISprite WeaponSlotIcon;
    public UISprite AvatarSlotIcon;
    public Transform[] SkinItems;

    public Transform itemGrid;
    public ItemSlotWidget itemPref;
    public UIDragScrollView dragScrollView;
    public AvatarSkinSlot prefZombieModelView;
    public UIGrid skinParent;
    public SkinBuyingDialog SkinBuyingDialog;
    public GameObject MainSkinsWindow;

    private Quaternion _defaultZombieModelRotation;
    private GameObject _currentZombieModel;
    private Coroutine _prevCoroutine;
    private List<ShopItemInfo.CustomizationItemId> _skinsToShowForThisModel;
    /// <summary>
    /// Copy of the selected model taken by CreateSkinWindow. The skin list and the ownership check
    /// read this copy, not _selectedZombieModelId.
    /// </summary>
    private ShopItemInfo.CustomizationItemId _selectedModelToShow;
    /// <summary>
    /// These selected ids are passed to ZombiesFactory as strings in model, hat, glasses, skin
    /// order, where None means nothing in that slot.
    /// </summary>
    private ShopItemInfo.CustomizationItemId _selectedZombieModelId;
    private ShopItemInfo.CustomizationItemId _selectedhatItemId;
    private ShopItemInfo.CustomizationItemId _selectedGlassesItemId;
    private ShopItemInfo.CustomizationItemId _selectedSkinItemId;

    public WindowCustomizationArg Parameter
    {
        get
        {
            // Casts the value stored through the HasParameter interface. A value of another
            // reference type throws InvalidCastException, while null passes through, which Hide
            // checks for.
            return (WindowCustomizationArg)((HasParameter)this).Parameter;
        }
        set
        {
            ((HasParameter)this).Parameter = value;
        }
    }
    
    private void Start()
    {
        // Captured before any rotation, so SelectZombieModel can restore the starting angle.
        _defaultZombieModelRotation = AnchorPoint.rotation;
        InitShopItemsCatalog();
                
	    // Deferred query: each helper below re-filters _shopItemsInfo when it enumerates this, and
	    // by then the list is already filled.
	    var shopItemInfosWithoutModelsAndSkins = _shopItemsInfo.Where(item => 
            item.ItemSlot != ShopItemInfo.CustomizationItemSlot.Model &&
            item.ItemSlot != ShopItemInfo.CustomizationItemSlot.Skin);

	    UnlockBoughtItemsInShop(shopItemInfosWithoutModelsAndSkins);
	    UnlockAllUnusedSlots();
	    ApplyActiveItems(shopItemInfosWithoutModelsAndSkins);
	    // Model and skin are restored after hats and glasses, so the single preview built by
	    // SelectZombieModel below shows all four.
	    ApplyZombieModel();
	    ApplyZombieSkin();

		SelectZombieModel();
        OpenCustomSlot();
    }
    
    private void OnEnable() {
        SkinBuyingDialog.gameObject.SetActive(false);
        MainSkinsWindow.SetActive(true);
        Debug.Log("lastPlayerSelectWeapon " + GameConfig.lastPlayerSelectWeapon);
        // Runs each time the window is enabled, so the weapon that Hide sends starts from the
        // stored player choice.
        GameConfig.lastPlayerSelectWeapon = GameConfig.GetPlayerSelectWeapon();
        Debug.Log("lastPlayerSelectWeapon " + GameConfig.lastPlayerSelectWeapon);
    }

    private void InitShopItemsCatalog()
    {
        // Every slot is first reset to an empty, locked, unselected state, so the catalog pass
        // below starts clean.
        for (var i = 0; i < SkinItems.Length; i++)
        {
	        var shopItemInfo = SkinItems[i].GetComponent<ShopItemInfo>();
			shopItemInfo.ItemId = ShopItemInfo.CustomizationItemId.None;
	        shopItemInfo.SetLocked(true);
	        shopItemInfo.SetSelected(false);

	        _shopItemsInfo.Add(shopItemInfo);
        }

	    // Hats fill slots from index 0, and every other non-model, non-skin item fills slots from
	    // index 5, each counter advancing per item. For example, two hats and one glasses item
	    // land in slots 0, 1 and 5.
	    var hatIndex = 0;
	    var glassesIndex = 5;
	    foreach (var shopItem in Game.Account.Data.ShopItems)
	    {
		    ShopItemInfo.CustomizationItemId itemId;
		    // Catalog entries whose id names no enum value are logged and skipped, and their slot
		    // counter is left unchanged.
		    if (!EnumHelper.EnumTryParse(shopItem.ItemId, out itemId))
		    {
			    Debug.LogError("Can not parse ShopItemInfo.CustomizationItemId: " + shopItem.ItemId);
			    continue;
		    }

		    var itemSlot = ShopItemInfo.GetItemSlot(itemId);
		    if (itemSlot == ShopItemInfo.CustomizationItemSlot.Model || itemSlot == ShopItemInfo.CustomizationItemSlot.Skin) {
			    _shopItemInfosModelsAndSkins.Add(itemId);
			    continue;
		    }

		    _shopItemsInfo[itemSlot == ShopItemInfo.CustomizationItemSlot.Hat ? hatIndex : glassesIndex].ItemId = itemId;

		    if (itemSlot == ShopItemInfo.CustomizationItemSlot.Hat)
			    hatIndex++;
		    else
			    glassesIndex++;
	    }

	    // Weapon index 0 gets no widget. With an ItemCount of 4, widgets for weapons 1, 2 and 3
	    // are created under itemGrid at 0.8 scale.
	    for (int i = 1; i < GameConfig.ItemCount; i++)
	    {
	        var slotImage = (ItemSlotWidget)Instantiate(itemPref);
	        slotImage.transform.parent = itemGrid;
	        slotImage.transform.localScale = new Vector3(0.8f, 0.8f, 1);
	        slotImage.Init(GameConfig.GetWeapon(i));
	    }
        // Published after the widgets are created, carrying the stored player choice.
        EventAggregator.updateSelectWeapon.Publish(GameConfig.GetPlayerSelectWeapon());
    }

	/// <summary>
	/// Unlock items that the player owns
	/// </summary>
    private static void UnlockBoughtItemsInShop(IEnumerable<ShopItemInfo> shopItemInfosWithoutModelsAndSkins)
    {
	    // Owned entries are matched by comparing the enum name of each slot's id with the raw
	    // owned string. Unparsable, model and skin entries are skipped, and an owned id that no
	    // slot holds unlocks nothing.
	    foreach (string ownedItem in Game.Account.Data.UserOwnedItems)
	    {
			ShopItemInfo.CustomizationItemId itemId;
			if (!EnumHelper.EnumTryParse(ownedItem, out itemId))
				continue;

	        if (ShopItemInfo.GetItemSlot(itemId) == ShopItemInfo.CustomizationItemSlot.Model ||
	                                    ShopItemInfo.GetItemSlot(itemId) == ShopItemInfo.CustomizationItemSlot.Skin)
		        continue;

		    var shopItemInfo = shopItemInfosWithoutModelsAndSkins.FirstOrDefault(item => item.ItemId.ToString() == ownedItem);

	        if (shopItemInfo != null)
	            shopItemInfo.SetLocked(false);
	    }
    }

	/// <summary>
	/// Color All SLOTS without item
	/// </summary>
    private void UnlockAllUnusedSlots()
    {
	    // Empty slots are unlocked as well, so only catalog items the player does not own stay
	    // locked.
	    var unusedSlots = _shopItemsInfo.Where(item => item.ItemId == ShopItemInfo.CustomizationItemId.None);
	    foreach (var unusedSlot in unusedSlots)
		    unusedSlot.SetLocked(false);
    }

	/// <summary>
	/// Color Active items in slots
	/// </summary>
	private void ApplyActiveItems(IEnumerable<ShopItemInfo> shopItemInfosWithoutModelsAndSkins)
	{
		// Each active hat or glasses item is marked selected and equipped. When two active items
		// share a slot type, both show as selected, and the one later in ActiveItems holds the id.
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
				continue;

	        var shopItemInfo = shopItemInfosWithoutModelsAndSkins.FirstOrDefault(item => item.ItemId.ToString() == activeItem);

            if (shopItemInfo == null) {
                Debug.LogError("Trying to wear item that is not presented. ItemId: " + activeItem);
                continue;
            }

            shopItemInfo.SetSelected(true);

		    EquipItem(shopItemInfo);
        }
	}

	private void ApplyZombieModel() 
	{
		// Scans every active item, so if several models are active, the last one in ActiveItems
		// becomes the selected model.
		foreach (var ownedItem in Game.Account.Data.ActiveItems)
        {
			ShopItemInfo.CustomizationItemId itemId;
			if (!EnumHelper.EnumTryParse(ownedItem, out itemId)) {
				Debug.LogError("Can not parse ShopItemInfo.CustomizationItemId: " + ownedItem);
				continue;
			}

			var itemSlot = ShopItemInfo.GetItemSlot(itemId);
			if (itemSlot != ShopItemInfo.CustomizationItemSlot.Model) continue;

	        // The lookup matches catalog ids by enum name. A None result is logged and the item is
	        // skipped.
	        var modelId = _shopItemInfosModelsAndSkins.FirstOrDefault(item => item.ToString() == ownedItem);

            if (modelId == ShopItemInfo.CustomizationItemId.None) {
                Debug.LogError("Trying to use zombie model that is not presented. ItemId: " + ownedItem);
                continue;
            }

			_selectedZombieModelId = modelId;
        }
	}

	private void ApplyZombieSkin() 
	{
		foreach (var activeItem in Game.Account.Data.ActiveItems)
		{
			ShopItemInfo.CustomizationItemId itemId;
			if (!EnumHelper.EnumTryParse(activeItem, out itemId)) {
				Debug.LogError("Can not parse ShopItemInfo.CustomizationItemId: " + activeItem);
				continue;
			}

			var itemSlot = ShopItemInfo.GetItemSlot(itemId);
			if (itemSlot != ShopItemInfo.CustomizationItemSlot.Skin) continue;

			// Unlike the model, the matched skin is stored without a None check, and the last
			// active skin in the list wins.
			var skinId = _shopItemInfosModelsAndSkins.FirstOrDefault(item => item.ToString() == activeItem);
			_selectedSkinItemId = skinId;
		}
	}

	public void SetUsedSkinOrModel(ShopItemInfo.CustomizationItemId itemId)
	{
		// When the main panel is hidden, it is shown again and the skin slots are rebuilt, using
		// the model that was selected before this call.
		if (!MainSkinsWindow.activeInHierarchy)
		{
			SkinBuyingDialog.gameObject.SetActive(false);
			MainSkinsWindow.SetActive(true);
			CreateSkinWindow();
		}

		var itemSlot = ShopItemInfo.GetItemSlot(itemId);
		// Choosing a model clears the skin, since skins are listed per model. None counts as a
		// skin choice and means the standard look.
		if (itemSlot == ShopItemInfo.CustomizationItemSlot.Model)
		{
			_selectedZombieModelId = itemId;
			_selectedSkinItemId = ShopItemInfo.CustomizationItemId.None;
		}
		else if (itemSlot == ShopItemInfo.CustomizationItemSlot.Skin || itemId == ShopItemInfo.CustomizationItemId.None)
		{
			_selectedSkinItemId = itemId;
		}
		else
		{
			// Any other slot type is rejected before the preview is rebuilt.
			Debug.LogError("Trying to set a skin/model but it is not a skin/model: " + itemId);
            return;
        }
		
		SelectZombieModel();
	}

	//buy model or skin
	public void OpenWindowShopModelBuyingDialog()
	{
		// Finds a MainScreen in the scene and hands it the currently selected model.
		var mainScreen = FindObjectOfType<MainScreen>();
		mainScreen.OpenWindowShopModelBuyingDialog(_selectedZombieModelId);
	}
	
	//select or unselect hat or glasses (not model or skin)
	public void SelectShopItem(ShopItemInfo shopItemInfo)
	{
		// Clicking a selected slot deselects it and clears the id for its type. For slot types
		// other than hat and glasses, only the highlight changes.
		if (shopItemInfo.IsSelected()) {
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
        } else {
            shopItemInfo.SetSelected(true);
            // Unselect all other items. There are only one hat or glasses available
            var onlyOneItemWithThisTypeWillRemain = _shopItemsInfo.Where(i => i != shopItemInfo && i.ItemSlot == shopItemInfo.ItemSlot);
            foreach (var item in onlyOneItemWithThisTypeWillRemain)
            {
                item.SetSelected(false);
            }

			// Both branches end by rebuilding the preview. _isNeedToRotate is normally false here,
			// so the model keeps its current angle.
			EquipItem(shopItemInfo);
		}
		
		SelectZombieModel();
	}

	/// <summary>
	/// Stores the slot's id in the matching selected field. Slots of other types are ignored.
	/// </summary>
	private void EquipItem(ShopItemInfo shopItemInfo)
	{
		// Switch on item slot and update selected item id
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

	// select the model and show it. Also select the skin = none
	public void SelectZombieModel(ShopItemInfo.CustomizationItemId zombieModelId)
	{
		_selectedZombieModelId = zombieModelId;
		_selectedSkinItemId = ShopItemInfo.CustomizationItemId.None;
		// Arms the reset-and-spin, so a newly chosen model faces its default direction again.
		_isNeedToRotate = true;
		SelectZombieModel();
	}

    private void SelectZombieModel()
	{
        if (_isNeedToRotate)
        {
            AnchorPoint.rotation = _defaultZombieModelRotation;
        }

		Object.Destroy(_currentZombieModel);
		// The old preview is destroyed and a new one is built at the anchor's pose from all four
		// ids. None ids are passed as their enum name.
		_currentZombieModel = ZombiesFactory.I.CreateZombie(new[] { _selectedZombieModelId.ToString(), _selectedhatItemId.ToString(), _selectedGlassesItemId.ToString(), _selectedSkinItemId.ToString() },
				AnchorPoint.position, AnchorPoint.rotation, 100).gameObject;

		// Moved to the UI layer along with all its children, then parented to the anchor and
		// scaled to 105, so it follows the anchor's turning.
		SetLayerRecursively(_currentZombieModel, LayerMask.NameToLayer("UI"));
		_currentZombieModel.transform.parent = AnchorPoint;
		_currentZombieModel.transform.localScale = Vector3.one * 105;

	    if (_isNeedToRotate)
	    {
	        // Stopping the previous spin keeps two coroutines from turning the anchor at once.
	        if (_prevCoroutine != null)
	            StopCoroutine(_prevCoroutine);

	        _prevCoroutine = StartCoroutine(RotateModel());
	    }

		ActiveZombieName.text = GameConfig.GetZombieName(_selectedZombieModelId);
	}

    public IEnumerator RotateModel()
    {
        // Cleared at the first step, which runs inside StartCoroutine, so later rebuilds skip the
        // reset.
        _isNeedToRotate = false;
        float timeRotating = 0;
        while (timeRotating < TimeToRotate)
        {
	        timeRotating += Time.deltaTime;

            // Turns the anchor each frame by the remaining seconds times 0.2 degrees, easing to
            // zero at 5 s: about 1 degree per frame at the start and 0.5 at 2.5 s. The total
            // depends on frame rate; at 60 fps it sums to about 60 × 2.5 = 150 degrees.
            AnchorPoint.Rotate(0, (TimeToRotate - timeRotating) * Smoothing, 0, Space.World);
            yield return null;
		}
    }

	private void Update()
	{
		// A constant 0.2 degrees per second around world Y, applied every frame on top of any
		// running spin.
		AnchorPoint.Rotate(0, Time.deltaTime * Smoothing, 0, Space.World);
	}

    /// <summary>
    /// Depth-first: sets the layer on the object, then on every descendant.
    /// </summary>
    private void SetLayerRecursively(GameObject obj, int newLayer)
	{
		obj.layer = newLayer;

		foreach (Transform child in obj.transform)
		{
			SetLayerRecursively(child.gameObject, newLayer);
		}
	}
	
	public override void Hide()
	{
	    // An unset model is replaced by ZombieModel1, so the request always carries a model.
	    if (_selectedZombieModelId == ShopItemInfo.CustomizationItemId.None)
	        _selectedZombieModelId = ShopItemInfo.CustomizationItemId.ZombieModel1;

		//send selected slot in shop
		var selectedShopSlotItems = _shopItemsInfo.Where(item => item.IsSelected() && item.IsItem());

		// Only selected slots for which IsItem is true are sent, by enum name. The model, then the
		// skin if one is chosen, then the weapon are appended in that order.
		var arrayChangeEquippedItems = new List<string>(selectedShopSlotItems.Select(item=>item.ItemId.ToString()));
        
		//model (include skin)
        arrayChangeEquippedItems.Add(_selectedZombieModelId.ToString());
        if (_selectedSkinItemId != ShopItemInfo.CustomizationItemId.None)
        {
            arrayChangeEquippedItems.Add(_selectedSkinItemId.ToString());
        }
	    
        //weapon
        arrayChangeEquippedItems.Add(GameConfig.lastPlayerSelectWeapon.ToString());

		// The equip request is sent first, then GetAccountDataWithDelay is called with 1.
		Game.Account.ChangeEquippedItemsRequest(arrayChangeEquippedItems.ToArray());

        Game.Instance.GetAccountDataWithDelay(1);
		// Parameter is optional; when present, it is closed before the base window hides.
		if (Parameter != null)
		{
			Parameter.Close();
		}
		base.Hide();
	}

	public void OpenCustomSlot()
	{
		// Each tab opener starts from ResetSlots, so exactly one of the four panels is active and
		// only its icon uses the On sprites.
		ResetSlots();
		CustomizationSlot.SetActive(true);
		CustomizationSlotIcon.spriteName = "icn_Hats_On";
		CustomizationSlotIcon.parent.GetComponent<UISprite>().spriteName = "Back_LootType_On";
		dragScrollView.scrollView = CustomizationSlot.GetComponent<UIScrollView>();
	}

	public void OpenSkinSlot()
	{
		ResetSlots();
		// The skin list is rebuilt every time this tab opens, so it follows the current model.
		CreateSkinWindow();
		SkinSlot.SetActive(true);
		skinParent.repositionNow = true;
		SkinSlotIcon.spriteName = "icn_Dress_On";
		SkinSlotIcon.parent.GetComponent<UISprite>().spriteName = "Back_LootType_On";
		dragScrollView.scrollView = SkinSlot.GetComponent<UIScrollView>();
	}

	public void OpenWeaponSlot()
	{
		ResetSlots();
		WeaponSlot.SetActive(true);
		WeaponSlotIcon.spriteName = "icn_Weapons_On";
		WeaponSlotIcon.parent.GetComponent<UISprite>().spriteName = "Back_LootType_On";
		// Unlike the other panels, the weapon panel's scroll view sits on its child named Grid.
		dragScrollView.scrollView = WeaponSlot.transform.FindChild("Grid").GetComponent<UIScrollView>();
	}

	public void OpenAvatarSlot()
	{
		ResetSlots();
		AvatarSlot.SetActive(true);
		AvatarSlotIcon.spriteName = "icn_Avatars_On";
		AvatarSlotIcon.parent.GetComponent<UISprite>().spriteName = "Back_LootType_On";
		dragScrollView.scrollView = AvatarSlot.GetComponent<UIScrollView>();
	}

	private void ResetSlots()
	{
		CustomizationSlot.SetActive(false);
		SkinSlot.SetActive(false);
		WeaponSlot.SetActive(false);
		AvatarSlot.SetActive(false);
		// Drags reach no scroll view until an opener assigns one.
		dragScrollView.scrollView = null;

		CustomizationSlotIcon.parent.GetComponent<UISprite>().spriteName = "Back_LootType";
		SkinSlotIcon.parent.GetComponent<UISprite>().spriteName = "Back_LootType";
		WeaponSlotIcon.parent.GetComponent<UISprite>().spriteName = "Back_LootType";
		AvatarSlotIcon.parent.GetComponent<UISprite>().spriteName = "Back_LootType";

		CustomizationSlotIcon.spriteName = "icn_Hats";
		SkinSlotIcon.spriteName = "icn_Dress";
		WeaponSlotIcon.spriteName = "icn_Weapons";
		AvatarSlotIcon.spriteName = "icn_Avatars";
	}

	private void CreateSkinWindow()
	{
		// The list always starts with None, the standard skin, so at least one slot is built even
		// when no skins are added.
		_skinsToShowForThisModel = new List<ShopItemInfo.CustomizationItemId>();
		_skinsToShowForThisModel.Clear();
		_skinsToShowForThisModel.Add(ShopItemInfo.CustomizationItemId.None);// none - standard skin of zombie

		_selectedModelToShow = _selectedZombieModelId;

		FillSkinListForSelectedModel();

		//расставим зомби
		int cnt = _skinsToShowForThisModel.Count;
		base.gameObject.transform.localPosition = new Vector3(base.gameObject.transform.localPosition.x, base.gameObject.transform.localPosition.y, -800f); //-13 default

		//destroy old zombie slots
		foreach (var avatarSkinSlot in _zombieModelViews)
		{
			Destroy(avatarSkinSlot.gameObject);
		}
		_zombieModelViews.Clear();

		for (int i = 0; i < cnt; i++)
		{
			var zombieModelView = (AvatarSkinSlot)Instantiate(prefZombieModelView);
			zombieModelView.transform.parent = skinParent.transform;
			zombieModelView.transform.localScale = new Vector3(1, 1, 1);
			// Each view receives its skin id, the model, its position in the list and this window;
			// index 0 is always the standard skin.
			zombieModelView.Init(_skinsToShowForThisModel[i], _selectedModelToShow, i, this);
			_zombieModelViews.Add(zombieModelView);
		}

		skinParent.repositionNow = true;
	}

	private void FillSkinListForSelectedModel()
	{
		// Skins are listed only when the check on None passes, meaning the selected model is
		// owned. Otherwise only the standard skin remains.
		if (IsSkinOrModelOwned(_skinsToShowForThisModel[0]))
		{
			foreach (var shopItem in Game.Account.Data.ShopItems)
			{
				ShopItemInfo.CustomizationItemId itemId;
				if (!EnumHelper.EnumTryParse(shopItem.ItemId, out itemId))
				{
					Debug.LogError("Can not parse ShopItemInfo.CustomizationItemId: " + shopItem.ItemId);
					continue;
				}

				var itemSlot = ShopItemInfo.GetItemSlot(itemId);
				// Every catalog skin of the selected model is added, whether owned or not.
				if (itemId != ShopItemInfo.CustomizationItemId.None
				    && itemSlot == ShopItemInfo.CustomizationItemSlot.Skin
				    && ShopItemInfo.GetModelIdFromZombieSkinId(itemId) == _selectedModelToShow) // add only skins to the model were selected
				{
					_skinsToShowForThisModel.Add(itemId);
				}
			}
		}
	}

	/// <summary>
	/// Returns true when skinItemId itself is owned. For None it instead asks, through a recursive
	/// call, whether the selected model is owned. Because &amp;&amp; binds tighter than ||, the
	/// condition reads as (None, model set and model owned) or an exact match. An empty or wholly
	/// unparsable owned list gives false even for None.
	/// </summary>
	private bool IsSkinOrModelOwned(ShopItemInfo.CustomizationItemId skinItemId)
	{
		foreach (var ownedItem in Game.Account.Data.UserOwnedItems)
		{
			ShopItemInfo.CustomizationItemId itemId;
			if (!EnumHelper.EnumTryParse(ownedItem, out itemId))            
				continue;            

			if (skinItemId == ShopItemInfo.CustomizationItemId.None &&
			    _selectedModelToShow != ShopItemInfo.CustomizationItemId.None &&
			    IsSkinOrModelOwned(_selectedModelToShow) ||
			    skinItemId == itemId)
				return true;
		}

		return false;
	}
}
