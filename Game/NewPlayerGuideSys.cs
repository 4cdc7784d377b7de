/*
 * Runs the new-player tutorial. It groups guide step rows from the resource table by module, then
 * reconciles them with a "module,step," progress string kept in the server's client store, where
 * step 0 marks a finished module. From this it builds one ordered step list per module. Game code
 * reports conditions through Trigger (replayed from a later frame by SysUpdate) or
 * TriggerImmediate. With no guide running, a condition may start the first step of a module; with
 * one running, it begins or ends the current step and advances m_curStepID. Each step change is
 * pushed back to the store, and the store reply rebuilds the set of condition types worth
 * reporting. Conditions refused because of locks, popups, plots or pending requests are held and
 * retried every SysUpdate.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using tortador;
using zenrelin;
using UnityEngine;

public class NewPlayerGuideSys : ISystem
{
    /// <summary>
    /// Singleton handle, set in Init and cleared in Release; DelayCheckLevelSpecialBag reads it, so
    /// it must be set before that coroutine resumes.
    /// </summary>
    public static NewPlayerGuideSys Instance;

    //完成的指引模块
    private List<int> m_finishedGuides;

    //未完成的模块
    private List<int> m_unFinishedGuides;

    //指引模块
    private Dictionary<int, List<NewPlayerGuideModule>> m_guides;

    //合法的还未执行的条件(未找到增加条件的指引)
    private List<NewPlayerGuideStepConditionData> m_holdNpgtds;

    //当前循环内接受到的条件
    private List<NewPlayerGuideTriggerData> m_npgtds;

    //需要判断的条件
    private HashSet<NewPlayerGuideConditionType> m_needTriggerType;

    //需要特殊处理的条件
    private List<NewPlayerGuideConditionSpType> m_needTriggerSpType;

    /// <summary>
    /// Backing field for m_curGuide; every read and write goes through the property below.
    /// </summary>
    private NewPlayerGuideModule _m_curGuide;
    /// <summary>
    /// The step currently running or awaited. Each NewPlayerGuideModule stands for one step, and
    /// m_curStepID is its index in m_guides[its module]. Setting null logs an error, so every
    /// routine clear in Init, Reset, CheckGuideByLevel and SetFinishGuideData writes that log line.
    /// </summary>
    private NewPlayerGuideModule m_curGuide
    {
        get { return _m_curGuide; }
        set
        {
            if (value == null)
            {
                CDebug.LogError("set cur guide null+++++++++++++++++++++++++++++++++++++++++++++++++++++");
            }

            _m_curGuide = value;
        }
    }

    //当前放出的特殊参数
    private List<string> m_specialParams;

    //跳过的指引
    private List<int> m_skipedGuides;

    /// <summary>
    /// Skill button names recorded by ClickedSkillBtn, with duplicates dropped; IsClickedSkillBtn
    /// reads it.
    /// </summary>
    private List<string> m_clickedSkillBtns;

    /// <summary>
    /// Guide table rows keyed by module ID, in table enumeration order; filled by
    /// InitGuideTableData. It is the source for GetGuide, GetLastStepOfModule and SetModuleSteps.
    /// </summary>
    private Dictionary<int, List<ResGuide>> m_tableDatas;
    /// <summary>
    /// For modules resumed partway whose saved step has unfinished pre-steps, the step modules for
    /// those pre-step IDs. SetCanBeTriggeredGuide puts the same list object into m_guides, so the
    /// remaining steps get appended after them.
    /// </summary>
    private Dictionary<int, List<NewPlayerGuideModule>> m_preSteps;
    /// <summary>
    /// Execute IDs that GetSpecialBtn resolves to a window transform; filled by
    /// InitSpecialExecuteID.
    /// </summary>
    private List<int> m_specialExecuteID;

    /// <summary>
    /// Index of m_curGuide inside its module's list in m_guides. It is set to 0 when a module
    /// starts and pre-incremented by SetNextStep.
    /// </summary>
    private int m_curStepID;

    /// <summary>
    /// Last progress string accepted from the server or sent by a successful push, as
    /// comma-terminated module/step pairs.
    /// </summary>
    private string m_syncData;
    /// <summary>
    /// While false, CheckLoadAB re-registers the guide window each time it is called; Reset sets it
    /// false.
    /// </summary>
    private bool m_hasLoadAb;
	/// <summary>
	/// True while a push for a module's last step is in flight; CanTriggerImmediate refuses every
	/// condition until the push succeeds or fails.
	/// </summary>
	private bool m_isWaitSrv;
    /// <summary>
    /// True while the guide reward request from AddItem is in flight; it blocks triggers the same
    /// way as m_isWaitSrv.
    /// </summary>
    private bool m_isWaitAddItem;

    /// <summary>
    /// Raised around step Execute and End calls, so conditions fired synchronously from inside a
    /// step are refused and held instead of re-entering.
    /// </summary>
    private bool m_lock;
    /// <summary>
    /// Taps counted while a step is mid-run; zeroed whenever a step executes, and checked against
    /// inputCount in UpdateInput.
    /// </summary>
    private int m_inputCount;
    private bool m_prevNetCBDone;

    //时间过时轮回跳指引用
    private bool m_canUpdateTimeForSkip;
    /// <summary>
    /// Seconds accumulated by UpdateTime toward m_cancelGuideTime; zeroed when a step executes or
    /// when the timer fires.
    /// </summary>
    private float m_updateTimeForSkipInterval;
    /// <summary>
    /// Timeout after which UpdateTime force-finishes the running module, read from ConstantsData in
    /// Init.
    /// </summary>
    private float m_cancelGuideTime;

    /// <summary>
    /// Mirror of the EST_FirstChargeTips store value; true only after the value "1" is written or
    /// read.
    /// </summary>
    private bool m_isOpenFirstCharge;

    /// <summary>
    /// Accumulator for the three-second period of UpdateGuide.
    /// </summary>
    private float m_updateInterval;

    /// <summary>
    /// Creates every collection and sets Instance. In pre-publish mode it returns before filling
    /// m_specialExecuteID and registering event handlers, so that list stays null and no events
    /// reach this system; SysUpdate also does nothing in that mode.
    /// </summary>
    public override void Init()
    {
        base.Init();

        Instance = this;

        m_finishedGuides = new List<int>();
        m_unFinishedGuides = new List<int>();
        // m_guides maps a module ID to its ordered step list; it is rebuilt and sorted by
        // SetCanBeTriggeredGuide.
        m_guides = new Dictionary<int, List<NewPlayerGuideModule>>();
        // m_holdNpgtds keeps refused conditions, without Equals duplicates, until a SysUpdate
        // retry succeeds.
        m_holdNpgtds = new List<NewPlayerGuideStepConditionData>();
        // m_npgtds keeps delayed triggers; a slot whose m_frame is -1 is free and gets reused by
        // AddTriggerData.
        m_npgtds = new List<NewPlayerGuideTriggerData>();
        // m_needTriggerType holds the condition types the current or next awaited steps listen
        // for; callers check it through IsNeedTrigger.
        m_needTriggerType = new HashSet<NewPlayerGuideConditionType>();
        m_needTriggerSpType = new List<NewPlayerGuideConditionSpType>();

        m_curGuide = null;

        m_specialParams = new List<string>();
        m_skipedGuides = new List<int>();
        m_clickedSkillBtns = new List<string>();

        m_tableDatas = new Dictionary<int, List<ResGuide>>();
        m_preSteps = new Dictionary<int, List<NewPlayerGuideModule>>();
        m_isWaitSrv = false;
        m_isWaitAddItem = false;
        m_lock = false;
        m_inputCount = 0;

        // Read before the pre-publish return, so the timeout is set in every mode.
        m_cancelGuideTime = ConstantsData.GetValue(260002);

        if (LocalSys.Instance.CheckIsPrePublish())
        {
            return;
        }

        InitSpecialExecuteID();

        EventSys es = GameRoot.GetGameSystem<EventSys>();

        es.AddHander(EEventType.UI_Msg_BoomTimeUI, (eventId, p1, p2) =>
        {
            // Event params arrive boxed; a null parameter counts as false.
            bool state = p1 == null ? false : (bool)p1;
            bool isStrop = p2 == null ? false : (bool)p2;
            HandleLevelEnd(state, isStrop);
        });

        // On level-up, modules whose level cap the player has passed are finished, and the trigger
        // data is rebuilt through the callback or the push reply.
        es.AddHander(EEventType.PlayerLevelUp, (eventId, param1, param2) =>
        {
            CheckGuideByLevel(() =>
                SetCanBeTriggeredData());
        });

        // When the guide UI display time ends, the player is asked whether to skip the rest of the
        // current module.
        es.AddHander(EEventType.GuideUIShowTimeEnd, (eventId, param1, param2) =>
        {
            OnGuideUIShowTimeEnd(true);
        });

        // Each completed state change re-checks whether the current step's scene is still valid.
        es.AddHander(EEventType.EnterStateFinish, OnChangeState);
    }

    /// <summary>
    /// Clears progress and runtime state but keeps Instance, the event handlers,
    /// m_specialExecuteID, m_cancelGuideTime and both timer accumulators. A new pull is needed
    /// before any guide can run again.
    /// </summary>
    public override void Reset()
    {
        m_finishedGuides.Clear();
        m_unFinishedGuides.Clear();
        m_guides.Clear();
        m_holdNpgtds.Clear();
        m_npgtds.Clear();
        m_needTriggerType.Clear();
        m_needTriggerSpType.Clear();

        m_curGuide = null;

        m_specialParams.Clear();
        m_skipedGuides.Clear();
        m_clickedSkillBtns.Clear();

        m_tableDatas.Clear();
        m_preSteps.Clear();

        m_curStepID = 0;

        m_syncData = null;

        m_hasLoadAb = false;
        m_isWaitSrv = false;
        m_isWaitAddItem = false;
        m_lock = false;
        m_inputCount = 0;
        m_canUpdateTimeForSkip = false;
    }

    /// <summary>
    /// No main weapon means module 1 is forced into m_guides by SetCanBeTriggeredGuide.
    /// </summary>
    private bool CheckHasWepon()
    {
        return EquipSys.Instance.GetMainWeapon() != null;
    }

    /// <summary>
    /// True only at level 4 or higher with no enabled card in list 0. For example, level 5 with 0
    /// cards gives true, so module 9 is forced; level 3 or any card gives false.
    /// </summary>
    private bool CheckHasCardInLv4()
    {
        int level = CAccMgr.Instance.Level;
        int cardCount = CCardSys.Instance.GetEnableCardList(0).Count;
        return level >= 4 && !(cardCount > 0);
    }

    /// <summary>
    /// Always false, so module 42 is never forced by SetCanBeTriggeredGuide.
    /// </summary>
    private bool CheckHasSecondWeaponInLv15()
    {
        return false;
    }

    /// <summary>
    /// Each ID here should have a branch in GetSpecialBtn; an ID without one makes GetSpecialBtn
    /// return null.
    /// </summary>
    private void InitSpecialExecuteID()
    {
        m_specialExecuteID = new List<int>()
        {
            23113,//精英装备额外操作
            23212,
            25102, //符文额外操作
            25201,
            30202,
            30103,
            25108, //卡牌
            25207,
            49110, //武器额外操作
            49209,
            37109, //武器卡片操作
            37208,
            24103, //2-3和1-4的装备额外操作
            24202,
            42211, //选择卡的额外操作
            42112,
            43207,
            43108,
            24206,
            24107,
            41214, //武将
            41117,
            87201, //2-10装备强化
            87102,
            21208, //1-25指引
            108403,
        };
    }

    /// <summary>
    /// Only drops the singleton; the collections and registered handlers are left as they are.
    /// </summary>
    public override void Release()
    {
        Instance = null;
    }

    /// <summary>
    /// Stores "-1" as the whole progress string. OnPullGuideDataSuc returns at once on that value,
    /// so later pulls build no guides. The callback empties m_guides and the trigger types, so
    /// nothing fires for the rest of this session.
    /// </summary>
    public void Skip()
    {
        CSvrConfigSys.Instance.SetSvrData(
            CSvrConfigSys.EnumClientStoreType.EST_NewGuid,
            "-1",
            (msg) =>
            {
                m_needTriggerType.Clear();
                m_guides.Clear();
                m_curGuide = null;
            },
            false,
            null,
            true,
            false,
            new CNetSendOption(-1, true, 8000));
    }

    /// <summary>
    /// 以指引的实际完成为结束
    /// </summary>
    public void FinishCurGuide(bool force = false)
    {
        // Needs a running guide; with none, nothing is pushed or cleared.
        if (NullUtil.IsNull(m_curGuide))
        {
            return;
        }

        if (force)
        {
            m_curGuide.ForceEnd();
        }

        // The module's highest step ID is pushed with isFinishModule set, which writes 0 for the
        // module. If the module has no table rows, devGuide is 0, the push returns early, and the
        // module is only marked finished locally.
        int devGuide = GetLastStepOfModule(m_curGuide.ID.ModuleID);

        ResGuideID rgid = new ResGuideID();
        rgid.ModuleID = m_curGuide.ID.ModuleID;
        rgid.ID = devGuide;

        PushGuideData(rgid, true);

        // With no argument, SetFinishGuideData finishes the running module and clears m_curGuide.
        SetFinishGuideData();
    }

    /// <summary>
    /// 以步骤结束为结束
    /// </summary>
    public void FinishCurStep(bool force = false)
    {
        // With no running guide this does nothing.
        if (NullUtil.IsNull(m_curGuide))
        {
            return;
        }

        if (force)
        {
            m_curGuide.ForceEnd();
        }

        // Saves the current step ID as progress before advancing, so a relog resumes at this step.
        PushGuideData(m_curGuide.ID);

        // Moves to the next step of the module, or finishes the module when this was the last
        // step.
        SetNextStep();
    }

    /// <summary>
    /// Writes 0 for the module in the stored string only; callers pair it with SetFinishGuideData
    /// to update the local lists.
    /// </summary>
    void FinishGuide(int moduleID)
    {
        int devGuide = GetLastStepOfModule(moduleID);

        ResGuideID rgid = new ResGuideID();
        rgid.ModuleID = moduleID;
        rgid.ID = devGuide;

        PushGuideData(rgid, true);
    }

    /// <summary>
    /// Marks a module finished without running it. With force set, it acts only when some guide is
    /// running: that step is force-ended, then the given module is finished. The running guide is
    /// cleared only if it belongs to that module. Without force, it acts only when the module is
    /// not the running one; for example, cancelling module 5 while module 5 runs does nothing.
    /// </summary>
    public void CancelGuide(NewPlayerGuideModuleType guideType, bool force = false)
    {
        if (m_finishedGuides.Contains((int)guideType))
        {
            return;
        }

        int guideTypeCast = (int)guideType;

        if (force)
        {
            if (m_curGuide != null)
            {
                m_curGuide.ForceEnd();

                SetFinishGuideData(guideTypeCast);

                FinishGuide(guideTypeCast);
            }
            return;
        }
        //没有在执行
        else if (NullUtil.IsNull(m_curGuide)
                //正在执行
                || (!NullUtil.IsNull(m_curGuide)
                && guideTypeCast != m_curGuide.ID.ModuleID))
        {
            if (m_finishedGuides.Contains(guideTypeCast))
            {
                return;
            }

            SetFinishGuideData(guideTypeCast);

            FinishGuide(guideTypeCast);
        }
    }

    /// <summary>
    /// Returns the largest step ID among the module's rows, or 0 when the module is absent. It uses
    /// the largest ID, not the row count: steps 1, 2 and 5 give 5.
    /// </summary>
    private int GetLastStepOfModule(int moduleID)
    {
        if (!m_tableDatas.ContainsKey(moduleID))
        {
            return 0;
        }

        int devGuide = 0;
        List<ResGuide> steps = m_tableDatas[moduleID];
        for (int i = 0; i < steps.Count; i++)
        {
            ResGuide rg = steps[i];
            devGuide = rg.ID.ID > devGuide ? rg.ID.ID : devGuide;
        }

        return devGuide;
    }

    /// <summary>
    /// Every 3 seconds of accumulated frame time, builds a text of either the modules waiting for
    /// conditions or the current step's begin or end condition types and params.
    /// </summary>
    private void UpdateGuide()
    {
        if (m_guides == null)
        {
            return;
        }

        // Accumulates frame time; the strings below are rebuilt once the total reaches 3 seconds.
        m_updateInterval += Time.deltaTime;

        if (m_updateInterval >= 3)
        {
            m_updateInterval = 0;

            if (m_curGuide == null)
            {
                string guidesInfo = "当前没有正在执行的指引,模块";

                foreach (var pair in m_guides)
                {
                    guidesInfo = guidesInfo + pair.Key;
                    guidesInfo += ",";
                }

                guidesInfo += "正在等待条件触发执行";
                return;
            }

            if (m_curGuide.m_step.m_isExec)
            {
                if (!m_curGuide.m_step.m_isEnd)
                {
                    string endCondition = "";

                    for (int i = 0; i < m_curGuide.m_step.m_end.Count; i++)
                    {
                        var condition = m_curGuide.m_step.m_end[i];

                        endCondition = endCondition + "条件" + i.ToString() + " ";
                        endCondition += ((int)condition.m_type).ToString();
                        endCondition += " ";

                        for (int j = 0; j < condition.m_params.Count; j++)
                        {
                            endCondition += condition.m_params[j];
                            endCondition += " ";
                        }
                    }
                }
            }
            else
            {
                string beginCondition = "";

                for (int i = 0; i < m_curGuide.m_step.m_begin.Count; i++)
                {
                    var condition = m_curGuide.m_step.m_begin[i];

                    beginCondition = beginCondition + "条件" + i.ToString() + " ";
                    beginCondition += ((int)condition.m_type).ToString();
                    beginCondition += " ";

                    for (int j = 0; j < condition.m_params.Count; j++)
                    {
                        beginCondition += condition.m_params[j];
                        beginCondition += " ";
                    }
                }
            }
        }
    }

    /// <summary>
    /// Order per frame: the skip timer first, then retrying held conditions, then replaying delayed
    /// triggers, then counting taps.
    /// </summary>
    public override void SysUpdate()
    {
        base.SysUpdate();

        if (LocalSys.Instance.CheckIsPrePublish())
        {
            return;
        }

        UpdateTime();

        if (!NullUtil.IsNull(m_holdNpgtds)
            && m_holdNpgtds.Count > 0)
        {
            // Held conditions may need the guide window, so it is registered before any retry.
            CheckLoadAB();

            // A retry refused again calls AddHoldCondition, which finds the same entry by Equals
            // and adds nothing. Only successes are collected for removal.
            List<int> holedNPGs = new List<int>();
            for (int i = 0; i < m_holdNpgtds.Count; i++)
            {
                var npgtd = m_holdNpgtds[i];
                if (npgtd != null)
                {
                    if (TriggerImmediate(ref npgtd))
                    {
                        holedNPGs.Add(i);
                    }
                }
            }

            if (holedNPGs.Count > 0)
            {
                // Indices are collected in ascending order and removed from the highest down so
                // earlier removals do not shift later ones. For example, held [a,b,c] with b and c
                // succeeding gives [1,2]; index 2 is removed, then 1.
                for (int i = holedNPGs.Count - 1; i >= 0; i--)
                {
                    m_holdNpgtds.RemoveAt(holedNPGs[i]);
                }
            }
        }

        if (m_npgtds != null)
        {
            for (int i = 0; i < m_npgtds.Count; i++)
            {
                var npgtd = m_npgtds[i];
                if (npgtd != null)
                {
                    // A trigger stamped this frame waits until a later frame. An m_frame of -1
                    // marks a consumed slot, and 0 or less is never replayed.
                    if (m_npgtds[i].m_frame > 0 &&
                        Time.frameCount > m_npgtds[i].m_frame)
                    {
                        TriggerDelay(ref npgtd);
                    }
                }
            }
        }

        UpdateInput();
    }

    /// <summary>
    /// Registers the guide window with its resource type and a never-unload storage type.
    /// </summary>
    private void CheckLoadAB()
    {
        if (!m_hasLoadAb)
        {
            TortaDorWindowMgr.Instance.InitWindowDic(TortaDorWindowEnum.guide_ui_window, RessType.RT_GuideWindow, RessStorgeType.RST_Never);
        }
    }

    /// <summary>
    /// Fetches the stored progress; a success is handled as a full pull, which also runs the level
    /// check and announces that initialisation is finished.
    /// </summary>
    private void PullGuideData()
    {
        CSvrConfigSys.Instance.GetSvrData(
                CSvrConfigSys.EnumClientStoreType.EST_NewGuid,
                msg =>
                {
                    OnPullGuideDataSuc(msg, true);
                },
                false,
                msg =>
                {
                    OnPullGuideDataFailed();
                });
    }

    //读、第一次不存在&死亡转生
    public void OnPullGuideDataSuc(SCPackage msg, bool isPull)
    {
        // "-1" is the skip marker written by Skip; no tables or guide lists are built for it.
        if (msg.body.clientstoreGetRsp.value.Equals("-1"))
        {
            return;
        }

        // Rows already present are skipped by Contains, so repeated pulls do not duplicate steps.
        InitGuideTableData();

        m_finishedGuides.Clear();
        m_unFinishedGuides.Clear();
        m_preSteps.Clear();

        m_syncData = msg.body.clientstoreGetRsp.value;
        // For example, "3,0,7,4," splits to ["3","0","7","4",""]: module 3 is finished, module 7
        // was saved at step 4, and the trailing empty entry fails TryParse and is skipped.
        string[] moduleSteps = m_syncData.Split(',');

        foreach(var pair in m_tableDatas)
        {
            List<ResGuide> tableData = pair.Value;

            int moduleID = pair.Key;
            
            // On a push reply (isPull false), the running module keeps its state and is not
            // reclassified mid-run.
            if(!isPull)
            {
                if(!NullUtil.IsNull(m_curGuide))
                {
                    if(moduleID == m_curGuide.ID.ModuleID)
                    {
                        continue;
                    }
                }
            }

            bool hasModule = false;

            // Walks the string two entries at a time. The first pair naming the module wins, so
            // for "7,4,7,0," module 7 is read as step 4.
            for (int i = 0; i < moduleSteps.Length; i += 2)
            {
                int module;
                if(!int.TryParse(moduleSteps[i], out module))
                {
                    continue;
                }

                if (moduleID == module)
                {
                    int step;
                    bool ret = int.TryParse(moduleSteps[i + 1], out step);

                    if(ret)
                    {
                        hasModule = true;

                        ResGuideID rgID = new ResGuideID();
                        rgID.ModuleID = module;
                        rgID.ID = step;

                        // Step 0, or a step whose pre-step field says nothing is pending, counts
                        // as finished. Otherwise the pre-step modules are queued in m_preSteps so
                        // they run before the module resumes.
                        if (step == 0 || IsPreStepEnd(rgID))
                        {
                            AddFinishedGuide(moduleID);
                            RemoveUnFinishedGuide(moduleID);
                        }
                        else
                        {
                            SetPreSteps(rgID);
                        }

                        break;
                    }
                }
            }

            // Modules absent from the string have never been saved and are treated as unfinished
            // from their first step.
            if (!hasModule)
            {
                AddUnFinishedGuide(moduleID);
            }
        }

        // On a pull, the level check runs first and may push extra finish entries; the trigger
        // rebuild runs in its callback. The init-finished event is queued as soon as
        // CheckGuideByLevel returns, which can be before that push has been answered.
        if (isPull)
        {
            System.Action callback = () =>
            {
                SetCanBeTriggeredData();
            };

            CheckGuideByLevel(callback);

            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.NewPlayerSysInitFinished, null, null);
        }
        else
        {
            SetCanBeTriggeredData();
        }
    }

    /// <summary>
    /// Looks only at the first meaningful entry of the row's comma-separated preStep field. An
    /// empty entry gives true, a numeric entry gives true only when it is 0, and non-numeric
    /// entries are passed over. For example, "" or "0" gives true, "2,3" gives false, and "x" gives
    /// false.
    /// </summary>
    private bool IsPreStepEnd(ResGuideID ID)
    {
        ResGuide resG = GetGuide(ID);

        string[] preSteps = resG.preStep.Split(',');
        for (int i = 0; i < preSteps.Length; i++)
        {
            if (preSteps[i].Equals(""))
            {
                return true;
            }

            int preGuideStepID;
            if (int.TryParse(preSteps[i], out preGuideStepID))
            {
                return preGuideStepID == 0;
            }
        }

        return false;
    }

    /// <summary>
    /// Same result as GetLastStepOfModule: the highest step ID among the module's rows, or 0 when
    /// the module is absent.
    /// </summary>
    int GetMaxModuleStepID(int moduleID)
    {
        if (!m_tableDatas.ContainsKey(moduleID))
        {
            return 0;
        }

        List<ResGuide> steps = m_tableDatas[moduleID];
        int devGuide = 0;
        for (int i = 0; i < steps.Count; i++)
        {
            devGuide = devGuide > steps[i].ID.ID ? devGuide : steps[i].ID.ID;
        }

        return devGuide;
    }

    /// <summary>
    /// Linear search in the module's rows; returns null when the module or the step ID is absent.
    /// </summary>
    ResGuide GetGuide(ResGuideID ID)
    {
        if (!m_tableDatas.ContainsKey(ID.ModuleID))
        {
            return null;
        }

        List<ResGuide> steps = m_tableDatas[ID.ModuleID];
        for (int i = 0; i < steps.Count; i++)
        {
            if (steps[i].ID.ID == ID.ID)
            {
                return steps[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Scans the whole guide table for the row whose step column, not its ID, matches stepID within
    /// the module, and returns that row's ID or null.
    /// </summary>
    ResGuideID GetPreStepModule(int moduleID, int stepID)
    {
        ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();

        var dict = rs.GetTable<ResGuideList>();

        foreach (var pair in dict)
        {
            ResGuide data = pair.Value as ResGuide;
            if (data.step == stepID && data.ID.ModuleID == moduleID)
            {
                return data.ID;
            }
        }

        return null;
    }

    /// <summary>
    /// Builds one step module per numeric pre-step entry, in the field's order. Each one gets the
    /// execute ID of the module built before it, as SetModuleSteps does. Dictionary.Add needs the
    /// module to be absent; OnPullGuideDataSuc clears m_preSteps first and visits each module once.
    /// </summary>
    private void SetPreSteps(ResGuideID rgID)
    {
        ResGuide resG = GetGuide(rgID);

        string[] preSteps = resG.preStep.Split(',');

        List<NewPlayerGuideModule> preStepModules = new List<NewPlayerGuideModule>();
        for (int i = 0; i < preSteps.Length; i++)
        {
            if (int.TryParse(preSteps[i], out int preGuideStepID))
            {
                NewPlayerGuideModule npgm = new NewPlayerGuideModule();

                int preExecuteID = 0;
                if (preStepModules.Count > 0)
                {
                    preExecuteID = preStepModules[preStepModules.Count - 1].m_step.GetExecuteID();
                }

                npgm.Init(GetPreStepModule(rgID.ModuleID, preGuideStepID), preExecuteID);
                preStepModules.Add(npgm);
            }
        }

        m_preSteps.Add(rgID.ModuleID, preStepModules);
    }

    /// <summary>
    /// Rows with a negative step ID are left out. Modules 80 and 81 are also left out while the Pet
    /// function switch is off, so with the switch off they are never listed as unfinished.
    /// </summary>
    private void InitGuideTableData()
    {
        ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();

        var dict = rs.GetTable<ResGuideList>();

        foreach (var pair in dict)
        {
            ResGuide data = pair.Value as ResGuide;
            if (data.ID.ID >= 0)
            {
                if ((data.ID.ModuleID == 80 || data.ID.ModuleID == 81) &&
                    !FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Pet))
                {
                    continue;
                }

                List<ResGuide> steps = null;
                int moduleID = data.ID.ModuleID;
                if (!m_tableDatas.ContainsKey(moduleID))
                {
                    steps = new List<ResGuide>();
                    m_tableDatas.Add(moduleID, steps);
                }
                else
                {
                    steps = m_tableDatas[moduleID];
                }

                if (!steps.Contains(data))
                {
                    steps.Add(data);
                }
            }
        }
    }

    /// <summary>
    /// Guide lists must be rebuilt before trigger types, since the types are read from the first
    /// steps of those lists.
    /// </summary>
    private void SetCanBeTriggeredData()
    {
        SetCanBeTriggeredGuide();
        SetCanBeTriggeredType();
    }

    /// <summary>
    /// True when the row with this exact ID has a preStep field equal to "0". The module must
    /// already be a key of m_tableDatas.
    /// </summary>
    private bool CanStepFinishModule(ResGuideID rgi)
    {
        List<ResGuide> datas = m_tableDatas[rgi.ModuleID];

        if (NullUtil.IsNull(datas) || datas.Count <= 0)
        {
            return false;
        }

        foreach (var data in datas)
        {
            if (data.ID == rgi)
            {
                return data.preStep == "0";
            }
        }

        return false;
    }

    /// <summary>
    /// Appends, in table order, every row whose ID is greater than the last ID in the list when the
    /// call starts and that is not already in it. Each new step gets the previous list entry's
    /// execute ID. For example, a list ending at 3 with rows [1,2,3,4,5] gains 4 and 5; rows stored
    /// as [5,4] are both appended in that order.
    /// </summary>
    private void SetModuleSteps(ref List<NewPlayerGuideModule> modules, int moduleID)
    {
        if (!m_tableDatas.ContainsKey(moduleID))
        {
            return;
        }

        List<ResGuide> datas = m_tableDatas[moduleID];

        if (NullUtil.IsNull(datas) || datas.Count <= 0)
        {
            return;
        }

        int last = 0;
        if(modules.Count > 0)
        {
            last = modules[modules.Count - 1].ID.ID;
        }

        for (int i = 0; i < datas.Count; i++)
        {
            if (last < datas[i].ID.ID)
            {
                var m = HasGuideModuleInModules(ref modules, datas[i].ID.ModuleID, datas[i].ID.ID);
                if (m == null)
                {
                    m = new NewPlayerGuideModule();
                    int preExecuteID = 0;
                    if(modules.Count > 0)
                    {
                        preExecuteID = modules[modules.Count - 1].m_step.GetExecuteID();
                    }
                    m.Init(datas[i].ID, preExecuteID);
                    modules.Add(m);
                }
            }
        }
    }

    /// <summary>
    /// Linear lookup by module and step through NewPlayerGuideModule.Equals; returns null when no
    /// entry matches.
    /// </summary>
    private NewPlayerGuideModule HasGuideModuleInModules(ref List<NewPlayerGuideModule> modules, int moduleID, int ID)
    {
        for (int i = 0; i < modules.Count; i++)
        {
            if (modules[i].Equals(moduleID, ID))
            {
                return modules[i];
            }
        }

        return null;
    }

    /// <summary>
    /// 直接把模块塞进指引模块里
    /// </summary>
    private void ForceAddModule(int moduleID)
    {
        // Skipped while the module is running, or when the resumed or unfinished paths of
        // SetCanBeTriggeredGuide already build it. m_finishedGuides is not checked, so a finished
        // module is added again.
        if(m_curGuide != null)
        {
            if(m_curGuide.ID.ModuleID == moduleID)
            {
                return;
            }
        }
                               
        if (m_preSteps.ContainsKey(moduleID)
            || m_unFinishedGuides.Contains(moduleID))
        {
            return;
        }

        List<NewPlayerGuideModule> datas = null;
        if (m_guides.ContainsKey(moduleID))
        {
            datas = m_guides[moduleID];
        }
        else
        {
            datas = new List<NewPlayerGuideModule>();
            m_guides.Add(moduleID, datas);
        }

        SetModuleSteps(ref datas, moduleID);
    }

    /// <summary>
    /// Fills m_guides from four sources in this order: forced modules, resumed modules from
    /// m_preSteps, unfinished modules, and the running module if it was removed. It then reorders
    /// m_guides by the readID of each module's first step.
    /// </summary>
    private void SetCanBeTriggeredGuide()
    {
        if (!CheckHasWepon())
        {
            ForceAddModule(1);
        }

        if (CheckHasCardInLv4())
        {
            ForceAddModule(9);
        }

        if (CheckHasSecondWeaponInLv15())
        {
            ForceAddModule(42);
        }

        // For a resumed module the m_preSteps list itself becomes the m_guides entry. The steps
        // after the pre-steps are then appended to it, so both dictionaries share one list.
        foreach (var pair in m_preSteps)
        {
            var moduleSteps = pair.Value;
            if (moduleSteps.Count > 0)
            {
                int moduleID = moduleSteps[0].ID.ModuleID;

                if (m_guides.ContainsKey(moduleID))
                {
                    moduleSteps = m_guides[moduleID];
                }
                else
                {
                    m_guides.Add(moduleID, moduleSteps);
                }

                SetModuleSteps(ref moduleSteps, moduleID);
            }
        }

        for (int i = 0; i < m_unFinishedGuides.Count; i++)
        {
            List<NewPlayerGuideModule> datas = null;
            int moduleID = m_unFinishedGuides[i];
            if (m_guides.ContainsKey(moduleID))
            {
                datas = m_guides[moduleID];
            }
            else
            {
                datas = new List<NewPlayerGuideModule>();
                m_guides.Add(moduleID, datas);
            }

            SetModuleSteps(ref datas, moduleID);
        }

        // Keeps the running module listed even after SetFinishGuideData or Skip removed it, so
        // SetNextStep and the step getters can still find its list.
        if(m_curGuide != null)
        {
            if(!m_guides.ContainsKey(m_curGuide.ID.ModuleID))
            {
                List<NewPlayerGuideModule> datas = null;
                if (m_guides.ContainsKey(m_curGuide.ID.ModuleID))
                {
                    datas = m_guides[m_curGuide.ID.ModuleID];
                }
                else
                {
                    datas = new List<NewPlayerGuideModule>();
                    m_guides.Add(m_curGuide.ID.ModuleID, datas);
                }

                SetModuleSteps(ref datas, m_curGuide.ID.ModuleID);
            }
        }

        // Sorts ascending by the first step's readID. Clearing and re-adding in that order makes
        // later walks over m_guides see the lowest readID first under the standard Dictionary
        // implementation; TriggerImmediateNull starts the first eligible module in that order.
        List<KeyValuePair<int, List<NewPlayerGuideModule>>> guideList = new List<KeyValuePair<int, List<NewPlayerGuideModule>>>(m_guides);

        guideList.Sort(delegate (KeyValuePair<int, List<NewPlayerGuideModule>> s1, KeyValuePair<int, List<NewPlayerGuideModule>> s2)
        {
            NewPlayerGuideModule t1 = s1.Value[0] as NewPlayerGuideModule;
            NewPlayerGuideModule t2 = s2.Value[0] as NewPlayerGuideModule;
            return t1.m_data.readID - t2.m_data.readID;
        });

        m_guides.Clear();

        foreach (KeyValuePair<int, List<NewPlayerGuideModule>> pair in guideList)
        {
            m_guides.Add(pair.Key, pair.Value);
        }
    }

    /// <summary>
    /// With a running guide, collects its own types and those of the next step in its module. If it
    /// is the last step, the first steps of all listed modules are added instead. With no running
    /// guide, only the first step of every module counts. For example, at step index 1 of 3, steps
    /// 1 and 2 contribute.
    /// </summary>
    private void SetCanBeTriggeredType()
    {
        m_needTriggerType.Clear();

        if (!NullUtil.IsNull(m_curGuide))
        {
            m_curGuide.AddNeedTriggerType(ref m_needTriggerType);

            //当前模块引导未完成
            if (m_guides.ContainsKey(m_curGuide.ID.ModuleID))
            {
                List<NewPlayerGuideModule> steps = m_guides[m_curGuide.ID.ModuleID];

                if (m_curStepID + 1 < steps.Count)
                {
                    NewPlayerGuideModule npgm = steps[m_curStepID + 1];
                    npgm.AddNeedTriggerType(ref m_needTriggerType);
                }
                else
                {
                    foreach (var pair in m_guides)
                    {
                        var moduleSteps = pair.Value;
                        if (moduleSteps.Count > 0)
                        {
                            NewPlayerGuideModule npgm = moduleSteps[0];
                            npgm.AddNeedTriggerType(ref m_needTriggerType);
                        }
                    }
                }
            }
        }
        //当前无模块执行
        else
        {
            foreach(var pair in m_guides)
            {
                var steps = pair.Value;
                if(steps.Count > 0)
                {
                    NewPlayerGuideModule npgm = steps[0];
                    npgm.AddNeedTriggerType(ref m_needTriggerType);
                }
            }
        }
    }

    /// <summary>
    /// Adds a type to the set unless it is already present.
    /// </summary>
    private void AddNeedTriggerType(NewPlayerGuideConditionType type)
    {
        if (!m_needTriggerType.Contains(type))
        {
            m_needTriggerType.Add(type);
        }
    }

    private void OnPullGuideDataFailed()
    {
    }

    /// <summary>
    /// Appends "module,0," for each module to the current progress string and sends it. The reply
    /// is re-parsed as a non-pull, which rebuilds trigger data. The action runs only when the list
    /// is empty; otherwise that re-parse does the rebuild. For example, "3,0," with [7,9] gives
    /// "3,0,7,0,9,0,".
    /// </summary>
    private void PushGuideData(List<int> modules, Action action)
    {
        if (modules.Count <= 0)
        {
            if(action != null)
            {
                action();
            }
            return;
        }

        CommonStringBuilder.Append(m_syncData, true);

        for (int i = 0; i < modules.Count; i++)
        {
            CommonStringBuilder.Append(modules[i]);
            CommonStringBuilder.Append(',');
            CommonStringBuilder.Append(0);
            CommonStringBuilder.Append(',');
        }

        CSPackageBody body = new CSPackageBody();
        body.clientstoreSetReq = new CSClientStoreSetReq();
        body.clientstoreSetReq.type = (byte)(CSvrConfigSys.EnumClientStoreType.EST_NewGuid);
        body.clientstoreSetReq.value = CommonStringBuilder.GetString();

        // The reply builds a fake store response holding the sent value, so the local state is
        // reclassified exactly as a pull of that string would.
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CLIENT_STORE_SET,
            body,
            msg =>
            {
                SCPackage scMsg = new SCPackage();
                scMsg.body = new SCPackageBody();
                scMsg.body.clientstoreGetRsp = new SCClientStoreGetRsp();
                scMsg.body.clientstoreGetRsp.value = body.clientstoreSetReq.value;

                OnPullGuideDataSuc(scMsg, false);
            },
            OnPushGuideDataFailed,
            true,
            false,
            new CNetSendOption(-1, true, 8000),
            true);
    }

    //未完成的时候，存的是当前的ID
    //完成的时候，存的是0
    private void PushGuideData(ResGuideID ID, bool isFinishModule = false)
    {
        // A null ID or a step ID of 0 or less is not saved.
        if(NullUtil.IsNull(ID) || ID.ID <= 0)
        {
            return;
        }

        // Compares the step ID with the module's row count; for example, 5 rows and step 5 sets
        // the wait flag, which blocks triggers until the push answers.
        if(CheckIsLastStepInModule(ID))
        {
            m_isWaitSrv = true;
        }

        string[] moduleSteps = m_syncData.Split(',');

        bool hasModule = false;
        // Empty entries, such as the trailing one, are passed over. The first pair for this module
        // has its step rewritten: to 0 when finishing, or to the step ID otherwise.
        for (int i = 0; i < moduleSteps.Length; i += 2)
        {
            if (moduleSteps[i].Equals(""))
            {
                continue;
            }

            int data;
            if (!int.TryParse(moduleSteps[i], out data))
            {
                continue;
            }

            if (ID.ModuleID == data)
            {
                if(isFinishModule)
                {
                    moduleSteps[i + 1] = "0";
                }
                else
                {
                    moduleSteps[i + 1] = ID.ID.ToString();
                }

                hasModule = true;
                break;
            }
        }

        // For example, "3,0,7,4," with (7,5) becomes "3,0,7,5,", and with isFinishModule it
        // becomes "3,0,7,0,". Non-empty entries are written back with a comma after each.
        if (hasModule)
        {
            CommonStringBuilder.Clear();

            for (int i = 0; i < moduleSteps.Length; i++)
            {
                if (!moduleSteps[i].Equals(""))
                {
                    CommonStringBuilder.Append(moduleSteps[i]);
                    CommonStringBuilder.Append(',');
                }
            }
        }
        else
        {
            // A module not yet in the string is appended with 0 when this is its highest step, and
            // with the step ID otherwise; isFinishModule is not consulted in this branch.
            int devGuide = GetLastStepOfModule(ID.ModuleID);

            CommonStringBuilder.Append(m_syncData, true);
            CommonStringBuilder.Append(ID.ModuleID);
            CommonStringBuilder.Append(',');
            CommonStringBuilder.Append(devGuide == ID.ID ? 0 : ID.ID);
            CommonStringBuilder.Append(',');
        }

        string value = CommonStringBuilder.GetString();
        // The reply only adopts the new string and rebuilds trigger data; unlike the list
        // overload, it does not re-parse finished and unfinished modules.
        CSvrConfigSys.Instance.SetSvrData(
            CSvrConfigSys.EnumClientStoreType.EST_NewGuid,
            value,
            msg =>
            {
                OnPushGuideDataSuc(msg, ID, value);
            },
            false,
            (NetMsgSpecialFailCallBack)(msg =>
            {
                OnPushGuideDataFailed();
            }),
            true,
            false,
            new CNetSendOption(-1, true, 8000));
    }

    /// <summary>
    /// The new string is stored only on success, so a failed push leaves m_syncData at the old
    /// value for the next push.
    /// </summary>
    private void OnPushGuideDataSuc(SCPackage msg, ResGuideID guideID, string syncData)
    {
        m_syncData = syncData;
        SetCanBeTriggeredData();
        m_isWaitSrv = false;
    }

    /// <summary>
    /// Treats a step as the module's last when its ID reaches the row count, which matches only
    /// modules whose step IDs run from 1 to n. For example, IDs 1, 2 and 5 give a count of 3, so
    /// step 3 counts as last.
    /// </summary>
    private bool CheckIsLastStepInModule(ResGuideID moduleID)
    {
        List<ResGuide> steps = m_tableDatas[moduleID.ModuleID];
        return moduleID.ID >= steps.Count;
    }

    /// <summary>
    /// Lifts the trigger block; the string is not changed.
    /// </summary>
    private void OnPushGuideDataFailed()
    {
        m_isWaitSrv = false;
    }

	#region Past Trigger
    // step中condition必须是一个，否则会导致该事件被多个step引用，说通俗点就是，这个事件被触发时p1、p2和step条件中的值相同
    private void Trigger(NewPlayerGuideStepConditionData npgtd)
    {
        // Recreates the list if it is null before queuing.
        if (m_npgtds == null)
        {
            m_npgtds = new List<NewPlayerGuideTriggerData>();
        }

        AddTriggerData(ref npgtd);
    }

    /// <summary>
    /// Reuses the first free slot (m_frame -1) or appends one. The current frame is stamped, so
    /// SysUpdate replays the condition from the next frame on.
    /// </summary>
    private void AddTriggerData(ref NewPlayerGuideStepConditionData npgtd)
    {
        for (int i = 0; i < m_npgtds.Count; i++)
        {
            if (m_npgtds[i].m_frame == -1)
            {
                m_npgtds[i].m_npgtd = npgtd;
                m_npgtds[i].m_frame = Time.frameCount;
                return;
            }
        }

        m_npgtds.Add(new NewPlayerGuideTriggerData(Time.frameCount, npgtd));
    }

    /// <summary>
    /// Replays a delayed trigger. A Special condition releases its first string param on every
    /// attempt. Success frees the slot; failure moves m_frame up by one, which stays behind the
    /// frame count, so the trigger retries every frame. For example, a trigger stamped 100 that
    /// fails at frame 101 gets 101 and retries at 102. A refusal also leaves a copy in the hold
    /// list.
    /// </summary>
    private void TriggerDelay(ref NewPlayerGuideTriggerData npgtd)
    {
        if (npgtd.m_npgtd.m_type == NewPlayerGuideConditionType.Special)
        {
            AddSpecialParam(npgtd.m_npgtd.GetStringParam(0));
        }

        if (!npgtd.m_npgtd.m_end)
        {
            if (!TriggerImmediate(ref npgtd.m_npgtd))
            {
                npgtd.m_frame += 1;
            }
            else
            {
                npgtd.m_frame = -1;
            }
        }
        else
        {
            if (!TriggerImmediate(ref npgtd.m_npgtd))
            {
                npgtd.m_frame += 1;
            }
            else
            {
                npgtd.m_frame = -1;
            }
        }
    }

    /// <summary>
    /// Coroutine variant: waits for the end of the frame, makes one attempt, and makes one more at
    /// the next frame's end if that fails.
    /// </summary>
    private IEnumerator YieldTrigger(NewPlayerGuideStepConditionData npgtd)
    {
        yield return new WaitForEndOfFrame();

        if (npgtd.m_type == NewPlayerGuideConditionType.Special)
        {
            AddSpecialParam(npgtd.GetStringParam(0));
        }

        if (!TriggerImmediate(ref npgtd))
        {
            yield return new WaitForEndOfFrame();
            TriggerImmediate(ref npgtd);
        }
    }

    /// <summary>
    /// Public entry: wraps the values into a condition, which is handled no earlier than the next
    /// frame's SysUpdate.
    /// </summary>
    public void Trigger(NewPlayerGuideConditionType npgtt, params string[] values)
    {
        NewPlayerGuideStepConditionData npgtd = new NewPlayerGuideStepConditionData(npgtt, values);

        Trigger(npgtd);
    }

    public void Trigger(NewPlayerGuideConditionType npgtt, List<int> values)
    {
        NewPlayerGuideStepConditionData npgtd = new NewPlayerGuideStepConditionData(npgtt, values);

        Trigger(npgtd);
    }

    public void Trigger(NewPlayerGuideConditionType npgtt, Dictionary<int, List<float>> values)
    {
        NewPlayerGuideStepConditionData npgtd = new NewPlayerGuideStepConditionData(npgtt, values);

        Trigger(npgtd);
    }
    #endregion

    #region Trigger
    /// <summary>
    /// Ignores a condition already held, compared by Equals, so repeated refusals do not grow the
    /// list.
    /// </summary>
    private void AddHoldCondition(NewPlayerGuideStepConditionData npgtd)
    {
        for (int i = 0; i < m_holdNpgtds.Count; i++)
        {
            NewPlayerGuideStepConditionData n = m_holdNpgtds[i];
            if (n.Equals(npgtd))
            {
                return;
            }
        }

        m_holdNpgtds.Add(npgtd);
    }

    /// <summary>
    /// Refuses while locked, during a plot, while waiting on the server or a reward, during the
    /// message window animation, or during a sweep. In the main city it also refuses on a level-up
    /// flag or an open popup, unless a step is mid-run.
    /// </summary>
    private bool CanTriggerImmediate(NewPlayerGuideStepConditionData npgtd)
    {
        if (m_lock)
        {
            return false;
        }

        //引导中可以执行引导，理论上要暂停主角城的功能引导
        if (NullUtil.IsNull(m_curGuide)
            || !(m_curGuide.m_step.m_isExec && !m_curGuide.m_step.m_isEnd))
        {
            //这里要先放出，所以不能通过WindowValid来判断
            if (GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState)
            {
                //这里是要回到主角城，所以不能把主角城的窗口关了,也可以阻塞指引
                if (CAccMgr.Instance.m_playerLvUp || PopupWindowManager.getinstance().GetPopWindowNum() > 0)
                {
                    return false;
                }
            }
        }

        // The checks from here on apply whether or not a step is mid-run.
        if (CPlotSys.Instance.CheckIsPlayingPlot())
        {
            return false;
        }

        if (m_isWaitSrv || m_isWaitAddItem)
        {
            return false;
        }

        if (HandleMessageWindow.m_isPlayingAnimation)
        {
            return false;
        }

        if(CFuBenSys.Instance.CheckInSaoDang())
        {
            return false;
        }

        return true;
    }

    //false表示没有触发,或者触发失败,下一帧继续触发
    //true 继续后续的流程
    public bool TriggerImmediate(ref NewPlayerGuideStepConditionData npgtd)
    {
        // A null condition counts as handled, so callers drop it. A refused one is held and
        // reports false. Otherwise the handling depends on whether a guide is running, and trigger
        // data is rebuilt whenever the handler changed any step.
        bool needsetTriggerType = false;
        bool ret = true;

        if (NullUtil.IsNull(npgtd))
        {
            return true;
        }

        if(!CanTriggerImmediate(npgtd))
        {
            AddHoldCondition(npgtd);
            return false;
        }

        if(NullUtil.IsNull(m_curGuide))
        {
            TriggerImmediateNull(ref npgtd, ref needsetTriggerType, ref ret);
        }
        else
        {
            TriggerImmediate(ref npgtd, ref needsetTriggerType, ref ret);
        }

        if (needsetTriggerType)
        {
            SetCanBeTriggeredData();
        }

        return ret;
    }

    /// <summary>
    /// Sole writer of m_curStepID besides SetNextStep's pre-increment and Reset.
    /// </summary>
    private void SetCurStepID(int stepID)
    {
        m_curStepID = stepID;
    }

    private int GetCurStepID()
    {
        return m_curStepID;
    }

    /// <summary>
    /// Requests the step's reward with module, step ID and execute ID. The wait flag blocks
    /// triggers until either the reply or the failure callback clears it.
    /// </summary>
    void AddItem(NewPlayerGuideStep step)
    {
        m_isWaitAddItem = true;

        CSPackageBody request = new CSPackageBody();
        request.guideRewardReq = new CSGuideRewardReq();
        request.guideRewardReq.id = step.GetGuideID().ID;
        request.guideRewardReq.module = step.GetGuideID().ModuleID;
        request.guideRewardReq.step = step.GetExecuteID();
        CNetSys.Instance.SendNetMsg((CS_CMD)410001, request,
            (msg) =>
            {
                m_isWaitAddItem = false;
            },
            () =>
            {
                m_isWaitAddItem = false;
            },
            false,
            false,
            null,
            false);
    }

    /// <summary>
    /// With no guide running, tries the first step of each module in m_guides order. Modules past
    /// their level range or already finished are collected and finished after the loop, because
    /// SetFinishGuideData removes entries from m_guides and must not run during enumeration. At
    /// most one module starts per condition.
    /// </summary>
    private void TriggerImmediateNull(ref NewPlayerGuideStepConditionData npgtd, ref bool needSetTriggerType, ref bool ret)
    {
        List<int> modulesToReset = new List<int>();

        var it = m_guides.GetEnumerator();
        while (it.MoveNext())
        {
            List<NewPlayerGuideModule> guideSteps = it.Current.Value;

            //指引第一步必然是第0个
            if (guideSteps.Count > 0)
            {
                NewPlayerGuideModule npgm = guideSteps[0];
                if(npgm == m_curGuide)
                {
                    continue;
                }

                //执行第一步前提条件合法，进入正在执行的等级,params也合法
                int checkRet = (int)npgm.IsEligible();
                //等级超限 最后一步不用执行
                if (((int)NewPlayerGuideCheckResult.LevelExceedError & checkRet) != 0
                    || ((int)NewPlayerGuideCheckResult.ModuleFinished & checkRet) != 0)
                {
                    // Only modules still listed as unfinished are reset; resumed modules past
                    // their range stay in m_guides.
                    if (!modulesToReset.Contains(npgm.ID.ModuleID)
                        && m_unFinishedGuides.Contains(npgm.ID.ModuleID))
                    {
                        modulesToReset.Add(npgm.ID.ModuleID);
                    }
                }
                else if(((int)NewPlayerGuideCheckResult.PreGuideNotFinish & checkRet) != 0)
                {
                    // A module whose prerequisite guide is unfinished is passed over, and the next
                    // module is tried.
                    continue;
                }
                else
                {
                    NewPlayerGuideStep firstStep = npgm.GetCurStep();

                    // Both the step's begin condition against the incoming condition and
                    // CanExecute must give 0 before the step runs.
                    int stepCheckRet = (int)firstStep.IsExecuteEligible(ref npgtd);
                    if (stepCheckRet == 0)
                    {
                        //执行链接成功
                        stepCheckRet = (int)firstStep.CanExecute(ref npgtd);
                        if (stepCheckRet == 0)
                        {
                            // m_lock is up during Execute, so conditions raised inside it are
                            // held; m_curGuide is set only afterwards.
                            m_lock = true;
                            firstStep.Execute();
                            m_lock = false;

                            // A started step disarms the skip timer and clears the tap counter.
                            m_canUpdateTimeForSkip = false;
                            m_updateTimeForSkipInterval = 0;
                            m_inputCount = 0;

                            m_curGuide = npgm;

                            if (firstStep.IsNeedAddItem())
                            {
                                AddItem(firstStep);
                            }

                            EventSys.Instance.AddEventNow(EEventType.NewGuideTaskBegin, m_curGuide, null);

                            // Saves module and step ID so a relog resumes inside this module.
                            PushGuideData(m_curGuide.ID);

                            // The first step of a module is always index 0 of its list.
                            SetCurStepID(0);
                            needSetTriggerType = true;

                            // Sets the module-specific flags for modules 53, 54 and 48.
                            OnExecute();

                            //执行防止一个指引里面一瞬间把三个步骤都消化了
                            if (NullUtil.IsNull(m_curGuide))
                            {
                                break;
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {
                            // With no guide running, FinishCurStep and FinishCurGuide return at
                            // once, so types 2 and 3 only hide the guide UI. A result of 0 stops
                            // the search and waits on this module; any other result moves on to
                            // the next module.
                            int cantSkipType = CantExecuteStep(stepCheckRet, npgm, firstStep);

                            needSetTriggerType = true;

                            //执行跳过步骤
                            if (cantSkipType == 0)
                            {
                                break;
                            }
                            else
                            {
                                continue;
                            }
                        }
                    }
                }
            }
        }

        for (int i = 0; i < modulesToReset.Count; i++)
        {
            int moduleID = modulesToReset[i];

            SetFinishGuideData(moduleID);
            FinishGuide(moduleID);
        }
        // Always true, so the condition is consumed even when no module started.
        ret = true;
    }

    /// <summary>
    /// Maps a CanExecute failure to a handling type. Level, client and prerequisite failures use
    /// the module's configured cantExecute value, checked in that order. A scene failure alone
    /// forces type 2 (skip the step) when neither param nor step-request flags are set. For
    /// example, SceneError alone skips the step, while SceneError with CheckParamError returns -1.
    /// </summary>
    private int CantExecuteStep(int result, NewPlayerGuideModule module, NewPlayerGuideStep step)
    {
        int ret = -1;

        int cantSkipType = module.m_data.cantExecute;

        if ((result & (int)NewPlayerGuideCheckResult.LevelExceedError) != 0)
        {
            ret = CantExecuteStep(cantSkipType, module, result);
        }
        else if ((result & (int)NewPlayerGuideCheckResult.ClientError) != 0)
        {
            ret = CantExecuteStep(cantSkipType, module, result);
        }
        else if ((result & (int)NewPlayerGuideCheckResult.PreRequestNotEnought) != 0)
        {
            ret = CantExecuteStep(cantSkipType, module, result);
        }
        else if ((result & (int)NewPlayerGuideCheckResult.CheckParamError) == 0 &&
                 (result & (int)NewPlayerGuideCheckResult.StepRequestNotEnough) == 0 &&
                 (result & (int)NewPlayerGuideCheckResult.SceneError) != 0)
        {
            ret = CantExecuteStep(2, module, result);
        }

        return ret;
    }

    /// <returns>from top to botton 
    /// 0 一直等到条件满足
    /// 1 跳过这一步
    /// 2 跳过这个模块
    /// -1 等待用户执行
    /// </returns>
    private int CantExecuteStep(int type, NewPlayerGuideModule module, int result)
    {
        // Hides the guide UI for every type, including unknown ones that return -1. Type 1 gives 0
        // (wait). Type 2 force-finishes the current step and gives 1. Type 3 force-finishes the
        // whole module and gives 2.
        int ret = -1;

        HideGuideUI();

        if (type == 1)
        {
            ret = 0;
        }
        else if (type == 2)
        {
            if (!NullUtil.IsNull(m_curGuide))
            {
                // The fail event carries the check flags as enum text for the listener.
                EventSys.Instance.AddEventNow(EEventType.NewGuideTaskFail, m_curGuide.ID, "skip step " + ((NewPlayerGuideCheckResult)(int)result).ToString());
            }
            FinishCurStep(true);
            ret = 1;
        }
        else if (type == 3)
        {
            if (!NullUtil.IsNull(m_curGuide) && module != null)
            {
                EventSys.Instance.AddEventNow(EEventType.NewGuideTaskFail, module.ID, "skip module" + ((NewPlayerGuideCheckResult)(int)result).ToString());
            }

            FinishCurGuide(true);
            ret = 2;
        }

        return ret;
    }

    /// <summary>
    /// Closes only the guide window; the step state is not changed.
    /// </summary>
    public void HideGuideUI()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guide_ui_window, RessType.RT_GuideWindow, false);
    }

    /// <summary>
    /// Handles a condition while a guide runs. An unstarted step needs its begin condition and the
    /// module's eligibility before CanExecute. A module past its level range or already finished is
    /// force-finished. A started but unended step tries CanEnd and then advances. A condition that
    /// matches neither begin nor end is dropped with ret left true.
    /// </summary>
    private void TriggerImmediate(ref NewPlayerGuideStepConditionData npgtd, ref bool needSetTriggerType, ref bool ret)
    {
        NewPlayerGuideStep cur = m_curGuide.GetCurStep();

        // Without a current step, nothing changes and the condition is consumed.
        if (NullUtil.IsNull(cur))
        {
            return;
        }

        if (!cur.m_isExec)
        {
            int stepCheckRet = (int)cur.IsExecuteEligible(ref npgtd);

            //不合法 有可能继续 有可能重置
            //有可能是重复的条件触发，可以忽略
            if (stepCheckRet == 0)
            {
                // Module eligibility is checked only after the step's own begin condition matched;
                // flags other than level and finished leave the step waiting.
                int guideCheckRet = (int)m_curGuide.IsEligible();

                //合法
                if (guideCheckRet == 0)
                {
                    //满足执行条件且未执行
                    if (!cur.m_isExec)
                    {
                        stepCheckRet = (int)cur.CanExecute(ref npgtd);
                        if (stepCheckRet == 0)
                        {
                            m_lock = true;
                            cur.Execute();
                            m_lock = false;
                            m_canUpdateTimeForSkip = false;
                            m_updateTimeForSkipInterval = 0;
                            m_inputCount = 0;

                            if (cur.IsNeedAddItem())
                            {
                                AddItem(cur);
                            }

                            // Saves the step as progress after it starts.
                            PushGuideData(m_curGuide.ID);
                            needSetTriggerType = true;
                        }
                        else
                        {
                            // The handling result is not used here; later conditions decide what
                            // happens next.
                            CantExecuteStep(stepCheckRet, m_curGuide, cur);

                            needSetTriggerType = true;
                        }
                    }
                }
                else
                {
                    //等级超限或者模块已经执行，从前往后，放弃整个模块执行
                    if ((guideCheckRet & (int)NewPlayerGuideCheckResult.LevelExceedError) != 0
                        || (guideCheckRet & (int)NewPlayerGuideCheckResult.ModuleFinished) != 0)
                    {
                        EventSys.Instance.AddEventNow(EEventType.NewGuideTaskFail, m_curGuide.ID, "skip module" + ((NewPlayerGuideCheckResult)(int)guideCheckRet).ToString());
                        FinishCurGuide(true);
                        needSetTriggerType = true;
                    }
                }
            }
        }
        else
        {
            if (!cur.m_isEnd)
            {
                // CanEnd returns 0 when the incoming condition satisfies the step's end condition.
                int stepCheckRet = cur.CanEnd(ref npgtd);
                if (stepCheckRet == 0)
                {
                    m_lock = true;
                    cur.End();
                    m_lock = false;

                    // Copies the circle flag of the step's first end condition onto the incoming
                    // condition, so each step needs at least one end condition. A set flag lets
                    // the same condition be offered once more after the step ends.
                    npgtd.m_circle = cur.m_end[0].m_circle;

                    // Arms the skip timer only when the next step exists and the state allows
                    // timing. If the next step does not start within m_cancelGuideTime, UpdateTime
                    // force-finishes the module.
                    if (CheckCanUpdateTimeForSkip()
                        && CheckCurGuideHasNextStep())
                    {
                        m_canUpdateTimeForSkip = true;
                    }

                    EventSys.Instance.AddEventNow(EEventType.NewGuideTaskComplete, m_curGuide, null);

                    needSetTriggerType = true;

                    // Advances after the complete event; cur still refers to the ended step below.
                    SetNextStep();
                }
            }

            if (cur.m_isEnd)
            {
                // A circular condition reports false once, so SysUpdate or TriggerDelay offers it
                // again on a later frame, where it can begin the next step. m_circleCount stops a
                // second repeat.
                if (npgtd.m_circle && npgtd.m_circleCount == 0)
                {
                    npgtd.m_circleCount += 1;

                    ret = false;
                }

                needSetTriggerType = true;
            }
        }
    }

    /// <summary>
    /// True when the running module's list has an entry after m_curStepID.
    /// </summary>
    private bool CheckCurGuideHasNextStep()
    {
        if (!m_guides.ContainsKey(m_curGuide.ID.ModuleID))
        {
            return false;
        }

        var steps = m_guides[m_curGuide.ID.ModuleID];

        if (m_curStepID + 1 < steps.Count)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// With a next step and no skip request, that step becomes m_curGuide and waits for its begin
    /// condition. Otherwise the module is saved as finished and cleared locally. skipModel true
    /// always finishes the module.
    /// </summary>
    private void SetNextStep(bool skipModel = false)
    {
        if(m_guides == null 
            || m_curGuide == null 
            || !m_guides.ContainsKey(m_curGuide.ID.ModuleID))
        {
            return;
        }

        List<NewPlayerGuideModule> steps = m_guides[m_curGuide.ID.ModuleID];

        //下一步有指引指引，移动到下一步
        if (m_curStepID + 1 < steps.Count && !skipModel)
        {
            m_curGuide = steps[++m_curStepID];

            EventSys.Instance.AddEventNow(EEventType.NewGuideTaskBegin, m_curGuide, null);
            EventSys.Instance.AddEventNow(EEventType.NewPlayerSysBeginModule, m_curGuide.ID.ModuleID, null);
        }
        else
        {
            PushGuideData(m_curGuide.ID, true);

            SetFinishGuideData();
        }
    }

    /// <summary>
    /// A gID of 0, or the running module's ID, finishes the running module and clears m_curGuide;
    /// any other ID leaves the running guide in place. With gID 0 and no guide, module 0 is
    /// recorded. The finish event is queued, not sent at once.
    /// </summary>
    private void SetFinishGuideData(int gID = 0)
    {
        int guideID;
        int curID = 0;
        if (m_curGuide != null)
        {
            curID = m_curGuide.ID.ModuleID;
        }

        if(gID == 0 || gID == curID)
        {
            guideID = curID;
            m_curGuide = null;
        }
        else
        {
            guideID = gID;
        }

        AddFinishedGuide(guideID);
        RemoveUnFinishedGuide(guideID);
        m_guides.Remove(guideID);

        if(m_preSteps.ContainsKey(guideID))
        {
            m_preSteps.Remove(guideID);
        }

        EventSys.Instance.AddEvent(EEventType.NewPlayerSysFinishModule, guideID);
    }

    /// <summary>
    /// Fire-and-forget wrapper; a refused condition is still held and retried by SysUpdate.
    /// </summary>
    public void TriggerImmediate(NewPlayerGuideConditionType npgtt, params string[] values)
    {
        NewPlayerGuideStepConditionData npgtd = new NewPlayerGuideStepConditionData(npgtt, values);

        TriggerImmediate(ref npgtd);
    }

    /// <summary>
    /// With Constants.IsSmallTw set, reports false for every type.
    /// </summary>
    public bool IsNeedTrigger(NewPlayerGuideConditionType npgct)
    {
        if (Constants.IsSmallTw)
        {
            return false;
        }

        return m_needTriggerType.Contains(npgct);
    }

    /// <summary>
    /// Same IsSmallTw gate; special types are kept only through NeedTriggerSp and
    /// RemoveNeedTriggerSp, not by the rebuild.
    /// </summary>
    public bool IsNeedTriggerSp(NewPlayerGuideConditionSpType npgcst)
    {
        if (Constants.IsSmallTw)
        {
            return false;
        }

        return m_needTriggerSpType.Contains(npgcst);
    }

    /// <summary>
    /// Adds a special type to the list unless it is already present.
    /// </summary>
    public void NeedTriggerSp(NewPlayerGuideConditionSpType npgcst)
    {
        if (!m_needTriggerSpType.Contains(npgcst))
        {
            m_needTriggerSpType.Add(npgcst);
        }
    }

    public void RemoveNeedTriggerSp(NewPlayerGuideConditionSpType npgcst)
    {
        if (m_needTriggerSpType.Contains(npgcst))
        {
            m_needTriggerSpType.Remove(npgcst);
        }
    }

    /// <summary>
    /// Ends only the current step object. It does not advance, save progress or clear m_curGuide.
    /// </summary>
    public void ForceEndCurStep()
    {
        if(NullUtil.IsNull(m_curGuide))
        {
            return;
        }

        var step = m_curGuide.GetCurStep();

        step.ForceEnd();
    }

    /// <summary>
    /// Special params are released by Special-type conditions in TriggerDelay and YieldTrigger.
    /// </summary>
    public bool CheckSpecialParam(string param)
    {
        return m_specialParams.Contains(param);
    }

    public void AddSpecialParam(string param)
    {
        if(!m_specialParams.Contains(param))
        {
            m_specialParams.Add(param);
        }
    }

    public void RemoveSpecialParam(string param)
    {
        m_specialParams.Remove(param);
    }

    /// <summary>
    /// With no running guide, every building can be clicked; otherwise the running step decides.
    /// </summary>
    public bool CheckCanClickMainCityBuilding(string btn)
    {
        if (NullUtil.IsNull(m_curGuide))
        {
            return true;
        }

        return m_curGuide.CheckCanClickMainCityBuilding(btn);
    }

    /// <summary>
    /// Same rule for dragging the main city: free without a guide, otherwise decided by the step.
    /// </summary>
    public bool CheckCanDragMainCity()
    {
        if (NullUtil.IsNull(m_curGuide))
        {
            return true;
        }

        return m_curGuide.CheckCanDragMainCity();
    }

    /// <summary>
    /// Recreates the list if it is null; repeated names are stored once.
    /// </summary>
    public void ClickedSkillBtn(string btn)
    {
        if (NullUtil.IsNull(m_clickedSkillBtns))
        {
            m_clickedSkillBtns = new List<string>();
        }

        if(!m_clickedSkillBtns.Contains(btn))
        {
            m_clickedSkillBtns.Add(btn);
        }
    }

    public bool IsClickedSkillBtn(string btn)
    {
        return m_clickedSkillBtns.Contains(btn);
    }

    /// <summary>
    /// Chapter progress is blocked only while module 59 or 48 is running.
    /// </summary>
    public bool CanGoToNextChapter()
    {
        if(m_curGuide != null)
        {
            if(m_curGuide.ID.ModuleID == 59 || m_curGuide.ID.ModuleID == 48)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Looks up the list filled by InitSpecialExecuteID.
    /// </summary>
    public bool IsExecuteIDSpecial(int executeID)
    {
        return m_specialExecuteID.Contains(executeID);
    }

    /// <summary>
    /// The three list helpers keep the finished and unfinished lists free of duplicates.
    /// </summary>
    void AddFinishedGuide(int moduleID)
    {
        if (!m_finishedGuides.Contains(moduleID))
        {
            m_finishedGuides.Add(moduleID);
        }
    }

    void RemoveUnFinishedGuide(int moduleID)
    {
        if (m_unFinishedGuides.Contains(moduleID))
        {
            m_unFinishedGuides.Remove(moduleID);
        }
    }

    void AddUnFinishedGuide(int moduleID)
    {
        if (!m_unFinishedGuides.Contains(moduleID))
        {
            m_unFinishedGuides.Add(moduleID);
        }
    }
    #endregion

    /// <summary>
    /// Returns the transform a special step should point at, taken from whichever window is open
    /// for that execute ID group. In the card-info groups, type 1 selects an equip slot and type 2
    /// a child equip slot at indexes 0 to 3. Returns null when the window is not open, the type is
    /// neither 1 nor 2, or the ID has no branch.
    /// </summary>
    public UnityEngine.Transform GetSpecialBtn(int executeID, int type = 1)
    {
        if (executeID == 23113
         || executeID == 23212)
        {
            HandleCardInfoWindow win = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.cardInfo_ui_window) as HandleCardInfoWindow;
            if (NullUtil.IsNull(win))
            {
                return null;
            }
            Transform t = null;

            if (type == 1)
            {
                t = win.GetEquipTransByIndex(0);
            }
            //type == 2
            else if (type == 2)
            {
                t = win.GetChildEquipTransByIndex(0);
            }

            return t;
        }
        else if (executeID == 24103
                    || executeID == 24202)
        {
            HandleCardInfoWindow win = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.cardInfo_ui_window) as HandleCardInfoWindow;
            if (NullUtil.IsNull(win))
            {
                return null;
            }
            Transform t = null;

            if (type == 1)
            {
                t = win.GetEquipTransByIndex(1);
            }
            //type == 2
            else if (type == 2)
            {
                t = win.GetChildEquipTransByIndex(1);
            }

            return t;
        }
        else if (executeID == 25102
           || executeID == 25201
           || executeID == 30202
           || executeID == 30103)
        {
            HandleCardInfoWindow win = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.cardInfo_ui_window) as HandleCardInfoWindow;
            if (NullUtil.IsNull(win))
            {
                return null;
            }
            Transform t = null;

            if(type == 1)
            {
                t = win.GetEquipTransByIndex(2);
            }
            //type == 2
            else if(type == 2)
            {
                t = win.GetChildEquipTransByIndex(2);
            }

            return t;
        }
        else if (executeID == 87201
           || executeID == 87102)
        {
            HandleCardInfoWindow win = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.cardInfo_ui_window) as HandleCardInfoWindow;
            if (NullUtil.IsNull(win))
            {
                return null;
            }
            Transform t = null;

            if (type == 1)
            {
                t = win.GetEquipTransByIndex(3);
            }
            //type == 2
            else if (type == 2)
            {
                t = win.GetChildEquipTransByIndex(3);
            }

            return t;
        }
        else if (executeID == 25108
                    || executeID == 25207)
        {
            EquipDescribWindow win = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.EquipDescrib_ui_window) as EquipDescribWindow;
            if (NullUtil.IsNull(win))
            {
                return null;
            }

            Transform t = win.GetCanFightTrans();

            return t;
        }
        else if (executeID == 24206
                   || executeID == 24107)
        {
            EquipDescribWindow win = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.EquipDescrib_ui_window) as EquipDescribWindow;
            if (NullUtil.IsNull(win))
            {
                return null;
            }

            Transform t = win.GetCanFightTrans();

            return t;
        }
        else if (executeID == 49110
            || executeID == 49209)
        {
            HandleCardWindow win = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.CardSys_ui_window) as HandleCardWindow;
            if (NullUtil.IsNull(win))
            {
                return null;
            }

            Transform t = win.GetFirstCanCallBtn();

            return t;
        }
        else if (executeID == 37109
           || executeID == 37208)
        {
            // This pair always yields null.
            return null;
        }
        else if (executeID == 42211
            || executeID == 42112
            || executeID == 43207
            || executeID == 43108)
        {
            HandleCardSelectWindow win = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.cardSelect_ui_window) as HandleCardSelectWindow;
            if (NullUtil.IsNull(win))
            {
                return null;
            }

            Transform t = win.GetCardTransByIndex(0);

            return t;
        }
        else if (executeID == 41214
            || executeID == 41117)
        {
            EquipDescribWindow win = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.EquipDescrib_ui_window) as EquipDescribWindow;
            if (NullUtil.IsNull(win))
            {
                return null;
            }

            Transform t = win.GetCanFightTrans(1010502);

            return t;
        }
        else if (executeID == 21208)
        {
           QiangHuaNewUIWindow win = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.qianghua_new_ui_window) as QiangHuaNewUIWindow;
            if (NullUtil.IsNull(win))
            {
                return null;
            }

            Transform t = win.GetGuideBtn();

            return t;
        }
        else if(executeID == 108403)
        {
            // The pet window is a Lua window: its Lua side supplies a child name, which is looked
            // up under that window's root.
            string name = WindowBaseLua.GetValueFrom<string>("pet_ui_window", "GetFirstItemName");

            if(!string.IsNullOrEmpty(name))
            {
                WindowRoot wnd = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.luaWindow, "pet_ui_window");

                if (!NullUtil.IsNull(wnd))
                {
                    return TortaDorUITools.GetTrans(wnd.transform, name);
                }
            }
        }
        

        return null;
    }

    private void HandleLevelEnd(bool state = false, bool isStrop = false)
    {

    }

    public void HandleAutoCombat()
    {

    }

    private void DebugLog(NewPlayerGuideStepConditionData npgtd, int mark = 0)
    {

    }

    /// <summary>
    /// Collects the running module if its level check reports LevelExceedError, ending or
    /// force-ending its step. It also collects every unfinished module whose highest-ID row has a
    /// non-zero maxLevel below the player level; a maxLevel of 0 means no cap. For example,
    /// maxLevel 10 at level 12 is collected.
    /// </summary>
    private void CheckGuideByLevel(Action action)
    {
        ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();

        List<int> modules = new List<int>();

        if (!NullUtil.IsNull(m_curGuide))
        {
            ResGuide resG = rs.GetEntry<ResGuideList>(m_curGuide.ID) as ResGuide;

            if (m_curGuide.CheckGuideLevel(resG.minLevel, resG.maxLevel)
                == NewPlayerGuideCheckResult.LevelExceedError)
            {
                modules.Add(m_curGuide.ID.ModuleID);

                // An executing step is ended normally; an unstarted one is force-ended.
                if (m_curGuide.m_step.m_isExec)
                {
                    m_curGuide.End();
                }
                else
                {
                    m_curGuide.ForceEnd();
                }

                // m_curGuide is cleared directly, so m_curStepID keeps its old index until the
                // next module starts.
                m_curGuide = null;
            }
        }

        for (int i = 0; i < m_unFinishedGuides.Count; i++)
        {
            int moduleID = m_unFinishedGuides[i];
            int step = GetLastStepOfModule(moduleID);

            ResGuideID id = new ResGuideID();
            id.ID = step;
            id.ModuleID = moduleID;

            // The cap comes from the row with the module's highest step ID.
            ResGuide resG = rs.GetEntry<ResGuideList>(id) as ResGuide;

            if (resG.maxLevel != 0)
            {
                if (resG.maxLevel < CAccMgr.Instance.Level)
                {
                    modules.Add(id.ModuleID);
                }
            }
        }

        // The push goes out before the modules are marked finished locally; the marking and fail
        // events happen at once, and the push reply rebuilds trigger data later.
        PushGuideData(modules, action);
        for (int i = 0; i < modules.Count; i++)
        {
            SetFinishGuideData(modules[i]);

            EventSys.Instance.AddEventNow(EEventType.NewGuideTaskFail, new ResGuideID(modules[i], 0), "skip module by player level");
        }
    }

    /// <summary>
    /// Returns None without a running guide; otherwise casts the module ID to the enum.
    /// </summary>
    public NewPlayerGuideModuleType GetCurModule()
    {
        if(NullUtil.IsNull(m_curGuide))
        {
            return NewPlayerGuideModuleType.None;
        }

        return (NewPlayerGuideModuleType)m_curGuide.ID.ModuleID;
    }

    /// <summary>
    /// Number of taps during one running step that triggers the skip prompt.
    /// </summary>
    private const int inputCount = 10;
    /// <summary>
    /// Counts taps while a step is mid-run, except in modules 1, 9 and 42 or step 1204. On the
    /// tenth tap the counter resets. Outside release builds it also shows a prompt whose OK skips
    /// the rest of the module without a second confirmation.
    /// </summary>
    private void UpdateInput()
    {
        if(m_curGuide == null)
        {
            return;
        }

        if(GetCurModule() == NewPlayerGuideModuleType.Module1
            || GetCurModule() == NewPlayerGuideModuleType.Module9
            || GetCurModule() == NewPlayerGuideModuleType.Module42)
        {
            return;
        }

        NewPlayerGuideStep step = m_curGuide.GetCurStep();

        if (step == null)
        {
            return;
        }

        if(step.GetStepID() == 1204)
        {
            return;
        }

        if (!(step.m_isExec && !step.m_isEnd))
        {
            return;
        }

        m_inputCount += HasInputCount() ? 1 : 0;

        if (m_inputCount >= inputCount)
        {
            m_inputCount = 0;

            if(!Constants.RELEASE)
            {
                HandleErrorWindow.m_contentStr = TextData.GetText(1158);
                HandleErrorWindow.m_okCallBack = (o1, o2) => 
                {
                    OnGuideUIShowTimeEnd(false);
                };
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
            }
        }
    }

    void HandleCancelGuideByInput(object param1 = null, object param2 = null)
    {
        FinishCurGuide(true);
    }

    /// <summary>
    /// One release of mouse button 0 that was not also pressed this frame, or the first touch
    /// ending, counts as one tap.
    /// </summary>
    private bool HasInputCount()
    {
        //不管是PC端还是手机，松开点击都算一次操作
        bool hasInput = !Input.GetMouseButtonDown(0) && Input.GetMouseButtonUp(0);
        hasInput = hasInput || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended);

        return hasInput;
    }

    /// <summary>
    /// Exempts modules 1, 9 and 42. The skip action ends the current step, raises GuideUISkip and
    /// finishes the whole module through SetNextStep(true). popWindow asks for confirmation first;
    /// otherwise the skip happens at once.
    /// </summary>
    void OnGuideUIShowTimeEnd(bool popWindow)
    {
        if(m_curGuide == null)
        {
            return;
        }

        if (GetCurModule() == NewPlayerGuideModuleType.Module1
            || GetCurModule() == NewPlayerGuideModuleType.Module9
            || GetCurModule() == NewPlayerGuideModuleType.Module42)
        {
            return;
        }

        NewPlayerGuideStep curStep = m_curGuide.GetCurStep();

        if (curStep == null)
        {
            return;
        }

        System.Action okCallBack = () =>
        {
            curStep.End();
            EventSys.Instance.AddEventNow(EEventType.GuideUISkip, curStep.GetGuideID().ModuleID,
                curStep.GetGuideID().ID);

            SetNextStep(true);
        };

        if (popWindow)
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(EnumText.ET_SkipGuideConfirm);
            HandleErrorWindow.m_okCallBack = (p1, p2) =>
            {
                okCallBack();
            };
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
        }
        else
        {
            okCallBack();
        }
    }

    /// <summary>
    /// The weapon strengthen window must not refresh while module 56 or 6 runs.
    /// </summary>
    public bool CanWeaponStrongWindowRefresh()
    {
        if(m_curGuide == null)
        {
            return true;
        }

        if(GetCurModule() == NewPlayerGuideModuleType.Module56 || GetCurModule() == NewPlayerGuideModuleType.Module6)
        {
            return false;
        }

        return true;
    }
    //切后台后，计时器从头计时，不重新执行ontimeend，而计时器还在++，也就导致指引的计时器下一帧立马触发，自动跳过指引
    //计时器放到indepupdate里面，没用
    //使用canUpdateFlag, 当有带等待时间的指引接收到指引信息后，置为true，当back后中止计时
    //当back后，会导致事件没有来得及清除，所以检查条件，只能得到不稳定集合
    //用逐渐检查解决
    private void UpdateTime()
    {
        // Armed only after a step ends and another follows; a started step disarms it. The timer
        // stops for good in GameState or during a self nav move in JuXianZhuangState. It pauses
        // without reset during network retries. For example, with a 30-second timeout, 30 seconds
        // of frames without the next step starting force-finish the module.
        if (!m_canUpdateTimeForSkip)
        {
            return;
        }

        if (!CheckCanUpdateTimeForSkip())
        {
            m_canUpdateTimeForSkip = false;

            return;
        }

        if (CNetSys.Instance.IsRetry())
        {
            return;
        }

        m_updateTimeForSkipInterval += Time.deltaTime;

        if (m_updateTimeForSkipInterval >= m_cancelGuideTime)
        {
            FinishCurGuide(true);

            m_canUpdateTimeForSkip = false;
            m_updateTimeForSkipInterval = 0;
        }
    }

    /// <summary>
    /// Timing is off in GameState, and in JuXianZhuangState while the player is moving by self
    /// navigation.
    /// </summary>
    private bool CheckCanUpdateTimeForSkip()
    {
        EGameStateType curState = GameRoot.Instance.GetCurStateType();

        if(curState == EGameStateType.GameState)
        {
            return false;
        }

        if(curState == EGameStateType.JuXianZhuangState)
        {
            if(SceneManager.Instance.IsSelfNavMove())
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// Called only when a module's first step starts. Modules 53 and 54 require a PVP win, and
    /// module 48 marks friend guidance.
    /// </summary>
    private void OnExecute()
    {
        if (m_curGuide == null)
        {
            return;
        }

        if (GetCurModule() == NewPlayerGuideModuleType.Module53
            || GetCurModule() == NewPlayerGuideModuleType.Module54)
        {
            PVPSys.m_needWin = true;
            return;
        }

        if(GetCurModule() == NewPlayerGuideModuleType.Module48)
        {
            FriendSys.instance.m_isGuideFriend = true;
        }
    }

    /// <summary>
    /// Returns false only while module 2 runs.
    /// </summary>
    public bool CanSetAttackFalse()
    {
        if (m_curGuide == null)
        {
            return true;
        }

        if (GetCurModule() == NewPlayerGuideModuleType.Module2)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// First int param of the previous step's execute data, or -1 when there is no guide or this is
    /// the first step.
    /// </summary>
    public int GetPrevStepGuiderType()
    {
        if(m_guides == null 
            || m_curGuide == null)
        {
            return -1;
        }

        // The running module must still be a key of m_guides here.
        List<NewPlayerGuideModule> steps = m_guides[m_curGuide.ID.ModuleID];

        if (m_curStepID - 1 >= 0)
        {
            NewPlayerGuideModule prevGuide = steps[m_curStepID - 1];

            if(prevGuide.m_step == null)
            {
                return -1;
            }

            int ret = prevGuide.m_step.m_execute.GetIntParam(0);

            return ret;
        }

        return -1;
    }

    /// <summary>
    /// Assumes a running guide whose module is still in m_guides; there is no null or range check.
    /// </summary>
    public int GetCurStepGuiderType()
    {
        int ret = m_guides[m_curGuide.ID.ModuleID][m_curStepID].m_step.m_execute.GetIntParam(0);

        return ret;
    }

    /// <summary>
    /// First int param of the next step's execute data, or -1 when there is no next step or its
    /// data is missing.
    /// </summary>
    public int GetNextStepGuiderType()
    {
        if(m_curGuide == null
            || m_guides == null)
        {
            return -1;
        }

        List<NewPlayerGuideModule> steps = null;

        if(m_guides.TryGetValue(m_curGuide.ID.ModuleID, out steps))
        {
            if (m_curStepID + 1 < steps.Count)
            {
                NewPlayerGuideModule nextGuide = steps[m_curStepID + 1];
                if (nextGuide != null && nextGuide.m_step != null
                    && nextGuide.m_step.m_execute != null)
                {
                    return nextGuide.m_step.m_execute.GetIntParam(0);
                }
            }
        }

        return -1;
    }

    /// <summary>
    /// param1 holds the entered state. Loading is ignored; in any other state, a current step whose
    /// scene check fails ends the module.
    /// </summary>
    void OnChangeState(EEventType eventId, System.Object param1, System.Object param2)
    {
        if(m_curGuide == null)
        {
            return;
        }

        EGameStateType type = (EGameStateType)(param1);
        if(type == EGameStateType.LoadingState)
        {
            return;
        }

        if(m_curGuide.m_step.CheckScene() == NewPlayerGuideCheckResult.SceneError)
        {
            FinishCurGuide(true);
        }
    }

    /// <summary>
    /// Returns a fixed value while module 42 runs, and -1 otherwise.
    /// </summary>
    public int NeedSortEquipBag()
    {
        if (m_curGuide == null)
        {
            return -1;
        }

        if (m_curGuide.ID.ModuleID == 42)
        {
            return 829010;
        }

        return -1;
    }

    /// <summary>
    /// Writes "1" to the first-charge tip store and sets the local flag only when the write
    /// succeeds.
    /// </summary>
    public void SetFirstChargeGuide()
    {
        CSvrConfigSys.Instance.SetSvrData(
            CSvrConfigSys.EnumClientStoreType.EST_FirstChargeTips,
            "1",
            msg =>
            {
                m_isOpenFirstCharge = true;
            },
            false,
            null,
            true);
    }

    /// <summary>
    /// Reads the first-charge tip store. Only "1" sets the flag, and a failure clears it.
    /// NewPlayerGuideGet is raised in both cases so listeners always get an answer.
    /// </summary>
    public void GetFirstChargeGuide()
    {
        CSvrConfigSys.Instance.GetSvrData(
                CSvrConfigSys.EnumClientStoreType.EST_FirstChargeTips,
                msg =>
                {
                    if(msg.body.clientstoreGetRsp.value.Equals("1"))
                    {
                        m_isOpenFirstCharge = true;
                    }
                    else
                    {
                        m_isOpenFirstCharge = false;
                    }

                    EventSys.Instance.AddEventNow(EEventType.NewPlayerGuideGet, m_isOpenFirstCharge);
                },
                false,
                msg =>
                {
                    m_isOpenFirstCharge = false;
                    EventSys.Instance.AddEventNow(EEventType.NewPlayerGuideGet, m_isOpenFirstCharge);
                });
    }

    /// <summary>
    /// True once the current step has executed, whether or not it has ended.
    /// </summary>
    public bool IsExecutingGuide()
    {
        return !NullUtil.IsNull(m_curGuide)
            && !NullUtil.IsNull(m_curGuide.m_step)
            && m_curGuide.m_step.m_isExec;
    }

    /// <summary>
    /// Defers the check to the end of the frame through a coroutine.
    /// </summary>
    public void CheckLevelSpecialBagCanOpen()
    {
        StartCoroutine(DelayCheckLevelSpecialBag());
    }

    private IEnumerator DelayCheckLevelSpecialBag()
    {
        yield return new WaitForEndOfFrame();

        // The level gift window opens only up to level 40, with no step executing, no message
        // animation, and the player in the main city.
        if (CAccMgr.Instance.Level <= 40
            && !Instance.IsExecutingGuide()
            && !HandleMessageWindow.m_isPlayingAnimation
            && GameRoot.Instance.GetCurStateType() == EGameStateType.MainCityState)
        {
            LuaSystemRoot lsr = GameRoot.Instance.GetLuaSystem("ActivityData");

            if (lsr)
            {
                lsr.CallLuaFunc("ShowLevelSpecialGiftWnd");
            }
        }
    }
}
