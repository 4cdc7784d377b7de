/*
 * Drives the local self forward along its facing through the CharacterController at m_moveSpeed
 * each frame, until the speed's magnitude falls below 0.1.
 */
using UnityEngine;
using System;

public class SceneObjectBehaviorSelfMove : SceneObjectBehavior
{
    SceneSelf m_self;
    CharacterController m_characterController;

    public override void Init()
    {
        base.Init();

		m_isLateUpdate = true;
        m_behaviorType = SceneObjectBehaviorType.SelfMove1;
        m_self = m_so as SceneSelf;
        m_characterController = m_self.m_characterController;
    }

    public override void Execute()
    {
        base.Execute();
        m_isEnd = false;
    }
    public override void Update()
    {
        Vector3 m_moveDir = transform.TransformDirection(Vector3.forward * m_self.m_data.m_moveSpeed);
        Vector3 motion = m_moveDir * Time.deltaTime;
        // Vector3.Lerp clamps t to 0..1, so the step is m_moveDir × deltaTime; for example, speed
        // 6 at deltaTime 0.02 moves 0.12 units.
        motion = Vector3.Lerp(Vector3.zero,m_moveDir,Time.deltaTime);
        m_characterController.Move(motion);
        if (Mathf.Abs(m_self.m_data.m_moveSpeed) < 0.1)
        {
            EndExecute();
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
