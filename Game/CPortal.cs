/*
 * Runs a level portal. It starts closed and opens when a SceneTrigger event carries its pass
 * number or when a ScenePlotOver event of type 1 arrives. Once open, it moves a player who touches
 * its trigger collider to a stored target position. Init must run first, because it caches the
 * transform, collider and open/close child nodes and registers both event handlers. A transfer
 * plays a sound and screen effect, may show a UI window, waits m_tranferNeedTime, teleports, then
 * runs the optional callbacks. m_isTranfering blocks repeated trigger calls for the whole
 * sequence, and m_transferReady lets other code hold transfers off.
 */
using UnityEngine;
using System.Collections;

public class CPortal : TortaDorMonoBehaviour
{
    public delegate void TransferEndCallBack();

	protected Transform m_currentTrans;
	protected Transform m_openTrans;
	protected Transform m_colseTrans;

	protected bool m_hasOpen = false;
	protected GameObject m_protalFX = null;

	/// <summary>
	/// Without a target the portal never transfers. This is true when the portal data says so, when
	/// Init gets no data, or after SetPos.
	/// </summary>
	private bool m_hasPortalTarget = false;
    private bool m_needShowUIAnim = true;
    private int m_id = -1;
	private Vector3 m_portalPos = Vector3.zero;
	private Vector3 m_portalRot = Vector3.zero;
	/// <summary>
	/// Seconds from touching the portal to the teleport. It is also the lock time when a non-player
	/// object triggers the effects.
	/// </summary>
	private float m_tranferNeedTime = 1f;
	private int m_pass = -1;
	private int m_level = -1;

    private TransferEndCallBack m_transferCallBack;
    private TransferEndCallBack m_transferBeforeCallBack;

    /// <summary>
    /// Set to false through SetTransReady to ignore every trigger call before any other check.
    /// </summary>
    private bool m_transferReady = true;

    private bool m_isTranfering;
    private Collider m_collider;
    private GameState m_gameState;

	public void Init( tools.MapData.CPortalData portalData, float transferNeedTime = 1f, int pass = -1, int level = -1)
	{
		m_currentTrans = this.transform;
		m_collider = m_currentTrans.GetComponent<Collider>();

		m_pass = pass;
		m_level = level;
		m_tranferNeedTime = transferNeedTime;
        if (portalData != null)
        {
            m_id = portalData.m_id;
            m_needShowUIAnim = portalData.m_needShowUIAnim;

            m_hasPortalTarget = portalData.m_hasPortalTarget;
            if (m_hasPortalTarget)
            {
                m_portalPos = new Vector3(portalData.m_portalPos.x,
                                          portalData.m_portalPos.y,
                                          portalData.m_portalPos.z);
                // Target rotation is read from the data only on level 1. Elsewhere it stays zero
                // unless SetPos supplies one, and Transfer then keeps the player's current facing.
                if (level == 1)
                {
                    m_portalRot = new Vector3(portalData.m_portalRot.x,
                                              portalData.m_portalRot.y,
                                              portalData.m_portalRot.z);
                }
            }
        }
        else
        {
            // With no portal data the target counts as set, so the portal works once opened. It
            // uses a zero position unless SetPos is called.
            m_needShowUIAnim = false;
            m_hasPortalTarget = true;
        }

		m_openTrans = TortaDorUITools.GetTrans(m_currentTrans, "open");
		m_colseTrans = TortaDorUITools.GetTrans(m_currentTrans, "close");

		// The portal starts closed with its collider off, so the trigger callbacks cannot reach
		// Transfer until Open runs.
		Close();

		if (m_eventSystem == null) {
			m_eventSystem	= GameRoot.GetGameSystem<EventSys>();
		}

		// SceneTrigger's first argument is a pass number, and only a portal whose m_pass matches
		// it opens.
		m_eventSystem.AddHander(EEventType.SceneTrigger, (EEventType eventId,object p1,object p2) => {
			HandleClearAllBath((int)p1);
		});

		m_gameState = GameRoot.Instance.GetState(EGameStateType.GameState) as GameState;
        EventSys.Instance.AddHander(EEventType.ScenePlotOver, (EEventType eventId, object p1, object p2) => {
            HandleScenePlotOver((int)p1);
        });
	}

