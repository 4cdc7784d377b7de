/*
 * Idle for a player: while mounted it plays the mount-specific idle chosen from the mount's
 * resource ID, otherwise it falls back to the base start.
 */
using UnityEngine;
using System;


//骑乘上玩家Idle
public class SceneObjectBehaviorPlayerMountIdle : SceneObjectBehavior
{
    public override void Init()
    {
        base.Init();

        m_behaviorType = SceneObjectBehaviorType.PlayerMountIdle1;

    }

    public override void Execute()
    {
        if(m_so is ScenePlayer)
        {
            ScenePlayer player = m_so as ScenePlayer;
            // A mounted player without an animation manager plays nothing, and no branch here
            // calls EndExecute.
            if (player.MountNow)
            {
                if (m_so.m_animMgr != null) 
                {
                    m_so.m_animMgr.PlayIdleInMount(MountSys.GetAnimalNamePre(player.MountSo.m_data.m_mountInfo.m_resID), 1.0f);
                }
            }
            else
            {
                base.Execute();
                return;
            }
        }
        else
        {
            base.Execute();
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
