// Stand-ins for the native Android plugins the scripts call: the dialog plugin (AndroidMessage), which
// writes the dialog to the log, and the billing plugin's bridge (AndroidPurchaseNimble), whose store
// answers unpaid.
using UnityEngine;

public class AndroidMessage
{
    public static void Create(string title, string message) => Debug.Log("Dialog " + title + ": " + message);
}

public static class AndroidPurchaseNimble
{
    /// <summary>Only a test's own call sets it; then the store pays and hands the purchase back to the shop.</summary>
    internal static bool paysForTest;

    public static void purchase(string productId)
    {
        if (!paysForTest)
        {
            Debug.Log("Store: " + productId + " not paid");
            return;
        }
        Debug.Log("Store: " + productId + " paid");
        if (productId.Contains(".tier"))
            ShopManagerScript.instance.OnEventPurchaseTier();
        else
            ShopManagerScript.instance.OnEventPurchaseCar();
    }
}
