/*
 * Each method makes one static call on a shared Android Java class, covering login, account
 * switch, logout, server choice, payment, exit and push tags, with the arguments passed on in
 * order.
 */
using UnityEngine;

public class m4399SDKSys
{
    static private AndroidJavaClass m_ajc = new AndroidJavaClass("com.tortador.dfws.m4399.MainActivity");
    public static void m4399Login()
    {
        m_ajc.CallStatic("m4399Login");
    }
    public static void m4399SwitchAccount()
    {
        m_ajc.CallStatic("m4399SwitchAccount");
    }
    public static void m4399Logout()
    {
        m_ajc.CallStatic("m4399Logout");
    }
	public static void m4399SetServer(string serverID)
	{
		m_ajc.CallStatic("m4399SetServer",serverID);
	}

	public static void m4399Pay(int nPrice,string order)
	{
        // Only the price and the order string go to Java; any other payment details are left to
        // the Java side.
        m_ajc.CallStatic("m4399Pay", nPrice, order);
	}
    public static void m4399ExitGame()
    {
        m_ajc.CallStatic("m4399ExitGame");
    }
    public static void m4399XgPush(string account)
    {
        m_ajc.CallStatic("m4399XgPush", account);
    }
    public static void m4399SetTag(string tag)
    {
        m_ajc.CallStatic("m4399SetTag", tag);
    }
    public static void m4399DelTag(string tag)
    {
        m_ajc.CallStatic("m4399DelTag", tag);
    }
}
