/*
 * Holds a request's success, failure and not-connected callbacks; only the success one is set at
 * construction.
 */
using System;

/**
 回调信息: the callbacks of one request, kept until its reply (by seq) comes.
*/
public class CDealerCB
{
    public Delegate m_cb;
    public Delegate m_failCB;
    public NetMsgFailCallBack m_notConnectCB;
    public bool m_needPopErrWindow = true;

    public CDealerCB(Delegate cb)
    {
        m_cb = cb;
    }
}
