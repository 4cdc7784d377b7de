/*
 * A level gate holds its batch, pass and level. It switches its BoxCollider between trigger, which
 * lets things through, and solid, and it shows the fence effects. Start subscribes to peerless,
 * friend help, NPC, portal and scene-trigger events, and caches the game state. Start must run
 * before Update, which reads m_state. Update also drives wave progression: when few monsters
 * remain, it advances to the next batch. Once every batch of the pass is clear, it moves to the
 * next pass and requests a door search. A passed door plays its closing animation once and may
 * tell the camera to move.
 */
using UnityEngine;

public class CDoor : TortaDorMonoBehaviour 
{
    private float posX;
    private DoorCollider colliderCheckBox;
    private bool m_peerlessTime = false;    //是否在出现巅峰乱舞时间内，如果在此时间内，自动寻找的传送门需要临时无效, 悬赏任务也不会自动下一个
    /// <summary>
    /// Each field defaults to 1. pass is compared against the current pass in m_state.
    /// </summary>
    public class DoorData
    {
        public int batch = 1;
        public int pass = 1;
        public int level = 1;
    }
    public DoorData m_data = new DoorData();

    BoxCollider m_box = null;
    GameState m_gamestate = null;
    CBaseGameType.state m_state = null;
    /// <summary>
    /// SetIsPassed and Start write this together with m_bIsPassed. HandlePortalTrigger sets only
    /// m_bIsPassed, which is the flag Update and GetIsPassed read.
    /// </summary>
    private EvalueBool IsPassed = new EvalueBool();
    private bool m_bIsPassed = false;
    private Quaternion m_rotation = new Quaternion();
    /// <summary>
    /// Cleared after updateDoorAnimation runs OnDoorLeave, so the fence closes only once.
    /// </summary>
    private bool m_needUpdate = true;
    public bool GetIsPassed()
    {
        return m_bIsPassed;
    }
    public void SetIsPassed(bool isPassed)
    {
        IsPassed.m_value = isPassed;
        m_bIsPassed = isPassed;
    }

    EventSys m_es;
    //护送任务第一个箱子不能进出
    public bool m_isFristDoor = false;
    public bool m_isNPCPass = false;

    /// <summary>
    /// Set when NPCMoveIsReady arrives with true for a door whose pass is not beyond the current
    /// one. Only convoy doors read it.
    /// </summary>
    private bool m_isKillAllMonsterLastBatch = false;

    public bool m_isHaveStropTrigger = false;               //当前门存在钥匙收集机关
    public bool m_isHaveShanZaiDoorInNextPass = false;      //当前门存在的关卡中存在闪烁门

    public bool m_isHideDoor; //强制隐藏 刷完怪开门

    public bool m_isHasPortal = false;                      //门位置会生成传送门

    void Start() 
    {
        m_eventSystem =  GameRoot.GetGameSystem<EventSys>();
        // Peerless and friend-help events share one flag. While it is set, the pass and batch
        // advance in Update is skipped.
        m_eventSystem.AddHander(EEventType.UI_Msg_PeerlessBegin, (EEventType eventId, object p1, object p2) =>
        {
            m_peerlessTime = true;
        });
        m_eventSystem.AddHander(EEventType.UI_Msg_PeerlessEnd, (EEventType eventId, object p1, object p2) =>
        {
            m_peerlessTime = false;
        });
        m_eventSystem.AddHander(EEventType.FriendHelpFightBegin, (EEventType eventId, object p1, object p2) =>
        {
            m_peerlessTime = true;
        });
        m_eventSystem.AddHander(EEventType.FriendHelpFightEnd, (EEventType eventId, object p1, object p2) =>
        {
            m_peerlessTime = false;
        });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.NPCMoveIsReady, (EEventType eventId, object p1, object p2) =>
        {
            if (m_data.pass <= m_state.pass && (bool)p1)
            {
                m_isKillAllMonsterLastBatch = true;
            }
        });

