/*
 * Forwards login, logout, payment, rating, reminder, balance, invite and share requests to one
 * static Android Java class. It also decodes the ';'-separated replies, where a first field of "1"
 * marks success. Request methods pass their arguments through unchanged. The Result methods return
 * the second field on success and an empty string otherwise. MIRALIOInviteFriendsResult goes
 * further: it reports the invite count to the server and shows a tip once the server replies.
 */
using UnityEngine;
using System;
using tortador;

public class VTCSDKSys
{
    /// <summary>
    /// Because the handle is built in a static field initializer, a failure here surfaces as a
    /// TypeInitializationException on first use of VTCSDKSys.
    /// </summary>
    private static AndroidJavaClass m_ajc = new AndroidJavaClass("com.vtcmobile.daophong.MainActivity");

    public static void MIRALIOLogin()
    {
        m_ajc.CallStatic("MIRALIOLogin");
    }

    public static void VTClogout()
    {
        m_ajc.CallStatic("VTClogout");
    }

    public static void MIRALIOShowUseInfo()
    {
        m_ajc.CallStatic("MIRALIOShowUseInfo");
    }
    
    public static void MIRALIOMakePay(string roleID)           
    {
        m_ajc.CallStatic("MIRALIOMakePay", roleID);
    }

    public static void MIRALIOGetGameRating()
    {
        m_ajc.CallStatic("MIRALIOGetGameRating");
    }

    public static void MIRALIOGetGameReminder()
    {
        m_ajc.CallStatic("MIRALIOGetGameReminder");
    }


    public static void MIRALIOGetUserBalance()
    {
        m_ajc.CallStatic("MIRALIOGetUserBalance");
    }

    public static void MIRALIOScoinPayment(string orderID,string amount)
    {
        m_ajc.CallStatic("MIRALIOScoinPayment", orderID, amount);
    }

    public static void MIRALIOInviteFriends()
    {
        m_ajc.CallStatic("MIRALIOInviteFriends");
    }

    public static void MIRALIOShareFacebook(string name,string Desc, string ImgLink, string conLink)
    {
        m_ajc.CallStatic("MIRALIOShareFacebook", name, Desc, ImgLink, conLink);
    }

    /// <summary>
    /// For example, "1;4" gives "4" and "0;4" gives "". A reply of just "1", with no second field,
    /// throws IndexOutOfRangeException. The reminder, balance and share Result methods decode the
    /// same way.
    /// </summary>
    public static string MIRALIOGetGameRatingResult(string paramString)
    {
        string strVar = "";

        string[] strTemp = paramString.Split(';');
        if (strTemp[0] == "1")
        {
            strVar = strTemp[1];
        }

        return strVar;

    }

    public static string MIRALIOGetGameReminderResult(string paramString)
    {
        string strVar = "";

        string[] strTemp = paramString.Split(';');
        if (strTemp[0] == "1")
        {
            strVar = strTemp[1];
        }

        return strVar;
    }

    public static string MIRALIOGetUserBalanceResult(string paramString)
    {
        string strVar = "";

        string[] strTemp = paramString.Split(';');
        if (strTemp[0] == "1")
        {
            strVar = strTemp[1];
        }

        return strVar;
    }

    /// <summary>
    /// On success this expects at least three fields, with the invite count in the third. Any other
    /// first field does nothing.
    /// </summary>
    public static void MIRALIOInviteFriendsResult(string paramString)
    {
        string strVar = "";
        string[] strTemp = paramString.Split(';');
        if (strTemp[0] == "1")
        {
            string code = strTemp[1];

            strVar = strTemp[2];

            string strTips = string.Format("[ffe1ad]Bạn đã mời thành công {0} bạn[-]", strVar);

            tortador.CSPackageBody pBody = new tortador.CSPackageBody();
            pBody.clientLuaReq = new tortador.CSClientLuaReq();
            pBody.clientLuaReq.cmd = "invite_fk";
            // The count is inserted as-is, so "3" produces the body "{count=3}".
            pBody.clientLuaReq.body = "{count=" + strVar + "}";

            // The tip text is set and the error-tips window opened only inside the callback passed
            // to SendNetMsg, not at send time.
            CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_CLIENT_LUA, pBody, delegate(SCPackage msg)
                {
                    HandleErrTipsWindow.m_contentStr = strTips;
			        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow);
                });

        }
    }

    public static string MIRALIOShareFacebookResult(string paramString)
    {
        string strVar = "";

        string[] strTemp = paramString.Split(';');
        if (strTemp[0] == "1")
        {
            strVar = strTemp[1];
         }

        return strVar;

    }
}
