/// <summary>
/// Parses a semicolon login message of eight or nine fields into an open id, keys, a pay token and
/// a sub-platform number. The sub-platform decides which field becomes m_openKey. On a successful
/// purchase callback, the remaining callback fields go back through the same Init, so purchase
/// values replace the login values.
/// </summary>
public class CMSDKData
{
    public int m_subPlatfrom;
    public string m_openID;
    public string m_openKey;
    public string m_payToken;   //sdk4.0
    public string m_pfKey;
    public string m_pf;
    public string m_PayChannelName;// sdk4.0使用 在sdk4.0支付时把移动支付到的渠道的名字传到sdk

    public CMSDKData()
    {
    }

    public CMSDKData(string cbStr)
    {
        string[] strArray = cbStr.Split(';');
        Init(strArray);
    }

    void Init(string[] strArray)
    {
        string strTmpOpenId = strArray[0];
        string strTmpOpenKey = strArray[1];
        string strTempPayToken = strArray[2];
        string strTmpAccessKey = strArray[3];
        string strTmpOpenTime = strArray[4];
        string strTmpPFKey = strArray[5];
        string strPF = strArray[6];
        string strUserSubPlatform = strArray[7];
        string strPayChannelName = "";
        if (strArray.Length > 8)
            strPayChannelName = strArray[8];

        // int.Parse throws FormatException on a non-numeric eighth field, and it does so before
        // any field is assigned.
        m_subPlatfrom = int.Parse(strUserSubPlatform);
        m_openID = strTmpOpenId;
        // Fields 5 and 6 are stored crosswise: field 6 goes to m_pfKey and field 5 goes to m_pf.
        m_pfKey = strPF;
        m_pf = strTmpPFKey;
        m_PayChannelName = strPayChannelName;
        // Sub-platform 1 takes field 1 as the open key and also sets the pay token. Sub-platform 2
        // takes field 3 as the open key. Any other value leaves both fields as they were.
        switch (m_subPlatfrom)
        {
            case 1: //senter
                m_openKey = strTmpOpenKey;
                m_payToken = strTempPayToken;
                break;
            case 2:// duokan
                m_openKey = strTmpAccessKey;
                break;
            default:
                break;
        }
    }


    public bool HandlePurchase(string cbstr)
    {
        string[] strArray = cbstr.Split(';');
        if (strArray[0] == "1")
        {
            // Shifts the callback fields down by one, dropping the leading "1", and puts the
            // current sub-platform in the last slot. For example, "1;a;b;c;d;e;f;g" becomes a to g
            // followed by the sub-platform, so Init sees the eight-field login layout again. A
            // callback with fewer than eight fields makes Init throw.
            string[] strArray1 = new string[strArray.Length];
            for (int i = 0; i < strArray1.Length - 1; i++)
            {
                strArray1[i] = strArray[i + 1];
            }
            strArray1[strArray1.Length - 1] = m_subPlatfrom.ToString();
            Init(strArray1);
            return true;
        }
        else
        {//错误信息
            return false;
        }
    }
}
