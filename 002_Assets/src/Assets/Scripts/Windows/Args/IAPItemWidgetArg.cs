/*
 * Adapts one in-app product and a shared PurchaseModel to a shop item widget, supplying display
 * text, availability and a Buy action. Buy starts a callback chain: InitPurchase reports to
 * OnInitializedPurchase, which calls PurchaseProduct, and OnAipPurchased then either consumes the
 * product or cancels the purchase. A successful consume reaches OnEnrolled, which clears finished
 * transactions and reloads account data. Availability reads the purchase model's progress flags,
 * so the item reports itself unavailable while any step is under way.
 */
using System;
using com.VelteRel.IAP;
using com.VelteRel.IAP.Data;
using UnityEngine;

public class IAPItemWidgetArg : IIAPItemWidgetArg
{
    readonly IIapProduct _product;
    readonly PurchaseModel _purchase;

    public IAPItemWidgetArg(IIapProduct product, PurchaseModel purchase)
    {
        _purchase = purchase;
        _product = product;
    }

    /// <summary>
    /// Receives the transaction from InitPurchase and hands it to PurchaseProduct, whose result
    /// comes back in OnAipPurchased.
    /// </summary>
    void OnInitializedPurchase(bool ok, string error, IIapTransaction transaction)
    {
        _purchase.PurchaseProduct(transaction, OnAipPurchased);
    }

    void OnAipPurchased(bool ok, string error, IIapTransaction transaction)
    {
        Debug.Log("OnAipPurchased ok = " + ok + " error = " + error);
        if (ok)
        {
            Debug.Log(transaction.ToJson());
            _purchase.ConsumeProduct(transaction, OnEnrolled);
        }
        else
        {
            _purchase.CancelPurchase(error, transaction);
        }
    }

    void OnValidated(bool ok, string error, IIapTransaction transaction)
    {
        Debug.Log("OnValidated ok = " + ok + " error = " + error);
        if (ok)
        {
            _purchase.ConsumeProduct(transaction, OnEnrolled);
        }
        else
        {
            _purchase.CancelPurchase(error, transaction);
        }
    }

    /// <summary>
    /// Last step of the chain: on success it drops finished transactions from the purchase model
    /// and requests fresh account data; on failure it only logs.
    /// </summary>
    void OnEnrolled(bool ok, string error, IIapTransaction transaction)
    {
        Debug.Log("OnEnrolled ok = " + ok + " error = " + error);
        if (ok)
        {
            _purchase.RemovedFinishedTransactions();
            Game.Account.GetAccountData();
        }
    }

    public void Buy()
    {
        _purchase.InitPurchase(_product, OnInitializedPurchase);
        Debug.Log("Buy");
    }

    /// <summary>
    /// True only when a product exists and the purchase model reports none of its four in-progress
    /// states.
    /// </summary>
    public bool IsAvailable
    {
        get { return _product != null && !_purchase.IsInitPurchase && !_purchase.IsAipPurchase && !_purchase.IsValidated && !_purchase.IsEnrollPurchase; }
    }

    public string ButtonText
    {
        get
        {
            if (_product == null)
            {
                return "Price unknown";
            }

            // Example: code "usd" gives the keys shop.currency.USD.prefix and
            // shop.currency.USD.suffix. If neither is localized and the price is "0.99", the text
            // is "0.99 USD", because a missing suffix falls back to a space plus the code.
            var currencyCode = _product.CurrencyCode.ToUpper();
            string prefixCurrencyKey = "shop.currency." + currencyCode + ".prefix";
            var prefix = Localization.Exists(prefixCurrencyKey)
                             ? Localization.Get(prefixCurrencyKey)
                             : string.Empty;
            string suffixCurrencyKey = "shop.currency." + currencyCode + ".suffix";
            var suffix = Localization.Exists(suffixCurrencyKey)
                             ? Localization.Get(suffixCurrencyKey)
                             : " " + currencyCode;
            return prefix + _product.Price + suffix;
        }
    }

    public string TitleText
    {
        get { return Localization.Get("shop.coins.item.title"); }
    }

    public string ProductID
    {
        get { return _product.ProductId; }
    }

    public string ProductPrice
    {
        get { return _product.Price; }
    }

    public string ProductAmount
    {
        get { return _product.Amount; }
    }

    public string CurrencyCode
    {
        get { return _purchase.GetProduct(_product.ProductId).CurrencyCode; }
    }

    public string NameText
    {
        get { return _product.Title; }
    }
}
