/*
 * Talks to an account web API over HTTP GET to register, log in, create and reuse guest accounts,
 * bind a guest to a named account, submit identity verification and check whether verification is
 * enabled. Each request method builds paramStruct values in a fixed order and passes them to
 * GetParams, which joins them into a query string and appends an MD5 sign; the URL then goes to
 * CABLoadSys.StartHttp with a callback. Callbacks treat the text "-1" as a transport failure and
 * otherwise parse JSON. On a success status they copy name, uid and password into
 * CSDKData.m_LantaVexSDKData and the CNetSys client data, save, then switch windows or raise
 * events. RegisterShielding sets m_nameVerifyOpen, which Login's callback reads to choose between
 * logging in and asking for verification.
 */
using System;
using System.Text;
using LitJson;
using tortador;
using UnityEngine;

public class LantaVexSDKSys
{
    ///=========================     协议域名         =========================
    private const string SVR = "https://accounts.example/gameapi/api.game.reg.php?";
    ///=========================     游戏参数         =========================
    // 游戏ID
    private const string GID = "29";
    // 联运平台ID
    private const string UAID = "125";
    // 联运接入方式ID
    private const string UWID = "299";
    /// <summary>
    /// Appended after all signed values in GetParams, so changing it changes the sign of every
    /// request built here.
    /// </summary>
    private const string KEY = "YOUR_SIGN_KEY";
    public static bool m_touristOpen = false;
    /// <summary>
    /// Set only by RegisterShieldingReadWWW and read by Login's success path; while it stays false,
    /// a successful login raises PlayerLogin without checking the verification flag.
    /// </summary>
    public static bool m_nameVerifyOpen = false;
    /// <summary>
    /// Cleared when RegisterShielding sends its request and set true once the response is handled,
    /// including the caught-exception path; it stays false after a "-1" response, because that
    /// branch returns before the last lines.
    /// </summary>
    public static bool m_stateGet = false;

    /// <summary>
    /// 获取参数
    /// </summary>
    /// <param name="stringArray"></param>
    /// <returns></returns>
    private static string GetParams(params paramStruct[] stringArray)
    {
        // Two builders run side by side: sb becomes the query string, and md5 collects the raw
        // values of flagged parameters in argument order. Example: ac "1" (unsigned), uname "bob",
        // upwd "pw" gives the hash input "bobpw" followed by KEY, and the query
        // "&ac=1&uname=bob&upwd=pw&sign=<hash>".
        StringBuilder sb = new StringBuilder();
        StringBuilder md5 = new StringBuilder();
        // plat 参数
        if (Application.platform == RuntimePlatform.IPhonePlayer || !Constants.RELEASE)
        {
            var p = new paramStruct("plat", "Android");
            sb.Append(p.GetParams());
        }

        //需要按顺序传输参数
        for (int i = 0; i < stringArray.Length; i++)
        {
            // The query gets the escaped value, while md5 gets the raw value, so a value like "a
            // b" is sent as "a%20b" but signed as "a b".
            sb.Append(stringArray[i].GetParams());
            if (stringArray[i].m_needMd5)
            {
                // Appending a null string to a StringBuilder adds nothing, so a null value adds
                // nothing to the sign and still appears in the query as "name=".
                md5.Append(stringArray[i].m_value);
            }
        }

        md5.Append(KEY);
        string sign = TortaDorTools.GetMD5(md5.ToString());
        // Every piece starts with "&", so after the "?" that ends SVR the URL reads "...?&ac=...".
        sb.Append("&sign=" + sign);
        return sb.ToString();
    }

    // 加载本地数据
    public static void LoadLocalData()
    {
        // Rebuilds the SDK account data from the client data held by CNetSys; the request methods
        // and callbacks below read and write this object.
        CSDKData.m_LantaVexSDKData = new LantaVexUserData(GameRoot.GetGameSystem<CNetSys>().m_stClientData);
    }

