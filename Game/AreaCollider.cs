/*
 * Turns Unity trigger contacts with objects tagged "Player" into callbacks that receive the state
 * number given to Init. Enter and stay share one isActive flag, so only the first of them to see
 * it clear fires, and exit clears it. Stay and exit also post JUXIAN_Msg_PlayerFishArea with true
 * or false plus the state.
 */
using System;
using UnityEngine;


public class AreaCollider : MonoBehaviour
{

    public enum AreaColliderType
    {
        Normal,
        PVE,
    }
    private bool isActive = false;
    public System.Action<int> m_enterCB;
    public System.Action<int> m_stayCB;
    public System.Action<int> m_exitCB;

    private int m_state;
    AreaColliderType m_type;
    BoxCollider m_boxCollider;
    /// <summary>
    /// colider is used right away, so a BoxCollider must be passed even though the parameter
    /// defaults to null.
    /// </summary>
    public void Init(AreaColliderType type = AreaColliderType.Normal, int state = 0, BoxCollider colider = null, bool isTrigger = true)
    {
        this.m_state = state;
        this.m_type = type;
        m_boxCollider = colider;
        m_boxCollider.isTrigger = isTrigger;
        EventSys.Instance.AddHander(EEventType.PVEBattleOpenTransfer, delegate (EEventType eventID, System.Object p1, System.Object p2)
        {
            // p1 must be an AreaColliderType; on PVE this box becomes a trigger again, whatever
            // this instance's own m_type is.
            if ((AreaColliderType)p1 == AreaColliderType.PVE)
            {
                if (m_boxCollider != null)
                {
                    m_boxCollider.isTrigger = true;
                }
            }
        });
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (!isActive)
            {
                isActive = true;
                if (m_enterCB != null)
                {
                  
                    m_enterCB(this.m_state);
                  
                }

            }
        }
    }
    void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Once OnTriggerEnter has set the flag this branch is skipped, so the stay callback
            // and the true event run only when stay is first to see the flag clear.
            if (!isActive)
            {
                isActive = true;
                if (m_stayCB != null)
                {

                    m_stayCB(this.m_state);
              
                }
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.JUXIAN_Msg_PlayerFishArea, true, this.m_state);
            }
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            if (isActive)
            {
                isActive = false;
                if (m_exitCB != null)
                {
                  
                    m_exitCB(this.m_state);
               
                }
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.JUXIAN_Msg_PlayerFishArea, false, this.m_state);
            }
        }
    }
}
