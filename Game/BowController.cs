/*
 * Caches the Animators and ParticleSystems under this object, subscribes to the cut-scene
 * static-object event and then pauses every cached particle system through Init. AddFx works apart
 * from that event path: it spawns a named skill-item effect under a given parent and hands its
 * lifetime to an AttackItemCtrl. OnDestroy removes the handlers this object registered.
 */
using UnityEngine;

public class BowController : MonoBehaviour
{
    private Animator[] m_animtors;
    private ParticleSystem[] m_particles;
    private Transform m_trans;
    private EventSys m_eventSys;

    void Start()
    {
        m_trans = transform;
        m_animtors = m_trans.GetComponentsInChildren<Animator>();
        m_particles = m_trans.GetComponentsInChildren<ParticleSystem>();
        m_eventSys = GameRoot.GetGameSystem<EventSys>();

        // The handler casts p1 to int and p2 to StaticObjectMsg, so raising this event with other
        // payload types throws an InvalidCastException inside the handler.
        m_eventSys.AddHander(EEventType.CutSceneStaticObjectEvent, delegate(EEventType eventId, object p1, object p2) {
            HandleStoneExplode((int)p1, (CCutSceneSys.StaticObjectMsg)p2);
        });

        // Init must run after the arrays are filled above, because PasueParticles walks
        // m_particles and would hit a null array otherwise.
        Init();
    }

    void OnDestroy()
    {
        EventSys.Instance.RemoveHander(this);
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

    void HandleStoneExplode(int id, CCutSceneSys.StaticObjectMsg type)
    {

    }

    //添加粒子特效，播放后销毁
    public void AddFx(string name, float time, Transform parent ,Vector3 postion)
    {
        Transform objTran;
        GameObject obj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, name, RessStorgeType.RST_Never, false, false);
        obj.SetActive(true);
        objTran = obj.transform;
        // The parent is set before the local values, so the position, zero rotation and unit scale
        // below are relative to the given parent.
        objTran.parent = parent;
        objTran.localPosition = postion;
        objTran.localEulerAngles = Vector3.zero;
        objTran.localScale = Vector3.one;
        TortaDorTools.SetActive(obj, true);

        AttackItemCtrl itemCtrl = objTran.GetComponent<AttackItemCtrl>();
        // Reuses an AttackItemCtrl already on the prefab or adds one, so each spawned effect ends
        // up with a controller; only the time argument differs from call to call.
        if (itemCtrl == null)
        {
            itemCtrl = obj.AddComponent<AttackItemCtrl>();
        }
        itemCtrl.Init(null, time, 0, 0, null, 0,  false, null, false, 1f);
    }
}
