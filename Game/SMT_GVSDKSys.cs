/*
 * Forwards account, payment, language, sharing and in-game UI requests to static methods of one
 * Android Java class through Unity's AndroidJavaClass bridge. Most public methods go through the
 * lazily created m_ajc handle. Language values are turned into integer codes before they cross the
 * bridge, and a purchase callback string is parsed locally to decide success.
 */
using System;
using UnityEngine;

internal class SMT_GVSDKSys
{
	private static AndroidJavaClass _m_ajc;
	public static bool ShouldShowAD = false;
	
	/// <summary>
	/// Built on first access and kept in _m_ajc, so every later call reuses the same Java class
	/// handle.
	/// </summary>
	private static AndroidJavaClass m_ajc
    {
        get
        {
            if(_m_ajc == null)
            {
                _m_ajc = new AndroidJavaClass("com.gv.dfws.MainActivity");
            }
            return _m_ajc;
        }
    }
	
	/// <summary>
	/// EN gives 3, TH gives 4 and ZN gives 1; any other value keeps the initial -1, which callers
	/// read as "no code".
	/// </summary>
	private static int CovertLangToInt(LangEnum lang)
    {
        int request = -1;
        switch (lang)
        {
            case LangEnum.EN: request = 3; break;
            case LangEnum.TH: request = 4; break;
            case LangEnum.ZN: request = 1; break;
        }
        return request;
    }
	
	public static void GVLogin()
	{
        	m_ajc.CallStatic("GVLogin");
	}
	
	public static void GVExitGame()
	{
		m_ajc.CallStatic("GVLogout");
	}
	
	public static void GVUpdateLang(LangEnum lang)
	{
		int clang = CovertLangToInt(lang);
        	// An unmapped language (-1) is not sent, so no Java call happens for it.
        	if(clang!=-1) m_ajc.CallStatic("GVUpdateLang",clang);
	}
	
	public static void GVIAPPay(string zoneID, string roleID, int price, string merchant, string extra)
	{
	
	}
	
	public static void GVMFacePay(string zoneID, string roleID, int price, string extra)
	{
		m_ajc.CallStatic("GVPay",zoneID, roleID, price, extra);
	}
	
	public static void GVPublishStoryWithCaption(string caption, string description, string link, string pictureUrl, string name = "")
	{
	    m_ajc.CallStatic("GVPublishStory",caption, description, link, pictureUrl, name);
	}
	
	public static void GVShowBallView()
	{
		m_ajc.CallStatic("GVShowBallView");
	}
	
	public static void GVGetMechineDefaultLang()
    {
        m_ajc.CallStatic("GVGetMechineDefaultLang");
    }
	
	public static void GVShowMenuBtn(string zoneID, string roleID)
	{
		m_ajc.CallStatic("GVShowMenBtn", zoneID, roleID, CSDKData.m_SMTGVData.mfaceIDN);
	}
	
	public static void GVShowCPZoneID(string zoneID, string roleID,string andGamelevel,string roleName, string zoneName)
	{
	 
	   // The Java method receives zoneName before roleName, the reverse of this method's parameter
	   // order, so keep both sides in step when editing.
	   m_ajc.CallStatic("GVShowCPZoneID", zoneID, roleID, andGamelevel, zoneName,roleName);
	}
	
	public static void GVCreateRole(string zoneID, string roleID)
    {
        	m_ajc.CallStatic("GVCreateRole", zoneID, roleID);
    }

    public static void GVSwitchLogin()
    {
        m_ajc.CallStatic("GVSwitchAccount");
    }
	
	public static void GVShowFAQ()
    {
        string strLang = MultilingualSys.Instance.GetLang().ToString().ToLower();
        // Only "zn" is rewritten, to "zh_CN"; any other language is sent as its lowercased name.
        if (strLang == "zn")
        {
            strLang = "zh_CN";
        }
        m_ajc.CallStatic("ShowGVFAQ", strLang);
    }
	
	public static bool HandlePurchase(string cbstr)
	{
	    // Success only when the first ';'-separated field is exactly "1": "1;x" gives true, "0;x"
	    // or "" gives false, and a null string throws on Split.
	    string[] str = cbstr.Split(new char[] {';'});
        if(str[0] == "1")
        {
            return true;
        }
        return false;
	}
}
