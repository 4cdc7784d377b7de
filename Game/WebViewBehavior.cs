using UnityEngine;

/// <summary>
/// The web view on a screen. The native view answers GameRoot by name (_onLoadStart, ...), which
/// passes on to the callback set here; off the phone the view is a WebViewNull.
/// </summary>
public class WebViewBehavior : MonoBehaviour
{
    static IWebView m_webView = null;
    static IWebViewCallback m_callback = null;

    public void Init()
    {
        if (m_webView == null)
        {
            m_webView = new WebViewNull();
            m_webView.Init(name);
        }
    }

    public void setCallback(IWebViewCallback cb)
    {
        m_callback = cb;
    }

    public void SetMargins(int left, int top, int right, int bottom)
    {
        Init();
        m_webView.SetMargins(left, top, right, bottom);
    }

    public void SetVisibility(bool state)
    {
        Init();
        m_webView.SetVisibility(state);
    }

    public void LoadURL(string url)
    {
        Init();
        m_webView.LoadURL(url);
    }

    public static void EvaluateJS(string js)
    {
        if (m_webView != null)
        {
            m_webView.EvaluateJS(js);
        }
    }

    public void OnDestroy()
    {
        if (m_webView != null)
        {
            m_webView.Term();
            m_webView = null;
        }
    }

    public static void onLoadStart(string url)
    {
        if (m_callback != null) m_callback.onLoadStart(url);
    }

    public static void onLoadFinish(string url)
    {
        if (m_callback != null) m_callback.onLoadFinish(url);
    }

    public static void onLoadFail(string url)
    {
        if (m_callback != null) m_callback.onLoadFail(url);
    }
}
