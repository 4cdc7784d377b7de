/*
 * A creature placed for card display is set up from MonsterData. It is put in the idle state and
 * animation, and its fight logic is initialized. It gets a ring effect chosen by team, the
 * CardCreature layer and unit scale.
 */
using UnityEngine;

public class CCardCreture : Creature
{

    public MonsterData m_monsterData = null;
	/// <summary>
	/// team defaults to self. The first effect name is used for self and the second for any other
	/// team.
	/// </summary>
	public void Init(MonsterData monsterData ,PVPTeam team=PVPTeam.self)
	{
		
		m_creatureData = monsterData;
		m_monsterData = monsterData;

          m_creatureGameState = CreatureGameState.CGS_Idle;


        if(m_animMgr != null)
            m_animMgr.PlayIdle(1f);


        if(m_fightLogic != null)
        {
            m_fightLogic.Init();
        }
		
		if(m_currentTrans == null)
        {
            m_currentTrans = transform;
        }
		
		
		GameObject fx = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, team==PVPTeam.self?"fx_youjunquan":"fx_direnquan", RessStorgeType.RST_Never, false, false);
		NGUITools.SetActive(fx,true);
		Transform fxTrans = fx.transform;
		fxTrans.parent = transform;
		fxTrans.localPosition = Vector3.zero;
		fxTrans.localScale = Vector3.one;
        // NGUITools.SetLayer works recursively, so the ring effect parented above also gets the
        // CardCreature layer.
        NGUITools.SetLayer(gameObject, LayerMask.NameToLayer("CardCreature"));

        transform.localScale = Vector3.one;
	}
	
	
}
