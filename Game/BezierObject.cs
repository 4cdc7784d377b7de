/*
 * Moves a transform along a randomly bowed Bezier curve between two local positions under a given
 * parent. Create reuses or adds the component, reparents the target, builds the curve and samples
 * it into points with a per-step interval. Begin shows the target and starts the clock. Update
 * then jumps through the points until it sets the end position, hides the target and calls the
 * callback once.
 */
using UnityEngine;
using System.Collections.Generic;

public class BezierObject : MonoBehaviour 
{
	public delegate void MoveEnd();


	private Bezier m_bezier;

	private List<Vector3> m_traceList = new List<Vector3>(); 

	private Transform m_target;

	private bool m_bStarted;

	private float m_accuracy;

	private int m_section;

	private float m_totalTime;

	private float m_startTime;

	private float m_interval;

	private int m_curTraceIndex;
	
	public static BezierObject Create(Transform target, Transform parent, Vector3 startPos, Vector3 endPos,  int section, float totalTime)
	{
		BezierObject so = target.GetComponent<BezierObject>();
		if( so == null)
		{
			so = target.gameObject.AddComponent<BezierObject>();
		}

		// With section 20, points are sampled at t = 0, 0.05 and so on up to 0.95; t = 1 is never
		// sampled, so the end position comes from m_end when the move finishes.
		so.m_accuracy = 1 / ((float)section);
		so.m_section = section;
		so.m_totalTime = totalTime;
		so.m_start = startPos;
		so.m_end = endPos;
		so.m_target = target;
		so.m_parent = parent;
		so.Init();
		Count ++;
		so.Id = Count;
		return so;
	}

	private void Init()
	{
		m_curTraceIndex = 0;
		SetParent();
		InitBezier();
		CalTrace();
		CalInverval();
	}

	private Vector3 m_start;

	private Vector3 m_end;

	private Transform m_parent;
	
	private void InitBezier()
	{
		float max_x = Mathf.Max(m_start.x, m_end.x);
		float min_x = Mathf.Min(m_start.x, m_end.x);
		float max_y = Mathf.Max(m_start.y, m_end.y);
		float min_y = Mathf.Min(m_start.y, m_end.y);


		// Both control points share one position; for start (0,0) and end (10,20), x is drawn from
		// -20..-10 or 20..40 with even odds, and y from 30..40, above the higher end.
		float ptEx1 = 4 * min_x - 2 * max_x;
		float ptEx = 4 * max_x - 2 * min_x;
		float ptEy1 = 1.5f * max_y - 0.5f * min_y;
		float ptEy = 2f * max_y - min_y;
		float ptEx2 = 2 * min_x - max_x;
		float ptEx3 = 2 * max_x - min_x;
		int o = UnityEngine.Random.Range(0, 100) % 2;
		float ptEx_tmp = o == 0 ? UnityEngine.Random.Range(ptEx1, ptEx2) : UnityEngine.Random.Range(ptEx3, ptEx);
		float ptEy_tmp = UnityEngine.Random.Range(ptEy1, ptEy);

		m_bezier = new Bezier(m_start, new Vector3(ptEx_tmp, ptEy_tmp, 0f), new Vector3(ptEx_tmp, ptEy_tmp, 0f), m_end);
	}

	private void SetParent()
	{
		m_target.parent = m_parent;
		m_target.localPosition = m_start;
		m_target.localScale = Vector3.one;
		NGUITools.SetLayer(m_target.gameObject, m_parent.gameObject.layer);
	}
	
	public void Begin(MoveEnd moveEnd)
	{
		m_bStarted = true;
		m_startTime = Time.realtimeSinceStartup;
		m_target.localPosition = m_start;
		m_moveEnd = moveEnd;
		m_target.gameObject.SetActive(true);
		m_testStartTime = Time.realtimeSinceStartup;
	}

	private void CalTrace()
	{
		m_traceList.Clear();
		if (m_section != 0)
		{
			for (int i = 0; i < m_section; i++)
			{
				Vector3 point = m_bezier.GetPointAtTime(i * m_accuracy);
				m_traceList.Add(point);
			}
		}



	}
	
	private void CalInverval()
	{
		// The total time is spread evenly over the traced sections.
		m_interval = m_totalTime / m_section;
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (!m_bStarted)
			return;
		float nt = Time.realtimeSinceStartup;
		if (nt - m_startTime >= m_interval)
		{
			// Each interval skips four samples, so section 20 and totalTime 2 step to indices 4,
			// 8, 12 and 16 every 0.1 s and finish on the fifth step, about 0.5 s in.
			m_curTraceIndex += 4;
			if (m_curTraceIndex >= m_section)
			{
				m_bStarted = false;
				m_target.localPosition = m_end;
				m_target.gameObject.SetActive(false);
				m_moveEnd();
				m_moveEnd = null;
			}
			else
			{
				Vector3 pos = m_traceList[m_curTraceIndex];
				m_target.localPosition = pos;
			}
			m_startTime = Time.realtimeSinceStartup;
		}
	}



	private static int Count;

	private int Id;

	private float m_testStartTime;

	private MoveEnd m_moveEnd;
	
}
