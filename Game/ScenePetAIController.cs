/*
 * Runs a per-frame follow AI for a pet. Update measures the horizontal distance to a target
 * transform and moves between stand-by, follow and random-animation states. It then maps that
 * state to a creature animation state and plays it, and LateUpdate moves the CharacterController
 * while that state is Move. Nothing happens until SetTarget supplies a target. The first frame
 * with a target, and the first frame after a PetResetPos event, only snap the pet next to it.
 * Follow distances and the stand-by time come from ConstantsData in Start.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScenePetAIController : TortaDorMonoBehaviour
{
    protected const float SAFE_DISTANCE = 0.3f;

    /// <summary>
    /// Starts true, so the first frame with a target places the pet beside it instead of walking
    /// there.
    /// </summary>
    private bool m_needResetPos = true;
    private AnimMgr m_animMgr;
    private Transform m_currentTrans;
    protected Transform m_targetTrans;
    private CharacterController m_characterController;

    private AI_State m_currentAIState = AI_State.AS_StandBy;
    /// <summary>
    /// Animation-level state derived from m_currentAIState each frame; UpdateAnim compares it with
    /// AnimMgr's state and LateUpdate moves only while it is CGS_Move.
    /// </summary>
    private Creature.CreatureGameState m_createState = Creature.CreatureGameState.CGS_Idle;

    private bool m_hasPlayInSceneFx = false;
    private float m_castDistance = float.MaxValue;//射线检测距离
    private float m_speed = 6.525f;
    private Quaternion m_quaternion;

    private List<string> m_randomAninLs = new List<string>();
    private string m_curRandomAnimalName = "";

    /// <summary>
    /// Countdowns in seconds: stand-by lasts RANDOM_ANIMAL_TIME before a random animation, and the
    /// random animation then lasts at most 10 seconds.
    /// </summary>
    private float m_standByToRandomTime = 0;
    private float m_randomToStandTime = 0;
    private float RANDOM_ANIMAL_TIME = 0;

    /// <summary>
    /// These form a band: following starts above m_maxfollowDistance and stops at or below
    /// m_minfollowDistance.
    /// </summary>
    private float m_maxfollowDistance;
    private float m_minfollowDistance;
    protected void Start()
    {
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.PetResetPos, (eventId, p1, p2) =>
        {
            m_needResetPos = true;
        });

        m_animMgr = TortaDorTools.GetOrAddComponent<AnimMgr>(gameObject);
        m_currentTrans = transform;
        m_characterController = m_currentTrans.GetComponent<CharacterController>();
        m_castDistance = float.MaxValue;

        RANDOM_ANIMAL_TIME = ConstantsData.GetValue(804008);
        m_hasPlayInSceneFx = false;
        m_standByToRandomTime = RANDOM_ANIMAL_TIME;
        m_randomToStandTime = 0;

        m_randomAninLs.Clear();
        // This is the only random animation name. UpdateAnim picks from this list, and
        // UpdateRandomAnimalState matches the picked name against the animator state.
        m_randomAninLs.Add("standby");
        m_curRandomAnimalName = "";

        m_quaternion = m_currentTrans.rotation;
        m_minfollowDistance = ConstantsData.GetValue(804013);
        m_maxfollowDistance = ConstantsData.GetValue(804014);
    }

    /// <summary>
    /// 重置到初始位置
    /// </summary>
    private void InitStartPos()
    {
        if (m_targetTrans != null)
        {
            // The pet is placed half a unit off the target on every axis, including upward, and
            // takes the target's facing.
            m_currentTrans.position = m_targetTrans.position + new Vector3(0.5f, 0.5f, 0.5f);
            m_currentTrans.rotation = m_targetTrans.rotation;
        }
    }

    public void SetTarget(Transform trans)
    {
        m_targetTrans = trans;
    }

    /// <summary>
    /// 设置ai状态
    /// </summary>
    /// <param name="distance">与target distance</param>
    protected void SetAIState(float distance)
    {
        if (m_targetTrans == null)
        {
            return;
        }

        // A reset consumes the whole call: the position snaps and no state change happens until
        // the next frame.
        if (m_needResetPos)
        {
            InitStartPos();
            m_needResetPos = false;
            return;
        }

        // Following ends only at or below the minimum distance, while a resting pet starts
        // following only above the maximum, so between the two it keeps its current state. Example
        // with min 2 and max 5: a standing pet at distance 4 stays put, at 6 starts following, and
        // keeps following until the distance falls to 2.
        if (m_currentAIState == AI_State.AS_FollowHero)
        {
            if (distance <= m_minfollowDistance)
            {
                m_standByToRandomTime = RANDOM_ANIMAL_TIME;
                ChangeAIState(AI_State.AS_StandBy);
            }
        }
        else
        {
            if (distance > m_maxfollowDistance)
            {
                ChangeAIState(AI_State.AS_FollowHero);
                return;
            }

            if (m_currentAIState == AI_State.AS_StandBy)
            {
                // The timer decreases by the frame time. With RANDOM_ANIMAL_TIME of 3 at 60 frames
                // per second, the random animation starts after about 180 frames.
                m_standByToRandomTime -= Time.deltaTime;
                if (m_standByToRandomTime <= 0)
                {
                    // The random phase gets a 10-second cap; UpdateRandomAnimalState can end it
                    // earlier once the clip has played through.
                    m_randomToStandTime = 10;
                    ChangeAIState(AI_State.AS_RandomAnimal);
                }
            }
            else if (m_currentAIState == AI_State.AS_RandomAnimal)
            {
                m_randomToStandTime -= Time.deltaTime;
                if (m_randomToStandTime <= 0)
                {
                    m_standByToRandomTime = RANDOM_ANIMAL_TIME;
                    ChangeAIState(AI_State.AS_StandBy);
                }
            }
            else
            {
                m_randomToStandTime = 0;
                m_standByToRandomTime = RANDOM_ANIMAL_TIME;
                ChangeAIState(AI_State.AS_StandBy);
            }
        }
    }

    /// <summary>
    /// 切换ai状态
    /// </summary>
    /// <param name="state"></param>
    private void ChangeAIState(AI_State state)
    {
        // The creature state drops to Idle on every AI change and is set again by
        // UpdateAIBehaviour on its next run.
        m_currentAIState = state;
        m_createState = Creature.CreatureGameState.CGS_Idle;
    }

    /// <summary>
    /// 随机动画状态
    /// </summary>
    private void HandleRandomAnimal()
    {
        m_createState = Creature.CreatureGameState.CGS_RandomAnimal;
    }

    private void HandleStandBy()
    {

    }

    /// <summary>
    /// 跟随主角逻辑
    /// </summary>
    private void HandleFollowing()
    {
        if (m_targetTrans != null)
        {
            m_createState = Creature.CreatureGameState.CGS_Move;
            SetQuaterniton(m_currentTrans.position, m_targetTrans.position);
        }
    }

    /// <summary>
    /// Order matters: the AI state is decided before UpdateAIBehaviour maps it, and UpdateAnim
    /// compares the result with AnimMgr's state in the same frame. Movement runs later in
    /// LateUpdate, using the rotation HandleFollowing set.
    /// </summary>
    private void Update()
    {
        UpateAIState();
        UpdateAIBehaviour();
        UpdateAnim();
        UpdateRandomAnimalState();
    }

    private void LateUpdate()
    {
        HandleAnimalMove();
    }

    protected void HandleAnimalMove()
    {
        if (m_createState == Creature.CreatureGameState.CGS_Move)
        {
            m_currentTrans.rotation = m_quaternion;
            // Forward scaled by m_speed is turned into world space by the current rotation, and
            // multiplying by the frame time gives 6.525 units per second. SetQuaterniton flattens
            // y, so the rotation is yaw-only and this move has no vertical part.
            Vector3 dir = m_currentTrans.TransformDirection(Vector3.forward * m_speed);
            m_characterController.Move(dir * Time.deltaTime);
        }
    }

    /// <summary>
    /// 刷新ai行为
    /// </summary>
    private void UpdateAIBehaviour()
    {
        switch (m_currentAIState)
        {
            case AI_State.AS_StandBy:
                HandleStandBy();
                break;
            case AI_State.AS_FollowHero:
                HandleFollowing();
                break;
            case AI_State.AS_RandomAnimal:
                HandleRandomAnimal();
                break;
            default:
                m_createState = Creature.CreatureGameState.CGS_Idle;
                break;
        }
    }

    protected void UpateAIState()
    {
        if (m_targetTrans != null)
        {
            float distance = GetDistance(m_targetTrans.position, m_currentTrans.position);
            SetAIState(distance);
        }
    }

    protected void UpdateAnim()
    {
        // Playback is triggered only when the wanted state differs from AnimMgr.AnimState, not on
        // every frame.
        if (m_createState != m_animMgr.AnimState)
        {
            switch (m_createState)
            {
                case Creature.CreatureGameState.CGS_Idle:
                    m_animMgr.PlayIdle();
                    break;
                case Creature.CreatureGameState.CGS_Move:
                    m_animMgr.PlayMove();
                    break;
                case Creature.CreatureGameState.CGS_RandomAnimal:
                    if (m_randomAninLs.Count > 0)
                    {
                        // The global random generator is reseeded from TimerSys before each pick.
                        // Range with int bounds excludes the upper bound, so index runs from 0 to
                        // Count-1; with the single entry it is always 0.
                        UnityEngine.Random.seed = TimerSys.Instance.GetCurrentDateTime();
                        int index = UnityEngine.Random.Range(0, m_randomAninLs.Count);
                        if (index < m_randomAninLs.Count)
                        {
                            m_curRandomAnimalName = m_randomAninLs[index];
                            m_animMgr.PlayRandomAnimation(Creature.CreatureGameState.CGS_RandomAnimal, m_randomAninLs[index]);
                        }
                    }
                    break;
                default:
                    break;
            }
        }
    }

    private void UpdateRandomAnimalState()
    {
        if (m_animMgr.AnimState == Creature.CreatureGameState.CGS_RandomAnimal)
        {
            // Layer 0 of the animator is checked. Once the named random clip has played longer
            // than its length, the pet returns to stand-by with a fresh countdown.
            AnimatorStateInfo infoa = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
            if (infoa.IsName(m_curRandomAnimalName) && m_animMgr.m_playAnimTime > infoa.length)
            {
                m_standByToRandomTime = RANDOM_ANIMAL_TIME;
                ChangeAIState(AI_State.AS_StandBy);
            }
        }
    }

    protected void SetQuaterniton(Vector3 fromVect, Vector3 toVect)
    {
        // Y is zeroed on both points, so the resulting rotation only turns the pet around the
        // vertical axis.
        fromVect.y = 0;
        toVect.y = 0;
        m_quaternion = Quaternion.LookRotation(toVect - fromVect);
    }

    protected float GetDistance(Vector3 pos1, Vector3 pos2, float offset = 0f)
    {
        float distance = 0;
        pos1.y = 0;
        pos2.y = 0;

        // A non-zero offset replaces the radius. Zero means the target's CharacterController
        // radius scaled by its local z scale is used, or nothing if there is no controller.
        // Example: a horizontal gap of 3, radius 0.5 and scale 2 give 3 - 1 = 2; the result is
        // negative when the pet is inside that radius.
        float r = offset;
        if (r == 0)
        {
            // Relies on m_targetTrans being set, which UpateAIState checks before calling.
            CharacterController ctrl = m_targetTrans.GetComponent<CharacterController>();
            if (ctrl != null)
            {
                r = ctrl.radius * m_targetTrans.localScale.z;
            }
            else
            {
                r = 0f;
            }
        }
        distance = (pos2 - pos1).magnitude - r;
        return distance;
    }

    private enum AI_State
    {
        AS_StandBy = 0,
        AS_FollowHero = 1,
        AS_RandomAnimal = 2,
    }
}
