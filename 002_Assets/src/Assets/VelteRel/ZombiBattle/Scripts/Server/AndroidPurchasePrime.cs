#if UNITY_ANDROID && !UNITY_EDITOR
using System;
using System.Collections.Generic;
using com.VelteRel.IAP;
using com.VelteRel.IAP.Data;
using com.VelteRel.IAP.Web.GetCatalogue;
using UnityEngine;

public class AndroidPurchasePrime : IIap
{
    private const string APP_KEY = @"YOUR_GOOGLE_PLAY_LICENSE_KEY";

    private List<IIapProduct> _products;
    private Action<List<IIapProduct>> _productListReceivedEvent;
    private IIapTransaction _transaction;
    private IAPCallback _callback;
    private PurchaseCallback _purchaseCallback;

    public event Action<List<IIapProduct>> ProductListReceivedEvent
    {
        add { _productListReceivedEvent += value; }
        remove { _productListReceivedEvent -= value; }
    }

    public AndroidPurchasePrime()
    {
        GoogleIAB.init(APP_KEY);
        _products = new List<IIapProduct>();
	}

	private void OnProductBought(GooglePurchase purchase)
	{
        Debug.Log("----> On Product Bought purchase.productId = " + purchase.productId);
		GoogleIABManager.purchaseSucceededEvent -= OnProductBought;
		GoogleIABManager.purchaseFailedEvent -= OnTransactionFailed;
        if (_transaction != null) {
            _transaction.PackageName = purchase.packageName;
            _transaction.PurchaseToken = purchase.purchaseToken;
            _transaction.Signature = purchase.signature;
            _transaction.OriginalJson = purchase.originalJson;
            _transaction.OrderId = purchase.orderId;
            
			Debug.Log("purchase.developerPayload " + purchase.developerPayload + 
				" purchase.orderId = " + purchase.orderId +
				" purchase.originalJson = " + purchase.originalJson +
				" purchase.packageName = " + purchase.packageName +
				" purchase.productId = " + purchase.productId +
				" purchase.purchaseState = " + purchase.purchaseState +
				" purchase.purchaseTime = " + purchase.purchaseTime +
				" purchase.purchaseToken = " + purchase.purchaseToken +
				" purchase.signature = " + purchase.signature +
				" purchase.type = " + purchase.type);
            Debug.Log(string.Format("_transaction.ID: {0}, _transaction.IapID: {1}", _transaction.ID, _transaction.IapID));
        }

        ConsumeProduct(_transaction.ProductID);
	}

	static void ShowMessage(string title, string message)
	{
    }

	private void OnTransactionFailed(string error)
	{
		Debug.Log("----> OnTransactionFailed error = " + error + " | On Transaction Failed : " + _transaction.ProductID);
		GoogleIABManager.purchaseSucceededEvent -= OnProductBought;
		GoogleIABManager.purchaseFailedEvent -= OnTransactionFailed;
		if (error == "Null data in IAB result (response: -1002:Bad response received)") {
			QueryInventory(_transaction.ProductID);
		}
		else if (error == "Unable to buy item (response: 7:Item Already Owned)")
		{
			Debug.Log("----> QueryInventory : " + _transaction.ProductID);
			QueryInventory(_transaction.ProductID);
		}
		else
		{
			if (Debug.isDebugBuild)
			{
				ShowMessage("Fail", "Transaction was failed");
			}

			if (_callback != null)
			{
				_callback(false, error, _transaction, _purchaseCallback);
			}
		}
	}

	private void QueryInventory(string[] products) {
		GoogleIABManager.queryInventorySucceededEvent += OnQueryInventorySucceededEventHandler;
		GoogleIABManager.queryInventoryFailedEvent += OnQueryInventoryFailedEventHandler;
		GoogleIAB.queryInventory(products);
	}

