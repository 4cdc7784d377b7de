/*
 * Stores a login token taken from the server's token response and writes it in a fixed binary
 * layout. It reports the token as expired 24 hours after it was received locally.
 */
using System;
using game;

public class NetToken
{
    public ulong    m_UID;              // 账户标识
    public uint     m_TimeStamp;        // 时间戳
    public ushort   m_Ver;              // Token版本号
    public ushort   m_TokenIndex;       // Token下标
    /// <summary>
    /// 密钥
    /// </summary>
    public byte[]   m_Token;            // Token
    private DateTime m_RecvTime;
    public string   m_openid;

    public NetToken(login.SCLoginTockenRsp tokenRsp)
    {
        m_UID = tokenRsp.uid;
        m_TimeStamp = tokenRsp.ts;
        m_Ver = (ushort)tokenRsp.ver;
        m_TokenIndex = (ushort)tokenRsp.tokenIdx;
        // The response's token string is turned into bytes by NetCrypte.ParseHexString before it
        // is stored.
        m_Token = NetCrypte.ParseHexString(tokenRsp.token); ;
        m_RecvTime = DateTime.Now;
        m_openid = tokenRsp.openid;
    }
    /// <summary>
    /// Leaves m_RecvTime at DateTime.MinValue, so isExpired returns true for such an instance.
    /// </summary>
    public NetToken()
    {
    }
    /// <summary>
    /// Writes a 64-bit UID, a 32-bit timestamp, two 16-bit fields and then the token bytes, in that
    /// order.
    /// </summary>
    public void Pack(NetBinaryWriter bw)
    {
        bw.PushUInt64(m_UID);
        bw.PushUInt32(m_TimeStamp);
        bw.PushUInt16(m_Ver);
        bw.PushUInt16(m_TokenIndex);
        bw.PushString(m_Token);
    }
    public bool isExpired()
    {
        // 1440 minutes is 24 hours, counted from local receipt rather than from m_TimeStamp.
        return (DateTime.Now - m_RecvTime).TotalMinutes > 1440;
    }
}
