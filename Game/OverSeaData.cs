/*
 * Stores login identities for device id, Game Center, Facebook, Google and VK, plus the fields of
 * the last purchase receipt, for overseas SDK builds. SetOverSeaData fills the record matching
 * OverSeaSDKSys's current login type from a callback string. GetID and GetTocken read a record
 * back, either by an explicit type or by the saved type m_ty. HandlePurchase splits a purchase
 * callback whose first field is "1", picks the field layout from the current SDK platform, stores
 * the order fields and hands the product id to CIAPSys. LogOutReset swaps in empty records and
 * returns the saved type to DevID.
 */
using UnityEngine;
using System;
using LitJson;
public class OverSeaData
{
    /// <summary>
    /// New record objects are created instead of clearing fields, so a reference held elsewhere
    /// keeps the old values; purchase fields such as GoogleOrderID are left untouched.
    /// </summary>
    public void LogOutReset()
    {
        facebookInfo = new FacebookInfo();
        gameCenterInfo = new GameCenterInfo();
        googleInfo = new GoogleInfo();
        vkInfo = new VKInfo();
        devID = "";
        m_ty = OverSeaLoginType.DevID;
    }
    /// <summary>
    /// Returns true only when the first field is "1". For example, on iOS "1,prod,serial,req"
    /// stores serial and req and maps prod to serial in CIAPSys. Fields 1 to 3 are indexed without
    /// length checks, so a success callback with fewer than four fields throws.
    /// </summary>
    public bool HandlePurchase(string cbstr)
    {
        string[] strlist = cbstr.Split(',');
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_OverSea_SamSung)
        {
            // Samsung callbacks are separated by ';', so the comma split above is replaced.
            strlist = cbstr.Split(';');
        }
        if (strlist[0] == "1")
        {
            switch (TortadorVersion.Instance.GetCurrentSdkPlatform())
            {
                case ENUM_SDK_PLATFORM.ESP_OverSea_IOS:
                case ENUM_SDK_PLATFORM.ESP_ME_IOS:
                case ENUM_SDK_PLATFORM.ESP_Arab_IOS:
                case ENUM_SDK_PLATFORM.ESP_TuErQi_IOS:
                case ENUM_SDK_PLATFORM.ESP_Russia_IOS:
                    m_serialNumber = strlist[2];
                    m_reqStr = strlist[3];
                    CIAPSys.Instance.SetIDByProductID(strlist[1], m_serialNumber);
                    break;
                default:
                    // Platforms other than the listed iOS ones are tried in order: Samsung, then
                    // Flexion, then the Google layout.
                    if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_OverSea_SamSung)
                    {
                        m_samsungOrderID = strlist[2];
                        m_samsungOrderToken = strlist[3];
                        if (strlist.Length >= 5)
                        {
                            m_samsungVerUrl = strlist[4];
                        }
                        CIAPSys.Instance.SetIDByProductIDGoogleIab(strlist[1]);
                    }
                    else if (LocalSys.Instance.ISFlexion())
                    {
                        if (cbstr == "0")
                        {
                            return false;
                        }
                        string productId = "";
                        // The Flexion callback is JSON: "orginJson" holds a nested JSON string
                        // whose "productId" is forwarded, and "signature" is kept beside it.
                        JsonData jd = JsonMapper.ToObject(cbstr);
                        if (TortaDorTools.JsonDataContainsKey(jd, "orginJson"))
                        {
							// Concatenating with an empty string turns the JsonData value into its
							// string form.
							m_flexionJson = jd["orginJson"] + "";
                            JsonData jdTmp = JsonMapper.ToObject(m_flexionJson);
                            if (TortaDorTools.JsonDataContainsKey(jdTmp, "productId"))
                            {
                                productId = jdTmp["productId"] + "";
                            }
                        }
                        if (TortaDorTools.JsonDataContainsKey(jd, "signature"))
                        {
                            m_flexionSignature = jd["signature"] + "";
                        }
                        Debug.Log("Iab data init success" + productId);
                        // Without a product id, CIAPSys is not updated, though the method still
                        // returns true.
                        if (!string.IsNullOrEmpty(productId))
                        {
                            CIAPSys.Instance.SetIDByProductIDGoogleIab(productId);
                        }

                    }
                    else
                    {
                        // Google layout is "1,product,orderId,token" with an optional fifth field
                        // for the game's own order id.
                        GoogleOrderID = strlist[2];
                        GoogleOrderToken = strlist[3];
                        // When the fifth field is absent, GoogleSelfOrderID keeps whatever value
                        // it held before.
                        if (strlist.Length > 4)
                        {
                            GoogleSelfOrderID = strlist[4];
                        }
                        CIAPSys.Instance.SetIDByProductIDGoogleIab(strlist[1]);
                    }
                    break;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Parses the same Flexion JSON as HandlePurchase, but succeeds only when the nested JSON
    /// contains "signedByFlexion". A parse exception is logged and sent through
    /// CNetSys.SendImportantLog instead of being rethrown.
    /// </summary>
    private bool checkFlexion(string cbstr){

		bool ret = false;
		try{
			string productId = "";
			JsonData jd = JsonMapper.ToObject(cbstr);
			if (TortaDorTools.JsonDataContainsKey(jd, "orginJson"))
			{
				m_flexionJson = jd["orginJson"] + "";
				JsonData jdTmp = JsonMapper.ToObject(m_flexionJson);
				if (TortaDorTools.JsonDataContainsKey(jdTmp,"productId"))
				{
					productId = jdTmp["productId"] + "";
				}
				if (TortaDorTools.JsonDataContainsKey(jdTmp, "signedByFlexion"))
				{
					ret = true;
				}
			}
			if (TortaDorTools.JsonDataContainsKey(jd, "signature"))
			{
				m_flexionSignature = jd["signature"] + "";
			}
			Debug.Log("Iab data init success" + productId);
			if (!string.IsNullOrEmpty(productId))
			{
				CIAPSys.Instance.SetIDByProductIDGoogleIab(productId);
			}
		}catch(System.Exception e){
			Debug.LogError(e.Message);
			CNetSys netSys = GameRoot.GetGameSystem<CNetSys>();
			netSys.SendImportantLog("checkFlexion fail: " + e.Message);
		}
		// On failure both Flexion fields are cleared, even a signature that was already read, so a
		// rejected receipt leaves no partial data.
		if(!ret){
			m_flexionSignature = "";
			m_flexionJson = "";
		}
		return ret;

	}

    /// <summary>
    /// Any type without a case returns an empty string.
    /// </summary>
    public string GetID(OverSeaLoginType ty)
    {
        switch (ty)
        {
            case OverSeaLoginType.DevID:
                return devID;
            case OverSeaLoginType.GameCenter:
                return gameCenterInfo.m_userID;
            case OverSeaLoginType.Facebook:
                return facebookInfo.m_userID;
            case OverSeaLoginType.Google:
                return googleInfo.m_userID;
            case OverSeaLoginType.VK:
                return vkInfo.m_userID;
        }
        return "";
    }

    /// <summary>
    /// m_ty changes only in SetOverSeaData when m_isNeedSaveLoginType is set, and in LogOutReset.
    /// </summary>
    public string GetID()
    {
        return GetID(m_ty);
    }

    /// <summary>
    /// DevID and GameCenter carry no token, so they fall through to an empty string.
    /// </summary>
    public string GetTocken(OverSeaLoginType ty)
    {
        switch (ty)
        {
            case OverSeaLoginType.Facebook:
                return facebookInfo.m_token;
            case OverSeaLoginType.Google:
                return googleInfo.m_token;
            case OverSeaLoginType.VK:
                return vkInfo.m_token;
        }
        return "";
    }

    public string GetTocken()
    {
        return GetTocken(m_ty);
    }

    /// <summary>
    /// Expects "name;userId"; extra parts are ignored, and unlike SetOverSeaData an empty part
    /// still overwrites the stored value.
    /// </summary>
    public void SetFacebookUserInfo(string userInfo)
    {
        string[] userInfos = userInfo.Split(';');
        if (userInfos.Length > 0)
        {
            facebookInfo.m_name = userInfos[0];
        }

        if (userInfos.Length > 1)
        {
            facebookInfo.m_userID = userInfos[1];
        }
    }
	
    /// <summary>
    /// Parsing follows LoginType as it is at call time, even when that type is not saved into m_ty.
    /// </summary>
    public void SetOverSeaData(string cbStr)
    {
        OverSeaSDKSys.screenLog("SetOverSeaData: " + cbStr);
        OverSeaLoginType ty = OverSeaSDKSys.Instance.LoginType;
        OverSeaSDKSys.screenLog("SetOverSeaData: Type " + ty.ToString());

        if (OverSeaSDKSys.Instance.m_isNeedSaveLoginType)
        {
            m_ty = OverSeaSDKSys.Instance.LoginType;
        }

        if (ty == OverSeaLoginType.Google)
        {
            // Google and Facebook send "name;userId;token". Empty parts are skipped so older
            // values survive; for example ";123;" updates only the user id.
            string[] userInfos = cbStr.Split(';');
            if (userInfos.Length > 0)
            {
                if (userInfos[0] != "")
                {
                    googleInfo.m_name = userInfos[0];
                }
            }
            if (userInfos.Length > 1)
            {
                if (userInfos[1] != "")
                {
                    googleInfo.m_userID = userInfos[1];
                }
            }

            if (userInfos.Length > 2)
            {
                if (userInfos[2] != "")
                {
                    googleInfo.m_token = userInfos[2];
                }
            }
        }
        else if (ty == OverSeaLoginType.Facebook)
        {
            string[] userInfos = cbStr.Split(';');
            if (userInfos.Length > 0)
            {
                if (userInfos[0] != "")
                {
                    facebookInfo.m_name = userInfos[0];
                }
            }
            if (userInfos.Length > 1)
            {
                if (userInfos[1] != "")
                {
                    facebookInfo.m_userID = userInfos[1];
                }
            }

            if (userInfos.Length > 2)
            {
                if (userInfos[2] != "")
                {
                    facebookInfo.m_token = userInfos[2];
                }
            }
        }
        else if (ty == OverSeaLoginType.GameCenter)
        {
            // Game Center identity comes from Unity's Social.localUser, and cbStr is used only in
            // test mode, where it replaces the user id.
            gameCenterInfo.m_name = UnityEngine.Social.localUser.userName;
            gameCenterInfo.m_userID = UnityEngine.Social.localUser.id +"";
            if (OverSeaSDKSys.OverSeaTest)
            {
                gameCenterInfo.m_userID = cbStr;
            }
        }
        else if (ty == OverSeaLoginType.VK)
        {
            // VK sends "token;userId", the reverse order of the other providers, and empty parts
            // do overwrite.
            string[] userInfos = cbStr.Split(';');
			if (userInfos.Length > 0)
			{
				vkInfo.m_token = userInfos[0];
			}
			if (userInfos.Length > 1)
			{
				vkInfo.m_userID = userInfos[1];
			}

            
        }
        else
        {
            // Every other type, DevID included, stores the whole callback string as the device id.
            devID = cbStr;
        }
    }

    public class GameCenterInfo
    {
        public string m_userID = "";
        public string m_name = "";
    }

    public class FacebookInfo
    {
        public string m_token = "";
        public string m_name = "";
        public string m_userID = "";
    }
    public class GoogleInfo
    {
        public string m_token = "";
        public string m_name = "";
        public string m_userID = "";
    }
    public class VKInfo
    {
        public string m_token = "";
        public string m_userID = "";
    }

    public GameCenterInfo gameCenterInfo;
    public FacebookInfo facebookInfo;
    public GoogleInfo googleInfo;
    public VKInfo vkInfo;

    public string devID = "";
    /// <summary>
    /// Login type used by the parameterless GetID and GetTocken.
    /// </summary>
    private OverSeaLoginType m_ty = OverSeaLoginType.DevID;

    /// <summary>
    /// Serial number and request string from the last iOS purchase callback.
    /// </summary>
    public string m_serialNumber = "";
    public string m_reqStr = "";

    /// <summary>
    /// Order fields from the last Google or Samsung purchase callback; each is overwritten only
    /// when a new callback reaches its branch.
    /// </summary>
    public string GoogleOrderID = "";
	public string GoogleSelfOrderID = "";
    public string GoogleOrderToken = "";
    public string m_samsungOrderID = "";
    public string m_samsungOrderToken = "";
    public string m_samsungVerUrl = "";
    /// <summary>
    /// Raw nested Flexion JSON and its signature from the last Flexion callback.
    /// </summary>
    public string m_flexionJson = "";
    public string m_flexionSignature = "";

    /// <summary>
    /// Creates the provider records at construction so GetID and SetOverSeaData can read and write
    /// them right away.
    /// </summary>
    public OverSeaData()
    {
        facebookInfo = new FacebookInfo();
        gameCenterInfo = new GameCenterInfo();
        googleInfo = new GoogleInfo();
        vkInfo = new VKInfo();
    }
}
