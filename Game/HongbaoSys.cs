/*
 * Tracks hongbao state for the UI: whether one is available, the grab count, a grab cooldown and
 * the time until an NPC leaves. Two server notices either mark a hongbao as available or start the
 * NPC stay time. InitHongbao fetches status, grab count and remaining cooldown, and
 * SendQiangHongbao grabs one and, on success, stores the items and starts a new cooldown. Both
 * times are kept as an absolute deadline or -1 and read back as time left, and each write to them
 * raises m_statusChange, which GetShowStatus reports once and then clears.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;

/// <summary>
/// STATUS：--[True:HongbaoStatu][False:NPC]
/// </summary>
public class HongbaoSys : ISystem
{
    /// <summary>
    /// Number of grabs, taken from the data response and raised by one for each grab that returns
    /// items.
    /// </summary>
    private int m_grabTimes;
    /// <summary>
    /// Set when a grab is sent and cleared by Reset.
    /// </summary>
    public static bool isNeedDelay = false;

    private List<CSItem> _m_hongbaoItems=null;
    /// <summary>
    /// True while a hongbao is available, set by the has-envelope notice and by a data response
    /// whose status is REDENVELOPE_NO_USE.
    /// </summary>
    private bool m_status = true;//状态
    /// <summary>
    /// Absolute deadlines with -1 meaning none, written through the m_npcDispearTime and
    /// m_cdClearTime properties so each change raises m_statusChange; Reset writes these backing
    /// fields directly.
    /// </summary>
    private long _m_npcDispearTime = -1;
    private long _m_cdClearTime = -1;

    public static HongbaoSys instance;

    private int m_errorID = 0;
    public List<CSItem> m_hongbaoItems
    {
        get
        {
            return _m_hongbaoItems;
        }
    }
    public override void Init()
    {
        instance = this;
        // Registers the two server notices, where no-envelope starts the NPC stay time and
        // has-envelope marks one as available.
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_NO_REDENVELOPE, delegate(SCPackage msg)
        {
            SetNpcStayTime();
        });
        GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_HAS_REDENVELOPE, delegate(SCPackage msg)
        {
            SetHasHongbao();
        });
        base.Init();
    }
    public override void Reset()
    {
        base.Reset();
        m_status = true;//状态
        m_grabTimes = 0;
        _m_npcDispearTime = -1;
        _m_cdClearTime = -1;
        isNeedDelay = false;
        if(_m_hongbaoItems!=null)
            _m_hongbaoItems.Clear();
        m_errorID = 0;
        // Cleared last, so the reset itself is not reported as a change by GetShowStatus.
        m_statusChange = false;
    }

    /// <summary>
    /// Set Npc Stay Time
    /// </summary>
    public void SetNpcStayTime()
    {
        // The deadline is now plus the configured value under key 110005, in the units of
        // GetCurrentDateTime.
        SetNpcDispearTime(TimerSys.Instance.GetCurrentDateTime()+(int)ConstantsData.GetValue(110005));
    }

    /// <summary>
    /// Has Hongbao
    /// </summary>
    public void SetHasHongbao()
    {
        m_status = true;
    }

    /// <summary>
    /// open hongbao ui and init data, contains status and cd_timer
    /// </summary>
    public void InitHongbao()
    {
        SendGetHongbaoInfo();
    }

    /// <summary>
    /// SendNetWork And Get HongbaoInfo
    /// </summary>
    private void SendGetHongbaoInfo()
    {
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_REDENVELOPE_DATA, null, (msg) =>
        {
            if (msg != null && msg.body != null && msg.body.redEnvelopeDataRsp != null)
            {
                // A remaining time above 0 becomes an absolute deadline: with now at 1000 and
                // remainingTime 30 the deadline is 1030, and GetCDTime at 1010 returns 20; 0 or
                // less clears it to -1.
                m_status = (msg.body.redEnvelopeDataRsp.status == (int)E_RedEnvelopeStatus.REDENVELOPE_NO_USE) ? true : false;
                m_grabTimes = msg.body.redEnvelopeDataRsp.times;
                if (msg.body.redEnvelopeDataRsp.remainingTime > 0)
                {
                    m_cdClearTime = msg.body.redEnvelopeDataRsp.remainingTime + TimerSys.Instance.GetCurrentDateTime();
                }
                else
                {
                    m_cdClearTime = -1;
                }
            }
        }, null, true, false, null, true, false, null);
    }
    public int GetErrorID()
    {
        return m_errorID;
    }

    /// <summary>
    /// Failure callback of the grab request that drops the items and keeps the error number for
    /// GetErrorID.
    /// </summary>
    public void HandleError(SCPackage msg)
    {
        _m_hongbaoItems = null;
        m_errorID = (int)msg.head.errno;
    }

    public void SendQiangHongbao()
    {
        // Both delay flags are raised before sending, so the bag refresh waits until
        // DelayDisplayLoad runs.
        PackSys.CreateInstance().m_isNeedDelayRefresh = true;
        isNeedDelay = true;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_REDENVELOPE_GRAB, null, (msg) =>
        {
            if (msg != null && msg.body != null && msg.body.redEnvelopeGrabRsp != null && msg.body.redEnvelopeGrabRsp.items != null)
            {
                // An empty item list leaves cooldown, grab count and flags untouched.
                if (msg.body.redEnvelopeGrabRsp.items.Count <= 0)
                {
                    return;
                }
                _m_hongbaoItems = msg.body.redEnvelopeGrabRsp.items;
                if (NullUtil.IsNull(_m_hongbaoItems) ||_m_hongbaoItems.Count<=0)
                {
                    PackSys.CreateInstance().m_isNeedDelayRefresh = false;
                    isNeedDelay = false;
                }
                // A grab that returns items starts a new cooldown of the configured value under
                // key 110002 and counts the grab.
                m_cdClearTime = TimerSys.Instance.GetCurrentDateTime() + (int)ConstantsData.GetValue(110002);
                ++m_grabTimes;
            }
        }, true, (msg) => { HandleError(msg); }, true, false, null, false, false, null);
    }
    /// <summary>
    /// Shows the bag changes PackSys held back and clears its delay flag; the static isNeedDelay
    /// flag is left as it is.
    /// </summary>
    public void DelayDisplayLoad()
    {
        PackSys.CreateInstance().showDelayBagChangeData();
        PackSys.CreateInstance().m_isNeedDelayRefresh = false;
    }
    bool m_statusChange = false;

    /// <summary>
    /// get status Of hongbaoStampUI
    /// </summary>
    /// <returns></returns>
    public Vector2 GetShowStatus()
    {
        // x is 0 when a hongbao can be grabbed now, 1 while the cooldown runs, and 2 when none is
        // available and the NPC stay time is over; y is 1 once after any deadline write. Because
        // GetNpcDispearTime and GetCDTime clear an expired deadline through the properties, an
        // expiry found in this same call also yields y = 1.
        Vector2 v2 = Vector2.zero;
        if (m_status || GetNpcDispearTime() > 0)
        {
            if (GetCDTime() > 0)
            {
                v2.x = 1;
            }
            else
            {
                v2.x = 0;
            }
        }
        else
        {
            v2.x = 2;
        }
        if (m_statusChange)
        {
            m_statusChange = false;
            v2.y = 1;
        }
        return v2;
    }

    /// <summary>
    /// set npc Dispear Time
    /// </summary>
    /// <param name="dsp_time"></param>
    private void SetNpcDispearTime(long dsp_time)
    {
        m_npcDispearTime = dsp_time;
    }
    /// <summary>
    /// get npc Dispear Time
    /// </summary>
    /// <returns></returns>
    public long GetNpcDispearTime()
    {
        // Returns the time left until the deadline, or 0 when none is set; with a deadline of 1050
        // and now at 1060 the result is -10, so the deadline is cleared to -1 and 0 is returned.
        if (m_npcDispearTime == -1)
        {
            return 0;
        }
        long left_time = m_npcDispearTime - TimerSys.Instance.GetCurrentDateTime();
        if (left_time <= 0)
        {
            m_npcDispearTime = -1;
            left_time = 0;
        }
        return left_time;
    }

    /// <summary>
    /// The setter marks a status change on every write, including clearing to -1.
    /// </summary>
    private long m_npcDispearTime
    {
        get { return _m_npcDispearTime; }
        set
        {
            _m_npcDispearTime = value;
            m_statusChange = true;
        }
    }
    private long m_cdClearTime
    {
        get { return _m_cdClearTime; }
        set
        {
            _m_cdClearTime = value;
            m_statusChange = true;
        }
    }

    /// <summary>
    /// get CD Time
    /// </summary>
    /// <returns></returns>
    public long GetCDTime()
    {
        // Same scheme as GetNpcDispearTime, applied to the grab cooldown.
        if (m_cdClearTime == -1)
        {
            return 0;
        }
        long left_time = m_cdClearTime - TimerSys.Instance.GetCurrentDateTime();
        if (left_time <= 0)
        {
            m_cdClearTime = -1;
            left_time = 0;
        }
        return left_time;
    }

    public int GetGrabTimes()
    {
        return m_grabTimes;
    }
}
