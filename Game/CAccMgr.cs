using System;
using tortador;
using zenrelin;

/// <summary>
/// The logged-in role: id, name, level, experience and the dates the activities count from.
/// Filled from the login reply by InitInfo.
/// </summary>
public class CAccMgr : ISystem
{
    public static CAccMgr Instance;

    public int UID;
    public long RID;
    public string Name = "";
    public int Level;
    public int Exp;
    public int Sex = 1;
    public int Model;
    public int TotalOnlineTime;
    public int PvpId;
    /// <summary>
    /// Unix time the first server opened.
    /// </summary>
    public long FirstServerOpenDate;
    /// <summary>
    /// Days since this server opened, counting the opening day as 1.
    /// </summary>
    public int m_openServerTime;
    public long m_registTime;
    public bool IsFall;
    public bool ISSVIP;
    public bool m_playerLvUp;
    public int m_lastShowLv;
    public bool m_firstLogin;
    // Kicked off by another login of the account (CNetSys.OnKickOff), until the next login.
    public bool m_isKickedOff { get { return CNetSys.Instance.m_isForceOut; } }
    public string m_strPublicNotice = "";
    public PvpInfo m_pvpInfo;
    bool m_hasSign;

    public string name
    {
        get { return Name; }
    }

    void Awake()
    {
        Instance = this;
    }

    public override void Init()
    {
        Instance = this;
    }

    public void InitInfo(SCLogicAccInfo info)
    {
        if (info == null)
        {
            return;
        }
        TimerSys.Instance.SetServerTime(info.stime);
        UID = info.uid;
        RID = info.rid;
        Name = info.name;
        Level = info.level;
        Exp = info.exp;
        Model = info.model;
        TotalOnlineTime = info.onlineTime;
        m_registTime = info.rtime;
        FirstServerOpenDate = info.open_date;
        IsFall = info.is_fall;
        ISSVIP = info.super_vip;
        PvpId = info.pvp_zid;
        m_lastShowLv = Level;
        m_openServerTime = (int)((TimerSys.Instance.GetCurrentDateTimeLong() - FirstServerOpenDate) / 86400) + 1;
    }

    public void InitInterServiceGuildWarOpenDate(PvpInfo info)
    {
        m_pvpInfo = info;
    }

    public void UpdateModel(int model)
    {
        Model = model;
    }

    public void SetSign(bool isSign)
    {
        m_hasSign = isSign;
    }

    public bool CheckHasSign()
    {
        return m_hasSign;
    }

    /// <summary>
    /// Experience the current level needs to reach the next one.
    /// </summary>
    public int GetNeedEXPByLv()
    {
        ResPlayer res = ResourceSys.Instance.GetEntry<ResPlayerList>(Level) as ResPlayer;
        return res == null ? 0 : res.exp;
    }

    public float GetExpSliderFloat()
    {
        int need = GetNeedEXPByLv();
        return need <= 0 ? 1f : Math.Min(1f, (float)Exp / need);
    }

    public float GetExpSliderValue()
    {
        return GetExpSliderFloat();
    }

    /// <summary>
    /// Queues the level-up pop-up when the level passed the one shown last.
    /// </summary>
    public void AddLevelUpPopWindow()
    {
        if (Level <= m_lastShowLv)
        {
            return;
        }
        PopupItem item = new PopupItem();
        item.m_WindowEnum = TortaDorWindowEnum.tip_lvlup_ui_window;
        PopupWindowManager.getinstance().PushWindow(item);
    }

    /// <summary>
    /// Date of the given day of the activity, day 1 being the first server's opening day.
    /// </summary>
    public string GetActivityDateString(int day)
    {
        return DateString(FirstServerOpenDate, day);
    }

    /// <summary>
    /// Date of the given day counted from the role's registration, day 1 being that day.
    /// </summary>
    public string GetActivityDateStringFromRigist(int day)
    {
        return DateString(m_registTime, day);
    }

    string DateString(long startTime, int day)
    {
        DateTime date = TimerSys.Instance.GetDateByUtcTime(startTime).Date.AddDays(day - 1);
        return date.ToString("yyyy-MM-dd");
    }
}
