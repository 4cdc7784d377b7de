/*
 * Tells the player a guild level is in cooldown, showing who is challenging it and a
 * minutes:seconds countdown. Opening reads the selected city and stage from GuildSys, finds the
 * level, its challenger and the remaining cooldown seconds, draws the text and resets the tick
 * timer. Unity's per-frame Update then lowers the count once a second. The window closes when the
 * count reaches zero or when GuildSys no longer reports the level in cooldown.
 */
using tortador;
using UnityEngine;
using zenrelin;

/// <summary>
/// 公会副本关卡挑战冷却提醒界面
/// </summary>
public class HandleGuildFubenTipsWindow : WindowRoot
{

    GuildSys.CGuildFuBenLevel m_cityLevelInfor;
    private ChallengerInfo m_roleInfo;
    int m_curCity = 1;
    int m_curStage = 1;
    /// <summary>
    /// Seconds left in the cooldown; the 60 is replaced by the GuildSys value on every open.
    /// </summary>
    private int m_leftTime = 60;
    /// <summary>
    /// Frame time built up since the last one-second tick.
    /// </summary>
    float timeIndex;
    /// <summary>
    /// 初始化界面显示
    /// </summary>
    /// <param name="open">窗口状态:true,打开窗口,false,关闭窗口</param>
    /// <param name="state">窗口打开状态 0,正常打开,1,恢复打开 </param>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    /// <summary>
    /// 关闭窗口，注销事件
    /// </summary>
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    /// <summary>
    /// 创建窗口
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
    }


    /// <summary>
    /// 点击事件
    /// </summary>
    /// <param name="gb"></param>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string name = gb.name;
        switch (name)
        {
            case "btn_back":
            case "bg_blk":
                {
                    InitWindow(false);
                }
                break;
            default:
                break;
        }
    }
    private void InitWindowDetail()
    {
        m_curStage = GameRoot.GetGameSystem<GuildSys>().getSelectStage();
        m_curCity = GameRoot.GetGameSystem<GuildSys>().getMainWindowTouchedCityIndex();
        m_cityLevelInfor = GameRoot.GetGameSystem<GuildSys>().getLevelByCityAndStage(m_curCity, m_curStage);
        m_roleInfo = GameRoot.GetGameSystem<GuildSys>().getChangeInfo(m_cityLevelInfor.m_ID);
        m_leftTime = GameRoot.GetGameSystem<GuildSys>().GetCDTimeByLevelID(m_cityLevelInfor.m_ID);
        ShowRoleInfo();
        timeIndex = 0;
    }

    private void ShowRoleInfo()
    {
        // Without a challenger, no avatar is set and text 400164 takes the place of the name.
        if (m_roleInfo != null)
        {
            SetSprite(GetTrans("ico"), GetHeadByAvatar(m_roleInfo.avatar));


            SetLabel(GetTrans("txt_content"), "[ffe1ad]" + m_roleInfo.name + TextData.GetText(400163) + ComputerTimeStr(m_leftTime));
        }
        else
        {
            SetLabel(GetTrans("txt_content"), TextData.GetText(400164) + TextData.GetText(400163) + ComputerTimeStr(m_leftTime));
        }
    }
    void Update()
    {
        timeIndex += Time.deltaTime;
        // Once at least a second has built up, it counts as one tick and the timer restarts from
        // 0.
        if (timeIndex >= 1)
        {
            timeIndex = 0;
            m_leftTime--;
            // The window closes when either the local count reaches 0 or GuildSys reports the
            // cooldown over, whichever comes first.
            if (m_leftTime <= 0 || !GameRoot.GetGameSystem<GuildSys>().CheckLevelInCD(m_cityLevelInfor.m_ID))
            {
                InitWindow(false);
            }
            else
            {
                if (m_roleInfo != null)
                {


                    SetLabel(GetTrans("txt_content"), "[ffe1ad]" + m_roleInfo.name + TextData.GetText(400163) + ComputerTimeStr(m_leftTime));
                }
                else
                {
                    SetLabel(GetTrans("txt_content"), TextData.GetText(400164) + TextData.GetText(400163) + ComputerTimeStr(m_leftTime));
                }
            }
        }
    }

    private string ComputerTimeStr(int deltaTime)
    {
        // Seconds are padded to two digits and the minutes get a single leading "0"; for example,
        // 125 gives "02:05" and 9 gives "00:09".
        int minuteSize = deltaTime / 60;
        int secondSize = deltaTime % 60;
        string mSecondInfo = "";
        if (secondSize < 10)
        {
            mSecondInfo = "0" + secondSize;
        }
        else
        {
            mSecondInfo = secondSize+"";
        }
        return ("0" + minuteSize + ":" + mSecondInfo);
    }
}
