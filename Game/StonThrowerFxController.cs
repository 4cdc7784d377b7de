/*
 * Drives the animators under a stone-thrower effect from event-system messages. Start registers
 * two handlers and then calls Init, which gathers every Animator and ParticleSystem in the
 * subtree. The handlers use those arrays, so Init must have run before the events arrive. A
 * cut-scene event replays a named state on every animator when this object's name contains a
 * target name, and the stop event sets all animator speeds to 0 or back to 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class StonThrowerFxController : MonoBehaviour
{
    private EventSys m_eventSys;
    private Transform m_trans;

    private Animator[] m_animator;
    private ParticleSystem[] m_particleSystem;

    /// <summary>
    /// Set when a cut-scene animation starts, together with the game time at which it began.
    /// </summary>
    private bool m_isCutSceneCreatureAnim = false;
    private float m_isCutSceneStartTime = 0;
    // Use this for initialization
    void Start()
    {
        m_trans = transform;
        m_eventSys = GameRoot.GetGameSystem<EventSys>();
        // Handlers are added to the event system and removed in OnDestroy.
        m_eventSys.AddHander(EEventType.CutSceneCretureAnim, (eventId, p1, p2) =>
        {
            HandleCutSceneAnim((string)p1, (List<string>)p2);
        });

        m_eventSys.AddHander(EEventType.CutSceneStopStoneThrowAnim, (eventId, p1, p2) =>
        {
            HandlStopStoneThrowAnim((bool)p1);
        });
        Init();
    }

    void OnDestroy()
    {
        EventSys.Instance.RemoveHander(this);
    }

    /// <summary>
    /// Public so callers can re-gather components. It falls back to the transform when called
    /// before Start.
    /// </summary>
    public void Init()
    {
        if (m_trans == null)
        {
            m_trans = transform;
        }
        m_animator = m_trans.GetComponentsInChildren<Animator>();
        m_particleSystem = m_trans.GetComponentsInChildren<ParticleSystem>();
    }

    private void StopAnim()
    {
        for (int i = 0; i < m_animator.Length; i++)
        {
            m_animator[i].speed = 0;
        }
    }

    private void StartAnim()
    {
        for (int i = 0; i < m_animator.Length; i++)
        {
            m_animator[i].speed = 1;
        }
    }

    private void HandleCutSceneAnim(string name, List<string> targetNameList)
    {
        for (int i = 0; i < targetNameList.Count; i++)
        {
            // Uses a substring match, so the target "Thrower" matches "StoneThrower_01". A name
            // matching several entries restarts the state once per match.
            if (this.gameObject.name.Contains(targetNameList[i]))
            {
                m_isCutSceneCreatureAnim = true;
                m_isCutSceneStartTime = GameRoot.m_gameTime;
                for (int j = 0; j < m_animator.Length; j++)
                {
                    // Plays the state on layer 0 from normalized time 0 on every gathered
                    // animator.
                    m_animator[j].Play(name, 0, 0f);
                }
            }
        }
    }

    private void HandlStopStoneThrowAnim(bool isStop)
    {
        if (isStop)
        {
            StopAnim();
        }
        else
        {
            StartAnim();
        }
    }
}
