/*
 * Trigger placed under a CDoor that runs the door's pass logic once, when the player's collider
 * first enters; in convoy mode the NPC must have entered first. On that entry it marks the door
 * passed and raises guide and scene events. If the door holds the last batch of its pass, it also
 * sets the level state, starts a trap-buff timer and announces a boss; otherwise it ends the
 * current trap buff. In both cases the door is then removed from GameTargetManager. Handlers
 * registered in Start let events set the trap creature and reset this collider's entry state, and
 * Update fires the trap buff once the timer passes PlayerEnterTime.
 */
using UnityEngine;

public class DoorCollider : TortaDorMonoBehaviour
{
    /// <summary>
    /// Counts successful entries; the pass logic returns early once it is above zero, so that logic
    /// runs at most once per collider.
    /// </summary>
    private int enterTime = 0;
    public bool isEnter;
    float firstEnterTime;

    bool isTriggerBuff;
    Creature trapCreature;
    /// <summary>
    /// Delay compared against elapsed GameRoot.m_gameTime in Update; the 15 is replaced in Start by
    /// the constants table value.
    /// </summary>
    float PlayerEnterTime = 15;
    CDoor door;
    bool isPlayeExit;
    void Start()
    {
        base.Start();
        isTriggerBuff = false;
        firstEnterTime = 0;
        // The other methods read door.m_data, so the parent object must carry a CDoor.
        door = transform.parent.GetComponent("CDoor") as CDoor;
		PlayerEnterTime = ConstantsData.GetValue(EnumConstants.EC_CHIBI_SceneBuffTime);
       // These handlers react to broadcasts from every DoorCollider, including the
       // SceneTriggerClearBuff event that ClearCurrentTrapBuff sends.
       EventSys.Instance.AddHander(EEventType.SceneTriggerTrapCreature, (EEventType eventId, object p1, object p2) =>{this.OrgonTriggerTrapCreature((Creature)p1, (int)p2);});
       EventSys.Instance.AddHander(EEventType.SceneTriggerClearBuff, (EEventType eventId, object p1, object p2) =>{this.ClearOrgonTriggerBuff((int)p1);});
    }

    /// <summary>
    /// Resets entry state only on doors whose pass is below the event's value. For example, an
    /// event carrying 3 resets doors of pass 1 and 2 but not pass 3 or 4.
    /// </summary>
    void ClearOrgonTriggerBuff(int type)
    {
        if (door.m_data.pass < type)
        {
            isEnter = false;
            firstEnterTime = 0;
            trapCreature = null;
        }
    }

    void OrgonTriggerTrapCreature(Creature targetCreature,int pass)
    {
        // Matches doors within one pass of the event. Pass 4 matches doors of pass 3, 4 and 5.
        // Level-1 doors never store the creature, so Update never fires the buff for them.
        if (door.m_data.pass == pass || door.m_data.pass == pass + 1 || door.m_data.pass == pass - 1)
        {
            if (door.m_data.level != 1)
            {
                trapCreature = targetCreature;
            }
        }
    }
   
