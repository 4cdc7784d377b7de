/*
 * Reacts once when the NPC walks into a door trigger: it marks the door passed, advances the
 * monster wave, refreshes player HP and, at the last batch of a pass, resets the level state and
 * shows boss UI. createMonster decides whether the game state moves to the next batch or to the
 * next pass. It skips that while monsters remain, while the level is complete or while
 * m_peerlessTime is set. m_peerlessTime is shared between the event handlers registered in Start
 * and createMonster.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class NPCPassDoorColider : TortaDorMonoBehaviour
{
    /// <summary>
    /// Public flag set true on the first accepted NPC entry and never reset in this class.
    /// </summary>
    public bool isEnter = false;

    /// <summary>
    /// Counts accepted entries; any value above 0 makes OnTriggerEnter return at once.
    /// </summary>
    private int enterTime = 0;

    /// <summary>
    /// 巅峰时刻 怪物不创建
    /// </summary>
    private bool m_peerlessTime = false;

    void Start()
    {
        // m_eventSystem is assigned here but declared elsewhere. OnTriggerEnter also uses it, so Start must
        // run before any trigger.
        m_eventSystem = GameRoot.GetGameSystem<EventSys>();

        // The four handlers only flip m_peerlessTime, and createMonster reads it to skip spawning.
        m_eventSystem.AddHander(EEventType.UI_Msg_PeerlessBegin, delegate(EEventType eventId, object p1, object p2)
            {
                m_peerlessTime = true;
            }
        );

        m_eventSystem.AddHander(EEventType.UI_Msg_PeerlessEnd, delegate(EEventType eventId, object p1, object p2)
            {
                m_peerlessTime = false;
            }
        );

        //巅峰对决 助战期间 暂时设置为巅峰对决时刻  不创建怪物 怪物属性是写死的 吃了buff之类显示会有问题 而且没必要创建怪物 已经有了
        m_eventSystem.AddHander(EEventType.FriendHelpFightBegin, delegate(EEventType eventId, object p1, object p2)
            {
                m_peerlessTime = true;
            }
        );
        m_eventSystem.AddHander(EEventType.FriendHelpFightEnd, delegate(EEventType eventId, object p1, object p2)
            {
                m_peerlessTime = false;
            }
        );
    }

    private void OnTriggerEnter(Collider other)
    {
        // Only the NPC's Collider or CharacterController gets past this check; any other collider
        // is ignored.
        if (other != GameTargetManager.CreateInstance().GetNPC().GetComponent<Collider>()
            && other != GameTargetManager.CreateInstance().GetNPC().GetComponent<CharacterController>())
        {
            return;
        }

        if (enterTime > 0)
        {
            return;
        }

        // The door is marked passed before any spawning or events, so any later check of IsPassed
        // on this door returns early.
        CNPCPassDoor doorData = transform.GetComponent<CNPCPassDoor>();
        if (doorData.IsPassed.m_value)
        {
            return;
        }
        else
        {
            doorData.SetIsPassed(true);
        }

        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.NPCMoveIsReady, false);
        createMonster();

        enterTime++;
        isEnter = true;

        //更新玩家血量
        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_UpdatePlayerHP, false);


        // Runs only when this door is the last batch of its pass, e.g. batch 3 of a pass whose max
        // batch is 3.
        if (doorData.m_data.batch == GameTargetManager.CreateInstance().GetNPCPassDoorMaxBatch(doorData.m_data.pass))
        {
            EventSys evSys = GameRoot.GetGameSystem<EventSys>();

            if (AutoAttackSys.instance.m_currentAAT != AutoAttackSys.AutoAttackType.AAT_NULL)
                evSys.AddEvent(EEventType.AutoAttackSearchDoor, false, null);

            //关卡结束 重置怪物出生时间
            evSys.AddEventNow(EEventType.ResetMonsterBornTime, null);

            GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);

            List<Creature> bossList = GameTargetManager.CreateInstance().GetBoss();

            // bossList[0] is only read when at least one boss exists.
            if (bossList.Count > 0)
            {
                m_eventSystem.AddEventNow(EEventType.CheckPlotTrigger, CPlotSys.PlotTriggerType.PTT_BossAppear);

                //这里添加ui
                if (GameState.m_curBossTotalNum <= 1)
                {
                    // The boss HP bar is shown here only when the level has at most one boss in
                    // total.
                    BossHPClass bossHPClass = new BossHPClass(BossHPDataType.FromCreature, true, false);
                    m_eventSystem.AddEventNow(EEventType.UI_Msg_ShowBossHP, bossHPClass);
                }

                m_eventSystem.AddEvent(EEventType.FriendHelpFightAppear, true, bossList[0]);
            }
        }

        //在怪物表中删除这个门,删除之前的id值
        GameTargetManager.CreateInstance().RemoveNPCPassDoor(doorData.m_data.pass, doorData.m_data.batch);

        // Disabling the BoxCollider stops further trigger calls on this door.
        transform.GetComponent<BoxCollider>().enabled = false;
    }

    /// <summary>
    /// Advances GameState by one wave; setCurrentState takes batch first, then pass. Example: at
    /// pass 2, batch 1 with a max batch of 3, the state moves to batch 2 of pass 2; at batch 3 it
    /// moves to batch 1 of pass 3 unless a boss is present.
    /// </summary>
    private void createMonster()
    {
        GameState gs = (GameState)GameRoot.Instance.GetState(EGameStateType.GameState);
        CBaseGameType.state st = gs.getCurrentState();

        // Monsters still tied to the current pass and batch block the advance.
        if (GameTargetManager.CreateInstance().Find(PointType.PT_Monster, st.pass, st.batch).Count() != 0)
        {//当前门后面还有怪物
            return;
        }

        if (m_peerlessTime)
        {
            return;
        }

        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
        {//通关
            return;
        }

        int maxPass = GameTargetManager.CreateInstance().GetMaxPass();
        int maxBatch = GameTargetManager.CreateInstance().GetMaxBatch(st.pass);
        if (st.batch < maxBatch)
        {
            gs.setCurrentState(st.batch + 1, st.pass);
            gs.m_currentGame.initByBatchPass(st.batch, st.pass);

            // QTE is turned off while a boss exists and on otherwise.
            List<Creature> bossList = GameTargetManager.CreateInstance().GetBoss();

            if (bossList.Count != 0)
            {
                CQTESys.Instance.SetQTEState(false);
            }
            else
            {
                CQTESys.Instance.SetQTEState(true);
            }
        }
        else if(st.pass <= maxPass)
        {
            //副本(闯关)怪物,没有了门,并且没有boss,要给QTE机会
            List<Creature> bossList = GameTargetManager.CreateInstance().GetBoss();
            // With a boss still present the pass is not advanced; QTE is disabled and the method
            // returns.
            if (bossList.Count > 0)
            {
                CQTESys.Instance.SetQTEState(false);
                return;
            }

            CQTESys.Instance.SetQTEState(true);

            EventSys evSys = GameRoot.GetGameSystem<EventSys>();

            gs.setCurrentState(1, st.pass + 1);
            gs.m_currentGame.initByBatchPass(1, st.pass);
        }
    }
}
