/*
 * A follower whose default idle and follow distances are 1.0 and 0.3 and whose walking speed
 * tracks the target player's speed bonus. Only the movement vector is replaced; the state machine
 * comes from FollowComponent.
 */
using UnityEngine;

public class FollowerFaBao : FollowComponent 
{
    public PlayerController m_playerController;

    public static FollowerFaBao AddFollowComponent(GameObject followerGB, GameObject targetGB, float baseFollowSpeed, float speedBonus, Vector3 offset, float maxIdleDistance = 1.0f, float minFollowDistance = 0.3f, System.Action fromIdleToFollow = null, System.Action fromFollowToIdle = null)
    {
        FollowerFaBao ff = TortaDorTools.GetOrAddComponent<FollowerFaBao>(followerGB);
        if (ff != null)
        {
            ff.Init(targetGB, baseFollowSpeed, speedBonus, offset, maxIdleDistance, minFollowDistance);
            ff.m_fromIdleToFollow = fromIdleToFollow;
            ff.m_fromFollowToIdle = fromFollowToIdle;

            if (targetGB.GetComponent<PlayerController>() != null)
            {
                ff.m_playerController = targetGB.GetComponent<PlayerController>();
            }

        }
        return ff;
    }
    protected override Vector3 GetMoveDir()
    {
        Vector3 nextOffVec = new Vector3();
        // The stored controller only acts as a switch. The controller is read again from the
        // current target, so after the target is swapped to one without a PlayerController, the
        // plain branch runs.
        PlayerController targetController = m_playerController != null ? m_targetGB.GetComponent<PlayerController>() : null;
        if(targetController != null)
        {
            // For example, speed 5 with bonus 1.2 gives a step length of 5 × 1.2 × 0.98 = 5.88.
            nextOffVec = m_followerTrans.TransformDirection(Vector3.forward * m_followSpeed * targetController.m_creature.m_speedBonus*0.98f); 
        }
        else
             nextOffVec = m_followerTrans.TransformDirection(Vector3.forward * m_followSpeed * 0.98f);
         
        return nextOffVec;
    }
}
