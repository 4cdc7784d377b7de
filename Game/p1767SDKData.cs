/*
 * Keeps a code and user id from the login string. On a successful purchase callback it also stores
 * the pay user id, auth code, product id, order id, pay time and an optional order id.
 */
using System;

public class p1767SDKData
{
    public string code;
    public string userid;
    public string payUserID;
    public string authCode;
    public string googleProduceID;
    public string googleOrderID;
    public string payTime;
    public string OrderID;
    public p1767SDKData()
    {
    }

    public p1767SDKData(string strlogin)
    {
        string[] strArray = strlogin.Split(';');
        this.code = strArray[0];
        this.userid = strArray[1];

    }

    public bool HandlePurchase(string cbstr)
    {
        string[] strArray = cbstr.Split(';');
        // Success requires a first field of "1" and at least five fields. Fields 1 to 5 then fill
        // the purchase values in order.
        if (strArray[0] == "1" && strArray.Length >= 5)
        {
            this.payUserID = strArray[1];
            this.authCode = strArray[2];
            this.googleProduceID = strArray[3];
            this.googleOrderID = strArray[4];
            this.payTime = strArray[5];
            // The trailing order id at field 6 is read only when more than six fields arrive;
            // otherwise OrderID keeps its previous value.
            if (strArray.Length > 6)
                this.OrderID = strArray[6];

            return true;

        }
        else
        {//错误信息
            return false;
        }

    }
}
