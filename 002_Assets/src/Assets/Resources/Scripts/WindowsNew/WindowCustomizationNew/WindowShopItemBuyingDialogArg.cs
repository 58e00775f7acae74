/*
 * Holds the item id, the prices and the purchase callback for the shop buying dialog. The
 * constructor finds the item's four prices in the account's shop list by its id name and hides the
 * main screen menu. Each public buy method maps to one purchase type and hands it to the injected
 * callback.
 */
using System;
using System.Linq;

using com.VelteRel.Account.Web.CustomizationShop;

using UnityEngine;

public class WindowShopItemBuyingDialogArg : IParameter
{
    private readonly MainScreen _mainScreen;
    /// <summary>
    /// The opener supplies this callback. BuyItem skips the call when it is null, so the buy
    /// buttons then do nothing.
    /// </summary>
    private readonly Action<PurchaseTypeEnum> _checkIfEnoughGoldAndBuyItem;

    public WindowShopItemBuyingDialogArg(ShopItemInfo.CustomizationItemId itemId, Action<PurchaseTypeEnum> checkIfEnoughGoldAndBuyItem, MainScreen mainScreen)
    {
        _checkIfEnoughGoldAndBuyItem = checkIfEnoughGoldAndBuyItem;

        // For None the constructor stops early, so the prices stay 0 and the menu stays shown, but
        // the callback is already stored.
        if (itemId == ShopItemInfo.CustomizationItemId.None)
        {
            Debug.LogError("Trying to open buying dialog for not existing item.");
            return;
        }

        ItemId = itemId;
        // Shop items keep their ids as strings, so the enum is matched by its name.
        var shopItem = Game.Account.Data.ShopItems.FirstOrDefault(item => item.ItemId == ItemId.ToString());
        // Set current prices to show
        Price1DaySilverLabel = shopItem.OneDaySilverPrice;
        Price7DaySilverLabel = shopItem.SevenDaysSilverPrice;
        Price7DayGoldLabel = shopItem.SevenDaysGoldPrice;
        PriceForeverGoldLabel = shopItem.ForeverGoldPrice;

        _mainScreen = mainScreen;
        _mainScreen.ShowMenu(false);
    }

    public string ItemPrice { get; private set; }

    public ShopItemInfo.CustomizationItemId ItemId { get; private set; }
    public int Price1DaySilverLabel { get; private set; }
    public int Price7DaySilverLabel { get; private set; }
    public int Price7DayGoldLabel { get; private set; }
    public int PriceForeverGoldLabel { get; private set; }

    private void BuyItem(PurchaseTypeEnum purchaseType)
    {
        if (_checkIfEnoughGoldAndBuyItem != null)
            _checkIfEnoughGoldAndBuyItem(purchaseType);
    }

    public void Cancel()
    {
    }
    public void Close()
    {
        
    }

    public void Buy1DaySilver()
    {
        BuyItem(PurchaseTypeEnum.oneDaySilver);
    }

    public void Buy7DaySilver()
    {
        BuyItem(PurchaseTypeEnum.sevenDaySilver);
    }

    public void Buy7DayGold()
    {
        BuyItem(PurchaseTypeEnum.sevenDayGold);
    }

    public void BuyForeverGold()
    {
        BuyItem(PurchaseTypeEnum.foreverGold);
    }
}
