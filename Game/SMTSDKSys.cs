/*
 * Forwards account, role and payment events from the game to static methods of one Android Java
 * class through a single shared handle. Each public method calls a Java method with the same or a
 * similar name and passes its strings by position, so the argument order must match the Java side.
 * The role methods first replace null or empty timestamps with "0". Logout calls the Java method
 * named SwitchAccount, not one named Logout.
 */
using UnityEngine;

public class SMTSDKSys
{
    /// <summary>
    /// Created once when the class is first used and shared by every call below; the Java class
    /// must expose static methods with the names passed to CallStatic.
    /// </summary>
    static AndroidJavaClass m_ajc = new AndroidJavaClass("com.rastargames.ftp.MainActivity");
    public static void InitSDK(string strAppID, string strAppKey, string strCch_ID, string strMD_ID)
    {
    }
    
    public static void login()
    {
        m_ajc.CallStatic("Login");
    }
    
    public static void Logout()
    {
        m_ajc.CallStatic("SwitchAccount");
    }

    public static void CreateRole(string strRoleID, string strLev, string strRoleName, string strZoneID, string strZoneName, string strPartyName, string strTimeLevUp, string strVip, string strTimeCreate, string strBalance, string extra)
    {
        // A null or empty level-up or creation time is sent as "0", so the Java side never gets
        // null for those two fields; all other arguments pass through unchanged.
        if (string.IsNullOrEmpty(strTimeLevUp))
            strTimeLevUp = "0";
        if (string.IsNullOrEmpty(strTimeCreate))
            strTimeCreate = "0";

        m_ajc.CallStatic("CreateRole", strRoleID, strLev, strRoleName, strZoneID, strZoneName,
                               strPartyName, strTimeLevUp, strVip, strTimeCreate, strBalance,  extra);
    }

    public static void EnterGame(string strRoleID, string strRoleLev, string strRoleName, string strZoneID, string strZoneName,
                                 string strPartyName, string strTimeLevelup, string strVip, string strTimeCreate, string strBalance, string extra)
    {
        if (string.IsNullOrEmpty(strTimeLevelup))
            strTimeLevelup = "0";
        if (string.IsNullOrEmpty(strTimeCreate))
            strTimeCreate = "0";
        
        m_ajc.CallStatic("EnterGame", strRoleID, strRoleLev, strRoleName,strZoneID, strZoneName,
                               strPartyName, strTimeLevelup,strVip, strTimeCreate, strBalance,extra);
    }
    
    public static void GameLevelup(string strRoleID, string strRoleLev, string strRoleName,
                                    string strZoneID, string strZoneName,string strPartyName, string strTimeLevelup, 
                                    string strVip, string strTimeCreate, string strBalance, string extra)
    {
        if (string.IsNullOrEmpty(strTimeLevelup))
            strTimeLevelup = "0";
        if (string.IsNullOrEmpty(strTimeCreate))
            strTimeCreate = "0";
        
        m_ajc.CallStatic("GameLevelup", strRoleID, strRoleLev, strRoleName, strZoneID, strZoneName,
                               strPartyName, strTimeLevelup,strVip, strTimeCreate,strBalance, extra);
    }
    
    // 角色行会
    public static void GuildCompletion()
    {
        
    }

    public static void Pay(string strAmount, string strRoleName,string strRoleLevel, string strRoleID,
                           string strZoneID, string StrZoneName, string strProductName, string strOrderID, 
                           string strExt, string strGoodsDesc, string strOrderName, string currency)
    {
        // Twelve strings are passed in this exact order, including the order ID and currency, with
        // no defaults or checks applied on this side.
        m_ajc.CallStatic("Pay", strAmount, strRoleName,strRoleLevel,  strRoleID, 
                           strZoneID, StrZoneName,  strProductName,  strOrderID, 
                           strExt,  strGoodsDesc,  strOrderName,  currency);
    }

    public static void ExitGame()
    {
        m_ajc.CallStatic("ExitGame");
    }
}
