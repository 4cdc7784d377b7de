/*
 * A breakable monster piece is driven by its hits and its death. Init copies the MonsterData,
 * scaling it first in power-suppression fights, stores the piece's pass and batch, registers it as
 * an auto-focus target and caches the game state. The first UpdateHurt call may move the game's
 * current batch or pass forward to the ones the piece belongs to. HandleDeath hides the mesh,
 * shows the break effect, disables collision and unregisters the piece, then destroys it 1.5
 * seconds later. Init must run before the first hurt, because UpdateHurt reads m_gamestate and
 * m_state.
 */
using UnityEngine;

public class CBeautyGrilBroken : Creature
{
    public MonsterData m_brokenData = null;
    bool isDie = false;
	bool m_isFristHurt=true;//是否第一次通知GameTargetManager
	/// <summary>
	/// Holds the name of the break effect child. InitbrokenFx assigns it and also gives the
	/// instantiated effect that name, so HandleDeath can find the effect again by it.
	/// </summary>
	string m_brokenFxName = "";
	
    /// <summary>
    /// Holds the pass and batch this piece belongs to. On the first hurt they are compared with the
    /// current pass and batch in m_state.
    /// </summary>
    public int m_pass=1;
	public int m_batch=1;
	GameState m_gamestate;
    CBaseGameType.state m_state;
	
	bool m_isDead = false;
	bool m_isShowNext = false;

    /// <summary>
    /// 初始化破碎特效
    /// </summary>
	public void InitbrokenFx()
	{
		m_brokenFxName = "fx_juma_baozha";
		// Existing comment: breaks always use the SkillItem resource type. The effect is attached
		// at zero local offset and rotation under this object, and it stays hidden until
		// HandleDeath turns it on.
		GameObject fx = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem,m_brokenFxName, RessStorgeType.RST_Never, false, false);//破碎统一使用SkillItem
		Transform tt = fx.transform;
        tt.parent = transform;
		tt.localEulerAngles = Vector3.zero;
        tt.localPosition = Vector3.zero;
        tt.name = m_brokenFxName;

