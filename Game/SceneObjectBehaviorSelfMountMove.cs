/*
 * Move behavior for the mounted local self that only selects the animation: the mount move clip
 * when mounted, otherwise the base start. Update is empty, so the position is not changed here,
 * and nothing in this class calls EndExecute.
 */
using UnityEngine;
using System;

public class SceneObjectBehaviorSelfMountMove : SceneObjectBehavior
{
    SceneSelf m_self;
    CharacterController m_characterController;

    public override void Init()
    {
        base.Init();

		// Set once in Init rather than on every Execute.
		m_isLateUpdate = true;
        m_behaviorType = SceneObjectBehaviorType.SelfMountMove1;
        m_self = m_so as SceneSelf;
        m_characterController = m_self.m_characterController;
    }

    public override void Execute()
    {
        if(m_so is SceneSelf)
        {
            SceneSelf self = m_so as SceneSelf;
            if(self.MountNow)
            {
                if (m_so.m_animMgr != null) 
                {
                    self.m_animMgr.PlayMoveInMount(MountSys.GetAnimalNamePre(self.MountSo.m_data.m_mountInfo.m_resID), 1.0f);
                }
            }
            else
            {
                base.Execute();
            }
        }
        else
        {
            base.Execute();
        }
        m_isEnd = false;
    }

    public override void Update()
    {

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
