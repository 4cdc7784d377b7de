/// <summary>
/// Holds account details copied from a tortador.CDLoginData, plus purchase identifiers read from a
/// callback. The two purchase readers use different separators. HandlePurchase splits on commas and
/// records ids. HandlePurchase_IPay splits on semicolons and only checks for success.
/// </summary>
public class LantaVexUserData
{
    //用户登录sdk之后获取uid，uname，pwd
    public string m_uid; //sdk自己返回的userId
    public string m_uname; //用户名（谷歌、游客 为guest）
    public string m_upwd;  //密码（谷歌、游客 为空）
    public string m_sign_up; //组合md5(channelno|game|version|time|username|uid|道具ID|支付人民币数量|pay)
    public string m_serialNumber;//道具ID
    public string m_reqStr;  // 3rd_no

    public string m_idName;
    public string m_idNum;
    public bool m_isGuest;
    public bool m_certification;
    public bool m_visitState;
    public bool M_RegisterShielding;


    public LantaVexUserData()
    {
    }

    public LantaVexUserData(tortador.CDLoginData loginData)
    {
        this.m_uid = loginData.m_sdkUid;
        this.m_uname = loginData.name;
        this.m_upwd = loginData.password;
        this.m_isGuest = loginData.m_isGuestLogin;
    }

    public bool HandlePurchase(string cbstr)
    {
        // On "1", field 1 is the product id, field 2 the serial number and field 3 the request
        // string. The serial number is registered against the product id in CIAPSys before the
        // method returns. A successful callback needs at least four fields.
        string[] strArray = cbstr.Split(',');
        if (strArray[0] == "1")
        {
            this.m_serialNumber = strArray[2];
            this.m_reqStr = strArray[3];
            CIAPSys.Instance.SetIDByProductID(strArray[1], this.m_serialNumber);
            return true;

        }
        else
        {//错误信息
            return false;
        }

    }

    public bool HandlePurchase_IPay(string cbstr)
    {
        string[] strArray = cbstr.Split(';');
        if (strArray[0] == "1")
        {
            return true;

        }
        else
        {//错误信息
            return false;
        }

    }
}
