/*
 * Passes trigger hits from an attack object to the nearest AttackItemCtrl on itself or an
 * ancestor, found once in Start. Enter and stay both drop hits on layers 11 and 13, on card
 * creatures and on objects with BeautyGrilBrokenAIController. They also drop every hit once a
 * type-2 item has touched Ground. Init resets that state for reuse. On exit, Player and Enemy
 * colliders are toggled off and on.
 */
using UnityEngine;

public class AttackCollision : MonoBehaviour
{
    private AttackItemCtrl m_attackItemCtrl;

    /// <summary>
    /// 消失规则;1--Distance飞行距离，2--GroundCollision与Ground碰撞
    /// </summary>
    private int m_disappearType = -1;

    /// <summary>
    /// Latches true once a type-2 item touches Ground and blocks all later hits until Init clears
    /// it.
    /// </summary>
    private bool m_isColliderGround = false;

    public void Init(int type)
    {
        m_isColliderGround = false;
        m_disappearType = type;
    }
    void Start()
    {
        Transform searchTrans = this.transform;
        m_attackItemCtrl = searchTrans.GetComponent<AttackItemCtrl>();

        // Stays null when no ancestor has AttackItemCtrl, and every hit is then dropped.
        while (m_attackItemCtrl == null && searchTrans.parent != null)
        {
            searchTrans = searchTrans.parent;
            m_attackItemCtrl = searchTrans.GetComponent<AttackItemCtrl>();
        }

        m_isColliderGround = false;
    }

    bool CheckIsCardCreature(Transform trans)
    {
        if (trans == null)
        {
            return false;
        }
        // Counts the object as a card creature when it or any ancestor carries CCardCreture.
        CCardCreture[] cardCreatures = trans.GetComponentsInParent<CCardCreture>();
        if (trans.GetComponent<CCardCreture>() != null || cardCreatures!=null && cardCreatures.Length>0 )
        {
            return true;
        }
        return false;
    }
    void OnTriggerEnter(Collider other)
    {
        // Set before the filter below, so the Ground contact itself is already blocked.
        if (other.gameObject.layer == LayerMask.NameToLayer("Ground") && m_disappearType == 2)
        {
            if (!m_isColliderGround)
            {
                m_isColliderGround = true;
            }
        }
        if (other.gameObject.layer == 13 || other.gameObject.layer == 11 || CheckIsCardCreature(other.transform) || other.transform.GetComponent("BeautyGrilBrokenAIController") != null || m_isColliderGround) return;//攻击到我们保护的定军门打走路的妹子跳过
        if (m_attackItemCtrl != null)
        {
            m_attackItemCtrl.HandleAttack(other.gameObject);
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Ground") && m_disappearType == 2)
        {
            if (!m_isColliderGround)
            {
                m_isColliderGround = true;
            }
        }
        // Here && binds tighter than ||, so an object with BeautyGrilBrokenAIController is still
        // hit on stay when it is a ShanZhaiDoorCreature. Stay runs every physics step while the
        // colliders overlap.
        if (other.gameObject.layer == 13 || other.gameObject.layer == 11 || CheckIsCardCreature(other.transform) || other.transform.GetComponent("BeautyGrilBrokenAIController") != null && !(other.GetComponent<Creature>() is ShanZhaiDoorCreature) || m_isColliderGround ) return;//攻击到我们保护的定军门打走路的妹子跳过
        if (m_attackItemCtrl != null)
        {
            m_attackItemCtrl.HandleAttack(other.gameObject);
        }
    }

    void OnTriggerExit(Collider other)
    {
        //角色控制器碰撞复位
        if (other.gameObject.layer == LayerMask.NameToLayer("Player"))
        {
            // Disabling and re-enabling within one call removes the collider from the physics
            // scene and adds it back.
            CapsuleCollider capsuleCollider = other.GetComponent<CapsuleCollider>();
            if (capsuleCollider != null)
            {
                capsuleCollider.enabled = false;
                capsuleCollider.enabled = true;
            }
        }

        if (other.gameObject.layer == LayerMask.NameToLayer("Enemy"))
        {
            CapsuleCollider capsuleCollider = other.GetComponent<CapsuleCollider>();
            if (capsuleCollider != null)
            {
                capsuleCollider.enabled = false;
                capsuleCollider.enabled = true;
            }
            else
            {
                // Enemies without a capsule fall back to a BoxCollider; other collider types are
                // left alone.
                BoxCollider boxCollider = other.GetComponent<BoxCollider>();
                if (boxCollider != null)
                {
                    boxCollider.enabled = false;
                    boxCollider.enabled = true;
                }
            }
        }

    }
}
