/*
 * Idle behavior that ends in the same call that starts it.
 */
using UnityEngine;
using System;


//玩家IDLE
public class SceneObjectBehaviorPlayerIdle : SceneObjectBehavior
{
    public override void Init()
    {
        base.Init();

        m_behaviorType = SceneObjectBehaviorType.PlayerIdle1;

    }

    public override void Execute()
    {
        if(m_so is ScenePlayer)
        {
            ScenePlayer player = m_so as ScenePlayer;
            // Special players play the UI stand animation at rate 1.0 instead of the base start;
            // every other object, player or not, gets base.Execute.
            if(player.m_data.m_isSpecialPlayer)
            {
                m_so.m_animMgr.PlayUIStand(1.0f);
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
