/*
 * Holds the settings for one network send and pairs them with a callback record for a pending
 * request. The record keeps the request package, its creation time, a retry counter and whether it
 * may be abandoned.
 */
using System;
using tortador;
/**
 发送选项
*/
public class CNetSendOption
{
    public int m_startBlock = 3000;
    public int m_timeout = 8000;
    public bool m_hasRspMsg = true;

    public CNetSendOption(int startBlock = 3000, bool hasRspMsg = true, int timeOut = 8000){
        m_startBlock = startBlock;
        m_hasRspMsg = hasRspMsg;
        m_timeout = timeOut;
    }

    /// <summary>
    /// Leaves the field initializers in place, so the result matches calling the other constructor
    /// with no arguments.
    /// </summary>
    public CNetSendOption(){
    }   
}


/**
 发送选项和回调信息
*/
public class CDealerCBOP : CDealerCB{
    public CNetSendOption m_op;
    public DateTime m_sendTime;
    public CSPackage m_req;
    public int m_autoRetryTimes;  //目前自动重发次数
    public bool m_canAbandon = true;    //是否要跳过重发
    public CDealerCBOP(Delegate cb, CNetSendOption op, CSPackage req, bool canAbandon = true):base(cb){
         m_op = op;
         m_req = req;
         // Stamped with local time when the record is created, and the retry counter starts at
         // zero.
         m_sendTime = DateTime.Now;
         m_canAbandon = canAbandon;
         m_autoRetryTimes = 0;
    }
}
