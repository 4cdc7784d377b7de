/*
 * Static bridge that forwards login, role reports, payment and push account and tag calls to
 * static methods of one Android Java class. Account switching sends the same login call.
 */
using UnityEngine;

public class vivoSDKSys
{
    /// <summary>
    /// Built by the static initializer on first use of the class and shared by every method.
    /// </summary>
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.lanleza.dfws.vivo.MainActivity");

    public static void vivoLogin()
    {
        m_ajc.CallStatic("vivoLogin");
    }


	//切换账号与登录操作相同
	public static void vivoSwitchLogin()
	{
		m_ajc.CallStatic("vivoLogin");
	}

	public static void vivoPayActivity()
    {

	}

	//vivo上报角色信息
	public static void vivoExtInfo(string roleID, string roleLev, string roleName, string ZoneID, string ZoneName)
	{
        // The five strings reach Java in this order, so the Java method must take five string
        // parameters.
        m_ajc.CallStatic("vivoAccountreportRoleInfo",
            roleID,
            roleLev,
            roleName,
            ZoneID,
            ZoneName);
    }
    public static void vivoPay(string order, string accessKey, string ProduceName, string ProduceDesc, int nPrice, string blance, string vipLev, int roleLev, 
        string Party, string RoleID, string roleName, string ZoneName, string extInfo)
    {
        // nPrice and roleLev go out as int and all the others as strings, so the Java method's
        // parameter types must match in each position.
        m_ajc.CallStatic("vivoPay",
			order,
			accessKey,
			ProduceName,
			ProduceDesc,
			nPrice,
			blance,
			vipLev,
			roleLev,
			Party,
			RoleID,
			roleName,
			ZoneName,
			extInfo);
    }
    public static void vivoXgPush(string account)
    {
		m_ajc.CallStatic("vivoXgPush", account);
	}
    public static void vivoXgSetTag(string tag)
    {
        m_ajc.CallStatic("vivoXgSetTag", tag);
    }
    public static void vivoXgDelTag(string tag)
    {
        m_ajc.CallStatic("vivoXgDelTag", tag);
    }
}
