/*
 * Parses an eight-field semicolon login string into a user id, token and channel. The channel
 * label goes into a static field on LJSDKChannelSys. Purchase callbacks are judged by their first
 * field.
 */
using UnityEngine;
public class CLJSdkData {
    
    public string m_uid;
    public string m_channel;
    public string m_token;
    public CLJSdkData() {
        
    }
    public CLJSdkData(string cbStr) {
        string[] strArray = cbStr.Split(';');
        Init(strArray);
    }
    /// <summary>
    /// The string needs at least eight fields, or indexing throws IndexOutOfRangeException. The
    /// channel label is shared static state, so each new login overwrites it for every reader.
    /// </summary>
    void Init(string[] strArray) {
	 string strResult = strArray[0];
    string strUserId = strArray[1];
    string strToken = strArray[2];
    string strChannelId = strArray[3];
    string strProductCode = strArray[4];
    string strAppId = strArray[5];
    string strChannelLabel = strArray[6];
    string strExtra = strArray[7];
    m_uid = strUserId;
    m_token = strToken;
    LJSDKChannelSys.m_strLJChannelLabel = strChannelLabel;
    // When the token equals "token_test", a fixed channel value replaces the reported channel id.
    if (m_token == "token_test") {
        m_channel = "TEST_CHANNEL_ID_PLACEHOLDER";
    } else {
        m_channel = strChannelId;
    }
    }
    public bool HandlePurchase(string cbstr) {
        string[] strArray = cbstr.Split(';');
        // An empty callback splits into one empty field and so returns false.
        if (strArray[0] == "1") {
            return true;
        } else {//错误信息
            return false;
        }
    }
}
