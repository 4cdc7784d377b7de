/*
 * Drives this object's Animator by clip name and records which creature game state it is in. Every
 * public Play method ends in PlayAnimator, which sets the Animator speed and picks a cross-fade or
 * an instant Play. It then stores the clip name and state and zeroes m_playAnimTime. While the
 * game is not paused, Update advances that timer and UpdateCheckDelegate fires a one-shot
 * completion callback. The callback fires when the tracked clip name changes or the clip's length
 * has elapsed, and is then cleared. Callers assign a Play...End delegate around starting the
 * matching clip.
 */
using UnityEngine;

public class AnimMgr : TortaDorMonoBehaviour
{

    public	float	m_moveSpeed = 1;

    public delegate void AnimMgrDelegate();
    Animator _m_animator;

    /// <summary>
    /// Resolves the Animator lazily on first read, so callers that run before Start still get the
    /// component; Start and PlayAnimator also write the cached reference through the setter.
    /// </summary>
    public Animator m_animator
    {
        get
        {
            if (_m_animator == null)
            {
                _m_animator = GetComponent<Animator>();
            }
            return _m_animator;
        }
        set
        {
            _m_animator = value;
        }
    }

    public float m_playAnimTime;						// 动画播放的时间
    /// <summary>
    /// Set from the GamePause event payload; while true, Update neither advances m_playAnimTime nor
    /// checks completion callbacks.
    /// </summary>
    bool m_isPause;

    Creature m_creature;
    SceneObject m_sceneObject;

    /// <summary>
    /// Name last passed to PlayAnimator; compared with the next name to choose between cross-fade
    /// and Play, and read every frame by UpdateCheckDelegate.
    /// </summary>
    public string m_currentStateName = "";
    /// <summary>
    /// Name whose callback UpdateCheckDelegate will fire; it lags m_currentStateName by one check,
    /// so a clip change fires the old clip's callback.
    /// </summary>
    private string m_lastPlayAnimationName = "";

    /// <summary>
    /// Sent as the payload of the fishing animation events, so listeners know which player changed
    /// clip.
    /// </summary>
    public long m_playerId;
    private Creature.CreatureGameState m_animState = Creature.CreatureGameState.CGS_Idle;

    /// <summary>
    /// One-shot completion callbacks chosen by clip name in GetAnimDelegate; each is nulled by
    /// ResetDelegate right after it fires, so callers must reassign before every use.
    /// </summary>
    public AnimMgrDelegate PlayVictoryEnd;
    public AnimMgrDelegate PlayDeathEnd;
    public AnimMgrDelegate PlayInsceneEnd;
    public AnimMgrDelegate PlayChuChang01End;
    public AnimMgrDelegate PlayStandbyEnd;
    public AnimMgrDelegate PlayStropStartEnd;
    public AnimMgrDelegate PlayStropEndEnd;
    public AnimMgrDelegate PlayDisapearEndEnd;

