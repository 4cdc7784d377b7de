/*
 * Opens in-game web pages on Android and iOS and tracks their loading. WebView.StartLoadUrl shows
 * a wait window, sets the static m_isWaitingForLoadUrl flag, sizes the native view from a UI box's
 * screen margins, builds the URL for the requested state and gives the view a
 * WebViewCallbackNotice. That callback clears the flag when a page finishes or fails, and on a
 * finished load it swaps the wait window for the notice window; TimeOut clears the flag after 20
 * seconds if neither came. Customer-service and payment URLs carry MD5 signatures built from the
 * same values they send.
 */
using System.Text;
using UnityEngine;
using LitJson;

//------------------------------------------------------------------------------
// WebViewCallback Impl
//------------------------------------------------------------------------------   
public class WebViewCallbackNotice : IWebViewCallback
{
    /// <summary>
    /// State number passed to StartLoadUrl; onLoadFinish sets it to -1 after its first handled
    /// load, so later finishes take the default branch and return early.
    /// </summary>
    public int m_state;

    public WebViewCallbackNotice(int state)
    {
        m_state = state;
    }

    public void	onLoadStart(string url)
    {
        Debug.Log("call onLoadStart : " + url);
    }
    
    public void	onLoadFinish(string url)
    {
        Debug.Log("call onLoadFinish : " + url);

        // Blank-page loads are ignored so they neither close the wait window nor clear the waiting
        // flag.
        if(url == "about:blank")
            return;

        switch (m_state)
        {
            case 0:
            case 2:
            case (int)WebView.WebSiteEnum.CustomerServiceSys:
            case 6:
            case (int)WebView.WebSiteEnum.Questionnaire:
            case (int)WebView.WebSiteEnum.PayssionPay:
                // The windows change only when the wait window is still open and a load is
                // pending; otherwise the case just falls through to clearing the flag.
                if(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.wait_ui_window) == true)
                {
                    if(WebView.m_isWaitingForLoadUrl == true)
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.notice_ui_window, true, 99);
                        m_state = -1;
                    }
                }
                break;
            // Unlisted states return here and leave the waiting flag set, so it is cleared only by
            // onLoadFail or TimeOut.
            default:
                return;
        }
        
        WebView.m_isWaitingForLoadUrl = false;
    }
    
    public void	onLoadFail(string url)
    {
        // Unlike onLoadFinish, a failure closes the wait window but opens no notice window. The
        // flag is cleared whatever the state.
        if(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.wait_ui_window) == true)
        {
            if(WebView.m_isWaitingForLoadUrl == true)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
            }
        }
        
        WebView.m_isWaitingForLoadUrl = false;
        Debug.Log("call onLoadFail : " + url);
    }
}

public class WebView : MonoBehaviour
{
    /// <summary>
    /// Values 4, 8 and 10 are the states StartLoadUrl uses to pick the customer-service,
    /// questionnaire and payment pages. The same values appear as cases in onLoadFinish.
    /// </summary>
    public enum WebSiteEnum
    {
        CustomerServiceSys              = 4,
        CustomerServiceSysLoadFinish    = 5,
        Questionnaire                   = 8,
        QuestionnaireLoadFinish         = 9,
        PayssionPay                     = 10,
        PayssionPayLoadFinish           = 11,
    }
    
