/*
 * Wraps one Android Java class for login, role creation, zone entry, payment, exit, account
 * switch, the account center and push tags. The three zone-based calls turn the raw zone ID into a
 * prefixed zone name before calling Java.
 */
using UnityEngine;

public class ppsSDKSys
{
    static private AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.pps.MainActivity");
    //pps登录
	public static void ppsLogin()
	{
        m_ajc.CallStatic("ppsLogin");

	}
    //pps创建角色，这里是新建账号的玩家才调用
    public static void ppsCreatRole(string zoneID)
    {
        // The zone ID gets the ppsmobile_s prefix, so zone "3" becomes "ppsmobile_s3".
        string strZoneName = "ppsmobile_s"+zoneID;
        m_ajc.CallStatic("ppsCreatRole", strZoneName);
    }
    //pps进入区服前调用
    public static void ppsEnterGame(string zoneID)
    {
        string strZoneName = "ppsmobile_s" + zoneID;
        m_ajc.CallStatic("ppsEnterGame", strZoneName);
    }
    //pps充值接口
    public static void ppsPay(int price, string RoleID,string zoneID,string UserData)
    {
        // Payment builds the zone name the same way as role creation and game entry; the three
        // must stay matched.
        string strZoneName = "ppsmobile_s" + zoneID;

        // Price is an int; role ID, zone name and user data go across as strings.
        m_ajc.CallStatic("ppsPay", price, RoleID, strZoneName, UserData);
    }
    //pps退出游戏
    public static void ppsExitGame()
    {
        m_ajc.CallStatic("ppsExitGame");
    }
    //pps注销，切找其他pps账号，游戏相当于登录页面
    public static void ppsSwitchAccount()
    {
        m_ajc.CallStatic("ppsSwitchAccount");
    }
    //pps用户中心接口
    public static void ppsAccountCenter()
    {
        m_ajc.CallStatic("ppsAccountCenter");
    }
    public static void ppsXgPush(string account)
    {
        m_ajc.CallStatic("ppsXgPush", account);
    }
    public static void ppsSetTag(string tag)
    {
        m_ajc.CallStatic("ppsSetTag", tag);
    }
    public static void ppsDelTag(string tag)
    {
        m_ajc.CallStatic("ppsDelTag", tag);
    }
}
