// Stand-in for Prime31's Google Play billing plug-in (GoogleIAB, GoogleIABManager). No store is reachable here:
// a purchase answers unpaid, and the inventory holds only the purchases on record. Nothing but a test's own call
// (recordPaidForTest) puts a product on record as paid; then it can be bought once and consumed once.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleIAB
{
    static readonly List<string> paid = new List<string>();

    public static void init(string publicKey) { Debug.Log("GoogleIAB: init"); }

    // For tests only: the store's answer when this product has been paid for.
    public static void recordPaidForTest(string productId) { paid.Add(productId); }

    public static void queryInventory(string[] skus)
    {
        List<GooglePurchase> owned = paid.ConvertAll(id => new GooglePurchase { productId = id });
        if (GoogleIABManager.queryInventorySucceededEvent != null) GoogleIABManager.queryInventorySucceededEvent(owned, new List<GoogleSkuInfo>());
    }

    public static void purchaseProduct(string sku)
    {
        if (paid.Contains(sku))
        {
            if (GoogleIABManager.purchaseSucceededEvent != null) GoogleIABManager.purchaseSucceededEvent(new GooglePurchase { productId = sku });
        }
        else if (GoogleIABManager.purchaseFailedEvent != null) GoogleIABManager.purchaseFailedEvent("not paid: " + sku + " (no store is reachable)", 1);
    }

    public static void consumeProduct(string sku)
    {
        if (paid.Remove(sku))
        {
            if (GoogleIABManager.consumePurchaseSucceededEvent != null) GoogleIABManager.consumePurchaseSucceededEvent(new GooglePurchase { productId = sku });
        }
        else if (GoogleIABManager.consumePurchaseFailedEvent != null) GoogleIABManager.consumePurchaseFailedEvent("not owned: " + sku);
    }
}

public static class GoogleIABManager
{
    public static Action billingSupportedEvent;
    public static Action<string> billingNotSupportedEvent;
    public static Action<GooglePurchase> purchaseSucceededEvent;
    public static Action<string, int> purchaseFailedEvent;
    public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static Action<string> queryInventoryFailedEvent;
    public static Action<GooglePurchase> consumePurchaseSucceededEvent;
    public static Action<string> consumePurchaseFailedEvent;
}

public class GooglePurchase
{
    public string productId;
}

public class GoogleSkuInfo
{
    public string price;
}

namespace Prime31
{
    public static class Utils
    {
        public static void logObject(object obj)
        {
            List<string> items = new List<string>();
            foreach (object item in (IEnumerable)obj) items.Add(item.ToString());
            Debug.Log("[" + string.Join(", ", items) + "]");
        }
    }
}
