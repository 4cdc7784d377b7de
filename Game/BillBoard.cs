/*
 * Every m_updateInterval seconds of scaled time, turns this object to face m_camera; Start forces
 * the interval to one second.
 */
using UnityEngine;

public class BillBoard : TortaDorMonoBehaviour
{
	public Camera m_camera;
	public float m_updateInterval;
	private float m_expendTime;
	void Start()
	{
		m_expendTime = 0;
		m_updateInterval = 1;
	}

	void Update()
	{
		m_expendTime += Time.deltaTime;
		if (m_expendTime < m_updateInterval)
		{
			return;
		}
		m_expendTime = 0;
		transform.LookAt(m_camera.transform);
	}
}