        // Closes this door only when it belongs to the pass before the current one and its next
        // pass has a ShanZai door.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.ShanZaiDoorShowEffect, (EEventType eventId, object p1, object p2) =>
        {
            if (m_data.pass == m_state.pass - 1 && m_isHaveShanZaiDoorInNextPass)
            {
                OnDoorLeave();
            }
        });

        IsPassed.m_value = false;
        m_bIsPassed = IsPassed.m_value;

        m_box = transform.GetComponent<BoxCollider>();
        m_gamestate = GameRoot.Instance.GetState(EGameStateType.GameState) as GameState;
        m_state = m_gamestate.getCurrentState();
        m_es = GameRoot.GetGameSystem<EventSys>();
        m_es.AddHander(EEventType.PortalTrigger, (EEventType eventId, object p1, object p2) =>
        {
            HandlePortalTrigger((int)p1);
        });

        // Both fences start hidden when a type 8 scene trigger exists for this door's pass.
        if (SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger(8, m_data.pass))
        {
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform,"Fx_Fence_close"),false);
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform,"Fx_Fence_open"),false);
        }

        // HandleEnableDoor affects only the door whose pass matches. HandleHideDoor affects doors
        // of that pass and later ones, and sets both fences active to the given flag.
        EventSys.Instance.AddHander(EEventType.SceneTriggerEnableDoor, (EEventType eventId, object p1,object p2) =>
        {
            HandleEnableDoor((int)p1,(bool)p2);
        });

        EventSys.Instance.AddHander(EEventType.SceneTriggerHideDoor, (EEventType eventId, object p1, object p2) =>
        {
            HandleHideDoor((bool)p1, (int)p2);
        });
    }

    void HandleEnableDoor(int pass,bool enable)
    {
        if(m_data.pass == pass)
        {
            m_box.isTrigger = enable;
        }
    }

    void HandleHideDoor(bool isHide,int pass)
    {
        if (m_data.pass >= pass)
        {
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, "Fx_Fence_close"), isHide);
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform, "Fx_Fence_open"), isHide);
        }

    }

    void HandlePortalTrigger(int pass)
    {
        // A portal triggered in pass p marks the door of pass p+1 as passed. For example, pass 2
        // marks the door of pass 3.
        if(pass+1 == m_data.pass)
        {
            m_bIsPassed = true;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        
    }

    void OnTriggerExit(Collider other)
    {
        
    }

    /// <summary>
    /// Makes the collider solid and shows the closed fence with its particles restarted. It then
    /// hides the open fence and notifies the camera.
    /// </summary>
    public void OnDoorLeave()
    {
        transform.GetComponent<BoxCollider>().isTrigger = false;
        Transform everything = null;
        everything = transform.Find("Fx_Fence_close");
        everything.gameObject.SetActive(true);
        ParticleSystem[] particitoAll = everything.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < particitoAll.Length; i++)
        {
            // Simulate with time 0 and restart true resets each particle system and its children
            // before Play.
            particitoAll[i].Simulate(0.0f, true, true);
            particitoAll[i].Play();
        }
        
        everything = transform.Find("Fx_Fence_open");
        everything.gameObject.SetActive(false);
        NotifyFollowCamera();
    }

    /// <summary>
    /// The camera is told to move only when this door matches the player's target door in both pass
    /// and batch.
    /// </summary>
    private void NotifyFollowCamera()
    {
        var targetDoorFlag = false;
        var targetDoorGameObject = AutoAttackSys.instance.GetPlayerCtrl().m_doorGB;
        if (targetDoorGameObject != null)
        {
            var doorInfo = targetDoorGameObject.GetComponent<CDoor>();
            if (doorInfo != null && doorInfo.m_data.pass == m_data.pass && doorInfo.m_data.batch == m_data.batch)
            {
                targetDoorFlag = true;
            }
        }
        //只有目标门才会改变镜头位置
        if (targetDoorFlag == true)
        {
            //第一关通知镜头移动到地图最末端
            if (m_data.pass == 1)
            {
                m_eventSystem.AddEventNow(EEventType.DragCamera, 0, 1f);
            }
            else
            {
                //只有开始一关的第一个门才需要移动镜头位置
                if (m_data.level != 1)
                {
                    m_eventSystem.AddEventNow(EEventType.DragCamera, 0, 1f);
                }
                else
                {
                    m_eventSystem.AddEventNow(EEventType.DragCamera, 0, 0f);
                }
            }
        }
    }

    /// <summary>
    /// 更新关卡传送门的动画效果
    /// </summary>
    void updateDoorAnimation()
    {
        Transform everything = null;
        // Waits until the open fence's guangxian particles stop playing, then closes the fence
        // once.
        everything = transform.Find("Fx_Fence_open").Find("guangxian");
        ParticleSystem part = (ParticleSystem)everything.GetComponent("ParticleSystem");
        if (part.isPlaying == true)
            return;
        if (!m_needUpdate) return;
        OnDoorLeave();

        m_needUpdate = false;
    }
    void Update() 
    {
        // The door does nothing in Blood or Defend games, or after the level is complete.
        if(GameState.GetGameType() == GameType.TYPE_Blood || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete || GameState.GetGameType() == GameType.TYPE_Defend)
        { 
            return;
        }
      
        if(m_box == null)
        {
            return;
        }
        // Doors with a key trigger, a ShanZai door or a portal hide both fences once. If
        // m_isHideDoor is already true, this step is skipped.
        if(m_isHaveStropTrigger || m_isHaveShanZaiDoorInNextPass ||m_isHasPortal)
        {
            if(!m_isHideDoor)
            {
                m_isHideDoor = true;
                TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform,"Fx_Fence_close"),false);
                TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform,"Fx_Fence_open"),false);
            }
        }

        //门激活特效
        if (m_bIsPassed && !m_isHaveStropTrigger && !m_isHaveShanZaiDoorInNextPass)
        {
            updateDoorAnimation();
        }

      

        // The first convoy door stays a trigger while either m_bIsPassed or m_isNPCPass is false.
        // It becomes solid only when both are set.
        if (m_isFristDoor && GameState.GetGameType() == GameType.TYPE_Convoy)
        {
            if (m_bIsPassed == false || m_isNPCPass == false)
            {
                m_box.isTrigger = true;
                return;
            }
            m_box.isTrigger = false;
        }
        else if (GameState.GetGameType() == GameType.TYPE_Convoy)
        {
            if (m_data.pass <= m_state.pass)
            {
                if (m_bIsPassed == false || m_isNPCPass == false)
                {
                    if (m_isKillAllMonsterLastBatch)
                    {
                        m_box.isTrigger = true;
                        return;
                    }
                }
            }
            m_box.isTrigger = false;
        }
        else
        {
            // Because && binds before || and this branch is never Convoy, the check reduces to
            // !m_bIsPassed. A door of an earlier pass stays a trigger until it is passed.
            if (m_data.pass < m_state.pass)
            {
                if (m_bIsPassed == false || m_isNPCPass == false && GameState.GetGameType() == GameType.TYPE_Convoy)
                {
                    m_box.isTrigger = true;
                    return;
                }
            }

            m_box.isTrigger = false;
        }

        // These game types stop before the guide and progression logic. Snatch and YunBiao stop
        // just after the guide step.
        if (GameState.GetGameType() == GameType.TYPE_ActivityGold || GameState.GetGameType() == GameType.TYPE_ActivityExp || GameState.GetGameType() == GameType.TYPE_Convoy)
        {
            return;
        }

        // The KillMonster guide fires with "3" when the current pass and batch have no regular
        // monsters and no hidden monsters left.
        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.KillMonster) &&
            !GameTargetManager.CreateInstance().Find(PointType.PT_Monster, m_state.pass, m_state.batch).GetEnumerator().MoveNext() &&
            !GameTargetManager.CreateInstance().Find(PointType.PT_HideMonster, m_state.pass, m_state.batch).GetEnumerator().MoveNext())
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.KillMonster, 3.ToString());
        }


        if (GameState.GetGameType() == GameType.TYPE_Snatch || GameState.GetGameType() == GameType.TYPE_YunBiao)
            return;

        // Progression starts at three or fewer regular monsters. While bosses live, it waits until
        // every remaining monster is a boss. For example, 2 left with 1 boss waits, while 1 left
        // with 1 boss proceeds. A type 2 trigger checked with pass 0 blocks it.
        if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) <= 3 )
        {
            if (m_peerlessTime == true || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
            {
                return;
            }

            if (GameTargetManager.CreateInstance().GetBoss().Count > 0)
            {
                if (GameTargetManager.CreateInstance().getMonsterRemainNum(PointType.PT_Monster) > GameTargetManager.CreateInstance().GetBoss().Count)
                {
                    return;
                }
                
            }
            if (SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger(2,0))//关卡触发组不需要检测
            {
                return;
            }

           
            int maxPass = GameTargetManager.CreateInstance().GetMaxPass();
            int maxBatch = GameTargetManager.CreateInstance().GetMaxBatch(m_state.pass);
            // When batches remain, the game moves to the next batch of the same pass. For example,
            // batch 2 of 3 becomes 3.
            if (m_state.batch < maxBatch)
            {
                m_gamestate.setCurrentState(m_state.batch + 1, m_state.pass);
                m_gamestate.m_currentGame.initByBatchPass(m_state.batch, m_state.pass);

                System.Collections.Generic.List<Creature> bosslist = GameTargetManager.CreateInstance().GetBoss();
                if (bosslist.Count != 0)
                {
                    CQTESys.Instance.SetQTEState(false);
                }
                else
                {
                    CQTESys.Instance.SetQTEState(true);
                }

            }
            else if (m_state.pass < maxPass)
            {
                bool allDead = true;
                bool allBoss = false;

                //刷怪点全清
                bool bNeedClear = GameTargetManager.CreateInstance().CheckNeedClearBroken(true);

                for (int i = 1; i <= maxBatch; i++)
                {
                    allDead = allDead && (GameTargetManager.CreateInstance().Find(PointType.PT_Monster, m_state.pass, i).GetEnumerator().MoveNext() == false)
                                                    && !bNeedClear;     //波次怪物 没杀光  || 刷怪点怪物没杀光
                }

                // The starting pass is 1 if pass 1 has monsters and 2 otherwise. On that pass, a
                // living boss still counts as clear, and the game is flagged as having a boss in
                // its first pass.
                int firstPassStartNum = 1;//为了可配置第一关不同的开始位置，从2改为1
                if (GameTargetManager.CreateInstance().getMonsterNum(PointType.PT_Monster, 1) > 0)
                {
                    firstPassStartNum = 1;
                }
                else
                {
                    firstPassStartNum = 2;
                }

                //第一关 或 第二关 在第一波时boss一起生成  

                if (m_state.pass == firstPassStartNum)//有的地图会在第一关有boss，同时需要继续下一关
                {
                    //boss未杀死，进门
                    if (GameTargetManager.CreateInstance().GetBoss().Count > 0)
                    {
                         allBoss = true;
                         CBaseGameType.m_isHaveBossInFirstPass = true;      //判定第一关是否有boss
                    }
                }
                

                if (allDead || allBoss)
                {
                    // When the pass has a type 2 scene trigger, ClearAllBatchMonster is posted
                    // only once and the pass does not advance.
                    if (SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger(2, m_state.pass))
                    {
                        if (!m_isFirstClearAllMsg)
                        {
                            EventSys.Instance.AddEventNow(EEventType.ClearAllBatchMonster, m_state.pass, null);
                            m_isFirstClearAllMsg = true;
                        }
                        return;
                    }


                    // Otherwise the guard is reset and the clear event and QTE state are sent. The
                    // game then moves to batch 1 of the next pass, asks for a door search and
                    // opens the key trigger if one is configured. The new pass is initialized
                    // unless the game is Defend.
                    m_isFirstClearAllMsg = false;

                    m_eventSystem.AddEventNow(EEventType.ClearAllBatchMonster, m_state.pass, null);

                    if (GameTargetManager.CreateInstance().GetBoss().Count > 0)
                    {
                        CQTESys.Instance.SetQTEState(false);
                    }
                    else
                    {
                        CQTESys.Instance.SetQTEState(true);
                    }

                    if (m_state.pass + 1 > maxPass)
                    {
                        return;
                    }


                    m_gamestate.setCurrentState(1, m_state.pass + 1);
                    m_es.AddEvent(EEventType.AutoAttackSearchDoor, true);

                    if (m_gamestate.m_currentGame.m_gameTool.CheckStropTriggerByPassAndBatch(m_state.pass, m_state.batch))
                    {
                        m_es.AddEvent(EEventType.OpenStropTrigger, true);
                    }

                    if (GameState.GetGameType() != GameType.TYPE_Defend)
                    {
                        m_gamestate.m_currentGame.initByBatchPass(1, m_state.pass);
                    }
                }

            }

        }

    }
    /// <summary>
    /// One-shot guard used by the type 2 scene-trigger branch above.
    /// </summary>
    public bool m_isFirstClearAllMsg = false;       //第一次触发清理怪物消息
}
