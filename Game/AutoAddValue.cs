/*
 * Counts a value toward a target in paced steps, shown either as UILabel text or as a UISlider
 * fill with a follower object moving along it. Show sets the mode, step and pacing and marks the
 * component busy. Update then steps until the target is reached and clears the busy flag.
 * Finishing a slider hides or resets the follower and raises one of two EventSys events.
 */
using UnityEngine;

public class AutoAddValue : MonoBehaviour 
{
	private bool m_bStart;
	private int m_startValue;
	private int m_endValue;
	private int m_step = 1;
	private int m_max;
	private float m_fStartValue;
	private float m_fEndValue;
	
	private float m_fStep;
	private float m_fMax;
	private float m_fMin;
	private string m_str = "";

	private enum EType
	{
		TYPE_NONE,
		TYPE_LABEL,
		TYPE_PROCESS_BAR,
	};
	
	private EType m_type;
	private Transform m_changeTrans;
	private Transform m_startTrans;
	private Transform m_endTrans;
	private Transform m_follow;
	private float m_starTime;
	private float m_durX;
	
	private double m_updateDurtime;

	private bool m_bBusy;
	public bool IsBusy {
		get {
			return m_bBusy;
		}
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!m_bStart)
			return;
		// Steps run only on even frames, and only once m_updateDurtime of GameRoot.m_gameTime has
		// passed since the last step; Show resets m_starTime to 0.
		if (Time.frameCount % 2 != 0)
			return;

		if (GameRoot.m_gameTime - m_starTime < m_updateDurtime)
			return;
		m_starTime = (float)(GameRoot.m_gameTime);
		if (m_type == EType.TYPE_LABEL)
		{
			UILabel label = m_changeTrans.GetComponent<UILabel>();
			if (m_fStartValue < m_endValue)
			{
				m_fStartValue += m_fStep;
				// The label clamps against m_endValue, not m_fEndValue, and keeps the fractional
				// value so that steps below 1 still accumulate; only the shown text is truncated.
				m_fStartValue = Mathf.Clamp(m_fStartValue, m_fMin, m_endValue);
				label.text = ((int)(m_fStartValue)).ToString() + m_str;
				return;
			}
			else
			{
				Debug.LogError("label...............m_fStartValue < m_fEndValue");
				label.text = (m_endValue).ToString() + m_str;
				m_bStart = false;
				m_bBusy = false;
				return ;
			}
		}
		else if (m_type == EType.TYPE_PROCESS_BAR)
		{
			UISlider sp = m_changeTrans.GetComponent<UISlider>();
			if (m_fStartValue < m_fEndValue)
			{
				m_fStartValue += m_fStep;
				m_fStartValue = Mathf.Clamp(m_fStartValue, m_fMin, m_fEndValue);
				// Example: start 20, end 80, max 100 and factor 0.25 give steps of 15, so the
				// slider reads 0.35, 0.5, 0.65 and 0.8 before finishing with n 0.8.
				sp.value = m_fStartValue / m_fMax;
				SetFollowFx(sp);
				return;
			}
			else
			{
				Debug.LogError("sp...............m_fStartValue < m_fEndValue");
				m_bStart = false;
				m_bBusy = false;
				float n = m_fStartValue / m_fMax;
				// At max the bar shows empty and the follower returns to its start; short of max
				// the bar stays at n.
				sp.value = n >= 1 ? 0f : n;
				if(n >= 1)
				{
					m_follow.localPosition = m_startTrans.localPosition;
					EventSys.Instance.AddEventNow(EEventType.RideSys_ReachMaxValue, null);
				}else
				{
					EventSys.Instance.AddEventNow(EEventType.RideSys_ShowProcessEnd, null);
					m_follow.gameObject.SetActive(false);
				}

				return ;
			}
		}
	}
	
	private void SetFollowFx( UISlider slider )
	{
		float sx = m_startTrans.position.x;
		float sy = m_startTrans.position.y;
		float sz = m_startTrans.position.z;
		// m_durX is the world-space x gap between the markers, so the follower moves only in x.
		float v = m_durX * slider.value;
		m_follow.position = new Vector3( sx + v, sy, sz);
	}
	
	public void Show( Transform label, int start, int end, int max, string strText, double updateDurTime, float factor )
	{
		m_startValue = start;
		m_endValue = end;
		m_fStartValue = start;
		
		m_changeTrans = label;
		m_type = EType.TYPE_LABEL;
		m_bStart = true;
		m_str = strText;
		m_bBusy = true;
		m_updateDurtime = updateDurTime;
		m_starTime = 0;
		// Start 0, end 100 and factor 0.1 give m_fStep 10 and ten steps; if end is not above
		// start, the next step shows end and stops.
		m_fStep = (end - start) * factor;
		m_max = max;
		m_fMin = start;
	}

	public void Show( Transform sp, Transform startTrans, Transform endTrans, Transform follow, float start, float end, float max, double updateDurTime, float factor)
	{
		m_changeTrans = sp;
		m_startTrans = startTrans;
		m_endTrans = endTrans;
		m_follow = follow;
		m_fStartValue = start;
		m_fEndValue = end;
		m_bStart = true;
		m_type = EType.TYPE_PROCESS_BAR;
		m_fMax = max;
		m_bBusy = true;
		m_updateDurtime = updateDurTime;
		m_starTime = 0;
		if (!sp.gameObject.activeSelf)
		{
			sp.gameObject.SetActive(true);
		}
		if (!follow.gameObject.activeSelf)
		{
			follow.gameObject.SetActive(true);
		}
		
		m_fStep = (end - start) * factor;
		m_durX = m_endTrans.position.x - m_startTrans.position.x;
		m_fMin = m_fStartValue;
		
	}
}
