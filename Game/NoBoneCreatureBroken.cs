/*
 * Implements a Creature that, when its death animation ends, hides its mesh, plays a break effect,
 * disables its colliders and destroys itself 1.5 seconds later. Init must run first: it sets the
 * creature data and registers the object as an auto-focus target, which HandleDieAnimEnd later
 * removes. Each HP change posts a creature HP UI event.
 */
using System.Collections.Generic;
using UnityEngine;

public class NoBoneCreatureBroken : Creature
{
    public MonsterData m_brokenData;

    private string m_brokenFxName = "";

    private bool isDie;

    private GameState m_gamestate;

    private CBaseGameType.state m_state;

    /// <summary>
    /// Instantiates the effect under this object at local origin with zero rotation, names it
    /// m_brokenFxName so it can be found by name later, and leaves it inactive until death.
    /// </summary>
    public void InitbrokenFx()
    {
        m_brokenFxName = "fx_juma_baozha";
        GameObject brokenFx = ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, m_brokenFxName, RessStorgeType.RST_Never) as GameObject;
        Transform brokenFxTrans = brokenFx.transform;
        brokenFxTrans.parent = this.transform;
        brokenFxTrans.localEulerAngles = Vector3.zero;
        brokenFxTrans.localPosition = Vector3.zero;
        brokenFxTrans.name = m_brokenFxName;
        NGUITools.SetActive(brokenFx, false);
    }

    public void Init(MonsterData brokenData, int pass, int batch)
    {
        m_creatureData = brokenData;
        m_brokenData = brokenData;

        CAutoFocusTarget.m_monsterTarget.Add(this.gameObject);

        m_gamestate = GameRoot.Instance.GetState(EGameStateType.GameState) as GameState;
        // The current game state is cached at this moment.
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

    protected override void UpdateHurt()
    {
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_UpdateCreatureHP, this);
    }

    protected override void HandleDieAnimEnd()
    {
        CAutoFocusTarget.m_monsterTarget.Remove(this.gameObject);

        // Removes this creature from GameTargetManager by its key, so it is no longer tracked
        // there.
        GameTargetManager.CreateInstance().erase(key);
        m_creatureGameState = CreatureGameState.CGS_Death;
        m_animMgr.AnimState = Creature.CreatureGameState.CGS_Death;

        // Expects a child named MeshRenderer; if it is absent, the .gameObject access throws.
        this.transform.Find("MeshRenderer").gameObject.SetActive(false);

        // The effect is created lazily on death if no child with that name exists yet.
        if (TortaDorUITools.GetTrans(this.transform, m_brokenFxName) == null)
        {
            InitbrokenFx();
        }
        TortaDorUITools.SetActive(TortaDorUITools.GetTrans(this.transform, m_brokenFxName), true);

        Transform Trans = TortaDorUITools.GetTrans(this.transform, "NoneIngore");
        if (Trans != null)
        {
            Trans.GetComponent<BoxCollider>().enabled = false;
        }
        this.GetComponent<BoxCollider>().enabled = false;
        this.GetComponent<CharacterController>().enabled = false;

        // Invoke looks up delayDestroy by name, so renaming that method stops the delayed destroy
        // without any compile error.
        this.Invoke("delayDestroy", 1.5f);

        base.HandleDieAnimEnd();
    }

    private void delayDestroy()
    {
        TortaDorUITools.SetActive(TortaDorUITools.GetTrans(this.transform, m_brokenFxName), false);
        GameObject.Destroy(this.gameObject);
        
    }

    private void LateUpdate()
    {
    }

    /// <summary>
    /// Calls HandleDieAnimEnd once the layer-0 state is "die" and m_playAnimTime has passed that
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
