/*
 * Drives one zombie model entry in a customization window. Start checks that the configured id is
 * a model item and fills the name, font and icon. A click opens a buying dialog while the lock
 * object is shown, and otherwise selects the model in the parent customization window. While
 * enabled and locked, the entry checks the owned items and otherwise listens for purchases, hiding
 * the lock once the matching id is bought.
 */
using System.Linq;
using Assets.VelteRel.ZombiBattle.Scripts.Utils;
using com.VelteRel.Account.Web.CustomizationShop;
using com.VelteRel.Games.ZombiBattle;
using UnityEngine;
// ReSharper disable CheckNamespace

public class ZombieModelInfo : MonoBehaviour
{
    public ShopItemInfo.CustomizationItemId ZombieModelId;
    public UILabel zombieName;
    public GameObject lockTransform;
    public UISprite icon;
    private WindowCustomizationNew _windowCustomization;

    void Awake()
    {
        // Falls back to a child named "Lock" when the reference is not assigned.
        if (lockTransform == null)
        {
            Debug.LogError(" _lockTransform null!");
            lockTransform = transform.Find("Lock").gameObject;
        }
    }

    void Start()
    {
	    if (ShopItemInfo.GetItemSlot(ZombieModelId) != ShopItemInfo.CustomizationItemSlot.Model)
	    {
		    Debug.LogError("ZombieModelInfo.ZombieModelId is set to be not from a model type. ZombieModelId: " + ZombieModelId);
		    return;
	    }

	    zombieName.text = GameConfig.GetZombieName(ZombieModelId);
		zombieName.trueTypeFont = LocalizationManager.FontMain;

        _windowCustomization = GetComponentInParent<WindowCustomizationNew>();
        var characterType = ShopItemInfo.GetCharacterTypeFromModel(ZombieModelId);
        icon.spriteName = ZombieIconsHelper.GetSpriteNameForCharacterIcon(characterType, true);
    }

    public void OnClick()
    {
        if (ZombieModelId == ShopItemInfo.CustomizationItemId.None)
            return;

        //if not bought
        if (lockTransform.activeSelf)
        {
            var mainMenu = FindObjectOfType<MainScreen>();
            mainMenu.OpenWindowShopModelBuyingDialog(ZombieModelId);
        }
        else
        {
            _windowCustomization.SelectZombieModel(ZombieModelId);
        }
    }

    void OnEnable()
    {
        if (!lockTransform.activeSelf)
            return;

        // Ownership is matched by comparing the enum's name string with each stored item id.
        if (Game.Account.Data.UserOwnedItems.Any(itemId => itemId == ZombieModelId.ToString()))
        {
            lockTransform.SetActive(false);
            return;
        }

        // Only a still-locked entry subscribes, so an unlocked entry never receives purchase
        // events.
        Game.Account.OnBuyShopItems += OnBuyShopItemsHandler;
    }

    void OnDisable()
    {
        // This mirrors OnEnable: if the handler already hid the lock, it has also unsubscribed, so
        // skipping here avoids a second removal.
        if (!lockTransform.activeSelf)
            return;

        Game.Account.OnBuyShopItems -= OnBuyShopItemsHandler;
    }

    void OnBuyShopItemsHandler(string shopItemId)
    {
        ShopItemInfo.CustomizationItemId skinItemId;
        if (!shopItemId.EnumTryParse<ShopItemInfo.CustomizationItemId>(out skinItemId))
        {
            Debug.LogError("Can not parse ShopItemInfo.CustomizationItemId: " + shopItemId);
            return;
        }

        // Purchases of other items are ignored, and the handler stays subscribed for later
        // purchases.
        if (skinItemId == ZombieModelId)
        {
            lockTransform.SetActive(false);
            Game.Account.OnBuyShopItems -= OnBuyShopItemsHandler;
        }
    }
}
