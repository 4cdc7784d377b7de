/*
 * A breakable object dies from the first attack it receives. Each Update takes the first queued
 * attack, plays its hit sound, switches to death, may record the kill and roll drops, and plays
 * the death voice. When the die animation ends, the object unregisters from targeting, disables
 * its colliders and destroys itself after 1.6 seconds. A team dungeon reward box death event also
 * forces the death state.
 */
using UnityEngine;

public class CBroken : Creature
{
	public MonsterData m_brokenData = null;
	
	
	/// <summary>
	/// This guard lets only the first queued attack be handled. Later entries stay in the list.
	/// </summary>
	bool isDie = false;
	// Use this for initialization
	public void Init(MonsterData brokenData)
	{
		m_creatureData = brokenData;
		m_brokenData = brokenData;
		
		CAutoFocusTarget.m_monsterTarget.Add(gameObject);
		
		
		gameObject.layer = LayerMask.NameToLayer("Enemy");
		gameObject.tag = "Enemy";


        // The handler sets the death state without touching HP.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.TeamFubenRewardBoxDie, (EEventType eventId, object p1, object p2) =>
        {
			m_creatureGameState = CreatureGameState.CGS_Death;
        });

	}
	
	// Update is called once per frame
	protected void Update ()
	{
		// UpdateAttacked runs before base.Update, so the death state it sets is already in place
		// when the base update runs this frame.
		UpdateAttacked();
        base.Update();
	}
	
	void UpdateAttacked()
	{
		// The first attack kills the object whatever its damage.
		if(m_attackedInfoList.Count > 0 && !isDie)
		{
			isDie = true;
			
			m_leftMoveDistance = 0;
			
			m_currAttackedInfo = m_attackedInfoList[0];
			m_attackedInfoList.Remove(m_attackedInfoList[0]);
			
			SoundManager.instance.PlayGameStateSound(m_currAttackedInfo.m_attInfo.m_hitSound, -1,false,null);
			
			m_creatureGameState = CreatureGameState.CGS_Death;
			
			// Kills are not recorded in Expedition or TeamFuBen. Drops are rolled at the current
			// position only when addKillMonsterID returns true.
			if(GameState.GetGameType() != GameType.TYPE_Expedition && GameState.GetGameType() != GameType.TYPE_TeamFuBen)
			{
				if(GameRoot.GetGameSystem<CFightInfoSys>().addKillMonsterID(((MonsterData)m_creatureData).m_ID,false))
				{
					GameRoot.GetGameSystem<DropItemsMgr>().CheckDrop(((MonsterData)m_creatureData).m_ID,((MonsterData)m_creatureData).m_level,m_currentTrans.position);
				}
			}
			
			PlayDeadSound();
		}
		
		
	}
	
	/// <summary>
	/// The object unregisters and its colliders are disabled before the delayed destroy. The base
	/// handler runs last.
	/// </summary>
	protected override void HandleDieAnimEnd()
	{
		CAutoFocusTarget.m_monsterTarget.Remove(gameObject);
		//移除死亡目标
		GameTargetManager.CreateInstance().erase(key);
		
		m_creatureGameState = CreatureGameState.CGS_Death;
		m_animMgr.AnimState = CreatureGameState.CGS_Death;
		

		
		//移除物理碰撞
		Transform noneingornTrans = TortaDorUITools.GetTrans(transform,"NoneIngore");
		if( noneingornTrans!= null)
			noneingornTrans.GetComponent<BoxCollider>().enabled = false;
		
		//移除碰撞碰撞
		BoxCollider boxCollider = transform.GetComponent<BoxCollider>();
		if(boxCollider != null)
			boxCollider.enabled = false;

		Destroy(gameObject,1.6f);	//延长破碎消失的时间
	
		//碎片不掉落任何物品
		
		
		base.HandleDieAnimEnd();
		
	}
	
	/// <summary>
	/// The death voice plays only when the data is MonsterData and the sound name is neither null
	/// nor empty.
	/// </summary>
	void PlayDeadSound()
	{
		if(m_creatureData is MonsterData)
		{
			MonsterData monsterdata =  ((MonsterData)m_creatureData);
			string deadSound = monsterdata.m_deadVoise;
			if( deadSound != null && !deadSound.Equals(""))
			{
				SoundManager.instance.PlayGameStateSound(((MonsterData)m_creatureData).m_deadVoise,-1,false,null);
			}
		}
	}
	
	

}
