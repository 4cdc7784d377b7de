// Stand-in for the Samsung in-app purchase bridge (not the store): billing is not available, and a buy is answered BuyGoogleIabFail.
public static class SamSungHandler
{
    public static void SamSungbBuy(string productId) { StoreAnswer.NotPaid("BuyGoogleIabFail"); }
    public static void SamSungRePurchase() { }
    public static void OnPayListFinish(string payList) { }
}