        NGUITools.SetActive(fx, false);

	}
	
	// Use this for initialization
    public void Init(MonsterData brokenData, int pass, int batch)
	{
        // In power-suppression fights, current HP is scaled and truncated to int, and max HP is
        // set to the same value. For example, 1000 HP at ratio 1.5 gives 1500 for both. Physical
        // attack is multiplied by its own ratio.
        if (GameRoot.GetGameSystem<CFightInfoSys>().getPowerSupressByFightType())
        {
            brokenData.m_currentHP = (int)(brokenData.m_currentHP * GameRoot.GetGameSystem<CFightInfoSys>().getPowerAddRatio());
            brokenData.m_maxHP.m_totalValue = brokenData.m_currentHP;
            brokenData.m_physicalAttack.m_totalValue *= GameRoot.GetGameSystem<CFightInfoSys>().getPowerAttAddRation();
        }

        m_creatureData = brokenData;
        m_brokenData = brokenData;
        m_pass = pass;
        m_batch = batch;
        // HandleDeath removes this entry again.
        CAutoFocusTarget.m_monsterTarget.Add(gameObject);
        
        // These are cached for UpdateHurt, which reads the current pass and batch through m_state.
        m_gamestate = GameRoot.Instance.GetState(EGameStateType.GameState) as GameState;
        m_state = m_gamestate.getCurrentState();

    }
    
    void Start()
    {
        base.Start();
    }
	// Update is called once per update
	void Update()
	{
        base.Update();
	}
	
    protected override void UpdateHurt()
    {
		// An HP update event is posted on every hurt, not only the first.
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateCreatureHP, this, null);
		
		if(m_isFristHurt)
		{
			m_isFristHurt = false;

            // Nothing advances once the level is complete.
            if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete)
            {
                int maxPass = GameTargetManager.CreateInstance().GetMaxPass();
                int maxBatch = GameTargetManager.CreateInstance().GetMaxBatch(m_state.pass);
                // If the current pass still has later batches, the game jumps only when this
                // piece's batch is ahead. For example, at batch 1 of 3 a piece from batch 2 sets
                // the state to batch 2 of the same pass and re-initializes the game. QTE is turned
                // on only when no boss remains.
                if (m_state.batch < maxBatch)
                {
                    if (m_batch > m_state.batch)
                    {
                        m_gamestate.setCurrentState(m_batch, m_state.pass);
                        m_gamestate.m_currentGame.initByBatchPass(m_batch, m_state.pass);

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
                }
                else
                {
                    // On the last batch, the game moves to this piece's pass only if that pass is
                    // ahead. If a boss is still alive, QTE is turned off and the method returns
                    // without changing the pass.
                    if (m_state.pass <= maxPass && m_pass > m_state.pass)
                    {
                        if (GameTargetManager.CreateInstance().GetBoss().Count > 0)
                        {
                            CQTESys.Instance.SetQTEState(false);
                            return;
                        }
                        else
                        {
                            CQTESys.Instance.SetQTEState(true);
                        }
                        m_gamestate.setCurrentState(1, m_pass);
                        m_gamestate.m_currentGame.initByBatchPass(1, m_state.pass);
                    }
                }
            }

		}
		
		if(m_creatureData.m_currentHP <= 0)
		{
			m_isDead = true;
		}
		
    }

    /// <summary>
    /// 死亡响应
    /// </summary>
    public override void HandleDeath()
    {
        // The base death handling runs first. After it, the piece is taken out of the focus list
        // and the target manager by its key.
        base.HandleDeath();

		//移除目标管理
		CAutoFocusTarget.m_monsterTarget.Remove(gameObject);
		//移除死亡目标
		GameTargetManager.CreateInstance().erase(key);
	
		m_creatureGameState = CreatureGameState.CGS_Death;
		m_animMgr.AnimState = CreatureGameState.CGS_Death;
		
		//移除模型
		transform.Find("MeshRenderer").gameObject.SetActive(false);
		
		// The effect is created here if InitbrokenFx has not already added it.
		if(TortaDorUITools.GetTrans(transform,m_brokenFxName) == null)
		{
			InitbrokenFx();
		}
		TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform,m_brokenFxName),true);
		
		// The optional NoneIngore child's collider is disabled together with the root BoxCollider
		// and the CharacterController.
		Transform noneingornTrans = TortaDorUITools.GetTrans(transform,"NoneIngore");
		if( noneingornTrans!= null)
			noneingornTrans.GetComponent<BoxCollider>().enabled = false;
		transform.GetComponent<BoxCollider>().enabled = false;
        transform.GetComponent<CharacterController>().enabled = false;
		// Right after this call, an Invoke schedules delayDestroy 1.5 seconds later.
		GameTargetManager.CreateInstance().RemoveBeautyGrilBroken(this);
		
		//碎片不掉落任何物品

        Invoke("delayDestroy", 1.5f);
    }

    /// <summary>
    /// Runs 1.5 seconds after HandleDeath. It hides the break effect, then destroys the piece along
    /// with its children.
    /// </summary>
    void delayDestroy()
    {
		TortaDorUITools.SetActive(TortaDorUITools.GetTrans(transform,m_brokenFxName),false);
        Destroy(gameObject);
    }

    void LateUpdate()
    {
    }
	
	//死亡
    void UpdateDeath()
    {
        // Calls HandleDieAnimEnd once the die clip on layer 0 has played longer than its length.
        if (m_animMgr.AnimState == CreatureGameState.CGS_Death)
        {
			if(!isDie)
			{
				isDie = true;
			}
			AnimatorStateInfo currentInfo = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
            if (currentInfo.IsName("die") && m_animMgr.m_playAnimTime > currentInfo.length)
            {
                HandleDieAnimEnd();
            }
        }
    }


}
