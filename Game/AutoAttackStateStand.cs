/*
 * Auto-attack state whose update does nothing beyond the empty base hook.
 */
using UnityEngine;


public class AutoAttackStateStand : AutoAttackState
{
    public override void UpdateCheck()
    {
        base.UpdateCheck();
   
    }



}
