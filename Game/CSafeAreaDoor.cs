/*
 * When a collider carrying a Creature enters this trigger, RTPVP_LeaveSafeArea is raised with its
 * rid.
 */
using UnityEngine;

// 安全区门trigger物体行为脚本
public class CSafeAreaDoor : TortaDorMonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		Creature creature = other.GetComponent<Creature>();
		if (creature != null)
		{
			EventSys.Instance.AddEventNow(EEventType.RTPVP_LeaveSafeArea, creature.m_rid, null);
		}
	}
}
