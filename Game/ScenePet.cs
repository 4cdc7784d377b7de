/*
 * Represents a pet in the scene. Init binds the pet to its data and object id, fixes its move
 * speed and subscribes to two global events. AddPos queues positions and starts the PetMove
 * behavior when the queue goes from empty to non-empty. Visibility flows through
 * ShowOrHidenPlayer, which raises a label event and then toggles child objects through EnableSelf.
 * When the follow-target event arrives and the pet's owner id matches CAccMgr.Instance.RID, the
 * target is handed to the ScenePetAIController on the same object.
 */
using UnityEngine;
using System.Collections.Generic;
public class ScenePet : SceneObject
{
    internal ScenePetData m_data = null;
    internal List<Vector3> m_positions = null;
    private bool m_isShow = true;
    private Animator m_curAnimator = null;
    private Transform m_cachedTransform;

    public CharacterController m_characterController;

    public virtual void Init(ScenePetData data, SceneObjectID objId)
    {
        base.Init(objId);
        m_cachedTransform = transform;
        m_curAnimator = GetComponent<Animator>();
        m_type = SceneObjectType.Pet;

        m_data = data;
        // The speed in the supplied data is overwritten with a fixed 6.525, the same value
        // ScenePetAIController moves at.
        m_data.m_moveSpeed = 6.525f;
        m_positions = new List<Vector3>();
        m_characterController = transform.GetComponent<CharacterController>();
        // Both handlers cast their payload without checks, so these events must carry a bool and a
        // Transform respectively.
        EventSys.Instance.AddHander(EEventType.UI_Msg_HideOrShowOtherPeople,
        (eventid, p1, p2) => { EnableSelf((bool)p1); });

        EventSys.Instance.
            AddHander(EEventType.Juxian_Msg_ChangePetFollowTarget,
            (eventid, o1, o2) => { HandleChangeTarget((Transform)o1); });
    }

    public override SceneObjectID GetID()
    {
        return base.GetID();
    }

    public override string GetName()
    {
        return m_data.m_petName;
    }

    public override string GetOwnerName()
    {
        return m_data.m_ownerName;
    }

    public void AddPos(Vector3 pos, bool forceRemove = false)
    {
        // If the cached transform is missing it is fetched again, and if that also fails the
        // position is dropped.
        if (m_cachedTransform == null)
        {
            m_cachedTransform = transform;
            if (m_cachedTransform == null)
            {
                return;
            }
        }
        // With forceRemove the PetMove behavior is activated immediately, and the point is queued
        // only in its callback, and only if the pet has not been destroyed by then (Unity's
        // overloaded null check).
        if (forceRemove == true)
        {
            ActivationBehaviorImmediate(SceneObjectBehaviorType.PetMove, null, true, () =>
            {
                if (this != null)
                {
                    m_positions.Add(pos);
                }
            });
            return;
        }

        // The count taken before adding decides whether movement must start: PetMove is activated
        // only when the queue was empty, otherwise the point is just appended. A point within 0.01
        // of the current position stays queued but starts nothing.
        int count = m_positions.Count;
        m_positions.Add(pos);

        if (Vector3.Distance(pos, m_cachedTransform.position) < 0.01)
        {
            return;
        }

        if (count == 0)
        {
            ActivationBehavior(SceneObjectBehaviorType.PetMove, null);
        }
        ShowOrHidenPlayer(m_isShow);
    }

    public override void Release()
    {
        // The two handlers Init sets have this pet as their target.
        EventSys.Instance.RemoveHander(this);
        base.Release();
    }

    /// <summary>
    /// Plays PetRelease and runs base.Release and cb only in its completion callback, so the base
    /// release waits for that behavior.
    /// </summary>
    public override void Release(System.Action cb)
    {
        if (m_type == SceneObjectType.Pet)
        {
            ActivationBehavior(SceneObjectBehaviorType.PetRelease, () =>
            {
                base.Release();
                cb();
            });
        }
        else
        {
            ActivationBehavior(SceneObjectBehaviorType.PetRelease, () =>
            {
                base.Release();
                cb();
            });
        }
    }

    /// <summary>
    /// Children are toggled only when the data id differs from CAccMgr.Instance.RID and the object
    /// id type is Pet; otherwise the call changes nothing. The condition does not depend on i, so
    /// it holds for all children or for none.
    /// </summary>
    public virtual void EnableSelf(bool state)
    {
        for (int i = 0; i < m_cachedTransform.childCount; i++)
        {
            if (m_data.m_ID != CAccMgr.Instance.RID && SceneObjectIDType.Pet == m_data.m_ObjectIdType)
            {
                m_cachedTransform.GetChild(i).gameObject.SetActive(state);
            }
        }
    }

    public void ShowOrHidenPlayer(bool state)
    {
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.Juxian_Msg_ShowOrHidenLabel, this, state);
        m_isShow = state;
        EnableSelf(m_isShow);
    }

    /// <summary>
    /// Height is corrected every frame in both update passes; the this != null test guards against
    /// a destroyed Unity object.
    /// </summary>
    public override void UpdateObject()
    {
        base.UpdateObject();
        if (this != null)
        {
            Creature.CorrectHeight(transform, 0f);
        }
    }

    public override void LateUpdateObject()
    {
        base.LateUpdateObject();
        if (this != null)
        {
            Creature.CorrectHeight(transform, 0f);
        }
    }
    public override void OnClicked()
    {
        base.OnClicked();
    }

    //Juxian_Msg_ChangePetFollowTarget
    private void HandleChangeTarget(Transform trans)
    {
        // Only the pet whose owner id equals CAccMgr.Instance.RID reacts. If the object has no
        // ScenePetAIController, the new target is ignored.
        if (m_data.m_ownerRid == CAccMgr.Instance.RID)
        {
            ScenePetAIController controller = TortaDorTools.GetComponent<ScenePetAIController>(gameObject);
            if (controller != null)
            {
                controller.SetTarget(trans);
            }
        }
    }
}
