/*
 * Keeps a user id and session id from a semicolon login string. From package version 20700 on, it
 * also reads a request URL from field 2; otherwise the URL stays "". A purchase succeeds when the
 * callback starts with "1".
 */
using UnityEngine;

public class anzhiSDKData
{
    public string strUID;
    public string strSID;
    public string strReqUrl;
    public anzhiSDKData()
    {
    }

    public anzhiSDKData(string strlogin)
    {
        string[] strArray = strlogin.Split(';');
        this.strUID = strArray[0];
        this.strSID = strArray[1];
        this.strReqUrl = "";
        if (TortadorVersion.Instance.GetPackageVersionInt() >= 20700)
        {
            this.strReqUrl = strArray[2];
        }
    }

    public bool HandlePurchase(string cbstr)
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
