/*
 * Hides or pauses a spawned effect in response to global events: both QTE start and QTE end
 * deactivate the enclosing "Fx"-tagged object, and the game-pause event pauses or resumes every
 * child particle system. Init only stores the creature that produced the effect.
 */
using UnityEngine;

public class EffectController : MonoBehaviour
{
    private EventSys m_eventSys;
    private Creature m_fromCreature;
    private Transform m_trans;

    void Start()
    {
        m_trans = transform;
        m_eventSys = GameRoot.GetGameSystem<EventSys>();
        //添加QTE事件，QTE的时候删除特效
        m_eventSys.AddHander(EEventType.QTESkillStart, delegate(EEventType eventId, object p1, object p2) { HandleQTESkill(); });
        m_eventSys.AddHander(EEventType.QTEEnd, delegate(EEventType eventId, object p1, object p2) { HandleQTEEnd(); });
        // p1 is cast to bool: true pauses the particles and false plays them again.
        m_eventSys.AddHander(EEventType.GamePause, delegate (EEventType eventId, object p1, object p2) { HandleQtePause((bool)p1); });
      
    }

    public void Init(Creature creature)
    {
        m_fromCreature = creature;
    }

    protected void OnDestroy()
    {
        GameRoot.RemoveHandle(this);
    }

    protected void DisableSelf()
    {
        Transform trans = m_trans;

        // Walks up from this object's own transform, itself included, to the first ancestor tagged
        // "Fx". If no ancestor has that tag, trans becomes null and the loop throws a
        // NullReferenceException.
        while (trans.tag != "Fx")
        {
            trans = trans.parent;
        }

        NGUITools.SetActive(trans.gameObject, false); 
    }

    void HandleQTESkill()
    {
        DisableSelf();
    }

    void HandleQTEEnd()
    {
        DisableSelf();
    }

    void HandleQtePause(bool isPause)
    {
        // The children are looked up on every call, so particle systems added after Start are
        // paused and resumed too.
        ParticleSystem[] ps = GetComponentsInChildren<ParticleSystem>();
        if (isPause)
        {
            for (int i = 0; i < ps.Length; i++)
            {
                ps[i].Pause();
            }
        }
        else
        {
            for (int i = 0; i < ps.Length; i++)
            {
                ps[i].Play();
            }
        }
    }
}
