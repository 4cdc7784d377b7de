/*
 * Drives a scene explosion prop. Start caches the child Animators and particles, listens for
 * cut-scene static-object messages and pauses the particles. A message whose static object type is
 * 0 and whose explode type equals m_explodeType queues WaitForStoneExplode on the cut-scene timer.
 * That callback restarts the "baopo" state on every animator, resumes the particles and raises
 * CutSceneFlicker.
 */
using UnityEngine;

public class ExplodeController : MonoBehaviour
{
    private Animator[] m_animtors;
    private ParticleSystem[] m_particles;
    private Transform m_trans;
    private EventSys m_eventSys;
    private int m_explodeType;      //关卡中石头爆破类型	0-雪层 1-加农炮

    void Start()
    {
        m_trans = transform;
        m_animtors = m_trans.GetComponentsInChildren<Animator>();
        m_particles = m_trans.GetComponentsInChildren<ParticleSystem>();
        m_eventSys = GameRoot.GetGameSystem<EventSys>();

        m_eventSys.AddHander(EEventType.CutSceneStaticObjectEvent, delegate(EEventType eventId, object p1, object p2) 
        {
            HandleStoneExplode((int)p1, (CCutSceneSys.StaticObjectMsg)p2);
        });

        Init();
    }

    void OnDestroy()
    {
        EventSys.Instance.RemoveHander(this);
    }

    /// <summary>
    /// With the default argument the field becomes -1 and matches only messages carrying -1. Until
    /// InitType is called the field keeps its default of 0.
    /// </summary>
    public void InitType(int type = -1)
    {
        m_explodeType = type;
    }

    public void Init()
    {
        PasueParticles();
    }

    void PasueParticles()
    {
        for (int i = 0; i < m_particles.Length; i++)
        {
            m_particles[i].Pause();
        }
    }

    void PlayParticles()
    {
        for (int i = 0; i < m_particles.Length; i++)
        {
            m_particles[i].Play();
        }
    }

    /// <summary>
    /// Messages that fail the type check are ignored, so several controllers with different explode
    /// types can share the same event.
    /// </summary>
    void HandleStoneExplode(int id, CCutSceneSys.StaticObjectMsg msg)
    {
        //爆炸石头类型
        if (msg.m_staticObjectType == 0 && msg.m_explodeType == m_explodeType) //爆炸石头
        {
            // The animation is not played at once. It is queued on the cut-scene timer with the
            // current game time and 0.5f.
            CutSceneTimeDate timeDate = new CutSceneTimeDate(WaitForStoneExplode, GameRoot.m_gameTime, 0.5f);

            CCutSceneTimer.instance.AddCutSceneTimerData(timeDate);
        }
    }

    void WaitForStoneExplode()
    {
        for (int i = 0; i < m_animtors.Length; i++)
        {
            // Layer 0 with normalized time 0 restarts the state from its first frame, even if it
            // is already playing.
            m_animtors[i].Play("baopo", 0, 0);
        }

        PlayParticles();
        m_eventSys.AddEventNow(EEventType.CutSceneFlicker, null, null);
    }
}
