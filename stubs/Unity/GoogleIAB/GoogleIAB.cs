// Stand-in for Prime31's Google IAB plug-in: billing is supported but nothing is paid, so a purchase fails with
// "unpaid" and so does a consume. Only a test may make purchases go through: GoogleIAB.SetPaidForTests(true).
// As the plug-in calls back asynchronously, GoogleIABManager raises every event on the next frame.
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class GooglePurchase
{
    public string packageName;
    public string orderId;
    public string productId;
    public string developerPayload;
    public string type;
    public long purchaseTime;
    public int purchaseState;
    public string purchaseToken;
    public string signature;
    public string originalJson;
}

public class GoogleSkuInfo
{
}

public class GoogleIAB
{
    private static bool _paid;

    public static void SetPaidForTests(bool paid)
    {
        _paid = paid;
    }

    /// <summary>
    /// The public key is ignored and billing is always reported as supported, where the plug-in may
    /// report it unsupported.
    /// </summary>
    public static void init(string publicKey)
    {
        GoogleIABManager.Post(GoogleIABManager.RaiseBillingSupported);
    }

    /// <summary>
    /// The SKUs are ignored: success always comes with empty purchase and SKU lists, where the
    /// plug-in returns owned purchases and SKU details.
    /// </summary>
    public static void queryInventory(string[] skus)
    {
        GoogleIABManager.Post(GoogleIABManager.RaiseQueryInventorySucceeded);
    }

    public static void purchaseProduct(string sku)
    {
        if (!_paid)
        {
            GoogleIABManager.Post(() => GoogleIABManager.RaisePurchaseFailed("unpaid"));
            return;
        }
        var token = Guid.NewGuid().ToString("N");
        // The signature is left empty, where a real Google Play purchase carries one over its
        // JSON.
        var purchase = new GooglePurchase
        {
            packageName = "com.VelteRel.ZombiBattle", orderId = "GPA." + token, productId = sku, type = "inapp",
            purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), purchaseToken = token, signature = string.Empty
        };
        purchase.originalJson = JsonConvert.SerializeObject(new
        {
            purchase.orderId, purchase.packageName, purchase.productId, purchase.purchaseTime, purchase.purchaseState, purchase.purchaseToken
        });
        GoogleIABManager.Post(() => GoogleIABManager.RaisePurchaseSucceeded(purchase));
    }

    public static void consumeProduct(string sku)
    {
        if (!_paid)
        {
            GoogleIABManager.Post(() => GoogleIABManager.RaiseConsumeFailed("unpaid"));
            return;
        }
        GoogleIABManager.Post(() => GoogleIABManager.RaiseConsumeSucceeded(new GooglePurchase { productId = sku }));
    }
}

public class GoogleIABManager : MonoBehaviour
{
    private static GoogleIABManager _instance;
    private static List<Action> _due = new List<Action>();

    public static event Action billingSupportedEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static event Action<string> queryInventoryFailedEvent;
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<string> purchaseFailedEvent;
    public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
    public static event Action<string> consumePurchaseFailedEvent;

    internal static void RaiseBillingSupported() => billingSupportedEvent?.Invoke();

    internal static void RaiseQueryInventorySucceeded() => queryInventorySucceededEvent?.Invoke(new List<GooglePurchase>(), new List<GoogleSkuInfo>());

    internal static void RaisePurchaseSucceeded(GooglePurchase purchase) => purchaseSucceededEvent?.Invoke(purchase);

    internal static void RaisePurchaseFailed(string error) => purchaseFailedEvent?.Invoke(error);

    internal static void RaiseConsumeSucceeded(GooglePurchase purchase) => consumePurchaseSucceededEvent?.Invoke(purchase);

    internal static void RaiseConsumeFailed(string error) => consumePurchaseFailedEvent?.Invoke(error);

    // Raises on the next frame, as the plug-in's callbacks arrive.
    internal static void Post(Action raise)
    {
        if (_instance == null)
        {
            _due.Clear();
            var go = new GameObject("GoogleIABManager");
            DontDestroyOnLoad(go);
            _instance = go.AddComponent<GoogleIABManager>();
        }
        _due.Add(raise);
    }

    private void Update()
    {
        var due = _due;
        _due = new List<Action>();
        foreach (var raise in due)
        {
            raise();
        }
    }
}
