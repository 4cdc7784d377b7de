// Stand-in for the native iOS in-app purchase bridge (not the store): purchases are not available,
// so nothing is ever bought or restored, and a buy is answered BuyIAPFail.
public static class TortadorIAPLib
{
    public static void _InitIap(string productIds) { }
    public static void _InitUnlegalCountry(string message) { }
    public static bool _CanPurchase() { return false; }
    public static void _BuyIAP(string productId) { StoreAnswer.NotPaid("BuyIAPFail"); }
    public static void _PurchaseSucceed(string productId, string serialNumber) { }
    public static void _Restore() { }
    public static string _GetIDFA() { return ""; }
}
