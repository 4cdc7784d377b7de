// Stand-in for the Facebook SDK bridge (not the SDK): purchase events are not logged anywhere.
public static class FacebookHandler
{
    public static void FBCSLogPurchase(string amount, string currency) { }
}
