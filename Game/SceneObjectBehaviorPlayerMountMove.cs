/*
 * Movement behavior for a mounted player that only picks the animation. Registered as PlayerMove1,
 * it plays the mount move clip when mounted and the base start otherwise. Its Update is empty, so
 * no position changes here.
 */
using UnityEngine;
using System;

public class SceneObjectBehaviorPlayerMountMove : SceneObjectBehavior
{
    ScenePlayer m_player;
    CharacterController m_characterController;
    public override void Init()
    {
        base.Init();
        m_behaviorType = SceneObjectBehaviorType.PlayerMove1;
        m_player = m_so as ScenePlayer;
        m_characterController = m_player.GetComponentInChildren<CharacterController>();
    }


    public override void Execute()
    {
        if(m_so is ScenePlayer)
        {
            ScenePlayer player = m_so as ScenePlayer;
            if(player.MountNow)
            {
                if (m_so.m_animMgr != null) 
                {
                    player.m_animMgr.PlayMoveInMount(MountSys.GetAnimalNamePre(player.MountSo.m_data.m_mountInfo.m_resID), 1.0f);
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
        m_isLateUpdate = true;
        // Discards any queued waypoints once the animation has started, whichever branch ran.
        m_player.m_positions.Clear();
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
