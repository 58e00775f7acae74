/*
 * Picker for one zombie model and its skins. On enable, and whenever account data arrives, it
 * rebuilds a row of views. The row holds one view for the bare model and, when the model is owned,
 * one per shop skin of that model. Each view gets a zombie built by ZombiesFactory and a button
 * labelled Select or Buy by ownership. Select applies the item through the scene's
 * WindowCustomizationNew and hides the window. Buy hands the item id to the embedded
 * SkinBuyingDialog and swaps the skins panel for it. Rebuilds share the list of shown ids and the
 * collections of views and spawned models.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using com.VelteRel.Account.Web.CustomizationShop;
using com.VelteRel.Games.ZombiBattle;
using UnityEngine;

public class WindowShopModelBuyingDialog : NGUIWindow
{
    public GameObject prefZombieModelView;
    public Transform scrollGrid;
    public UISprite spriteBackground;
    public Transform buttonCloseTransform;

    public GameObject MainSkinsWindow;
    public SkinBuyingDialog SkinBuyingDialog;

    public WindowShopModelBuyingDialogArg parameter
    {
        get { return (WindowShopModelBuyingDialogArg) Parameter; }
        set { Parameter = value; }
    }

    Coroutine _prevCoroutine;

    /// <summary>
    /// Builds the window after a delay of one frame's duration, then rebuilds it on every
    /// OnGotData.
    /// </summary>
    void OnEnable()
    {
        base.OnEnable();
        Invoke("CreateWindow", Time.deltaTime);
		Game.Account.OnGotData += CreateWindow;
    }

    /// <summary>
    /// Unsubscribes so a disabled window is not rebuilt.
    /// </summary>
    void OnDisable()
    {
        base.OnDisable();
        Game.Account.OnGotData -= CreateWindow;
    }

    /// <summary>
    /// Adapter for the OnGotData signature; the flag is ignored.
    /// </summary>
    void CreateWindow(bool obj)
    {
        CreateWindow();
    }

    /// <summary>
    /// Entry 0 is always None, standing for the bare model; later entries are skins of
    /// _selectedModelToShow.
    /// </summary>
    private List<ShopItemInfo.CustomizationItemId> _skinsToShowForThisModel;
    private ShopItemInfo.CustomizationItemId _selectedModelToShow;

    /// <summary>
    /// Indexed by min(count, 3) - 1, giving layouts for one, two, and three or more views.
    /// </summary>
    readonly int[] _closeButtonPosX = new[] { 385, 550, 845 };
    readonly int[] _zombieModelPosX = new[] { 0, -310, -622 };

    readonly Dictionary<ZombieSelector, GameObject> _currentZombieModels = new Dictionary<ZombieSelector, GameObject>();
    readonly List<ZombieSelector> _zombieModelViews = new List<ZombieSelector>();

    void CreateWindow()
    {
        _skinsToShowForThisModel = new List<ShopItemInfo.CustomizationItemId>();
        _skinsToShowForThisModel.Clear();
        _skinsToShowForThisModel.Add(ShopItemInfo.CustomizationItemId.None);

        if (parameter == null)
        {
            Debug.Log("null");
        }
        // Must be set before the list is filled, since the ownership check for entry 0 reads it.
        _selectedModelToShow = parameter.SelectedZombieModelId();

        FillSkinListForSelectedModel();

        var skinsCount = _skinsToShowForThisModel.Count;
        // Example: two entries give maxIndex 1, so the close button sits at x 550, views at x -310
        // and 310, and the background width is max(1300, 950) = 1300.
        var maxIndex = Mathf.Min(skinsCount, 3) - 1;

        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -800);

        spriteBackground.width = Mathf.Max(650 * skinsCount, 950);
        buttonCloseTransform.localPosition = new Vector3(_closeButtonPosX[maxIndex], buttonCloseTransform.localPosition.y, buttonCloseTransform.localPosition.z);

		// Previous views and models are destroyed before rebuilding, so repeated calls do not
		// stack duplicates.
		foreach (var zombieSelector in _zombieModelViews)
			Destroy(zombieSelector.gameObject);
		_zombieModelViews.Clear();

		foreach (var zombieModel in _currentZombieModels)
			Destroy(zombieModel.Value);
		_currentZombieModels.Clear();

        for (int i = 0; i < skinsCount; ++i)
        {
            var newZombieModelView = (GameObject)Instantiate(prefZombieModelView);
            newZombieModelView.transform.parent = scrollGrid;
            newZombieModelView.transform.localPosition = new Vector3(_zombieModelPosX[maxIndex] + i * 620, 140, 0);
            newZombieModelView.transform.localScale = new Vector3(1, 1, 1);
            _zombieModelViews.Add(newZombieModelView.GetComponent<ZombieSelector>());

            // Copy of i for the click lambda. The for-loop variable is shared across iterations,
            // so capturing i would make every button use its final value.
            int skinIndex = i;
            var selectButtonTransform = newZombieModelView.transform.FindChild("SelectButton");
            selectButtonTransform.GetComponent<UIButton>().onClick.Add(new EventDelegate(() =>
            {
                BuySkin(skinIndex);
            }));
            // Owned items read Select and others Buy, matching the branch in BuySkin.
            selectButtonTransform.FindChild("Label").GetComponent<UILabel>().text = IsSkinOrModelOwned(_skinsToShowForThisModel[i]) ? LocalizationManager.Text("ShopModelBuyingDialog.Select") : LocalizationManager.Text("ShopModelBuyingDialog.Buy");
        }
        // Each view shows the model with its skin id; entry 0 passes None as the skin.
        for (int i = 0; i < _zombieModelViews.Count; ++i)
        {
            SelectZombieModel(_zombieModelViews[i], new[] { _selectedModelToShow.ToString(), _skinsToShowForThisModel[i].ToString() });
        }

        // Ends on the skins panel, so a rebuild also closes an open buying panel.
        ShowMainSkinWindow();
    }

    private void FillSkinListForSelectedModel()
    {
        // Only show the skins of this model if we own this model
        if (IsSkinOrModelOwned(_skinsToShowForThisModel[0]))
        {
            // Shop items that do not parse, None, non-skin slots and skins of other models are
            // skipped; the kept skins follow ShopItems order.
            foreach (var item in Game.Account.Data.ShopItems)
            {
                ShopItemInfo.CustomizationItemId skinItemId;
                if (!item.ItemId.EnumTryParse<ShopItemInfo.CustomizationItemId>(out skinItemId))
                {
                    Debug.LogError("Can not parse ShopItemInfo.CustomizationItemId: " + item.ItemId);
                    continue;
                }
                var skinItemIdType = ShopItemInfo.GetItemSlot(skinItemId);


                if (skinItemId == ShopItemInfo.CustomizationItemId.None)
                    continue;

                if (skinItemIdType != ShopItemInfo.CustomizationItemSlot.Skin)
                    continue;

                if (ShopItemInfo.GetModelIdFromZombieSkinId(skinItemId) != _selectedModelToShow)
                    continue;

                _skinsToShowForThisModel.Add(skinItemId);
            }
        }
    }

    void SelectZombieModel(ZombieSelector zombieModelView, string[] activeItems)
    {
		// Any model already spawned for this view is destroyed before it is replaced.
		if (_currentZombieModels.ContainsKey(zombieModelView))
			Destroy(_currentZombieModels[zombieModelView]);

		_currentZombieModels[zombieModelView] = ZombiesFactory.I.CreateZombie(activeItems, zombieModelView.AnchorPoint.position, zombieModelView.AnchorPoint.rotation, 100).gameObject;
		// The model and all its children move to the UI layer, then it is parented to the anchor
		// and scaled to 0.4.
		SetLayerRecursively(_currentZombieModels[zombieModelView], LayerMask.NameToLayer("UI"));
		_currentZombieModels[zombieModelView].transform.parent = zombieModelView.AnchorPoint;
		_currentZombieModels[zombieModelView].transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
    }

    /// <summary>
    /// Owned items are applied at once, which hides the window. Otherwise None in entry 0 is
    /// swapped for the model id, so the dialog prices the model itself.
    /// </summary>
    public void BuySkin(int index)
    {
        if (IsSkinOrModelOwned(_skinsToShowForThisModel[index]))
        {
            SetUsedSkinOrModel(_skinsToShowForThisModel[index]);
        }
        else
        {
            SkinBuyingDialog.ItemId = _skinsToShowForThisModel[index] == ShopItemInfo.CustomizationItemId.None
                ? _selectedModelToShow
                : _skinsToShowForThisModel[index];
            // ItemId is set before activation because SkinBuyingDialog.OnEnable reads it to pick
            // its layout.
            ShowBuyingDialog();
        }
    }

    /// <summary>
    /// None is treated as the model and answered by a recursive check on _selectedModelToShow. That
    /// check sits inside the loop, so an empty owned list returns false. Owned entries that do not
    /// parse are logged and skipped.
    /// </summary>
    bool IsSkinOrModelOwned(ShopItemInfo.CustomizationItemId skinItemId)
    {
        foreach (var item in Game.Account.Data.UserOwnedItems)
        {
            ShopItemInfo.CustomizationItemId ownedItemId;
            if (!item.EnumTryParse<ShopItemInfo.CustomizationItemId>(out ownedItemId))
            {
                Debug.LogError("Can not parse ShopItemInfo.CustomizationItemId: " + item);
                continue;
            }

            // Model on index 0
            if (skinItemId == ShopItemInfo.CustomizationItemId.None && IsSkinOrModelOwned(_selectedModelToShow))
            {
                return true;
            }
            
            if (skinItemId == ownedItemId)
            {
                return true;
            }
        }

        return false;
    }
	/// <summary>
	/// Uses the first WindowCustomizationNew found in the scene, then hides this window.
	/// </summary>
	public void SetUsedSkinOrModel(ShopItemInfo.CustomizationItemId skinItemId)
	{
		var customizationWindow = FindObjectOfType<WindowCustomizationNew>();
        customizationWindow.SetUsedSkinOrModel(skinItemId);
        Hide();
    }

    /// <summary>
    /// After either call, exactly one of the two panels is active.
    /// </summary>
    public void ShowMainSkinWindow()
    {
        SkinBuyingDialog.gameObject.SetActive(false);
        MainSkinsWindow.SetActive(true);
    }

    public void ShowBuyingDialog()
    {
        SkinBuyingDialog.gameObject.SetActive(true);
        MainSkinsWindow.SetActive(false);
    }

    /// <summary>
    /// Sets the layer on the object, then depth-first on every descendant.
    /// </summary>
    void SetLayerRecursively(GameObject obj, int newLayer)
    {
        obj.layer = newLayer;

        foreach (Transform child in obj.transform)
        {
            SetLayerRecursively(child.gameObject, newLayer);
        }
    }

    void Update()
    {
    }

    /// <summary>
    /// Calls the argument's Close before the base hide; with no parameter only the base runs.
    /// </summary>
    public override void Hide()
    {
        if (parameter != null)
        {
            parameter.Close();
        }

        base.Hide();
    }
}

/// <summary>
/// Window argument carrying the model whose skins are listed. Close is an empty hook called from
/// Hide.
/// </summary>
public class WindowShopModelBuyingDialogArg : IParameter
{
    readonly ShopItemInfo.CustomizationItemId _selectedZombieModelId;

    public WindowShopModelBuyingDialogArg(ShopItemInfo.CustomizationItemId selectedZombieModelId)
    {
        _selectedZombieModelId = selectedZombieModelId;
    }

    public ShopItemInfo.CustomizationItemId SelectedZombieModelId()
    {
        return _selectedZombieModelId;
    }

    public void Close()
    {
    }
}
