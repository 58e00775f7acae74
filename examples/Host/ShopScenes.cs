// The "Main" scene's shop, customization, rating and arena windows with the children and prefabs their fields
// point at, as the Unity scene and its prefabs held them.
using System;
using System.Linq;
using UnityEngine;
using static ClientScenes;

/// <summary>
/// Builds the menu's shop side under the given NGUI root, each window inactive as
/// ClientScenes.Window makes it. It then fills the fields those windows read: child objects, tab
/// icons, and prefabs from Engine.CreatePrefab handed over as templates. The static constructor
/// adds the slot and item widget types to the console's printed list the first time the class is
/// used. Customization runs first because both skin buying dialogs point back at that window. Build
/// also needs MainScreen already under the root, since it gives MainScreen the exchange guide.
/// </summary>
internal static class ShopScenes
{
    static ShopScenes() => ClientConsole.Shown.AddRange(new[] { typeof(ItemSlotWidget), typeof(ArenaSlotWidget), typeof(WeaponNodeWidget), typeof(WindowRatingItemWidget) });

    public static void Build(Transform root)
    {
        var customization = Customization(root);
        Window<WindowShopItemBuyingDialog>(root);
        var models = Window<WindowShopModelBuyingDialog>(root);
        models.prefZombieModelView = ZombieSelector();
        // The model dialog's skin dialog points at the customization window, not at the model
        // dialog.
        models.SkinBuyingDialog = SkinBuyingDialog(models.transform, customization);
        var shop = Window<WindowShop>(root);
        shop.CoinsWidgets = Enumerable.Range(0, 3).Select(i => Add<IAPItemWidget>(shop.transform)).ToArray();
        // All three coin widgets carry the same product name.
        Array.ForEach(shop.CoinsWidgets, w => w.ProductName = "Coin.gold");
        Window<WindowBuyGoldOrEarnCaps>(root);
        Window<WindowCapsEarningOffers>(root);
        // GetComponentInChildren finds MainScreen only if it is already under root, which Menu
        // does before calling Build.
        root.GetComponentInChildren<MainScreen>().exGuide = Window<WindowExchangeGuide>(root);
        Rating(root);
        Arena(root);
    }

    private static WindowCustomizationNew Customization(Transform root)
    {
        var window = Window<WindowCustomizationNew>(root);
        // The three slots are objects the window already holds, and each gets a scroll view. The
        // weapon slot instead gets a child "Grid" that becomes itemGrid.
        window.CustomizationSlot.AddComponent<UIScrollView>();
        window.SkinSlot.AddComponent<UIScrollView>();
        window.AvatarSlot.AddComponent<UIScrollView>();
        var grid = Add<UIScrollView>(window.WeaponSlot.transform);
        grid.name = "Grid";
        window.itemGrid = grid.transform;
        // Reparents skinParent under the skin slot.
        window.skinParent.transform.parent = window.SkinSlot.transform;
        window.CustomizationSlotIcon = Tab(window, "CustomizationTab");
        window.SkinSlotIcon = Tab(window, "SkinTab");
        window.WeaponSlotIcon = Tab(window, "WeaponTab");
        window.AvatarSlotIcon = Tab(window, "AvatarTab");
        // Ten item slots under the customization slot.
        window.SkinItems = Enumerable.Range(0, 10).Select(i => ShopItem(window.CustomizationSlot.transform)).ToArray();
        // One ZombieModelInfo under the avatar slot for each customization id whose slot is Model;
        // ids in other slots get none.
        foreach (ShopItemInfo.CustomizationItemId model in Enum.GetValues(typeof(ShopItemInfo.CustomizationItemId)))
        {
            if (ShopItemInfo.GetItemSlot(model) == ShopItemInfo.CustomizationItemSlot.Model)
            {
                Add<ZombieModelInfo>(window.AvatarSlot.transform).ZombieModelId = model;
            }
        }
        window.itemPref = Engine.CreatePrefab("ItemSlot").AddComponent<ItemSlotWidget>();
        window.prefZombieModelView = Engine.CreatePrefab("AvatarSkinSlot").AddComponent<AvatarSkinSlot>();
        window.SkinBuyingDialog = SkinBuyingDialog(window.transform, window);
        return window;
    }

    // A tab's icon lies on the tab's button, whose sprite shows whether the tab is open.
    private static UISprite Tab(WindowCustomizationNew window, string name)
    {
        // The tab's button sprite is named after the tab, and the icon returned is a sprite
        // beneath it.
        var tab = Add<UISprite>(window.transform);
        tab.name = name;
        return Add<UISprite>(tab.transform);
    }

    private static Transform ShopItem(Transform parent)
    {
        var item = new GameObject("ShopItemSlot");
        item.transform.parent = parent;
        // The slot holds an Icon sprite and plain Highlight and Lock children, with ShopItemInfo
        // added after them on the slot itself.
        Add<UISprite>(item.transform).name = "Icon";
        new GameObject("Highlight").transform.parent = item.transform;
        new GameObject("Lock").transform.parent = item.transform;
        item.AddComponent<ShopItemInfo>();
        return item.transform;
    }

    private static SkinBuyingDialog SkinBuyingDialog(Transform parent, WindowCustomizationNew customization)
    {
        var dialog = new GameObject("SkinBuyingDialog");
        // Deactivated before its component is added, so the dialog waits hidden as the windows do.
        dialog.SetActive(false);
        dialog.transform.parent = parent;
        var skins = dialog.AddComponent<SkinBuyingDialog>();
        skins.wcn = customization;
        return skins;
    }

    private static GameObject ZombieSelector()
    {
        var selector = Engine.CreatePrefab("ZombieModelView");
        // The selector prefab holds a SelectButton with its Label, and ZombieSelector is added
        // after them.
        var button = Add<UIButton>(selector.transform);
        button.name = "SelectButton";
        Add<UILabel>(button.transform).name = "Label";
        selector.AddComponent<ZombieSelector>();
        return selector;
    }

    private static void Rating(Transform root)
    {
        var window = Window<WindowRating>(root);
        window.RatingWidgetPref = Engine.CreatePrefab("RatingItem").AddComponent<WindowRatingItemWidget>();
        // A live widget for the player's own row, beside the prefab used for the other rows.
        window.CurrentUserItem = Add<WindowRatingItemWidget>(window.transform);
    }

    private static void Arena(Transform root)
    {
        var window = Window<WindowArena>(root);
        // Four bet steps; the hp slider gets one step for each entry of GameConfig.HPBets.
        window.betSlider.numberOfSteps = 4;
        window.hpSlider.numberOfSteps = GameConfig.HPBets.Length;
        window.weaponBtn = Enumerable.Range(0, 3).Select(i => Add<UISprite>(window.newWindow.transform)).ToArray();
        window.topBtn = Enumerable.Range(0, 2).Select(i => Add<UISprite>(window.transform)).ToArray();
        window.listGrid.gameObject.AddComponent<UIScrollView>();
        // The waiting and items objects start hidden.
        window.waitGo.SetActive(false);
        window.itemsGo.SetActive(false);
        window.pref = Engine.CreatePrefab("ArenaSlot").AddComponent<ArenaSlotWidget>();
        window.wpnPref = Engine.CreatePrefab("WeaponNode").AddComponent<WeaponNodeWidget>();
    }
}