	void OnTriggerEnter(Collider other)
	{
        // This part runs before the player and NPC checks below and is guarded by its own flag, so
        // the exit and disable events fire on the first tagged player contact even if the pass
        // logic later returns.
        if (other.tag.Contains("Player") && other.gameObject.layer == LayerMask.NameToLayer("Player") && !isPlayeExit)
        {
            isPlayeExit = true;
            EventSys.Instance.AddEventNow(EEventType.SceneTriggerExitDoor, door.m_data.pass);
            EventSys.Instance.AddEventNow(EEventType.SceneTriggerEnableDoor, door.m_data.pass,false);
        }
        // In convoy mode, an NPC contact only records m_isNPCPass on the door and returns. The
        // later player entry is accepted only after that flag is set.
        if (GameState.GetGameType() == GameType.TYPE_Convoy)
		{
            if (other != GameTargetManager.CreateInstance().GetPlayer().GetComponent("Collider") && other != GameTargetManager.CreateInstance().GetPlayer().GetComponent("CharacterController") &&
                other != GameTargetManager.CreateInstance().GetNPC().GetComponent("Collider") && other != GameTargetManager.CreateInstance().GetNPC().GetComponent("CharacterController"))
			{
				return;
			}

            if (other == GameTargetManager.CreateInstance().GetNPC().GetComponent("Collider") || other == GameTargetManager.CreateInstance().GetNPC().GetComponent("CharacterController"))
			{
                transform.parent.GetComponent<CDoor>().m_isNPCPass = true;
                return;
			}
        }
        else
        {
            if (other != GameTargetManager.CreateInstance().GetPlayer().GetComponent("Collider") && other != GameTargetManager.CreateInstance().GetPlayer().GetComponent("CharacterController"))
            {
                return;
            }
        }
        if (enterTime > 0)
        {
            return;
        }
        if (NullUtil.IsNull(door) ||  door.GetIsPassed() || (!door.m_isNPCPass && GameState.GetGameType() == GameType.TYPE_Convoy ))
		{
			return;
		}
		// Marking the door passed first means any later entry returns at the GetIsPassed check.
		door.SetIsPassed(true);
		enterTime ++;
		isEnter = true;

		if(door.m_isHaveStropTrigger && GameTargetManager.CreateInstance().GetMaxBatch(door.m_data.pass) == door.m_data.batch)
		{
			GameRoot.GetGameSystem<EventSys>().AddEvent (EEventType.OpenStropTrigger, false);
		}
        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.Door))
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.Door, door.m_data.pass.ToString(), door.m_data.batch.ToString());
        }

        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.TriggerMonster))
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.TriggerMonster, NewPlayerGuideStepConditionTriggerMonster.GetGameMonstersQualities());
        }
        // Only the door whose batch equals the pass's highest door batch runs the level-state,
        // trap and boss steps.
        if (door.m_data.batch == GameTargetManager.CreateInstance().GetDoorMaxBatch(door.m_data.pass))
		{
            EventSys es = GameRoot.GetGameSystem<EventSys>();
            if (GameState.GetGameType() != GameType.TYPE_Convoy)
			{
                es.AddEvent(EEventType.AutoAttackSearchDoor, false);
            }
			es.AddEventNow(EEventType.ResetMonsterBornTime);
            GameState.ELevelStateType levelState;
            if (door.m_isHaveShanZaiDoorInNextPass)
			{
                levelState = GameState.ELevelStateType.Level_Wait;
            }
			else
			{
                levelState = GameState.ELevelStateType.Level_Normal;
                // isTriggerBuff ensures the timer starts once. firstEnterTime is the start point
                // that Update measures against.
                if (SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger((int)SceneTriggerType.TrapType) && !isTriggerBuff)
				{
                    ClearCurrentTrapBuff();
                    firstEnterTime = GameRoot.m_gameTime;
                    isTriggerBuff = true;
                    SoundManager.instance.StopSoundsLoop(EnumFightCommonSounds.UI_HuoYanSound);
                    es.AddEventNow(EEventType.TrapTrigger, door.m_data.pass + 1);

                    if (door.m_data.level != 1)
					{
                        es.AddEventNow(EEventType.TrapTriggerBuffTime, true);
                    }
                }
            }
			// While paused, the new state is saved as the state to restore, so the pause is not
			// overwritten.
			if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Pause)
			{
                GameState.SetLevelStateType(levelState);
            }
			else
			{
                GameState.m_lastLevelStateType = levelState;
            }
			if (GameTargetManager.CreateInstance().GetBoss().Count > 0 && GameState.GetGameType() != GameType.TYPE_Convoy && GameType.TYPE_Snatch != GameState.GetGameType())
			{
                es.AddEventNow (EEventType.CheckPlotTrigger, CPlotSys.PlotTriggerType.PTT_BossAppear);
                // 全场只有1个boss时 优化伤害显示
                if (GameState.m_curBossTotalNum <= 1)
				{ 
					es.AddEventNow(EEventType.UI_Msg_ShowBossHP, new BossHPClass(BossHPDataType.FromCreature, true, false));
                    // Indexing [0] relies on the Count > 0 check above.
                    es.AddEvent (EEventType.FriendHelpFightAppear, true, GameTargetManager.CreateInstance().GetBoss()[0]);
                }
			} 
        }
		else
		{
            ClearCurrentTrapBuff();
		}
		// Runs on both branches, so every accepted entry removes this door's pass and batch.
		GameTargetManager.CreateInstance().RemoveDoor(door.m_data.pass, door.m_data.batch);

	}

    /// <summary>
    /// Acts only while a trap-type scene trigger exists. It stops the buff timer and the loop sound
    /// and turns off the camera effect. It clears the stored creature's buff, then broadcasts this
    /// door's pass, which resets every DoorCollider with a lower pass through
    /// ClearOrgonTriggerBuff.
    /// </summary>
    void ClearCurrentTrapBuff()
    {
        if (SceneTriggerSys.Instance.HasCurrentTypeSceneTrigger((int)SceneTriggerType.TrapType))
        {
            EventSys.Instance.AddEventNow(EEventType.TrapTriggerBuffTime, false);
            SoundManager.instance.StopSoundsLoop(EnumFightCommonSounds.UI_HuoYanSound);
            EventSys.Instance.AddEventNow(EEventType.SceneTriggerCameraFx, false);
            if (trapCreature != null)
            {
                EventSys.Instance.AddEventNow(EEventType.BuffClear, trapCreature, 1);
            }
            EventSys.Instance.AddEventNow(EEventType.SceneTriggerClearBuff, door.m_data.pass);
        }
    }

    void Update()
    {
        // Fires once per start, because isTriggerBuff is cleared. For example, with a delay of 15
        // and entry at game time 100, it fires on the first frame after 115, provided a trap
        // creature was set.
        if (isEnter == true && this.isTriggerBuff == true && (GameRoot.m_gameTime - firstEnterTime > PlayerEnterTime) && trapCreature != null)
            {
                EventSys.Instance.AddEventNow(EEventType.TrapTriggerBuffTime, false);
                SoundManager.instance.PlaySoundsLoop(EnumFightCommonSounds.UI_HuoYanSound);
            EventSys.Instance.AddEventNow(EEventType.TriggerTimeReachBuff, trapCreature);
                EventSys.Instance.AddEventNow(EEventType.SceneTriggerCameraFx, true);
                isTriggerBuff = false;
            }
    }
}
