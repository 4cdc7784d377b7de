/*
 * Hides a warning indicator once its time runs out or its owning creature dies or is hit. Init
 * stamps the start time and duration and tags the object "Warning". Update checks every frame, and
 * DisableSelf deactivates the nearest "Warning"-tagged transform, starting from this one. A
 * GamePause handler pauses or resumes the particle systems beneath it.
 */
using UnityEngine;

/// <summary>
/// Warning控制器，现在仅处理时间到时，设置gameobject的显示。
/// </summary>
public class WarningController : MonoBehaviour
{
    private EventSys m_eventSys;
    private Transform m_trans;

    public float m_startTime;
    public float m_duration;

    public Creature m_parentCreature;

    void Start()
    {
        m_trans = transform;
        m_eventSys = GameRoot.GetGameSystem<EventSys>();
        m_eventSys.AddHander(EEventType.GamePause, (eventId, p1, p2) =>
        {
            HandlePause((bool)p1);
        });
    }

    public void Init(float duration, Creature creature)
    {
        m_duration = duration;
        // The start time is the game time at Init, so Init(3, c) at time 10 hides the warning
        // after time 13.
        m_startTime = GameRoot.m_gameTime;
        m_parentCreature = creature;

        if (m_trans == null)
        {
            m_trans = transform;
        }
        // Because this object carries the tag after Init, DisableSelf stops on it without
        // climbing.
        if (m_trans.tag != "Warning")
        {
            m_trans.tag = "Warning";
        }
    }

    void Update()
    {
        DisableWhenTimeEnd();
    }

    void DisableWhenTimeEnd()
    {
        // The comparison is strictly greater, so at exactly start plus duration the warning is
        // still shown.
        if (GameRoot.m_gameTime - m_startTime > m_duration)
        {
            DisableSelf();
        }        
        // A parent creature that is dead or being attacked hides the warning early.
        if (m_parentCreature != null)
        {
            if (m_parentCreature.CreatureState == Creature.CreatureGameState.CGS_Death || 
                m_parentCreature.CreatureState == Creature.CreatureGameState.CGS_Attacked)
            {
                DisableSelf();
            }
        }
    }

    protected void OnDestroy()
    {
        GameRoot.RemoveHandle(this);
    }

    protected void DisableSelf()
    {
        Transform tmpTrans = m_trans;
        while (tmpTrans.tag != "Warning")
        {
            tmpTrans = tmpTrans.parent;
        }
        NGUITools.SetActive(tmpTrans.gameObject, false);
    }

    private void HandlePause(bool isPause)
    {
        // Fetched on each pause event, so particle systems added after Start are included.
        ParticleSystem[] particleSys = this.GetComponentsInChildren<ParticleSystem>();
        if (isPause)
        {
            for (int i = 0; i < particleSys.Length; i++)
            {

                particleSys[i].Pause();
            }
        }
        else
        {
            for (int i = 0; i < particleSys.Length; i++)
            {
                particleSys[i].Play();
            }
        }
    }
}
