/*
 * Scene trigger that fires once, when a Player-tagged collider on the SkillIngoreBlock or Player
 * layer enters; for type 9 it raises TriggerThuderStorm at once.
 */
using UnityEngine;

public class ThunderTriggerCollider : SceneTriggerController
{
	//是否已经触发
	private bool m_hasTrigger;
	public override void Init (int id, int type, int pass, int patch,int triggerTime)
	{
		base.Init (id, type,pass, patch, triggerTime);
	}
	
	void OnTriggerEnter(Collider other)
	{

		if(m_hasTrigger)
			return;
		if (other.gameObject.layer == LayerMask.NameToLayer("SkillIngoreBlock")
			|| other.gameObject.layer == LayerMask.NameToLayer("Player"))
		{
			if (other.gameObject.CompareTag("Player"))
			{
				// Set before the type check, so every type fires only once.
				m_hasTrigger = true;
				if(m_type == 9)
					EventSys.Instance.AddEventNow(EEventType.TriggerThuderStorm,null,null);
			}
		}
	}

	void OnDestroy()
	{
		EventSys.Instance.RemoveHander(this);
	}
}