    void HandleScenePlotOver(int type)
    {
        if( type == 1 )
        {
            Open(TriggerFirstPassMonster);
        }
    }

	/// <summary>
	/// The callbacks are stored here, and Transfer clears each one after one use; calling Open
	/// again replaces them. On level 1 the open and close children are left as they are, and only
	/// the flag and collider change.
	/// </summary>
	public void Open(TransferEndCallBack cb = null , TransferEndCallBack beforeCB = null)
	{
		m_hasOpen = true;

		if (m_collider != null) {
			m_collider.enabled = true;
		}

        m_transferCallBack = cb;
        m_transferBeforeCallBack = beforeCB;

		if (m_level != 1)
        {
		    TortaDorUITools.SetActive(m_openTrans, true);
            TortaDorUITools.SetActive(m_colseTrans, false);
		}
	}

	public void Close()
	{
		m_hasOpen = false;

		if (m_collider != null) {
			m_collider.enabled = false;
		}

		if (m_level != 1)
        {
		    TortaDorUITools.SetActive(m_openTrans, false);
		    TortaDorUITools.SetActive(m_colseTrans, true);
		}
	}

    private bool CheckLegal(GameObject gb)
    {
        bool ret = m_hasOpen &&
               m_hasPortalTarget &&
               !m_isTranfering &&
               (gb.tag == "Player");

        return ret;
    }

