/*
 * Each frame, this door sets its BoxCollider from the pass number in the current game state and
 * its own passed flag. The first door stays a trigger until it is passed and then becomes solid.
 * Later doors turn into enabled triggers once the current pass reaches their pass, and are
 * disabled otherwise. After a door is passed, and outside the gold and exp activity modes, it
 * checks the current pass and batch for monsters or hidden monsters. When none remain, it raises
 * NPCMoveIsReady one time and latches m_isSendOpenNextMove.
 */
using UnityEngine;

public class CNPCPassDoor : TortaDorMonoBehaviour
{
    public class DoorData
    {
        /// <summary>
        /// Only pass is read in this class; it is compared against the game's current pass in
        /// Update.
        /// </summary>
        public int batch = 1;
        public int pass = 1;
        public int level = 1;
    }

    private float posX;
    private NPCPassDoorColider colliderCheckBox;
    public bool m_isFristDoor = false;
    public bool m_isSendOpenNextMove = false;
    public bool m_isPassed = false;

    /// <summary>
    /// IsPassed.m_value and m_isPassed are kept in step by Start and SetIsPassed, and Update
    /// branches on m_isPassed.
    /// </summary>
    public bool GetIsPassed()
    {
        return IsPassed.m_value;
    }


    public DoorData m_data = new DoorData();
    public EvalueBool IsPassed = new EvalueBool();
    private Quaternion m_rotation = new Quaternion();
    private bool m_needUpdate = true;
    void Start()
    {
        IsPassed.m_value = false;
        m_isPassed = IsPassed.m_value;
        this.gameObject.tag = "Untagged";
    }

    public void SetIsPassed(bool isPassed)
    {
        IsPassed.m_value = isPassed;
        m_isPassed = isPassed;
    }

    void OnTriggerEnter(Collider other)
    {

    }

    void OnTriggerExit(Collider other)
    {

    }

    public void OnDoorLeave()
    {
        transform.GetComponent<BoxCollider>().isTrigger = false;
    }

    /// <summary>
    /// m_needUpdate gates this, so OnDoorLeave runs at most once until the flag is set again.
    /// </summary>
    void updateDoorAnimation()
    {
        if (!m_needUpdate)
        {
            return;
        }

        OnDoorLeave();

        m_needUpdate = false;
    }

    void Update()
    {
        GameState gameState = GameRoot.Instance.GetState(EGameStateType.GameState) as GameState;
        CBaseGameType.state now = gameState.getCurrentState();

        BoxCollider boxCollider = transform.GetComponent<BoxCollider>();
        if (m_isFristDoor)
        {
            if (!m_isPassed)
            {
                boxCollider.isTrigger = true;
            }
            else  //通关之后，关门成功，开启碰撞，满足第一个可以到第二个的条件
            {
                boxCollider.isTrigger = false;
            }
        }
        else
        {
            // Example: with m_data.pass = 2, a current pass of 1 disables the collider, while a
            // current pass of 2 on an unpassed door makes it an enabled trigger and returns early.
            if (m_data.pass <= now.pass && !m_isPassed)
            {
                boxCollider.enabled = true;
                boxCollider.isTrigger = true;
                return;
            }
            boxCollider.isTrigger = false;
            boxCollider.enabled = false;
        }

        // A passed door always ends up with its collider disabled, whichever branch ran above.
        if (m_isPassed)
        {
            boxCollider.enabled = false;
        }

        if (!m_isPassed)
        {
            return;
        }
        if (GameState.GetGameType() == GameType.TYPE_ActivityGold || GameState.GetGameType() == GameType.TYPE_ActivityExp)
        {
            return;
        }

        // MoveNext on a fresh enumerator only asks whether each Find result has at least one
        // element.
        if ((GameTargetManager.CreateInstance().Find(PointType.PT_Monster, now.pass, now.batch).GetEnumerator().MoveNext() ||
            GameTargetManager.CreateInstance().Find(PointType.PT_HideMonster, now.pass, now.batch).GetEnumerator().MoveNext()) == false &&
            GameState.GetLevelStateType() != GameState.ELevelStateType.Level_Complete &&
            m_isSendOpenNextMove == false
            )
        {
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.NPCMoveIsReady, true);

            if (AutoAttackSys.instance.m_currentAAT != AutoAttackSys.AutoAttackType.AAT_NULL)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.AutoAttackSearchDoor, true);
            }

            // The latch stops NPCMoveIsReady and AutoAttackSearchDoor from being raised again on
            // later frames.
            m_isSendOpenNextMove = true;
        }
    }
} 
