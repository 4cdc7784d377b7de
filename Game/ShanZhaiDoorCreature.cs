/*
 * Implements a Creature with no hurt feedback. When its death animation ends, it hides every child
 * MeshRenderer, shows a break effect, disables its colliders, restores the level to Level_Normal,
 * posts ShanZaiDoorShowEffect and destroys the object 1.5 seconds later. Init must run before
 * death, since it sets the creature data and adds the object to the auto-focus targets that
 * HandleDieAnimEnd removes it from.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShanZhaiDoorCreature : Creature
{
    public MonsterData m_brokenData;

    private string m_brokenFxName = "";

    private bool isDie;

    private int m_pass;
    private int m_batch;

    private GameState m_gamestate;

    private bool m_isFristHurt = true;

    private CBaseGameType.state m_state;

    /// <summary>
    /// Creates the effect under this object at local origin, named so GetTrans can find it, and
    /// leaves it inactive until death; the extra false argument is passed on to ResourceMgr.
    /// </summary>
    public void InitbrokenFx()
    {
        m_brokenFxName = "fx_juma_baozha";
        GameObject brokenFx = ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, m_brokenFxName, RessStorgeType.RST_Never, false) as GameObject;
        Transform brokenFxTrans = brokenFx.transform;
        brokenFxTrans.parent = this.transform;
        brokenFxTrans.localEulerAngles = Vector3.zero;
        brokenFxTrans.localPosition = Vector3.zero;
        brokenFxTrans.name = m_brokenFxName;
        NGUITools.SetActive(brokenFx, false);
    }

    /// <summary>
    /// pass and batch are only stored, and the current game state is cached at this moment.
    /// </summary>
    public void Init(MonsterData brokenData, int pass, int batch)
    {
        m_creatureData = brokenData;
        m_brokenData = brokenData;
        m_pass = pass;
        m_batch = batch;

        CAutoFocusTarget.m_monsterTarget.Add(this.gameObject);

        m_gamestate = GameRoot.Instance.GetState(EGameStateType.GameState) as GameState;
        m_state = m_gamestate.getCurrentState();
    }

    // Use this for initialization
    void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Empty override, so taking damage posts no HP UI update for this creature.
    /// </summary>
    protected override void UpdateHurt()
    {
    }

    protected override void HandleDieAnimEnd()
    {
        CAutoFocusTarget.m_monsterTarget.Remove(this.gameObject);

        GameTargetManager.CreateInstance().erase(key);
        m_creatureGameState = CreatureGameState.CGS_Death;
        m_animMgr.AnimState = Creature.CreatureGameState.CGS_Death;

        // Every MeshRenderer under the object is turned off, not just one named child.
        MeshRenderer[] children = transform.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer c in children)
            c.enabled = false;

        if (TortaDorUITools.GetTrans(this.transform, m_brokenFxName) == null)
        {
            InitbrokenFx();
        }
        TortaDorUITools.SetActive(TortaDorUITools.GetTrans(this.transform, m_brokenFxName), true);
        // Requires both a BoxCollider and a CapsuleCollider on this object; if either is missing,
        // the enabled access throws.
        this.GetComponent<BoxCollider>().enabled = false;
        this.GetComponent<CapsuleCollider>().enabled = false;

        Transform Trans = TortaDorUITools.GetTrans(this.transform, "NoneIngore");
        if (Trans != null)
        {
            Trans.GetComponent<BoxCollider>().enabled = false;
        }

        // Invoke finds delayDestroy by name, so renaming that method breaks the delayed destroy.
        this.Invoke("delayDestroy", 1.5f);

        // Dying resets the level state to Level_Normal before the effect event is posted.
        GameState.SetLevelStateType(GameState.ELevelStateType.Level_Normal);
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.ShanZaiDoorShowEffect);

        base.HandleDieAnimEnd();
    }

    private void delayDestroy()
    {
        TortaDorUITools.SetActive(TortaDorUITools.GetTrans(this.transform, m_brokenFxName), false);
        GameObject.Destroy(this.gameObject);

    }

    /// <summary>
    /// Plays idle or death only when the logical state differs from the animation state; other
    /// states are left alone.
    /// </summary>
    private void UpdateAnim()
    {
        if (m_creatureGameState != m_animMgr.AnimState)
        {
            switch (m_creatureGameState)
            {
                case CreatureGameState.CGS_Idle:
                    m_animMgr.PlayIdle();
                    break;
                case CreatureGameState.CGS_Death:
                    m_animMgr.PlayDeath();
                    break;
                default:
                    break;
            }
        }
    }

    private void LateUpdate()
    {
    }

    /// <summary>
    /// Calls HandleDieAnimEnd once layer 0 is in the "die" state and m_playAnimTime exceeds that
    /// clip's length.
    /// </summary>
    private void UpdateDeath()
    {
        if (m_animMgr.AnimState == Creature.CreatureGameState.CGS_Death)
        {
            if (isDie == false)
            {
                isDie = true;
            }

            AnimatorStateInfo aniStateInfo = m_animMgr.m_animator.GetCurrentAnimatorStateInfo(0);
            if (aniStateInfo.IsName("die")
                && m_animMgr.m_playAnimTime > aniStateInfo.length)
            {
                HandleDieAnimEnd();
            }
        }
    }
}
