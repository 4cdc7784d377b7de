/*
 * Plays a weapon model's animations in response to event-system messages and the wielder's state.
 * Init supplies the weapon set number, whether this is the local player's weapon, the player
 * controller and an optional AnimMgr. IsCurrentWeaponSet compares m_weaponSet with the set of the
 * weapon currently equipped on that side, and the skill, reset and open/close calls are skipped
 * when they differ. Set 2 plays "open" or "close" with the wielder's movement and rescales them to
 * a time window. Set 4 returns to "idle" after a non-charge animation has run its length.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponController : TortaDorMonoBehaviour
{
    /// <summary>
    /// Chooses whose equipped weapon IsCurrentWeaponSet reads: the local equipment when true,
    /// otherwise the opponent for the current game mode.
    /// </summary>
    private bool m_bSelf = true;
    /// <summary>
    /// weapon animator。
    /// </summary>
    private Animator m_animator;
    
    /// <summary>
    /// 动画管理类。
    /// </summary>
    private AnimMgr _m_aniMgr = null;
    /// <summary>
    /// Fetched from the animator's object only when Init passed none, so a caller-supplied AnimMgr
    /// takes precedence.
    /// </summary>
    private AnimMgr m_aniMgr
    {   get
        {
            if (_m_aniMgr == null)
            {
                _m_aniMgr = m_animator.GetComponent<AnimMgr>();                
            }
            return _m_aniMgr;
        }  
    }       
 
    /// <summary>
    /// 动画倍速。
    /// </summary>
    private float m_animSpeed;

    /// <summary>
    /// 动画播放时间。
    /// </summary>
    private float m_time;

    /// <summary>
    /// 攻击动作已经播放的时间。
    /// </summary>
    private float m_animHasPlayTime;

    /// <summary>
    /// 是否是大招动作。
    /// </summary>
    private bool m_isChargeSkillAnim;

    /// <summary>
    /// 事件系统。
    /// </summary>
    private EventSys m_eventSys;

    /// <summary>
    /// The weapon set this model belongs to, compared with the equipped weapon's table set.
    /// </summary>
    private int m_weaponSet;

    /// <summary>
    /// Only fish-animation messages carrying this player ID are acted on.
    /// </summary>
    public long m_PlayerId;
    private bool b_resetAnim;
    private PlayerControllerBase playerController;
    /// <summary>
    /// Payload of SkillWeaponAnim: a state name and the creature it is meant for. With a player
    /// controller set, messages for other creatures are ignored.
    /// </summary>
    public class WeaponAnimInfo
    {
        public string animName;
        public Creature targetCreature;
        public WeaponAnimInfo(string name, Creature creature)
        {
            animName = name;
            targetCreature = creature;
        }
        public WeaponAnimInfo()
        {

        }
    }
    // Use this for initialization
    void Start()
    {        
        m_animator = GetComponentInChildren<Animator>();
        m_eventSys = GameRoot.GetGameSystem<EventSys>();

        m_eventSys.AddHander(EEventType.WeaponAnim, (eventId, p1, p2) =>
        {
            HandleWeaponAnimator((Vector2)p1, (int)p2);
        });

        m_eventSys.AddHander(EEventType.SkillWeaponAnim, (eventid, p1, p2) =>
        {
            PlayAnimator((WeaponAnimInfo)p1, (bool)p2);
        });

        m_eventSys.AddHander(EEventType.ChargeSkillEnd, (eventId, p1, p2) =>
        {
            ResetChargeSkillAnim();
        });

        m_eventSys.AddHander(EEventType.ResetWeaponAnim, (eventId, p1, p2) =>
        {
            ResetAnimator();
        });

        m_eventSys.AddHander(EEventType.GamePause, (eventId, p1, p2) =>
        {
            HandlePause((bool)p1);
        });

        m_eventSys.AddHander(EEventType.CutSceneCretureAnim, (eventId, p1, p2) =>
        {
            HandleCutSceneAnim((string)p1, (List<string>)p2);
        });
        m_eventSys.AddHander(EEventType.Juxian_Msg_ChangeAnim, HandleFishAnim);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        EventSys.Instance.RemoveHander(this);
    }

    /// <summary>
    /// Ignores payloads that are not a long and a string, and IDs of other players. The four listed
    /// states blend in with a 0.2 normalized CrossFade, and any other state starts immediately from
    /// its beginning.
    /// </summary>
    private void HandleFishAnim(EEventType eventId, object p1, object p2)
    {
        if (!(p1 is long) || !(p2 is string))
            return;
        long playerId = (long)p1;
        if (m_PlayerId != playerId)
            return;
        string state = (string)p2;
        if (state == "male_stopstand" || state == "male_cast"||state == "male_Risetothebait" || state == "male_stand")
            m_animator.CrossFade(state, 0.2f);
        else
            m_animator.Play(state, 0, 0f);
    }

    private void HandlePause(bool isPause)
    {
        if (isPause)
        {
            // Speed 0 freezes the weapon, and resuming sets the speed back to 1.
            m_animator.speed = 0;
        }
        else
        {
            m_animator.speed = 1;
        }
    }

    /// <summary>
    /// 外部调用初始化接口。
    /// </summary>
    public void Init(int weaponSet, bool isSelf, PlayerControllerBase controller = null, AnimMgr playAniMgr = null)
    {
        _m_aniMgr = playAniMgr;
        m_weaponSet = weaponSet;
        m_bSelf = isSelf;
        playerController = controller;
    }

    /// <summary>
    /// 处理释放技能时，武器的动画形态。
    /// </summary>
    /// <param name="playTime"></param>
    /// <param name="state"></param>
    void HandleWeaponAnimator(Vector2 playTime, int state)
    {
        // The window is y minus x, so (0.5, 1.5) gives 1 second. State 1 opens, state 2 closes,
        // and any other value only updates the window.
        m_time = playTime.y - playTime.x;

        if (state == 1)
        {
            PlayAnimator("open", 1);
        }
        else if (state == 2)
        {
            PlayAnimator("close", 1);
        }
    }

    void Update()
    {
        AnimatorStateInfo stateInfo = m_animator.GetCurrentAnimatorStateInfo(0);
        // For set 4, this resets to idle once the current state has run longer than its length
        // since the last skill animation, except in "victory", "idle" or a charge animation.
        if (stateInfo.IsName("victory") == false &&
            stateInfo.IsName("idle") == false &&
            GameRoot.m_gameTime - m_animHasPlayTime > stateInfo.length &&
            m_isChargeSkillAnim == false)
        {
            if (m_weaponSet == 4)
            {
                ResetAnimator();
            }            
        }
        if (m_aniMgr != null)
        {
            // For set 2 the weapon follows the wielder: moving plays "open" and idling plays
            // "close", each only when that state is not already playing.
            if ((m_weaponSet == 2 ))
            {
                if (m_aniMgr.AnimState == Creature.CreatureGameState.CGS_Move
                    && stateInfo.IsName("open") == false)
                {
                    PlayAnimator("open", 1);
                }
                else
                {
                    if (m_aniMgr.AnimState == Creature.CreatureGameState.CGS_Idle && stateInfo.IsName("close") == false)
                    {
                        PlayAnimator("close", 1);
                    }
                }
            }
        }        
    }

    private void PlayAnimator(string name, float speed)
    {
        if (!IsCurrentWeaponSet())
        {
            return;
        }
        // Only set 2 uses this open/close path.
        if (m_weaponSet != 2)
        {
            return;
        }
        // The length is read from the state active before Play. The speed is that length divided
        // by m_time, so a 0.5 s state in a 1 s window plays at 0.5.
        AnimatorStateInfo stateInfo = m_animator.GetCurrentAnimatorStateInfo(0);
        if (m_animator != null)
        {
            m_animator.Play(name, 0, 0);
            float realTime = stateInfo.length;
            m_animSpeed = realTime / m_time;
            m_animator.speed = m_animSpeed;            
        }
    }

    private void PlayAnimator( WeaponAnimInfo animInfo, bool isChargeSkill)
    {
        if (!IsCurrentWeaponSet())
        {
            return;
        }
        if (playerController != null && animInfo.targetCreature != playerController.m_creature)
        {
            return;
        }
        if (m_animator != null)
        {
            m_animator.Play(animInfo.animName, 0, 0);

            // The start time drives the set-4 reset in Update, and the charge flag holds that
            // reset off until ChargeSkillEnd.
            m_animHasPlayTime = GameRoot.m_gameTime;
            m_isChargeSkillAnim = isChargeSkill;
        }
    }


    private bool IsCurrentWeaponSet()
    {
        // -1 stands for no weapon found, which fails the match unless m_weaponSet is also -1.
        int weaponSet = -1;

        if (m_bSelf)
        {
            if (EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal) != null && EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal).m_tableData != null)
            {
                weaponSet = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal).m_tableData.set;
            }
        }
        else
        {
            // For other players' weapons, the set comes from PVPSys in PVP, from the current
            // snatch enemy's details in snatch mode, or from the controller's real-time PVP
            // player.
            if (GameState.GetGameType() == GameType.TYPE_PVP)
            {

                if (GameRoot.GetGameSystem<PVPSys>().GetEnemyWeapon() != null && GameRoot.GetGameSystem<PVPSys>().GetEnemyWeapon().m_tableData != null)
                {
                    weaponSet = GameRoot.GetGameSystem<PVPSys>().GetEnemyWeapon().m_tableData.set;
                }
            }
            else if (GameState.GetGameType() == GameType.TYPE_Snatch)
            {

                if (SnatchSys.Instance.CurEnemy != null)
                {
                    EquipData enemyWeapon = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, SnatchSys.Instance.CurEnemy.detailInfo);
                    if (enemyWeapon != null)
                    {
                        weaponSet = enemyWeapon.m_tableData.set;
                    }
                }
            }
            else if (RealTimePVPSys.Instance.CheckIsRTPVPState() && playerController != null)
            {
                CRTPVPPlayer rtpvpPlayer = playerController.m_creature as CRTPVPPlayer;
                if (rtpvpPlayer != null)                
                    weaponSet = rtpvpPlayer.m_weapon.m_tableData.set;
            }
        }      

        if (weaponSet != m_weaponSet)
        {
            return false;
        }
        return true;
    }

    private void ResetChargeSkillAnim()
    {
        if (!IsCurrentWeaponSet())
        {
            return;
        }
        // Only a charge animation is sent back to idle; other states are left alone.
        if (m_isChargeSkillAnim == true)
        {
            m_isChargeSkillAnim = false;
            m_animator.Play("idle", 0, 0);
        }
    }

    private void ResetAnimator()
    {
        if (!IsCurrentWeaponSet())
        {
            return;
        }
        if (m_animator != null)
        {
            m_animator.Play("idle", 0, 0);
        }
    }

    private void HandleCutSceneAnim(string name, List<string> targetNameList)
    {
        if (m_animator != null)
        {
            for (int i = 0; i < targetNameList.Count; i++)
            {
                // Uses a substring match against the object name, as in the stone-thrower
                // controller.
                if (this.gameObject.name.Contains(targetNameList[i]))
                {
                    m_animator.Play(name, 0, 0f);
                }
            }
        }
    }
}
