// Stand-in for the Google Play billing bridge (not the store): billing is not available, so no
// purchase is made, consumed or restored, no price is returned, and a buy is answered BuyGoogleIabFail.
public static class GoogleHandler
{
    public static bool m_hasPermission = false;
    public static void EnablePurchaseLog(int enable) { }
    public static void GoogleIabBuy(string productId, string orderId) { StoreAnswer.NotPaid("BuyGoogleIabFail"); }
    public static void GoogleConsume(string productId) { }
    public static void GoogleRePurchases() { }
    public static void GetProductPriceInfo(string productIds) { }
}
