/*
 * Door that runs a callback once each time a Player-tagged collider enters its trigger while
 * SetActive(true) is in effect, and resets its latch when the player leaves. Init shows the open
 * or lock child and enables the collider to match.
 */
using UnityEngine;

public class CPveTeamWaitDoor : TortaDorMonoBehaviour {

	bool m_trigger = false;

	bool m_active = false;

	Transform m_currentTrans;

	System.Action m_callback;

	Collider m_collider;

	public void Init(bool open)
	{
		m_currentTrans = this.transform;
		m_collider = this.transform.GetComponent<Collider>();

		TortaDorTools.SetActive(TortaDorUITools.GetTrans(m_currentTrans, "open").gameObject, open);
		TortaDorTools.SetActive(TortaDorUITools.GetTrans(m_currentTrans, "lock").gameObject, !open);
		
		m_collider.enabled = open;
	}

	public void SetCallBack(System.Action callBack)
	{
		m_callback = callBack;
	}

	public void SetActive(bool active)
	{
		m_active = active;
	}

	void OnTriggerEnter(Collider other)
	{
		CheckTrigger(other);
	}
	
	void OnTriggerStay(Collider other)
	{
		CheckTrigger(other);
	}

	void OnTriggerExit(Collider other)
	{
		if (other.CompareTag("Player") && m_trigger) {
			m_trigger = false;
		}
	}

	private void CheckTrigger(Collider other)
	{
		// m_trigger latches so OnTriggerStay does not rerun the callback on every step, and only
		// OnTriggerExit releases it.
		if( other.CompareTag("Player") && !m_trigger && m_active )
		{
			m_trigger = true;
			if(m_callback != null)
			{
				m_callback();
			}
		}
	}

}