	private void QueryInventory(string product)
	{
		GoogleIABManager.queryInventorySucceededEvent += OnQueryInventorySucceededEventHandler;
		GoogleIABManager.queryInventoryFailedEvent += OnQueryInventoryFailedEventHandler;
		List<string> productList = new List<string>{product};
		GoogleIAB.queryInventory(productList.ToArray());
	}

	private void OnQueryInventorySucceededEventHandler(List<GooglePurchase> purchases, List<GoogleSkuInfo> googleSkuInfo)
	{
		GoogleIABManager.queryInventorySucceededEvent -= OnQueryInventorySucceededEventHandler;
		GoogleIABManager.queryInventoryFailedEvent -= OnQueryInventoryFailedEventHandler;

		Debug.Log("On Query Inventory Succeeded Event Handler purchases: ");
		foreach (var purchase in purchases) {
			Debug.Log("---- purchase = " + purchase);
		}

		Debug.Log("On Query Inventory Succeeded Event Handler googleSkuInfo: ");
		foreach (var sku in googleSkuInfo) {
			Debug.Log("---- sku = " + sku);
		}

        ConsumeProduct(_transaction.ProductID);
	}

	private void OnQueryInventoryFailedEventHandler(string error)
	{
		GoogleIABManager.queryInventorySucceededEvent -= OnQueryInventorySucceededEventHandler;
		GoogleIABManager.queryInventoryFailedEvent -= OnQueryInventoryFailedEventHandler;
		Debug.Log("On Query Inventory Failed EventHandler error = " + error);
	}

	private void OnConsumePurchaseSucceededEventHandler(GooglePurchase purchase)
	{
		Debug.Log("----> Consume Product = " + _transaction.ProductID);
		GoogleIABManager.consumePurchaseFailedEvent -= OnConsumePurchaseFailedEventHandler;
		GoogleIABManager.consumePurchaseSucceededEvent -= OnConsumePurchaseSucceededEventHandler;
		if (_callback != null)
		{
			_callback(true, string.Empty, _transaction, _purchaseCallback);
		}
	}

	private void OnConsumePurchaseFailedEventHandler(string error)
	{
		GoogleIABManager.consumePurchaseFailedEvent -= OnConsumePurchaseFailedEventHandler;
		GoogleIABManager.consumePurchaseSucceededEvent -= OnConsumePurchaseSucceededEventHandler;
		Debug.Log("OnConsumePurchaseFailedEventHandler error = " + error);
		if (_callback != null)
		{
			_callback(false, error, _transaction, _purchaseCallback);
		}
	}
    
    public void RequestProductData(List<IAPItemData> productsList)
    {
        if (productsList == null || productsList.Count == 0) return;

        _products.Clear();
        foreach (var product in productsList)
        {
            _products.Add(new Product(product));
        }
        
        if (_productListReceivedEvent != null)
        {
            _productListReceivedEvent(_products);
        }
    }
	
	public void PurchaseConsumableProduct(IIapTransaction transaction, IAPCallback callback, PurchaseCallback purchaseCallback)
    {    
        _transaction = transaction;
		_callback = callback;
		_purchaseCallback = purchaseCallback;
		Debug.Log("----> Purchase Consumable Product : " + _transaction.ProductID);
		GoogleIABManager.purchaseSucceededEvent += OnProductBought;
		GoogleIABManager.purchaseFailedEvent += OnTransactionFailed;
		GoogleIAB.purchaseProduct(_transaction.ProductID);
    }

    public void PurchaseNonconsumableProduct(IIapTransaction transaction, IAPCallback callback)
    {
    }
    
	public void ConsumeProduct(string productId)
    {
		GoogleIABManager.consumePurchaseFailedEvent += OnConsumePurchaseFailedEventHandler;
		GoogleIABManager.consumePurchaseSucceededEvent += OnConsumePurchaseSucceededEventHandler;
		GoogleIAB.consumeProduct(productId);
		Debug.Log("----> Consume Product = " + productId);
    }
}
#endif