    private void ShowUIAnim()
    {
        if (m_needShowUIAnim)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.yun_ui_window, true);
        }
    }

    public void Transfer(GameObject gb)
	{
        if (!m_transferReady)
        {
            return;
        }
		// Sent before the team and legality checks, so it fires on every trigger call that passes
		// m_transferReady, including calls that do not transfer.
		EventSys.Instance.AddEventNow(EEventType.MountStatusSelfChange, false);
		// In team dungeons, nothing happens until the team system allows the pass animation.
		if( GameState.GetGameType() == GameType.TYPE_TeamFuBen 
			&& !(GameRoot.GetGameSystem<CTeamFuBenSys>().CheckCanShowPassAnimal()) )
		{
			return;
		}

        if (CheckLegal(gb))
		{
            // Set before any early return, so it must be cleared later. If CheckIsNeedToTransfer
            // fails below, it is cleared after the usual transfer time.
            m_isTranfering = true;
            
			SoundManager.instance.PlaySounds( EnumFightCommonSounds.UI_Portal_Tranfer );
			Creature creature = gb.GetComponent<Creature>();
			creature.CreatureState = Creature.CreatureGameState.CGS_Transfering;

			// The UI window appears 0.96 s after the start, on its own timer separate from the
			// teleport delay.
			StartCoroutine(WaitForShowUiAnim());
			
			creature.AddFx("fx_chuansong_zhujue", 1, gb.transform, Vector3.zero, false);
					
			// 屏幕完全亮了
            EventSys.Instance.AddEventNow(EEventType.ImageEffectStart, 0);

            // Only objects with a CPlayer component are moved. Other Player-tagged creatures get
            // the effects and then return to idle after the transfer time.
            if (!CheckIsNeedToTransfer(gb))
            {
                TimerSys.Instance.AddTimerEventByLeftTime(() =>
                {
                    creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
                    m_isTranfering = false;
                }, m_tranferNeedTime);
                return;
            }

            if (m_transferBeforeCallBack != null)
            {
                m_transferBeforeCallBack();
                m_transferBeforeCallBack = null;
            }

            // With the default 1 s the timeline is: teleport at 1.0 s, second effect and lock
            // release both at about 1.1 s.
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
			    gb.transform.position = m_portalPos;
                // Off level 1, a zero rotation means the player keeps their current facing.
                if (m_level == 1 || m_portalRot != Vector3.zero)
                {
			        gb.transform.localEulerAngles = m_portalRot;
                }

				TimerSys.Instance.AddTimerEventByLeftTime( () => {
				creature.AddFx("fx_chuansong_zhujue", 1, gb.transform, Vector3.zero, false);
				}, 0.1f);

                // 屏幕开始恢复正常了
                CCutSceneTimer.instance.AddCutSceneTimerData(new CutSceneTimeDate(ResetImageEffect,
                                                                                    GameRoot.m_gameTime,
                                                                                    0.56f));

                creature.CreatureState = Creature.CreatureGameState.CGS_Idle;
				// Auto-attack is reset to standing after the teleport, except in guild siege,
				// world boss and PVE team modes.
				if( GameState.GetGameType() != GameType.TYPE_GuildWarAttackCity
				   && GameState.GetGameType() != GameType.TYPE_WorldBoss
				   && GameState.GetGameType() != GameType.TYPE_PveTeam )
				{
				    AutoAttackSys.instance.SetState(AutoAttackSys.instance.m_stateStand);
				}

                if (m_transferCallBack != null)
                {
                    m_transferCallBack();
                    m_transferCallBack = null;
                }
                EventSys.Instance.AddEvent(EEventType.PetResetPos);

                // 解除锁定
                TimerSys.Instance.AddTimerEventByLeftTime(() =>
                {
                    m_isTranfering = false;
                }, 0.1f);
            }, m_tranferNeedTime);
        }
	}

    // 屏幕恢复正常的时候 通知光效系统
    private void ResetImageEffect()
    {
        EventSys.Instance.AddEventNow(EEventType.ImageEffectEnd, 0);
    }

    private bool CheckIsNeedToTransfer(GameObject gb)
    {
        if (gb.GetComponent<CPlayer>() != null)
        {
            return true;
        }
        return false;
    }

	IEnumerator WaitForShowUiAnim()
	{
		yield return new WaitForSeconds(0.96f);
		ShowUIAnim();
	}

	void OnTriggerEnter(Collider other)
	{
		Transfer(other.gameObject);
	}

	/// <summary>
	/// Called on every physics step while a collider stays inside. The m_isTranfering test in
	/// CheckLegal stops a second transfer from starting during one.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		Transfer(other.gameObject);
	}

	private void HandleClearAllBath(int pass)
	{
        if (m_pass == pass)
        {
            Open(TriggerFirstPassMonster);
        }
	}

	private void TriggerFirstPassMonster()
	{
		// If the level is paused, Normal is stored as the state to return to instead of unpausing
		// the level.
		if( GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Pause)
		{
			GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
		}
		else
		{
			GameState.m_lastLevelStateType = GameState.ELevelStateType.Level_Normal;
		}
        
		AutoAttackSys.instance.SetState (AutoAttackSys.instance.m_stateSearch);
		m_eventSystem.AddEvent(EEventType.AutoAttackSearchDoor,false);
		m_eventSystem.AddEvent(EEventType.PortalTrigger, m_pass);
	}

	/// <summary>
	/// True only when the flag is set and the collider is enabled, so Init must have found a
	/// collider.
	/// </summary>
	public bool GetOpenFlag()
	{
		return m_hasOpen && m_collider.enabled;
	}

	public void SetPos(Vector3 pos, Vector3 euler)
	{
		// Marking the target as set lets a portal built without target data transfer once opened.
		m_hasPortalTarget = true;
		m_portalPos = pos;
		m_portalRot = euler;
	}
	
	public Vector3 GetPortalPos()
	{
		return m_portalPos;
	}

    public Vector3 GetPortalRot()
    {
        return m_portalRot;
    }

    public void SetTransReady(bool ready)
    {
        m_transferReady = ready;
    }
}