    /// <summary>
    /// Static, so it is shared by every WebView and callback. While it is true, StartLoadUrl
    /// ignores new requests.
    /// </summary>
    public static bool      m_isWaitingForLoadUrl = false;
    WebViewCallbackNotice   m_callback            = null;
    WebViewBehavior         webview               = null;
    /// <summary>
    /// Payment parameters read by GetPayssionUrl. The signature and the query string are built from
    /// these same fields.
    /// </summary>
    public static string    m_api_key             = "YOUR_PAYSSION_API_KEY";
    public static string    m_pm_id               = "cashu";
    public static string    m_order_id            = "123";
    public static string    m_description         = "asasass";
    public static double    m_amount              = 1;
    public static string    m_currency            = "USD";
    public static string    m_secret_key          = "YOUR_PAYSSION_SECRET_KEY";         
    public void StartLoadUrl(int state, Transform trans)
    {
        // A second request while one is pending is dropped, not queued.
        if(WebView.m_isWaitingForLoadUrl == true)
            return;

        m_callback = new WebViewCallbackNotice(state);
        webview = TortaDorTools.GetOrAddComponent<WebViewBehavior>(gameObject);
        // On other platforms the callback and component are still created, but no wait window,
        // flag or URL is set.
        if((Application.platform != RuntimePlatform.Android) && (Application.platform != RuntimePlatform.IPhonePlayer))
            return;

        if(webview != null && m_callback != null)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, true, 4);
            m_isWaitingForLoadUrl = true;
            // The timer is not cancelled when loading ends; TimeOut checks the flag, so a late
            // call after a finished load does nothing.
            Invoke("TimeOut", 20f);
            // States 2 and 6 keep only the top margin and fill the full width and the bottom. If
            // trans is null, GetBoardDistance returns zero and the margins are all 0.
            if(state == 2 || state == 6)
            {
                Vector4 distance = Vector4.zero;
                distance = GetBoardDistance(trans);
                webview.SetMargins(0, (int)distance.y, 0, 0);
            }
            else if(trans != null)
            {
                Vector4 distance = Vector4.zero;
                distance = GetBoardDistance(trans);
                webview.SetMargins((int)distance.x, (int)distance.y, (int)distance.z, (int)distance.w);
            }
            else
            {
                webview.SetMargins(0, 0, 0, 0);
            }
            webview.setCallback(m_callback);
            // States without a case here, such as 2 and 6, get margins and a callback but no
            // LoadURL call.
            switch(state)
            {
                case 0:
                {
                    webview.LoadURL("http://192.168.1.61:3631/tanlian.html");
                }
                break;
                case (int)WebSiteEnum.CustomerServiceSys:
                {
                    string url = GetCustomerServiceUrl();
                    webview.LoadURL(url);
                }
                break;
                case (int)WebSiteEnum.Questionnaire:
                {
                    if(Application.platform == RuntimePlatform.Android)
                    {
                        webview.LoadURL("http://wj.qq.com/s/712188/6d1a/");
                    }
                    else if(Application.platform == RuntimePlatform.IPhonePlayer)
                    {
                        webview.LoadURL("http://wj.qq.com/s/712195/2e3a/");
                    }
                }
                break;
                case (int)WebSiteEnum.PayssionPay:
                {
                    string url = GetPayssionUrl();
                    webview.LoadURL(url);
                }
                break;
            }   
        }
    }
    
    /// <summary>
    /// Runs 20 seconds after StartLoadUrl. It hides the web view only if the wait window was still
    /// open.
    /// </summary>
    void TimeOut()
    {
        if(m_callback != null && m_isWaitingForLoadUrl == true)
        {
            m_isWaitingForLoadUrl = false;
            if(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.wait_ui_window) == true)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wait_ui_window, false);
                SetShow(false);
            }
        }
    }

    /// <summary>
    /// Reapplies only the top margin, as for states 2 and 6. It needs webview to have been set by
    /// an earlier StartLoadUrl.
    /// </summary>
    public void AdaptWindowSizeAgain(Transform trans)
    {
        Vector4 distance = Vector4.zero;
        distance = GetBoardDistance(trans);
        webview.SetMargins (0, (int)distance.y, 0, 0);
    }
    
    public void DestroyWebView()
    {
        webview.OnDestroy();
    }

    public void SetShow(bool state)
    {
        if(webview != null)
        {
	        webview.SetVisibility(state);
    }
    }

    private string GetCustomerServiceUrl()
    {    
        // Off mobile the base address is skipped, so the result starts with "uname=".
        string url = "";
        if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            url += "http://kf.publisher.example/dfsg_android_client.index.php?";
        }
        // The same time value goes into both sign and time, so the signature matches the sent
        // parameters.
        long time = TimerSys.Instance.GetCurrentDateTime();
        url += "uname=" + EncodeName(CAccMgr.Instance.Name);
        url += "&sign=" + GetCustomerServiceMd5((long)time);
        url += "&sid=" + GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid;
        url += "&time=" + time;
        url += "&uid=" + CAccMgr.Instance.RID;
        url += "&openid=" + GameRoot.GetGameSystem<CNetSys>().m_strOpenID;
        url += "&ac=" + 1;
        url += "&cid=" + TT3737SDKSys.Get3737uaid();
        url += "&pay=" + 1;
        // The full URL, including the signature, is sent through SendImportantLog and written to
        // the Unity log.
        GameRoot.GetGameSystem<CNetSys>().SendImportantLog(url);
        Debug.Log(url);
        return url; 
    }
    
    /// <summary>
    /// Percent-encodes every UTF-8 byte, ASCII included. For example, "é" becomes bytes C3 A9,
    /// giving "%C3%A9", and "ab" gives "%61%62".
    /// </summary>
    private static string EncodeName(string uname)
    {
        byte[] array = System.Text.Encoding.UTF8.GetBytes(uname);
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < array.Length; i++)
        {
            sb.Append("%");
            sb.Append(array[i].ToString("X2"));
        }
        return sb.ToString();
    }

    private string GetCustomerServiceMd5(long curr_time)
    {
        string str = "";   
        str += CAccMgr.Instance.Name;
        str += GameRoot.GetGameSystem<CNetSys>().m_strOpenID;
        str += CAccMgr.Instance.RID;
        str += GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid;
        str += curr_time;
        // The ID is added to the signed string only when it is not 1, but the URL always sends it
        // as cid.
        if(TT3737SDKSys.Get3737uaid() != 1)
        {
            str += TT3737SDKSys.Get3737uaid();
        }
        str += "YOUR_CUSTOMER_SERVICE_SALT";
        System.Security.Cryptography.MD5CryptoServiceProvider md5CryPto = new System.Security.Cryptography.MD5CryptoServiceProvider();
        byte[] data = System.Text.Encoding.UTF8.GetBytes(str); 
        byte[] MD5data = md5CryPto.ComputeHash(data);
        StringBuilder sb = new StringBuilder();
        
        for (int i = 0; i < MD5data.Length; i++)
        {
            // Lowercase hex of the 16-byte hash gives a 32-character string.
            sb.Append(MD5data[i].ToString("x2"));
        }
        return sb.ToString();       
    }

    /// <summary>
    /// Returns (left, top, right, bottom) gaps between trans's BoxCollider and the screen edges, in
    /// the order SetMargins takes. If no UIRoot is found above trans, or trans has no BoxCollider,
    /// it returns zero.
    /// </summary>
    Vector4 GetBoardDistance(Transform trans)
    {
        Vector3 curr_local_pos = Vector3.zero;
        UIRoot parent = null;
        Transform parent_trans = trans;
        // Adds up local positions from trans up to, but not including, the transform holding
        // UIRoot. This gives trans's offset from the UI root's centre.
        while (parent_trans != null && (parent = parent_trans.GetComponent<UIRoot>()) == null)
        {
            curr_local_pos += parent_trans.localPosition;
            parent_trans = parent_trans.parent;
        }
        
        if(parent == null)
        {
            Debug.LogError("[WEB VIEW] can't find UIRoot!!!");
            return Vector4.zero;
        }
        
        float down = 0f;
        float up = 0f;
        float left = 0f;
        float right = 0f;
        BoxCollider box = trans.GetComponent<BoxCollider>();
        if(box == null)
        {
            Debug.LogError("[WEB VIEW] can't find BOX!!!");
            return Vector4.zero;
        }
        
        Vector2 real_screen_size = new Vector2(GameRoot.screen_width, GameRoot.screen_height);
        if(parent != null)
        {
            // Converts the screen size to half its extent in UI units, because positions are
            // measured from the root's centre.
            real_screen_size *= parent.GetPixelSizeAdjustment(GameRoot.screen_height) * 0.5f;
            real_screen_size *= parent.activeHeight * 1f / parent.manualHeight;
        }
            
        curr_local_pos += box.center;        
        // With half-size (640,360), box centre (0,0) and size (400,300): top gap is 360-150=210,
        // bottom gap is -150+360=210, and left and right are 440 each.
        down = real_screen_size.y - (curr_local_pos.y + box.size.y * 0.5f);
        up = curr_local_pos.y - box.size.y * 0.5f + real_screen_size.y;
        left = curr_local_pos.x - box.size.x * 0.5f + real_screen_size.x;
        right = real_screen_size.x - (curr_local_pos.x + box.size.x * 0.5f);
        // Dividing by the same two factors cancels them from the screen term, leaving half the
        // screen size. The box offsets are divided by them as well.
        return (new Vector4(left, down, right, up)) / (parent.GetPixelSizeAdjustment(GameRoot.screen_height)) / (parent.activeHeight * 1f / parent.manualHeight);
    }
    
    public static string GetPayssionUrl()
    {            
        string url = "";
        if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            url += "http://www.payssion.com/payment/create.html?";
        }
        long time = TimerSys.Instance.GetCurrentDateTime();
        url += "api_key=" + m_api_key;
        // m_amount is turned into a string here, and concatenation does the same at the amount
        // parameter, so the signed and sent amounts use the same format.
        url += "&api_sig=" + GetPayssionMd5(m_api_key,
                                            m_pm_id,
                                            m_amount.ToString(),
                                            m_currency,
                                            m_order_id,
                                            m_secret_key);
        url += "&pm_id=" + m_pm_id;
        url += "&order_id=" + m_order_id;
        // The description is percent-encoded byte by byte, like the customer-service user name.
        url += "&description=" + EncodeName(m_description);
        url += "&amount=" + m_amount;
        url += "&currency=" + m_currency;
        GameRoot.GetGameSystem<CNetSys>().SendImportantLog(url);
        Debug.Log(url);
        return url; 
    }
    
    private static string GetPayssionMd5(string api_key,
                                         string pm_id,
                                         string amount,
                                         string currency,
                                         string order_id,
                                         string secret_key)
    {
        // Joins the fields with "|" in a fixed order, secret last, for example "a|b|1|USD|7|s".
        // The MD5 of this string is returned as lowercase hex.
        string str = "";   
        str += api_key + "|";
        str += pm_id + "|";
        str += amount + "|";
        str += currency + "|";
        str += order_id + "|";
        str += secret_key;
        System.Security.Cryptography.MD5CryptoServiceProvider md5CryPto = new System.Security.Cryptography.MD5CryptoServiceProvider();
        byte[] data = System.Text.Encoding.UTF8.GetBytes(str); 
        byte[] MD5data = md5CryPto.ComputeHash(data);
        StringBuilder sb = new StringBuilder();
        
        for (int i = 0; i < MD5data.Length; i++)
        {
            sb.Append(MD5data[i].ToString("x2"));
        }
        return sb.ToString();       
    }
}

/// <summary>
/// An IWebView whose members all do nothing, for places where no native view is wanted.
/// </summary>
public class WebViewNull : IWebView
{
    public void Init(string name)
    {
    }
    
    public void Term()
    {
    }

    public void SetMargins(int left, int top, int right, int bottom)
    {
    }

    public void SetVisibility(bool state)
    {
    }
    
    public void LoadURL(string url)
    {
    }
    
    public void EvaluateJS(string js)
    {
    }
}
