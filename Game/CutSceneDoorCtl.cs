/*
 * Controls a cut-scene door collider by its trigger ID. A player-layer object entering the door
 * broadcasts that ID on CutSceneTriggerDoor, and that event turns the collider of the door with
 * the matching ID back into a trigger so it can be passed.
 */
using UnityEngine;

public class CutSceneDoorCtl : MonoBehaviour
{
    private int m_triggerId;
    private EventSys m_eventSys;
    private BoxCollider m_collider;

    public void Init(int triggerID)
    {
        m_triggerId = triggerID;
        tag = "ColliderBox";
    }

    void Start()
    {
        m_eventSys = GameRoot.GetGameSystem<EventSys>();
        m_eventSys.AddHander(EEventType.CutSceneTriggerDoor, (EEventType eventId, object p1, object p2)=>
            {
                HandleCutSceneTriggerDoor((int)p1);
            });
        m_collider = GetComponent<BoxCollider>();
        // Doors 1, 2 and 4 start solid and ignore entry, so only the event can open them.
        if (m_triggerId == 1 || m_triggerId ==2 || m_triggerId== 4 )
        {
            if (collider != null)
            { 
                collider.isTrigger = false;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.layer == LayerMask.NameToLayer("Player") || other.gameObject.layer == LayerMask.NameToLayer("SkillIngoreBlock"))
        {
            if (m_triggerId == 1 || m_triggerId == 2 || m_triggerId == 4)
            {
                return;
            }
            // The door's own ID goes out as the first event argument, which
            // HandleCutSceneTriggerDoor casts back to int.
            m_eventSys.AddEventNow(EEventType.CutSceneTriggerDoor, m_triggerId);
            if (collider != null)
            {
                collider.isTrigger = false;
                // After broadcasting, the door becomes solid and is pushed 3 units along local z.
                collider.transform.localPosition += new Vector3(0, 0, 3);
            }
        }
    }

    void HandleCutSceneTriggerDoor(int id)
    {
        // Doors whose ID differs ignore the event.
        if (m_triggerId == id)
        {
            collider.isTrigger = true;
        }
    }
}
