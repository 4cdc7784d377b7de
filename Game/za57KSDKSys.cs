/*
 * Static bridge to one Android Java class for login, payment, role info, logout, account switching
 * and push calls. Payment and role info send the balance as text, and the push methods call Java
 * names without the za prefix.
 */
using UnityEngine;

public class za57KSDKSys
{

    static AndroidJavaClass m_ajc =new AndroidJavaClass("com.tortador.dfws.za57k.MainActivity");

    public static void showLogin()
    {
        m_ajc.CallStatic("showLogin");
    }

    public static void Pay(string orderID, string money, int count, string product_id, string product_name, string product_desc, int rate, string currency_name, string Ext,
                           string guildName, int balence, string role_id, string RoleLV, string role_name, string role_vip, string server_id, string server_name)
    {
        // count and rate stay int, while balence is sent as its decimal string, so the Java Pay
        // must take a string in that position.
        m_ajc.CallStatic("Pay", orderID, money, count, product_id, product_name, product_desc, rate, currency_name, Ext, guildName, balence.ToString(),
            role_id, RoleLV, role_name, role_vip, server_id, server_name);
    }
    public static void SetRoleInfo(string guildName, int balence, string role_id, string RoleLV, string role_name, string role_vip, string server_id, string server_name)
    {
        // The role info sends the same fields in the same order as the tail of Pay, and balence
        // again goes out as a string.
        m_ajc.CallStatic("SetRoleInfo", guildName, balence.ToString(), role_id, RoleLV, role_name, role_vip, server_id, server_name);
    }
    public static void Logout()
    {
        m_ajc.CallStatic("Logout");
    }
    public static void SwitchAccount()
    {
        m_ajc.CallStatic("SwitchAccount");
    }
    public static void zaXgPush(string account)
    {
        // These three call Java methods named XgPush, SetTag and DelTag, not the C# method names.
        m_ajc.CallStatic("XgPush", account);
    }
    public static void zaSetTag(string tag)
    {
        m_ajc.CallStatic("SetTag", tag);
    }
    public static void zaDelTag(string tag)
    {
        m_ajc.CallStatic("DelTag", tag);
    }
}
