/*
 * Walks a pet straight toward each queued m_positions waypoint in turn, facing it on the
 * horizontal plane, and ends when the queue empties. Execute resets the stall sampler. Update
 * moves by m_moveSpeed × deltaTime, snaps onto a waypoint it would overshoot, and pops a waypoint
 * once reached. It also pops one when the pet has moved under 0.01 units since the last sample,
 * which is taken each time more than 0.3 s accumulates.
 */
using System;
using UnityEngine;


public class SceneObjectBehaviorPetMove : SceneObjectBehavior
{
    ScenePet m_pet;
    CharacterController m_characterController;
    private float detaTime;
    private Vector3 m_lastPos = Vector3.zero;
    public override void Init()
    {
        base.Init();

        m_isLateUpdate = true;
        m_behaviorType = SceneObjectBehaviorType.PetMove;
        m_pet = m_so as ScenePet;
        m_characterController = m_pet.m_characterController;
    }

    public override void Execute()
    {
        base.Execute();
        m_isEnd = false;
        detaTime = 0;
        m_lastPos = Vector3.zero;
    }

    public override void Update()
    {
        if (m_pet.m_positions.Count == 0)
        {
            EndExecute();
            return;
        }
        Vector3 tag = m_pet.m_positions[0];
        // Flattening the target to the current height keeps both movement and facing horizontal.
        tag.y = transform.position.y;

        transform.LookAt(new Vector3(tag.x, tag.y, tag.z));

        Vector3 moveDir = tag - transform.position;
        Vector3 motion = moveDir.normalized * m_pet.m_data.m_moveSpeed * Time.deltaTime;

        bool isNeedRemove = false;

        // Overshoot test: for example, 0.05 units left with a 0.1 step snaps to the target.
        if (motion.magnitude > Vector3.Distance(tag, transform.position))
        {
            isNeedRemove = true;
            transform.position = tag;
        }
        else
        {
            transform.position += moveDir.normalized * m_pet.m_data.m_moveSpeed * Time.deltaTime;
        }

        if (!isNeedRemove)
        {
            isNeedRemove = Vector3.Distance(m_lastPos, transform.position) < 0.01f;
        }

        if (isNeedRemove)
        {
            m_pet.m_positions.RemoveAt(0);
            if (m_pet.m_positions.Count == 0)
            {
                EndExecute();
            }
        }

        detaTime += Time.deltaTime;
        if (detaTime > 0.3f)
        {
            detaTime = 0;
            m_lastPos = transform.position;
        }
    }

    public override Boolean CanExecute()
    {
        return base.CanExecute();
    }

    protected override void EndExecute()
    {
        base.EndExecute();
    }
}
