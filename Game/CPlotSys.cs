/*
 * Decides which scripted story sequences (plots) play in the current level, one per trigger type,
 * and stores the IDs already seen on the server as a comma-separated string. InitPlot clears the
 * queue, loads the seen list once from server storage, then InitPlotDetail fills the queue from
 * the level's plot IDs, skipping seen ones unless a replay forces them. A CheckPlotTrigger event
 * in a Fuben fight reaches HandlePlotTrigger, which marks a plot as playing and raises the events
 * that start it. SendPlayPlot ends the plot and writes the enlarged seen list back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using lorlano;
using zenrelin;
public class CPlotSys : ISystem {
    
    /// <summary>
    /// Assigned in Init, so it is null until the system has been initialised.
    /// </summary>
    public static CPlotSys Instance;
    /// <summary>
    /// Holds at most one plot per trigger type; when several level plots share a condition, the
    /// first in m_plotID order is kept.
    /// </summary>
    private Dictionary<PlotTriggerType, ResPlot> m_needPlayPlotDic = new Dictionary<PlotTriggerType, ResPlot>();
    /// <summary>
    /// Null means not loaded yet, reset, or the last server call failed; InitPlot fetches it again
    /// while null, and InitPlotDetail queues nothing while it is null.
    /// </summary>
    private List<int> m_hasPlayedPlotIDLs;

    /// <summary>
    /// Set by HandlePlotTrigger and cleared by SendPlayPlot and Reset.
    /// </summary>
    private bool m_isPlayingPlot = false;


    /// <summary>
    /// Values come from ResPlot.condition and from the event's p1 by cast, so condition 1 means
    /// PTT_PlayerInscene (0, 1, 2, 3 in declared order).
    /// </summary>
    public enum PlotTriggerType
    {
        PTT_BossAppear,
        PTT_PlayerInscene,
        PTT_BossDie,
        BeginPlot = 3,
    }

    /// <summary>
    /// True when the loaded scene is the one being reviewed; it lets already seen plots be queued
    /// and pass CheckTriggetNeedPlay again.
    /// </summary>
    private bool m_bForcePlay = false;
    
    public override void Init()
    {
        base.Init();
        Instance = this;
        // p1 carries the trigger type; outside Fuben fights the event is ignored.
        EventSys.Instance.AddHander(EEventType.CheckPlotTrigger,(eventid,p1,p2)=>
            {
                if(CFightInfoSys.Instance.getFightType() == FightType.TYPE_Fuben)
                    HandlePlotTrigger((PlotTriggerType)p1);
            });
    }

    public override void Reset()
    {
        base.Reset();
        // Nulling the list makes the next InitPlot fetch it from the server again.
        m_hasPlayedPlotIDLs = null;
        m_needPlayPlotDic.Clear();
        m_isPlayingPlot = false;
    }

    /// <summary>
    /// Must run before any trigger fires; in a pre-publish build it returns with the queue empty,
    /// so no plot plays.
    /// </summary>
    public void InitPlot()
    {
        m_needPlayPlotDic.Clear();
        
        if (LocalSys.Instance.CheckIsPrePublish())
        {
            return;
        }
        
        if (m_hasPlayedPlotIDLs == null)
        {
            // On success the list is parsed and the queue built; on failure the list stays null
            // and nothing is queued.
            CSvrConfigSys.Instance.GetSvrData(CSvrConfigSys.EnumClientStoreType.EST_PLOT, msg =>
                {
                    InitPlayedPlotIDLs(msg.body.clientstoreGetRsp.value);
                    InitPlotDetail();
                }, false, msg =>
                {
                    m_hasPlayedPlotIDLs = null;
                }, true);
        }
        else
        {
            InitPlotDetail();
        }
    }

    private void InitPlotDetail()
    {
        m_bForcePlay = false;

        //重玩的时候，资源配置表里还是当前关卡的ID，所以在重玩的情况下，只获取上一个场景的剧情去播放
        string reviewPlotSceneName = UITempDataPool.GetData(EnumUITempData.ETD_ReviewPlotSceneName) as string;
        if (reviewPlotSceneName != "")
        {
            // Example: a review name of "level3" forces play when the config file is "level3" or
            // "pre_level3".
            if (LoadingState.m_configFileName.Equals(reviewPlotSceneName) || LoadingState.m_configFileName.Equals("pre_" + reviewPlotSceneName))
            {
                m_bForcePlay = true;
            }
        }

        if (LoadingState.m_reqmap.m_plotID.Count == 0 || m_hasPlayedPlotIDLs == null)
        {
            return;
        }
        
        for (int i = 0; i < LoadingState.m_reqmap.m_plotID.Count; i++)
        {
            object entry = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPlotList>(LoadingState.m_reqmap.m_plotID[i]);

            if (entry != null)
            {
                // A seen plot is skipped unless m_bForcePlay is set for this scene.
                if (!m_hasPlayedPlotIDLs.Contains(LoadingState.m_reqmap.m_plotID[i]) || m_bForcePlay)
                {
                    var plot = (ResPlot) entry;

                    if (!m_needPlayPlotDic.ContainsKey((PlotTriggerType)plot.condition))
                        m_needPlayPlotDic.Add((PlotTriggerType)plot.condition, plot);
                }
            }
        }       
    }

    private void InitPlayedPlotIDLs(string strValue)
    {
        // The list is created before parsing, so an empty or null server value still gives an
        // empty, loaded list.
        m_hasPlayedPlotIDLs = new List<int>();

        //svrvalue:"3,4"
        if (!string.IsNullOrEmpty(strValue))
        {
            // Example: "3,4,3" gives [3, 4]; int.Parse throws FormatException on any piece that is
            // not a number, including the empty piece in "3,,4".
            string[] idStrs = strValue.Split(',');
            int temp = 0;

            foreach (string idstr in idStrs)
            {
                temp = int.Parse(idstr);
                if (!m_hasPlayedPlotIDLs.Contains(temp))
                {
                    m_hasPlayedPlotIDLs.Add(temp);
                }
            }
        }
    }

    /// <summary>
    /// Only checks the queue, not the seen list, and always answers false when Constants.IsSmallTw
    /// is set.
    /// </summary>
    public bool HasCurrentTypeTrigger(PlotTriggerType type)
    {
        if (m_needPlayPlotDic.ContainsKey(type) && !Constants.IsSmallTw)
        {
            return true;
        }

        return false;
    }


    /// <summary>
    /// Also rechecks the seen list, so a queued plot whose ID was saved earlier in this scene is
    /// refused unless forced; a null list counts as nothing seen.
    /// </summary>
    public bool CheckTriggetNeedPlay(PlotTriggerType type)
    {
        if(Constants.IsSmallTw)
        {
            return false;
        }

        if (!m_needPlayPlotDic.ContainsKey(type) || (m_hasPlayedPlotIDLs != null && 
            m_hasPlayedPlotIDLs.Exists((id) => {return m_needPlayPlotDic[type].ID == id;}) && !m_bForcePlay))
        {
            return false;
        }

        return true;
    }

    private void HandlePlotTrigger(PlotTriggerType type)
    {

        if (!CheckTriggetNeedPlay(type))
            return;

        // Stays true until SendPlayPlot or Reset clears it.
        m_isPlayingPlot = true;

        // The plot ID goes into the temp pool under ETD_PlotTalkID before the two events are
        // raised in this order.
        UITempDataPool.InsetData(EnumUITempData.ETD_PlotTalkID, m_needPlayPlotDic[type].ID);
        
        EventSys.Instance.AddEventNow(EEventType.ChangeTarget, 1, type);
        
        EventSys.Instance.AddEventNow(EEventType.ImageEffectEnd, 0, null);
    }

    /// <summary>
    /// Example: ("", 3) gives "3", then ("3", 4) gives "3,4".
    /// </summary>
    private string AddStr(string str, int id)
    {
        if(string.IsNullOrEmpty(str))
        {
            return id.ToString();
        }

        return str + "," + id;
    }

    /// <summary>
    /// Clears the playing flag and raises ScenePlotOver even when the list is null, in which case
    /// nothing is saved.
    /// </summary>
    public void SendPlayPlot(int id, int type)
    {
        m_isPlayingPlot = false;
        EventSys.Instance.AddEventNow(EEventType.ScenePlotOver, type);
        
        if (m_hasPlayedPlotIDLs == null)
            return;
        
        string value = "";
        for(int i = 0; i < m_hasPlayedPlotIDLs.Count; i ++)
        {
            value = AddStr(value, m_hasPlayedPlotIDLs[i]);
        }

        // The new ID is appended even if already present; duplicates are dropped again when
        // InitPlayedPlotIDLs parses the value.
        value = AddStr(value, id);

        CSvrConfigSys.Instance.SetSvrData(CSvrConfigSys.EnumClientStoreType.EST_PLOT, value, (msg) =>
            {
                // The local list gains the ID only after the server accepts the write.
                if(!m_hasPlayedPlotIDLs.Contains(id))
                {
                    m_hasPlayedPlotIDLs.Add(id);
                }
            }, false, msg =>
                {
                    // After a failed write, CheckTriggetNeedPlay treats every plot as unseen until
                    // InitPlot reloads the list.
                    m_hasPlayedPlotIDLs = null;
                }, true);
    }
    
    
    public bool CheckIsPlayingPlot()
    {
        return m_isPlayingPlot;
    }

    public bool CheckHasBossAppearPlot()
    {
        return m_needPlayPlotDic.ContainsKey(PlotTriggerType.PTT_BossAppear);
    }

    
    //如果需要剧情中的怪物和当前环境中的一样--一个剧情只能牵扯一个不同于playeid和boosid的怪物
    public List<int> GetPlotEnterNeedMonsterIDLs()
    {
        // Only PTT_PlayerInscene plots count; a talk From of 1 stands for the boss ID held in
        // ETD_PlotBossID (skipped when none is stored), From above 1 is taken as is, and 0 or less
        // is ignored. Example: From values 0, 1, 5 with boss 9 give [9, 5]; duplicates are kept.
        List<int> resList = new List<int>();
        ResPlot levelPlot;

        foreach (var plot in m_needPlayPlotDic)
        {
            levelPlot = plot.Value;
            if (levelPlot.condition == 1)
            {
                for (int i = 0; i < levelPlot.talk.Count; i++)
                {
                    if (levelPlot.talk[i].From == 1)
                    {
                        object temp = UITempDataPool.GetData(EnumUITempData.ETD_PlotBossID);
                        if (temp != null)
                        {
                            resList.Add((int)temp);
                        }
                    }
                    else if (levelPlot.talk[i].From > 0)
                    {
                        resList.Add(levelPlot.talk[i].From);
                    }
                }
            }
        }

        return resList;
    }



    public List<int> GetPlotBgNeedMonsterIDLs()
    {
        // Covers every other trigger type; From values of 1 and below are left out, so the boss
        // slot is not resolved here.
        List<int> resList = new List<int>();
        ResPlot levelPlot;

        foreach (var plot in m_needPlayPlotDic)
        {
            levelPlot = plot.Value;
            if (levelPlot.condition != 1)
            {
                for (int i = 0; i < levelPlot.talk.Count; i++)
                {
                    if (levelPlot.talk[i].From > 1)
                    {
                        resList.Add(levelPlot.talk[i].From);
                    }
                }
            }
        }

        return resList;
    }
}
