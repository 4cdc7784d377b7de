/*
 * AI for a wooden target that never acts on its own, because SetAIState always forces StandBy.
 * Init stores the spawn time, and InitPara can restart that clock on reuse. When m_isNeedDisapear
 * is set, Update starts a transparency fade 3 s before the disappear time. At the disappear time
 * it marks the target dead, deactivates it and removes it from the target and auto-focus lists.
 */
using UnityEngine;

public class WoodTargetAIController : AIController
{
    Quaternion m_currentDirection;

    float m_bornTime = 0f;
    //木桩的出生时间

    bool m_isPlayTween = false;//是否播放木桩卷缩消失的动画

    bool m_isInit = false;//初始化

    public bool m_isNeedDisapear = false;//是否需要木桩消失

    public override void Init()
    {
        base.Init();
        float angel = UnityEngine.Random.Range(-180, 180);
        m_currentDirection = Quaternion.AngleAxis(angel, Vector3.up);

        InitPara();
    }


    public void InitPara()
    {
        // Update does nothing until this has run, because m_isInit gates it.
        m_bornTime = GameRoot.m_gameTime;
        m_isInit = true;
        m_isPlayTween = false;
    }

    protected override void SetAIState(float distance)
    {
        m_currentAiState = AI_State.AS_StandBy;

        base.SetAIState(distance);
    }


    void Update()
    {
        if (!m_isInit)
        {
            return;
        }

        //当木桩处于消失的临界点播放消失tween
        if (m_isNeedDisapear)
        {
            // Example: with a disappear value of 30, the fade starts at 27 s of age and runs only
            // once, because m_isPlayTween latches it.
            if ((GameRoot.m_gameTime - m_bornTime) >= (ConstantsData.GetValue(EnumConstants.EC_ActivityGoldMonsterDisappear) - 3f) && !m_isPlayTween)
            {
                Transform tran = TortaDorUITools.GetTrans(transform, "MeshRenderer");
                tran.GetComponent<ShaderController>().StartTransparent(true);
                m_isPlayTween = true;
            }
        }

        if (m_isNeedDisapear)
        {
            if ((GameRoot.m_gameTime - m_bornTime) >= ConstantsData.GetValue(EnumConstants.EC_ActivityGoldMonsterDisappear))
            {
                //木桩目标消失
                m_creature.CreatureState = Creature.CreatureGameState.CGS_Death;
                // Deactivating the object stops further Update calls, so the removal below runs
                // once.
                gameObject.SetActive(false);

                GameTargetManager.CreateInstance().erase(m_creature.key);
                CAutoFocusTarget.m_monsterTarget.Remove(gameObject);
            }
        }
    }



}
