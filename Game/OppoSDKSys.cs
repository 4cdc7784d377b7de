/// <summary>
/// OPPO channel SDK. Its calls answer GameRoot by name; without the SDK the login fails, a
/// purchase ends unpaid and leaving asks through the game's own exit dialog.
/// </summary>
public class OppoSDKSys
{
    public static void oppoLogin()
    {
        GameRoot.Instance.LoginSDKFail("");
    }

    public static void oppoPay(int price, int diamond, string extInfo, string callbackUrl)
    {
        GameRoot.Instance.SendMessage("BuyIAPFail");
    }

    public static void oppoExitGame()
    {
        GameRoot.Instance.OnExitGame("1");
    }
}
