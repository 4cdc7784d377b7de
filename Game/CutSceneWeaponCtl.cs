/*
 * On CutSceneAnimEvent, plays the Animator state named by the first argument. It does so only when
 * this object's name contains some entry of the name list passed as the second argument.
 */
using System.Collections.Generic;
using UnityEngine;

public class CutSceneWeaponCtl : MonoBehaviour {
    private Animator m_animator;
    private EventSys m_eventSys;
	void Start () {
        m_eventSys = GameRoot.GetGameSystem<EventSys>();
        m_animator = GetComponent<Animator>();
        // Without the event system, the handler is never registered and the object never animates.
        if (m_eventSys != null)
        {
            m_eventSys.AddHander(EEventType.CutSceneAnimEvent,
                (EEventType eventId, object p1, object p2)=>
                    {
                        HandleCutSceneAnim((string)p1, (List<string>)p2);
                    });
        }
	}

    void HandleCutSceneAnim(string name, List<string> targetNameList)
    {
        if (m_animator != null)
        {
            for (int index = 0; index < targetNameList.Count; index++ )
            {
                if (gameObject.name.Contains(targetNameList[index]))
                {
                    // Plays on layer 0 from normalized time zero; each further matching entry
                    // restarts it again.
                    m_animator.Play(name, 0, 0);
                }
            }
        }
    }
}