    void Start()
    {
        // Overwrites the cached Animator; if the object has none, the property getter retries
        // GetComponent on each later read.
        m_animator = GetComponent<Animator>();
        m_creature = GetComponent<Creature>();
        m_sceneObject = GetComponent<SceneObject>();

        // p1 must be a boxed bool, or the cast throws inside the handler.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.GamePause, delegate(EEventType eventId, object p1, object p2)
        {
            m_isPause = (bool)p1;
        });
        // Controllers whose name contains "toushiche" get root motion turned off, so their clips
        // do not move the transform.
        if (m_animator != null && m_animator.runtimeAnimatorController != null && m_animator.runtimeAnimatorController.name.Contains("toushiche"))
        {
            m_animator.applyRootMotion = false;
        }
    }

    void Update()
    {
        if (!m_isPause)
        {
            // Elapsed time scales with Animator speed, so at speed 2 one real second adds 2;
            // IsStop and UpdateCheckDelegate compare against this value.
            m_playAnimTime += Time.deltaTime * m_animator.speed;

            UpdateCheckDelegate();
        }
    }

    #region 自定义动画管理函数
    public Creature.CreatureGameState AnimState
    {
        get { return m_animState; }
        set { m_animState = value; }
    }

    /// <summary>
    /// 播放空闲动作
    /// </summary>
    /// <param name="speed"></param>
    public void PlayIdle(float speed = 1f)
    {
        PlayAnimator("idle", speed, Creature.CreatureGameState.CGS_Idle);
    }

    /// <summary>
    /// 播放移动动作
    /// </summary>
    /// <param name="speed"></param>
    public void PlayMove(float speed = 1f)
    {
        // Plays "run" at m_moveSpeed; ResetCreatureAnimator sets that value back to 1.
        PlayAnimator("run", m_moveSpeed, Creature.CreatureGameState.CGS_Move);
    }

    /// <summary>
    /// 播放界面备战动作
    /// </summary> 
    /// <param name="speed"></param>
    public void PlayUIStand(float speed = 1f)
    {
        PlayAnimator("uistand", speed, Creature.CreatureGameState.CGS_Idle);
    }

    /// <summary>
    /// 播放死亡动作
    /// </summary>
    /// <param name="speed"></param>
    public void PlayDeath(float speed = 1f)
    {
        // Player-type creatures choose die01 or die02 with equal chance, because the int overload
        // of Random.Range excludes its upper bound and returns 0 or 1; all other creatures use
        // "die". All three names map to PlayDeathEnd.
        if (m_creature is CPlayer || m_creature is CPlayerMonster || m_creature is CRTPVPPlayer)
        {
            if (Random.Range(0, 2) == 1)
            {
                PlayAnimator("die01", speed, Creature.CreatureGameState.CGS_Death);
            }
            else
            {
                PlayAnimator("die02", speed, Creature.CreatureGameState.CGS_Death);
            }
        }
        else
        {
            PlayAnimator("die", speed, Creature.CreatureGameState.CGS_Death);
        }
    }

    /// <summary>
    /// 播放闪避动作
    /// </summary>
    /// <param name="speed"></param>
    public void PlayDodge(float speed = 1f)
    {
        PlayAnimator("roll", speed, Creature.CreatureGameState.CGS_Dodge);
    }

    /// <summary>
    /// 播放战斗动作
    /// </summary>
    /// <param name="speed"></param>
    public void PlayFightAnimation(string name, float speed)
    {
        PlayAnimator(name, speed, Creature.CreatureGameState.CGS_Fight);
    }

    /// <summary>
    /// 播放被击动作
    /// </summary>
    /// <param name="speed"></param>
    public void PlayNoramlAttacked(bool front, float speed = 1f)
    {
        if (front)
        {
            PlayAnimator("hitfront", speed, Creature.CreatureGameState.CGS_Attacked);
        }
        else
        {
            PlayAnimator("hitback", speed, Creature.CreatureGameState.CGS_Attacked);
        }
    }

    /// <summary>
    /// 播放空中被鞭打上浮动作
    /// </summary>
    /// <param name="speed"></param>
    public void PlayFloatingUp(float speed = 1f)
    {
        PlayAnimator("floatingup", speed, Creature.CreatureGameState.CGS_Attacked);
    }

    /// <summary>
    /// 播放空中被鞭打下落动作
    /// </summary>
    /// <param name="speed"></param>
    public void PlayFloatingDown(float speed = 1f)
    {
        PlayAnimator("floatingdown", speed, Creature.CreatureGameState.CGS_Attacked);
    }

    /// <summary>
    /// 播放眩晕动作
    /// </summary>
    /// <param name="speed"></param>
    public void PlayDizziness(float speed = 1f)
    {
        PlayAnimator("dizziness", speed, Creature.CreatureGameState.CGS_Dizziness);
    }

    /// <summary>
    /// 播放起身动作
    /// </summary>
    /// <param name="speed"></param>
    public void PlayStandUp(float speed = 1f)
    {
        PlayAnimator("standup", speed, Creature.CreatureGameState.CGS_Attacked);
    }

    /// <summary>
    /// 播放QTE被攻击动作
    /// </summary>
    /// <param name="speed"></param>
    public void PlayQTEAttaked(string qteName, float speed = 1f)
    {
        PlayAnimator(qteName, speed, Creature.CreatureGameState.CGS_Attacked);
    }

    /// <summary>
    /// 播放复活动作
    /// </summary>
    /// <param name="speed"></param>
    public void PlayResurrection(float speed = 1f)
    {
        // Reuses the idle clip; only the recorded state CGS_Resurrect tells it apart from
        // PlayIdle.
        PlayAnimator("idle", speed, Creature.CreatureGameState.CGS_Resurrect);
    }

    /// <summary>
    /// 播放胜利动作
    /// </summary>
    /// <param name="speed"></param>
    public void PlayVictory(float speed = 1f)
    {
        PlayAnimator("victory", speed, Creature.CreatureGameState.CGS_Victory);
    }

    public void PlayCollapse1(float speed = 1f)
    {
        PlayAnimator("collapse01", speed, Creature.CreatureGameState.CGS_Collapse);
    }
    public void PlayCollapse2(float speed = 1f)
    {
        PlayAnimator("collapse02", speed, Creature.CreatureGameState.CGS_Collapse);
    }

    /// <summary>
    /// Kneel reuses the collapse clips and differs only in recording CGS_Kneel.
    /// </summary>
    public void PlayKneel1(float speed = 1f)
    {
        PlayAnimator("collapse01", speed, Creature.CreatureGameState.CGS_Kneel);
    }

    public void PlayKneel2(float speed = 1f)
    {
        PlayAnimator("collapse02", speed, Creature.CreatureGameState.CGS_Kneel);
    }
    /// <summary>
    /// 播放入场动作
    /// </summary>
    /// <param name="speed"></param>
    public void PlayInscene(float speed = 1f)
    {
        PlayAnimator("appearance", speed, Creature.CreatureGameState.CGS_InScene);
    }

    /// <summary>
    /// 播放出场动作
    /// </summary>
    /// <param name="speed"></param>
    public void PlayChuChang01(float speed = 1f)
    {
        PlayAnimator("chuchang01", speed, Creature.CreatureGameState.CGS_Login1);
    }

    public void PlayChuChang02(float speed = 1f)
    {
        PlayAnimator("chuchang02", speed, Creature.CreatureGameState.CGS_Login2);
    }

    public void playStrop(float speed = 1f)
    {
        PlayAnimator("huasuo", speed, Creature.CreatureGameState.CGS_Strop);
    }
    public void playStand(float speed = 1f)
    {
        PlayAnimator("stand", speed, Creature.CreatureGameState.CGS_Stand);
    }
    /// <summary>
    /// A custom standName plays another clip, but only the exact name "standby" maps to
    /// PlayStandbyEnd.
    /// </summary>
    public void playStandby(float speed = 1f, string standName = "standby")
    {
        PlayAnimator(standName, speed, Creature.CreatureGameState.CGS_Standby);
    }
    public void playStropDown(float speed = 1f)
    {
        PlayAnimator("huasuodown", speed, Creature.CreatureGameState.CGS_Strop_End);
    }

    public void PlayDisapper(float speed = 1f)
    {
        PlayAnimator("disappear", speed, Creature.CreatureGameState.CGS_Dispapper);
    }

    /// <summary>
    /// 播放坐骑上空闲动作 
    /// </summary>
    /// <param name="animalNamePre"></param>
    /// <param name="speed"></param>
    public void PlayIdleInMount(string animalNamePre, float speed = 1f)
    {
        // Clip names are the prefix plus a base name, e.g. prefix "x_" gives "x_idle"; because it
        // contains "idle", a later switch to a name containing "run" cross-fades.
        PlayAnimator(animalNamePre + "idle", speed, Creature.CreatureGameState.CGS_Idle);
    }

    /// <summary>
    /// 播放坐骑上移动动作
    /// </summary>
    /// <param name="animalNamePre"></param>
    /// <param name="speed"></param>
    public void PlayMoveInMount(string animalNamePre, float speed = 1f)
    {
        PlayAnimator(animalNamePre + "run", speed, Creature.CreatureGameState.CGS_Move);
    }

    /// <summary>
    /// 播放坐骑上发呆动作
    /// </summary>
    /// <param name="animalNamePre"></param>
    /// <param name="speed"></param>
    public void PlayCasualInMount(string animalNamePre, float speed = 1f)
    {
        PlayAnimator(animalNamePre + "standby", speed, Creature.CreatureGameState.CGS_Casual);
    }


    /// <summary>
    /// 播放发呆动作
    /// </summary>
    /// <param name="speed"></param>
    public void PlayCasual(float speed = 1f)
    {
        string animalPre = "";
        // Fetched again here in case PlayCasual is called before Start has cached it.
        if (m_sceneObject == null)
        {
            m_sceneObject = GetComponent<SceneObject>();
        }
        // Without a ScenePlayer or a mount, the prefix stays empty and plain "standby" plays,
        // which fires PlayStandbyEnd; prefixed standby names do not match that callback.
        if (m_sceneObject != null && m_sceneObject is ScenePlayer)
        {
            ScenePlayer scenePlayer = m_sceneObject as ScenePlayer;
            if (scenePlayer.MountSo != null)
            {
                animalPre = MountSys.GetAnimalNamePre(scenePlayer.MountSo.m_data.m_mountInfo.m_resID);
            }
        }
        PlayAnimator(animalPre + "standby", speed, Creature.CreatureGameState.CGS_Casual);
    }

    /// <summary>
    /// 判断动画是否停止了 time为0表示不根据时间判断
    /// </summary>
    /// <returns></returns>
    public bool IsStop(float time = 0f)
    {
        if (m_animator != null)
        {
            // Only layer 0 is inspected; without an Animator the result is always false.
            AnimatorStateInfo currentAnimatorStateInfo = m_animator.GetCurrentAnimatorStateInfo(0);

            // 播放结束
            if (!currentAnimatorStateInfo.loop && currentAnimatorStateInfo.normalizedTime >= 1f)
            {
                return true;
            }


            // A looping clip never reaches its end, so with a nonzero time it counts as stopped
            // once m_playAnimTime exceeds it: IsStop(3f) turns true after just over 3 scaled
            // seconds since the last PlayAnimator. A time within 0.0001 of zero disables this
            // test.
            if (Mathf.Abs(time) > 0.0001 && currentAnimatorStateInfo.loop && m_playAnimTime > time)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 重置动画速度
    /// </summary>
    public void ResetCreatureAnimator()
    {
        // Restores both the Animator speed and the run speed used by PlayMove; does nothing when
        // no Animator is found.
        if (m_animator != null)
        {
            m_animator.speed = 1;
            m_moveSpeed = 1;
        }
    }

    #endregion

    #region 内部函数
    /// <summary>
    /// Shared by every Play method; zeroing m_playAnimTime here restarts both the IsStop timing and
    /// the completion check for the new clip. bNeedDur false makes the idle/run cross-fade instant.
    /// </summary>
    void PlayAnimator(string name, float speed, Creature.CreatureGameState state, bool bNeedDur = true)
    {
        if (m_animator == null)
        {
            m_animator = GetComponent<Animator>();
        }
        // Speed applies to the whole Animator, so it also scales m_playAnimTime in Update.
        m_animator.speed = speed;

        // Cross-fades only for idle/run swaps, including prefixed names such as "x_idle" to
        // "x_run", and for roll to idle; the 0.2 is a normalized transition duration on layer 0.
        if ((m_currentStateName == "idle" && name == "run") ||
            (m_currentStateName == "run" && name == "idle") ||
            (m_currentStateName == "roll" && name == "idle") ||
            (m_currentStateName.Contains("idle") && name.Contains("run")) ||
            (m_currentStateName.Contains("run") && name.Contains("idle")))//来回切回播放过度
        {
            if(bNeedDur)
                m_animator.CrossFade(name, 0.2f, 0, 0f);
            else
                m_animator.CrossFade(name, 0, 0, 0f);
        }
        else
        {
            // Any other name restarts on layer 0 from normalized time 0, even if that clip is
            // already playing.
            m_animator.Play(name, 0, 0f);
        }

        // Recorded only after the transition choice, so the check above saw the previous clip
        // name.
        m_animState = state;
        m_playAnimTime = 0f;
        m_currentStateName = name;
    }
    public void PlayAnimatorNonCrossDur(string name, float speed, Creature.CreatureGameState state)
    {
        PlayAnimator(name, speed, state, false);
    }

    /// <summary>
    /// Matches by clip name among the clips of layer 0's next state, the target of a transition in
    /// progress.
    /// </summary>
    bool HasState(string name)
    {
        AnimationInfo[] animationInfos = m_animator.GetNextAnimationClipState(0);

        for (int i = 0; i < animationInfos.Length; i++)
        {
            if (animationInfos[i].clip.name == name)
            {
                return true;
            }
        }
        return false;
    }

    void UpdateCheckDelegate()
    {
        string currName = m_currentStateName;
        // Names containing "backup" are cut at the first underscore, e.g. "victory_backup" becomes
        // "victory", so such clips fire the same callback as the base clip.
        if (currName.Contains("backup"))
        {
            currName = currName.Split('_')[0];
        }
        // On the first check no previous name exists, so the current one is adopted and no change
        // is detected.
        if (m_lastPlayAnimationName == "")
        {
            m_lastPlayAnimationName = currName;
        }

        if (m_animator != null)
        {
            AnimatorStateInfo currentAnimatorStateInfo = m_animator.GetCurrentAnimatorStateInfo(0);
            // A zero-length state skips the check; otherwise the elapsed-time test below would
            // pass at once.
            if (currentAnimatorStateInfo.length == 0)
            {
                return;
            }
            // Fires when the clip changed or when elapsed time reached the state length. Example:
            // a 2-second victory at speed 1 fires PlayVictoryEnd once m_playAnimTime reaches 2.
            // Switching to idle before then fires it immediately.
            if (m_lastPlayAnimationName != currName || m_playAnimTime >= currentAnimatorStateInfo.length)
            {
                AnimMgrDelegate anim = GetAnimDelegate();
                if (anim != null)
                {
                    anim();// 播放完毕后执行回调
                    // Cleared after the call using the still-unchanged old name, so a callback
                    // that reassigns the same delegate for the same clip will have it nulled.
                    ResetDelegate();
                }

                // Once a callback is cleared, later frames still meet the time test but find null.
                // A delegate assigned while its clip is already past its length fires on the next
                // check.
                m_lastPlayAnimationName = currName;
            }
        }
    }

    /// <summary>
    /// Maps a clip name to its callback field; die, die01 and die02 share PlayDeathEnd, and any
    /// other name gives null.
    /// </summary>
    AnimMgrDelegate GetAnimDelegate()
    {
        AnimMgrDelegate rt = null;
        switch (m_lastPlayAnimationName)
        {
            case "victory":
                rt = PlayVictoryEnd;
                break;
            case "die":
            case "die01":
            case "die02":
                rt = PlayDeathEnd;
                break;
            case "appearance":
                rt = PlayInsceneEnd;
                break;
            case "chuchang01":
                rt = PlayChuChang01End;
                break;
            case "standby":
                rt = PlayStandbyEnd;
                break;
            case "huasuodown":
                rt = PlayStropEndEnd;
                break;
            // ResetDelegate clears PlayDisapearEndEnd after it fires, like the other callbacks.
            case "disappear":
                rt = PlayDisapearEndEnd;
                break;
            default:
                break;
        }
        return rt;
    }

    /// <summary>
    /// Must list the same names as GetAnimDelegate; otherwise a fired callback stays set and fires
    /// again on later frames.
    /// </summary>
    void ResetDelegate()
    {
        switch (m_lastPlayAnimationName)
        {
            case "victory":
                PlayVictoryEnd = null;
                break;
            case "die":
            case "die01":
            case "die02":
                PlayDeathEnd = null;
                break;
            case "appearance":
                PlayInsceneEnd = null;
                break;
            case "chuchang01":
                PlayChuChang01End = null;
                break;
            case "standby":
                PlayStandbyEnd = null;
                break;
            case "huasuodown":
                PlayStropEndEnd = null;
                break;
            case "disappear":
                PlayDisapearEndEnd = null;
                break;
        }
    }

    /// <summary>
    /// Plays by game state rather than clip name; states not listed do nothing.
    /// </summary>
    public void PlayAnimation(Creature.CreatureGameState state, float speed = 1f)
    {
        switch (state)
        {
            case Creature.CreatureGameState.CGS_Idle:
                PlayIdle(speed);
                break;
            case Creature.CreatureGameState.CGS_Move:
                PlayMove(speed);
                break;
            case Creature.CreatureGameState.CGS_Fish_SitDown:
                {
                    // Fishing states ignore speed, play fixed male_ clips at speed 1 and broadcast
                    // the clip name with m_playerId.
                    PlayAnimator("male_sitdown", 1.0f, Creature.CreatureGameState.CGS_Fish_SitDown);
                    //将坐下的动作发送到树大师功能 协助钓鱼
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Juxian_Msg_ChangeAnim, m_playerId, "male_sitdown");
                    break;

                }
            case Creature.CreatureGameState.CGS_Fish_Stand:
                {
                    PlayAnimator("male_stand", 1.0f, Creature.CreatureGameState.CGS_Fish_Stand);
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Juxian_Msg_ChangeAnim, m_playerId, "male_stand");
                    break;
                }
            case Creature.CreatureGameState.CGS_Fish_Stop:
                {
                    PlayAnimator("male_stop", 1.0f, Creature.CreatureGameState.CGS_Fish_Stop);
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Juxian_Msg_ChangeAnim, m_playerId, "male_stop");
                    break;
                }
            case Creature.CreatureGameState.CGS_Fish_Cast:
                {
                    PlayAnimator("male_cast", 1.0f, Creature.CreatureGameState.CGS_Fish_Cast);
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Juxian_Msg_ChangeAnim, m_playerId, "male_cast");
                    break;
                }
            case Creature.CreatureGameState.CGS_Fish_Risetothebait:
                {
                    PlayAnimator("male_Risetothebait", 1.0f, Creature.CreatureGameState.CGS_Fish_Risetothebait);
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Juxian_Msg_ChangeAnim, m_playerId, "male_Risetothebait");
                    break;
                }
            case Creature.CreatureGameState.CGS_Fish_Finishup:
                {
                    PlayAnimator("male_Finishup", 1.0f, Creature.CreatureGameState.CGS_Fish_Finishup);
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Juxian_Msg_ChangeAnim, m_playerId, "male_Finishup");
                    break;
                }
            case Creature.CreatureGameState.CGS_Fish_StopStand:
                {
                    PlayAnimator("male_stopstand", 1.0f, Creature.CreatureGameState.CGS_Fish_StopStand);
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Juxian_Msg_ChangeAnim, m_playerId, "male_stopstand");
                    break;
                }
            case Creature.CreatureGameState.CGS_Stand:
                // Plays at speed 1 whatever speed is passed, unlike playStand.
                PlayAnimator("stand", 1.0f, Creature.CreatureGameState.CGS_Stand);
                break;
            case Creature.CreatureGameState.CGS_Casual:
                PlayCasual(speed);
                break;
            default:
                break;
        }

    }

    // 播放指定名称的随机动作
    public void PlayRandomAnimation(Creature.CreatureGameState state, string name, float speed = 1f)
    {
        // The caller supplies the clip name, and the given state is recorded unchanged.
        PlayAnimator(name, speed, state);
    }
    #endregion
    /// <summary>
    /// Pairs a clip name with the game state to record for it.
    /// </summary>
    class CToPlayAnim
    {
        public string m_animName;
        public Creature.CreatureGameState m_state;

        public CToPlayAnim(string animName,Creature.CreatureGameState state)
        {
            m_animName = animName;
            m_state = state;
        }
    }
}
