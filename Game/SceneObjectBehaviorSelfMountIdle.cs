/*
 * Idle for the local self: when mounted, it plays the mount's idle clip, looked up from the
 * mount's resource ID, instead of the base start. In every case it ends in the same call.
 */
using UnityEngine;
using System;


//骑乘上自己站立
public class SceneObjectBehaviorSelfMountIdle : SceneObjectBehavior
{
    public override void Init()
    {
        base.Init();

        m_behaviorType = SceneObjectBehaviorType.SelfMountIdle1;

    }

    public override void Execute()
    {
        if(m_so is SceneSelf)
        {
            SceneSelf self = m_so as SceneSelf;
            if (self.MountNow)
            {
                // When mounted without an animation manager, it plays nothing but still ends
                // below.
                if (m_so.m_animMgr != null)
                {
                    m_so.m_animMgr.PlayIdleInMount(MountSys.GetAnimalNamePre(self.MountSo.m_data.m_mountInfo.m_resID), 1.0f);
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
        EndExecute();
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
