/*
 * Normalises login data into five values exposed by read-only properties. On the iOS sdk platforms
 * the login message is parsed as JSON; on the Android ones it is split on semicolons. Both paths
 * fill one private array in a fixed order. Each property returns "" when its slot is absent, so a
 * default-constructed instance yields empty strings everywhere.
 */
using UnityEngine;
using System;

public class SMTGVSdkData
{
    /// <summary>
    /// The slot order is member id, login id, game id, token, balance, and the properties depend on
    /// these positions.
    /// </summary>
    private string[] _loginInfo;

    public string mfaceIDN { get { if (_loginInfo.Length > 0) { return _loginInfo[0]; } return "";} }
    public string loginID { get { if (_loginInfo.Length > 1) { return _loginInfo[1]; } return ""; } }
    public string gameID { get { if (_loginInfo.Length > 2) { return _loginInfo[2]; } return ""; } }
    public string token { get { if (_loginInfo.Length > 3) { return _loginInfo[3]; } return ""; } }
    public string balancePoint { get { if (_loginInfo.Length > 4) { return _loginInfo[4]; } return ""; } }

    public SMTGVSdkData()
    {
        _loginInfo = new string[0];
    }

    public SMTGVSdkData(string loginMsg)
    {
        Debug.LogError("SMTGVSDKLogin data received");
        string m_memberIDN = "";
        string m_loginID = "";
        string m_gameId = "";
        string m_token = "";
        string m_balancePoint = "";
        // For any other platform value neither branch runs, and all five values stay "".
        if(TortadorVersion.Instance.GetCurrentSdkPlatform()== ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS_MFP)
        {
            LitJson.JsonData jsonObject = LitJson.JsonMapper.ToObject(loginMsg);
            LitJson.JsonData data = jsonObject["data"];
            m_memberIDN = data["MemberIDN"].ToString();
            m_loginID = data["LoginID"].ToString();
            m_gameId = data["GameID"].ToString();
            m_token = data["Token"].ToString();
            m_balancePoint = data["BalancePoint"].ToString();
        }
        else if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_GP||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_MFP)
        {
            // The Android string carries the token before the game id, the reverse of the stored
            // order, so fields 2 and 3 swap places when the array is built.
            string[] strArray = loginMsg.Split(';');
            m_memberIDN = strArray[0];
            m_loginID = strArray[1];
            m_token = strArray[2];
            m_gameId = strArray[3];
            m_balancePoint = strArray[4];
        }
        _loginInfo = new string[] { m_memberIDN, m_loginID, m_gameId, m_token, m_balancePoint };

    }
}
