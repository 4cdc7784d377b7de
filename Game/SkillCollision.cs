/*
 * Forwards trigger contacts from a skill effect's collider to the nearest SkillItemCtrl on this
 * object or an ancestor, and applies the buff IDs given to Init to each creature it hits. Start
 * finds that controller and, when no TweenPosition exists in this subtree, adds a ping-pong tween
 * that bobs the object 0.01 units upward. Update re-anchors that tween to the Y recorded at Start,
 * so horizontal movement is kept without drift. OnTriggerEnter and OnTriggerStay pick the hostile
 * layer from the game state and the owning creature, skip card creatures, and pass hits to
 * HandleSkillDamage.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillCollision : MonoBehaviour
{
    /// <summary>
    /// Buff IDs applied to every Creature hit. Init replaces this by reference, so the caller's
    /// list is shared rather than copied.
    /// </summary>
    private List<int> m_buffIdList = new List<int>();
    /// <summary>
    /// Controller that works out the damage. When Start finds none, trigger hits are ignored.
    /// </summary>
    private SkillItemCtrl m_skillItemCtrl;
    private Creature m_creature;
    /// <summary>
    /// Set only when Start had to add its own tween. It stays null otherwise, so Update never
    /// alters a tween the prefab already had.
    /// </summary>
    private TweenPosition m_addTweenPostion;
    /// <summary>
    /// Local Y captured at Start. The added tween's base is pinned to it so the bob does not creep
    /// upward.
    /// </summary>
    private float m_posY;

    /// <summary>
    /// m_creature decides which layer counts as hostile in OnTriggerEnter, and OnTriggerStay does
    /// nothing until this has set it.
    /// </summary>
    public void Init(Creature creature , List<int> buffIdList)
    {
        m_creature = creature;
        m_buffIdList = buffIdList;
    }

    void Start()
    {
        Transform trans = this.transform;
        // Walks up from this transform until a SkillItemCtrl is found or the root is reached.
        m_skillItemCtrl = trans.GetComponent<SkillItemCtrl>();
        while (m_skillItemCtrl == null && trans.parent != null)
        {
            trans = trans.parent;
            m_skillItemCtrl = trans.GetComponent<SkillItemCtrl>();
        }

        // GetComponentInChildren also checks this object itself, so a tween anywhere in the
        // subtree suppresses the added one.
        TweenPosition tweenPos = this.gameObject.GetComponentInChildren<TweenPosition>();
        if (tweenPos == null)
        {
            m_addTweenPostion = this.gameObject.AddComponent<TweenPosition>();
            m_addTweenPostion.from = this.transform.localPosition;
            m_addTweenPostion.to = this.transform.localPosition + new Vector3(0f, 0.01f, 0f);
            m_addTweenPostion.style = UITweener.Style.PingPong;
        }

        m_posY = this.transform.localPosition.y;
    }

    void Update()
    {
        if (m_addTweenPostion != null)
        {
            // Rebuilds from/to each frame from the current X and Z and the stored Y. For example,
            // an object at (2, 1.004, 5) with m_posY 1 gets from (2, 1, 5) and to (2, 1.01, 5).
            m_addTweenPostion.from = new Vector3(this.transform.localPosition.x, m_posY, this.transform.localPosition.z);
            m_addTweenPostion.to = m_addTweenPostion.from + new Vector3(0f, 0.01f, 0f);
        }
    }

    /// <summary>
    /// Returns true when trans or any of its ancestors carries a CCardCreture, and false for null.
    /// </summary>
    bool CheckIsCardCreature(Transform trans)
    {
        if (trans == null)
        {
            return false;
        }

        CCardCreture cardCreature = trans.GetComponent<CCardCreture>();
        CCardCreture[] parentCreatures = trans.GetComponentsInParent<CCardCreture>();

        if (cardCreature != null || (parentCreatures != null && parentCreatures.Length > 0))
        {
            return true;
        }

        return false;
    }

    void OnTriggerEnter(Collider other)
    {
        // In real-time PVP the side is decided by this object's layer; elsewhere it is decided by
        // the owner's type.
        bool isRTPVPState = GameRoot.Instance.GetCurStateType() == EGameStateType.PVPState;
        // Contacts with card creatures or their children never cause damage.
        if (CheckIsCardCreature(other.transform))
        {
            return;
        }
        
        // The player side damages Enemy-layer objects: a player, card creature or friend outside
        // PVP, or a Player-layer skill in PVP. Every other case damages Player-layer objects,
        // including a null m_creature outside PVP.
        if (( !isRTPVPState && ( m_creature is CPlayer || m_creature is CCardCreture || m_creature is CFriend ) ) ||
           ( isRTPVPState && this.transform.gameObject.layer == LayerMask.NameToLayer("Player") ) )
        {
            if (other.gameObject.layer == LayerMask.NameToLayer("Enemy"))
            {
                if (m_skillItemCtrl != null)
                {
                    HandleSkillDamage(other.gameObject);
                }
            }
        }
        else
        {
            if (other.gameObject.layer == LayerMask.NameToLayer("Player"))
            {
                if (m_skillItemCtrl != null)
                {
                    HandleSkillDamage(other.gameObject);
                }
            }
        }
    }
    
    /// <summary>
    /// Uses the same layer rules as OnTriggerEnter and runs every physics step while the contact
    /// lasts, so a lasting overlap is passed to the controller repeatedly.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        // Unlike OnTriggerEnter, this stays idle until Init has set the creature.
        if (m_creature == null)
            return;

        bool isRTPVPState = GameRoot.Instance.GetCurStateType() == EGameStateType.PVPState;
        if (CheckIsCardCreature(other.transform))
        {
            return;
        }
        
        if (( !isRTPVPState && ( m_creature is CPlayer || m_creature is CCardCreture || m_creature is CFriend ) ) ||
          ( isRTPVPState && this.transform.gameObject.layer == LayerMask.NameToLayer("Player") ) )
        {
            if (other.gameObject.layer == LayerMask.NameToLayer("Enemy"))
            {
                if (m_skillItemCtrl != null)
                {
                    HandleSkillDamage(other.gameObject);
                }
            }
        }
        else
        {
            if (other.gameObject.layer == LayerMask.NameToLayer("Player"))
            {
                if(m_skillItemCtrl != null)
                {
                    HandleSkillDamage(other.gameObject);
                }
            }
        }
    }

    void HandleSkillDamage( GameObject targetObject )
    {
        // A hit on a child named "MeshRenderer" is redirected to its parent for damage. If that
        // child has no parent, no damage call is made.
        if (targetObject.gameObject.name == "MeshRenderer")
        {
            if (targetObject.transform.parent != null)
            {
                m_skillItemCtrl.HandleSkillDamage(targetObject.transform.parent.gameObject);
            }
        }
        else
        {
            m_skillItemCtrl.HandleSkillDamage(targetObject.gameObject);
        }
        // Buffs go to the object actually hit, not to the redirected parent, so a "MeshRenderer"
        // child without a Creature receives none.
        TriggerBuff(targetObject);
    }

    void OnTriggerExit(Collider other)
    {
        // Disables and immediately re-enables the other object's CapsuleCollider when it leaves on
        // the Player layer.
        if (other.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            CapsuleCollider collider = other.GetComponent<CapsuleCollider>();
            if (collider != null)
            {
                collider.enabled = false;
                collider.enabled = true;
            }
        }
        // For Enemy-layer objects a BoxCollider is toggled instead when there is no
        // CapsuleCollider.
        if (other.gameObject.layer == LayerMask.NameToLayer("Enemy"))
        {
            CapsuleCollider collider = other.GetComponent<CapsuleCollider>();
            if (collider != null)
            {
                other.GetComponent<CapsuleCollider>().enabled = false;
                other.GetComponent<CapsuleCollider>().enabled = true;
            }
            else
            {
                BoxCollider Bcollider = other.GetComponent<BoxCollider>();
                if (Bcollider != null)
                {
                    other.GetComponent<BoxCollider>().enabled = false;
                    other.GetComponent<BoxCollider>().enabled = true;
                }
            }
        }
    }

    void TriggerBuff(GameObject gb)
    {
        if (m_buffIdList != null)
        {
            // Each listed buff ID is added once per hit, with this transform as the source and the
            // effect center as the center type.
            for (int i = 0; i < m_buffIdList.Count; i++)
            {
                Creature creature = gb.GetComponent<Creature>();
                if (creature != null)
                {
                    CBuffSys.Instance.AddBuffToBuffSys(m_buffIdList[i], this.transform, creature, BuffData.EnumCenterType.ECT_EffectCenter, 0);
                }
            }
        }
    }
}
