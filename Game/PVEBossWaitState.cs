/*
 * Drives the boss-wait stage. OnEnter registers a PVEBossWaitPlayCutScene handler, makes a fresh
 * DataPool and derives m_step from the data manager's guard count. An arrival from BossNormal
 * shows the KillGuardType top message and queues the first-batch cut-scene: preload monsters,
 * guard effect, boss kneel position and effect, then the kneel. Any other arrival applies the
 * guard effect, kneel effect and kneel events at once. The first batch's preload step sets m_step
 * to 1, which lets the event handler run the second-batch timeline once and then move m_step to 2.
 */
using UnityEngine;
public class PVEBossWaitState : PVEBaseGameState
{
    public DataPool m_data = new DataPool();

    public override void OnEnter(PVEGameStateType leaveType = PVEGameStateType.None)
    {
        base.OnEnter(leaveType);
        // The handler reads m_data only when the event fires, so it sees the DataPool created on
        // the next line and any later step changes.
        InitEventHandler();
        m_data = new DataPool();

        SetAnimalStep();
        if (leaveType == PVEGameStateType.BossNormal)
        {
            PlayAnimal();
        }
        else
        {
            // Without the BossNormal arrival the timeline is skipped, and its end result (guard
            // effect, kneel effect, kneel position and kneel) is applied immediately.
            HandleCutSceneSkip1CreateFX();
            CreateKneelZoneFx();
            EventSys.Instance.AddEvent(EEventType.PVEBossSetKneelPos, null);
            EventSys.Instance.AddEvent(EEventType.PVEBossKneel, null);
        }
    }

    public override void OnLeave()
    {
        base.OnLeave();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
    }

    public override PVEGameStateType GetStateType()
    {
        return PVEGameStateType.BossWait;
    }

    void InitEventHandler()
    {
        EventSys.Instance.AddHander(EEventType.PVEBossWaitPlayCutScene, (eventId, p1, p2) =>
        {
            CPVESys.Instance.PVEDebug("创建第二批", m_data.m_step);
            // Only step 1 starts the second batch. Setting 2 right after makes a repeated event do
            // nothing, and steps 0 and 2 ignore the event.
            if (m_data.m_step == 1)
            {
                HandleCutSceneSkip2();
                m_data.m_step = 2;
            }

        });
    }
    /// <summary>
    /// step转换
    /// </summary>
    void SetAnimalStep()
    {
        // Example: m_createGuardNum 0 or 1 gives step 0, 2 or 3 gives step 1, and 4 or more gives
        // step 2.
        if (CPVESys.Instance.m_dataManager.m_createGuardNum < 2)
        {
            m_data.m_step = 0;
        }
        else if (CPVESys.Instance.m_dataManager.m_createGuardNum < 4)
        {
            m_data.m_step = 1;
        }
        else
        {
            m_data.m_step = 2;
        }
    }
    /// <summary>
    /// 播放动画
    /// </summary>
    void PlayAnimal()
    {
        PlayUI();
        // Only step 0 is requested here. Step 1 would run the second-batch timeline, and any other
        // value does nothing.
        PlayCutScene(0);
    }
    /// <summary>
    /// 播放UI
    /// </summary>
    void PlayUI()
    {
        EventSys.Instance.AddEvent(EEventType.UI_Msg_UpdatePVETopMsg, CPVESys.Instance.GetFightUITopMsg(PVEDataManager.TopMsgType.KillGuardType));
    }
    /// <summary>
    /// 播放cutscene剧情
    /// </summary>
    /// <param name="step"></param>
    void PlayCutScene(int step)
    {
        switch (step)
        {
            case 0:
                HandleCutSceneSkip1();
                break;
            case 1:
                HandleCutSceneSkip2();
                break;
        }

    }

