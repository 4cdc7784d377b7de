/*
 * Keeps the particle system on this object paused from Start until a CutSceneFlicker event
 * arrives, then plays it. The event's arguments are not used, so every subscribed instance
 * responds.
 */
using UnityEngine;

public class CutSceneFlickerCtl : MonoBehaviour {


    private ParticleSystem m_particles;
    private Transform m_trans;
    private EventSys m_eventSys;
    
    void Start()
    {
        m_trans=transform;
        m_particles = m_trans.GetComponent<ParticleSystem>();
        m_eventSys = GameRoot.GetGameSystem<EventSys>();
        m_eventSys.AddHander(EEventType.CutSceneFlicker,   ( EEventType eventId,  object p1,  object p2)=>
            {
                HandleExplodeFlicker();
            });
        Init();
    }

    /// <summary>
    /// This can be called again to re-pause the particles, but only after Start has cached them.
    /// </summary>
    public  void Init ()
    {
        PasueParticles();
    }
    private void PasueParticles()
    {
        m_particles.Pause();
    }

    private void PlayParticles()
    {
        m_particles.Play();
    }

    void HandleExplodeFlicker()
    {
        PlayParticles();
    }
}