    /// <summary>
    /// 注册
    /// </summary>
    /// <param name="uName"></param>
    /// <param name="pwd"></param>
    /// <param name="eMail"></param>
    public static void Register(string uName, string pwd, string eMail = "")
    {
        //产品API编号（注册）
        var ac = new paramStruct("ac", 1.ToString(), false);
        //用户名（6-32位，字母开头，支持字母、数字、下划线组合）
        var username = new paramStruct("uname", uName);
        //密码（6-16位同一字符，或6-16位纯数字或6-16位纯字母）
        var upwd = new paramStruct("upwd", pwd);
        //邮箱
        var umail = new paramStruct("umail", eMail);
        //当前时间戳（时间戳参数，发包请求无效）
        var utime = new paramStruct("utime", TimerSys.Instance.GetCurrentDateTime().ToString());
        //游戏ID
        var gid = new paramStruct("gid", GID);
        //服务器ID（区服ID，发包请求无效）
        var sid = new paramStruct("sid", 0.ToString());
        //联运平台ID
        var uaid = new paramStruct("uaid", UAID);
        //联运接入方式ID
        var uwid = new paramStruct("uwid", UWID);
        //广告ID（安卓联运平台，不需要；正常传入0）
        var uadid = new paramStruct("uadid", "0");
        //推广链接ID
        var usite = new paramStruct("usite", "0");
        //设备号（苹果联运平台、有返必须填写）
        var macid = new paramStruct("umacid", SystemInfo.deviceUniqueIdentifier);

        // The argument order is the signing order: moving a parameter changes the concatenated
        // hash input and so the sign.
        string url = SVR + GetParams(ac, username, upwd, umail, utime, gid, sid, uaid, uwid, uadid, usite, macid);
        CABLoadSys.Instance.StartHttp(url, (txt) =>
        {
            // StartHttp reports a failed request as the text "-1"; the wait window is hidden on
            // every exit path of this callback.
            if (txt == (-1).ToString())
            {
                WindowRoot.ShowTips(TextData.GetText(6));
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
                return;
            }

            JsonData data = JsonMapper.ToObject(txt);
            // Success needs status "1000" plus d.uname and d.uid; if any of these is missing, the
            // code falls through to the error message below.
            if (TortaDorTools.JsonDataContainsKey(data, "s") && data["s"].ToString() == "1000"
                && TortaDorTools.JsonDataContainsKey(data, "d")
                && TortaDorTools.JsonDataContainsKey(data["d"], "uname") && TortaDorTools.JsonDataContainsKey(data["d"], "uid"))
            {
                CSDKData.m_LantaVexSDKData.m_uname = data["d"]["uname"].ToString();
                CSDKData.m_LantaVexSDKData.m_uid = data["d"]["uid"].ToString();
                CSDKData.m_LantaVexSDKData.m_isGuest = false;
                // The password is taken from the caller's argument, because this response is only
                // checked for a name and uid.
                CSDKData.m_LantaVexSDKData.m_upwd = pwd;

                GameRoot.GetGameSystem<CNetSys>().m_stClientData.name = CSDKData.m_LantaVexSDKData.m_uname;
                GameRoot.GetGameSystem<CNetSys>().m_stClientData.password = CSDKData.m_LantaVexSDKData.m_upwd;
                GameRoot.GetGameSystem<CNetSys>().m_stClientData.m_isGuestLogin = CSDKData.m_LantaVexSDKData.m_isGuest;
                GameRoot.GetGameSystem<CNetSys>().m_stClientData.m_sdkUid = CSDKData.m_LantaVexSDKData.m_uid;

                // Persists the fields copied just above, so the saved login record holds the new
                // account and is marked non-guest.
                GameRoot.GetGameSystem<CNetSys>().SaveLoginData();

                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.register_ui_window, false);
                //由于服务器退出不会调用OnPauseGame，所以由客户端控制
                GameRoot.GetGameSystem<CNetSys>().m_isForceOut = false;
                // After a successful registration, the register window closes and the login window
                // opens, so the player signs in with the new account.
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_ui_window, RessType.RT_CommonWindow, true, 0,  "",  null);
                return;
            }
            // An unknown status code, or a missing "s", leaves txtMsg empty, and an empty tip is
            // shown.
            string txtMsg = "";
            if (TortaDorTools.JsonDataContainsKey(data, "s"))
            {
                switch (data["s"].ToString())
                {
                    case "1004":
                        txtMsg = TextData.GetText(1138);
                        break;
                    case "1006":
                        txtMsg = TextData.GetText(1139);
                        break;
                    case "1007":
                        txtMsg = TextData.GetText(1142);
                        break;
                }
            }

            WindowRoot.ShowTips(txtMsg);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
        });
    }


    /// <summary>
    /// 登录
    /// </summary>
    /// <param name="uName"></param>
    /// <param name="pwd"></param>
    /// <param name="needPopWin"></param>
    public static void Login(string uName, string pwd, bool isGuest, bool needPopWin = true)
    {
        //产品API编号（快速登录）
        var ac = new paramStruct("ac", 4.ToString(), false);
        //用户名（6-32位，字母开头，支持字母、数字、下划线组合）
        var username = new paramStruct("uname", uName);
        //密码（6-16位同一字符，或6-16位纯数字或6-16位纯字母）
        var upwd = new paramStruct("upwd", pwd);
        //登录生命周期
        var ulife = new paramStruct("ulife", 2.ToString());
        //邮箱（不能为空，不然其他传参有问题）
        var umail = new paramStruct("umail", "", false);
        //游戏ID
        var gid = new paramStruct("gid", GID);
        //当前时间戳（用户返回）
        var utime = new paramStruct("utime", TimerSys.Instance.GetCurrentDateTime().ToString());
        //设备号（苹果联运平台、有返必须填写）
        var macid = new paramStruct("umacid", SystemInfo.deviceUniqueIdentifier);

        // This request does not carry sid, uaid, uwid, uadid or usite, unlike Register.
        string url = SVR + GetParams(ac, username, upwd, ulife, umail, gid, utime, macid);
        CABLoadSys.Instance.StartHttp(url, (txt) =>
        {
            if (txt == (-1).ToString())
            {
                WindowRoot.ShowTips(TextData.GetText(6));
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerLoginFail, null, null);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
                return;
            }
            JsonData data = JsonMapper.ToObject(txt);
            // The key checks cover uname, uid and sign_up; certification is read below without a
            // check.
            if (TortaDorTools.JsonDataContainsKey(data, "s") && data["s"].ToString() == "4000"
                && TortaDorTools.JsonDataContainsKey(data, "d")
                && TortaDorTools.JsonDataContainsKey(data["d"], "uname") && TortaDorTools.JsonDataContainsKey(data["d"], "uid")
                && TortaDorTools.JsonDataContainsKey(data["d"], "sign_up"))
            {
                CSDKData.m_LantaVexSDKData.m_uname = data["d"]["uname"].ToString();
                CSDKData.m_LantaVexSDKData.m_uid = data["d"]["uid"].ToString();
                CSDKData.m_LantaVexSDKData.m_sign_up = data["d"]["sign_up"].ToString();
                CSDKData.m_LantaVexSDKData.m_certification = data["d"]["certification"].ToString() == "1";   //实名制
                CSDKData.m_LantaVexSDKData.m_isGuest = isGuest;

                // The client data takes the caller's name and password, not the name returned in
                // d.
                GameRoot.GetGameSystem<CNetSys>().m_stClientData.name = uName;
                GameRoot.GetGameSystem<CNetSys>().m_stClientData.password = pwd;
                GameRoot.GetGameSystem<CNetSys>().m_stClientData.m_isGuestLogin = isGuest;
                GameRoot.GetGameSystem<CNetSys>().m_stClientData.m_sdkUid = CSDKData.m_LantaVexSDKData.m_uid;

                GameRoot.GetGameSystem<CNetSys>().SaveLoginData();
                // When verification is enabled, an account not yet verified raises
                // ReqCertification rather than PlayerLogin. CertificationReadWWW later logs in
                // using the name and password saved just above.
                if (m_nameVerifyOpen) //实名制 只有在实名制已经打开(1)的情况下才走下面流程  当实名制并未打开(0)的情况下  正常登陆游戏
                {
                    if (CSDKData.m_LantaVexSDKData.m_certification)   //已经实名制
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerLogin, uName, pwd);
                    }
                    else //未实名制
                    {
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.ReqCertification, null, null);
                    }
                }
                else
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerLogin, uName, pwd);
                }
                return;
            }
            // Default message for any failure status not matched below, including a response
            // without "s".
            string txtMsg = TextData.GetText(72014);
            if (TortaDorTools.JsonDataContainsKey(data, "s"))
            {
                switch (data["s"].ToString())
                {
                    case "4003":
                        txtMsg = TextData.GetText(1138);
                        break;
                    case "4004":
                        txtMsg = TextData.GetText(1142);
                        break;
                }
            }
            // needPopWin is false only on the stored-guest retry from GuestRegister. A failure
            // there calls GuestRegister(true), which skips the stored credentials and requests a
            // brand new guest account instead of retrying the same one.
            if (needPopWin)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
                WindowRoot.ShowTips(txtMsg);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerLoginFail, null, null);
            }
            else
            {
                GuestRegister(true);
            }
        });
    }

    /// <summary>
    /// 游客注册
    /// </summary>
    private static void GuestRegister(bool forceGuest = false)
    {
        // Starts from the current SDK account and falls back to the saved login records when it is
        // not a usable guest.
        bool isGuest = CSDKData.IsGuestLogin();
        string uName = CSDKData.m_LantaVexSDKData.m_uname;
        string pwd = CSDKData.m_LantaVexSDKData.m_upwd;
        CDLoginDataList loginList = CNetSys.m_stLoginRecordList;

        //20151210游客用旧号登录问题
        if ((!isGuest || string.IsNullOrEmpty(uName) || string.IsNullOrEmpty(pwd)) && loginList != null && loginList.accList != null)
        {
            for (int i = 0; i < loginList.accList.Count; ++i)
            {
                var dc = loginList.accList[i];
                if (dc.m_isGuestLogin && !string.IsNullOrEmpty(dc.name) && !string.IsNullOrEmpty(dc.password))
                {
                    isGuest = dc.m_isGuestLogin;
                    uName = dc.name;
                    pwd = dc.password;
                    break;
                }
            }
        }

        // Reuses an existing guest account by logging in silently; forceGuest bypasses this reuse
        // path and always creates a new account.
        if (!forceGuest && isGuest && !string.IsNullOrEmpty(uName) && !string.IsNullOrEmpty(pwd))
        {
            LantaVexSDKSys.Login(uName, pwd, true, false);
            return;
        }

        //产品API编号（游客登陆）
        var ac = new paramStruct("ac", 6.ToString(), false);
        //当前时间戳（用户返回）
        var utime = new paramStruct("utime", TimerSys.Instance.GetCurrentDateTime().ToString());
        //游戏ID
        var gid = new paramStruct("gid", GID);
        //服务器ID（区服ID，发包请求无效）
        var sid = new paramStruct("sid", 0.ToString());
        //联运平台ID
        var uaid = new paramStruct("uaid", UAID);
        //联运接入方式ID
        var uwid = new paramStruct("uwid", UWID);
        //广告ID（安卓联运平台，不需要；正常传入0）
        var uadid = new paramStruct("uadid", "0");
        //推广链接ID
        var usite = new paramStruct("usite", "0");
        //设备号（苹果联运平台、有返必须填写）
        var umacid = new paramStruct("umacid", SystemInfo.deviceUniqueIdentifier);

        // Creates a new guest account; GuestRegisterReadWWW receives the generated name and
        // password and logs in with them.
        string url = SVR + GetParams(ac, utime, gid, sid, uaid, uwid, uadid, usite, umacid);

        CABLoadSys.Instance.StartHttp(url, GuestRegisterReadWWW);
    }


    /// <summary>
    /// 游客账号登录
    /// </summary>
    public static void GuestLogin()
    {
        GuestRegister();
    }

    /// <summary>
    /// 绑定游客帐号
    /// </summary>
    /// <param name="uName"></param>
    /// <param name="pwd"></param>
    /// <param name="email"></param>
    public static void BindGuestAccount(string uName, string pwd, string email = "")
    {
        //产品API编号（绑定游客帐号）
        var ac = new paramStruct("ac", 8.ToString(), false);
        //注册成功后的游客帐户ID
        var uid = new paramStruct("uid", CSDKData.m_LantaVexSDKData.m_uid);
        //用户名（6-32位，字母开头，支持字母和数字）
        var uname = new paramStruct("uname", uName);
        //用户秘密（6-16位，不能为纯数字，6-16位，纯字母）
        var upwd = new paramStruct("upwd", pwd);
        //邮箱
        var umail = new paramStruct("umail", email);
        //当前时间戳（用户返回）
        var utime = new paramStruct("utime", TimerSys.Instance.GetCurrentDateTime().ToString());
        //游戏ID
        var gid = new paramStruct("gid", GID);
        //服务器ID（区服ID，发包请求无效）
        var sid = new paramStruct("sid", 0.ToString());
        //联运平台ID
        var uaid = new paramStruct("uaid", UAID);
        //联运接入方式ID
        var uwid = new paramStruct("uwid", UWID);
        //广告ID（安卓联运平台，不需要；正常传入0）
        var uadid = new paramStruct("uadid", "0");
        //推广链接ID
        var usite = new paramStruct("usite", "0");
        //原游客用户名
        var uoldname = new paramStruct("uoldname", CSDKData.m_LantaVexSDKData.m_uname);
        //原游客账户密码
        var uoldpwd = new paramStruct("uoldpwd", CSDKData.m_LantaVexSDKData.m_upwd, false);

        string url = SVR + GetParams(ac, uid, uname, upwd, umail, utime, gid, sid, uaid, uwid, uadid, usite, uoldname, uoldpwd);
        CABLoadSys.Instance.StartHttp(url, (txt) =>
        {
            if (txt == (-1).ToString())
            {
                WindowRoot.ShowTips(TextData.GetText(6));
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
                return;
            }
            JsonData data = JsonMapper.ToObject(txt);
            // Only status "9000" counts as success; any other status shows the 9006-specific text
            // or the generic one.
            if (data["s"].ToString() == "9000")
            {
                CSDKData.m_LantaVexSDKData.m_uname = data["d"]["uname"].ToString();
                CSDKData.m_LantaVexSDKData.m_uid = data["d"]["uid"].ToString();
                // After binding, the account is no longer a guest, and the saved login record is
                // switched to the new name and password.
                CSDKData.m_LantaVexSDKData.m_isGuest = false;

                GameRoot.GetGameSystem<CNetSys>().m_stClientData.name = uName;
                GameRoot.GetGameSystem<CNetSys>().m_stClientData.password = pwd;
                GameRoot.GetGameSystem<CNetSys>().m_stClientData.m_isGuestLogin = false;
                GameRoot.GetGameSystem<CNetSys>().m_stClientData.m_sdkUid = CSDKData.m_LantaVexSDKData.m_uid;

                GameRoot.GetGameSystem<CNetSys>().SaveLoginData();

                WindowRoot.ShowTips(TextData.GetText(120005));

                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.login_sec_ui_window, true);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.register_ui_window, false);
            }
            else
            {
                string txtMsg = "";
                switch (data["s"].ToString())
                {
                    case "9006":
                        txtMsg = TextData.GetText(1139);
                        break;
                    default:
                        txtMsg = TextData.GetText(1149);
                        break;
                }

                WindowRoot.ShowTips(txtMsg);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
            }
        });
    }


    /// <summary>
    /// 联运后台登陆联运后台 iosm没有调用 android有调用接口，需要提供给cp记录游戏角色登录情况
    /// </summary>
    public static void LoginGame()
    {
        // Returns without a request unless the current SDK platform is one of the three listed.
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() != ENUM_SDK_PLATFORM.ESP_LantaVex
            && TortadorVersion.Instance.GetCurrentSdkPlatform() != ENUM_SDK_PLATFORM.ESP_LantaVexHD
            && TortadorVersion.Instance.GetCurrentSdkPlatform() != ENUM_SDK_PLATFORM.ESP_IOSRongYao)
            return;

        //产品API编号（快速登录）
        var ac = new paramStruct("ac", 5.ToString(), false);
        //用户名（6-32位，字母开头，支持字母、数字、下划线组合）
        var username = new paramStruct("uname", CSDKData.m_LantaVexSDKData.m_uname);
        //当前时间戳（时间戳参数，发包请求无效）
        var utime = new paramStruct("utime", TimerSys.Instance.GetCurrentDateTime().ToString());
        //游戏ID
        var gid = new paramStruct("gid", GID);
        //服务器ID（区服ID，发包请求无效）
        var sid = new paramStruct("sid", GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid.ToString());

        // Here the signing order is uname, gid, sid, utime, which differs from the declaration
        // order above.
        string url = SVR + GetParams(ac, username, gid, sid, utime);
        CABLoadSys.Instance.StartHttp(url, quicklyLoginCallback);
    }


    /// <summary>
    /// 实名制接口
    /// </summary>
    public static void Certification(string idName, string idNum)
    {
        // The wait window opened here is hidden by CertificationReadWWW on its failure paths.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true);
        //当前账号
        var uid = new paramStruct("uid", CSDKData.m_LantaVexSDKData.m_uid);
        //用户名（6-32位，字母开头，支持字母、数字、下划线组合）
        var uname = new paramStruct("uname", CSDKData.m_LantaVexSDKData.m_uname);
        //输入的姓名
        var idname = new paramStruct("idname", idName);
        //输入的身份证
        var idnum = new paramStruct("idnum", idNum);
        //当前时间戳（时间戳参数，发包请求无效）
        var utime = new paramStruct("utime", TimerSys.Instance.GetCurrentDateTime().ToString());
        //游戏ID
        var gid = new paramStruct("gid", GID);
        // ac is fixed in the URL prefix rather than passed as a paramStruct, so it is outside the
        // sign. GetParams output begins with "&", giving "ac=10&uid=...".
        string url = "https://accounts.example/gameapi/api.game.reg.php?ac=10" + GetParams(uid, uname, idname, idnum, utime, gid);
        CABLoadSys.Instance.StartHttp(url, CertificationReadWWW);
    }

    /// <summary>
    /// 检测账户是否开启实名制功能
    /// </summary>
    public static void RegisterShielding()
    {
        // Marks the verification state as unknown until the response is handled.
        m_stateGet = false;
        //游戏ID
        var gid = new paramStruct("gid", GID);
        //当前时间戳（时间戳参数，发包请求无效）
        var utime = new paramStruct("utime", TimerSys.Instance.GetCurrentDateTime().ToString());

        // Like Certification, the action number sits in the prefix and only utime and gid are
        // signed.
        string url = "http://accounts.example/gameapi/api.game.reg.php?ac=11" + GetParams(utime, gid);
        CABLoadSys.Instance.StartHttp(url, RegisterShieldingReadWWW);
    }

    /// <summary>
    /// Handles the new-guest response from GuestRegister: it stores the generated credentials and
    /// then logs in with them.
    /// </summary>
    private static void GuestRegisterReadWWW(string txt)
    {
        if (txt == (-1).ToString())
        {
            WindowRoot.ShowTips(TextData.GetText(6));
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
            return;
        }
        JsonData data = JsonMapper.ToObject(txt);
        // Success needs status "1000" with uname, upwd and sign_up; uid is read without a key
        // check.
        if (TortaDorTools.JsonDataContainsKey(data, "s") && data["s"].ToString() == "1000"
            && TortaDorTools.JsonDataContainsKey(data, "d")
            && TortaDorTools.JsonDataContainsKey(data["d"], "uname") && TortaDorTools.JsonDataContainsKey(data["d"], "upwd")
            && TortaDorTools.JsonDataContainsKey(data["d"], "sign_up"))
        {
            CSDKData.m_LantaVexSDKData.m_uname = data["d"]["uname"].ToString();
            CSDKData.m_LantaVexSDKData.m_uid = data["d"]["uid"].ToString();
            CSDKData.m_LantaVexSDKData.m_upwd = data["d"]["upwd"].ToString();
            CSDKData.m_LantaVexSDKData.m_sign_up = data["d"]["sign_up"].ToString();
            CSDKData.m_LantaVexSDKData.m_isGuest = true;

            // Called with needPopWin left true, so if this login fails, a tip is shown and the
            // code does not loop back into GuestRegister.
            LantaVexSDKSys.Login(CSDKData.m_LantaVexSDKData.m_uname, CSDKData.m_LantaVexSDKData.m_upwd, true);
        }
        else
        {
            WindowRoot.ShowTips(TextData.GetText(72014));
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
        }
    }

    private static void quicklyLoginCallback(string txt)
    {

    }

    private static void CertificationReadWWW(string txt)
    {
        if (txt == (-1).ToString())
        {
            WindowRoot.ShowTips(TextData.GetText(6));
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
            return;
        }

        JsonData data = JsonMapper.ToObject(txt);
        // On success, login continues with the name and password saved in CNetSys client data by
        // Login before it raised ReqCertification.
        if (TortaDorTools.JsonDataContainsKey(data, "s") && data["s"].ToString() == "10000")
        {
            WindowRoot.ShowTips(TextData.GetText(193814));
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.PlayerLogin, GameRoot.GetGameSystem<CNetSys>().m_stClientData.name,
                   GameRoot.GetGameSystem<CNetSys>().m_stClientData.password);
        }
        else
        {
            string txtMsg = "";
            // Each failure status maps to its own text; any other status shows an empty tip.
            switch (data["s"].ToString())
            {
                case "10001":
                    txtMsg = TextData.GetText(193802);
                    break;
                case "10002":
                    txtMsg = TextData.GetText(193803);
                    break;
                case "10003":
                    txtMsg = TextData.GetText(193804);
                    break;
                case "10004":
                    txtMsg = TextData.GetText(193805);
                    break;
                case "10005":
                    txtMsg = TextData.GetText(193806);
                    break;
                case "10006":
                    txtMsg = TextData.GetText(193807);
                    break;
            }
            WindowRoot.ShowTips(txtMsg);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
        }
    }

    private static void RegisterShieldingReadWWW(string txt)
    {
        // Any exception during parsing or reading d.certifiState is caught, and verification is
        // then treated as off.
        try
        {
            if (txt == (-1).ToString())
            {
                WindowRoot.ShowTips(TextData.GetText(6));
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
                return;
            }

            JsonData data = JsonMapper.ToObject(txt);
            if (TortaDorTools.JsonDataContainsKey(data, "s") && data["s"].ToString() == "11000")
            {
                // A value other than "1" or "0" leaves m_nameVerifyOpen at its previous value.
                if (data["d"]["certifiState"].ToString() == "1")
                {
                    Debug.LogError(data["d"]["certifiState"].ToString());
                    m_nameVerifyOpen = true;
                }
                else if (data["d"]["certifiState"].ToString() == "0")
                {
                    m_nameVerifyOpen = false;
                }

            }
            else if (TortaDorTools.JsonDataContainsKey(data, "s"))
            {
                // A non-success status shows a tip but leaves m_nameVerifyOpen unchanged; an
                // unmatched code shows an empty tip.
                string txtMsg = "";
                switch (data["s"].ToString())
                {
                    case "11001":
                        txtMsg = TextData.GetText(193802);
                        break;
                    case "11002":
                        txtMsg = TextData.GetText(193803);
                        break;
                }
                WindowRoot.ShowTips(txtMsg);
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            m_nameVerifyOpen = false;
        }
        // Runs after success, after a failure status and after a caught exception, but not after
        // the early "-1" return.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
        m_stateGet = true;
    }

    //通用参数结构体
    private class paramStruct
    {
        public string m_name = "";
        public string m_value = "";
        /// <summary>
        /// Defaults to true, so a parameter is signed unless the caller passes false.
        /// </summary>
        public bool m_needMd5 = true;
        public paramStruct(string name, string value, bool md5 = true)
        {
            m_name = name;
            m_value = value;
            m_needMd5 = md5;
        }
        public string GetParams()
        {
            // A null or empty value still produces "&name=", so the parameter is always present in
            // the query.
            return string.Format("&{0}={1}", m_name, Uri.EscapeDataString(m_value ?? ""));
        }
    }
}