    void HandleCutSceneSkip1()
    {
        //BoardOpen
        m_data.m_delayTime = 1;
        // All four delays count from the same start time and add up to 1, 3, 4 and 5. When m_skip
        // is set, every step is queued at 0.
        CCutSceneTimer.instance.AddCutSceneTimerData(new CutSceneTimeDate(HandleCutSceneSkip1StoneDown, GameRoot.m_gameTime, m_data.m_skip ? 0 :m_data.m_delayTime));
        
        //StoneDown
        m_data.m_delayTime += 2;
        CCutSceneTimer.instance.AddCutSceneTimerData(new CutSceneTimeDate(HandleCutSceneSkip1CreateFX, GameRoot.m_gameTime, m_data.m_skip ? 0 : m_data.m_delayTime));
        //CreateGuard
        m_data.m_delayTime ++;
        CCutSceneTimer.instance.AddCutSceneTimerData(new CutSceneTimeDate(HandleCutSceneSkip1SetBoss, GameRoot.m_gameTime, m_data.m_skip ? 0 : m_data.m_delayTime));

        m_data.m_delayTime ++;
        CCutSceneTimer.instance.AddCutSceneTimerData(new CutSceneTimeDate(HandleCutSceneSkip1BossKneel, GameRoot.m_gameTime, m_data.m_skip ? 0 : m_data.m_delayTime));
    }

    void HandleCutSceneSkip1StoneDown()
    {
        EventSys.Instance.AddEvent(EEventType.PVECreatePreLoadMonster, null);
        // Step 1 marks the first batch as created, so a later PVEBossWaitPlayCutScene event can
        // start the second batch.
        m_data.m_step = 1;
        ///eventsys创建第二批
    }

    void HandleCutSceneSkip1CreateFX()
    {
        // This step is shared by the first-batch timeline, the second-batch timeline and the
        // direct setup in OnEnter.
        EventSys.Instance.AddEvent(EEventType.PVEAddGuardFX, true, PVEDataManager.GuardLineFXName);
    }

    void HandleCutSceneSkip1SetBoss()
    {
        ///怪物死亡
        EventSys.Instance.AddEvent(EEventType.PVEGuardDie, null);
        EventSys.Instance.AddEvent(EEventType.PVEBossSetKneelPos, null);
        EventSys.Instance.AddEvent(EEventType.PVEAddBossFX, true, PVEDataManager.BossTransferFXName);
        CreateKneelZoneFx();
    }

    void HandleCutSceneSkip1BossTransferOver()
    {
        EventSys.Instance.AddEvent(EEventType.PVEAddBossFX, false, PVEDataManager.BossTransferFXName);
    }

    void HandleCutSceneSkip1BossKneel()
    {
        EventSys.Instance.AddEvent(EEventType.PVEBossKneel, null);
    }

    void CreateKneelZoneFx()
    {
        ///boss跪下原地播放分割动画
        GameObject fx = GameObject.Find(PVEDataManager.BossKneelFXName);
        // An existing scene object with the effect's name is reused. Otherwise the asset is
        // instantiated and renamed to that name, so later GameObject.Find calls, here and in the
        // boss-end state, can locate it.
        if(fx == null)
        {
            fx = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, PVEDataManager.BossKneelFXName, RessStorgeType.RST_Never);
            if (fx == null)
            {
                // If the asset cannot be loaded, the kneel effect is simply not shown.
                return;
            }
            fx.name = PVEDataManager.BossKneelFXName;
            fx.SetActive(true);
            TortaDorTools.SetActive(fx, true);
        }
        else
        {
            TortaDorTools.SetActive(fx, true);    
        }
    }
    void HandleCutSceneSkip2()
    {
        //2 maonvzuo xiala
        m_data.m_delayTime = 0.2f;
        // Second-batch timeline: the preload is queued at 0.2 and the guard effect at 1.2. Both
        // are queued at 0 when m_skip is set.
        CCutSceneTimer.instance.AddCutSceneTimerData(new CutSceneTimeDate(HandleCutSceneSkip2CreateSecBatch, GameRoot.m_gameTime, m_data.m_skip ? 0 : m_data.m_delayTime));
        //guard qi
        m_data.m_delayTime ++;
        CCutSceneTimer.instance.AddCutSceneTimerData(new CutSceneTimeDate(HandleCutSceneSkip1CreateFX, GameRoot.m_gameTime, m_data.m_skip ? 0 : m_data.m_delayTime));
    }

    void HandleCutSceneSkip2CreateSecBatch()
    {
        EventSys.Instance.AddEvent(EEventType.PVECreatePreLoadMonster, null);
    }

    /// <summary>
    /// Per-entry cut-scene state, replaced on each OnEnter. m_skip collapses every queued delay to
    /// 0, and m_step gates the second batch.
    /// </summary>
    public class DataPool
    {
        public bool m_skip = false;
        public float m_delayTime = 0;
        
        //step 0 完全没创建 1 被创建1批数据 2完全创建
        public int m_step = 0;
    }
}
