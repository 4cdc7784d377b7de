/*
 * A scenery crow starts its idle animation at a random delay of up to one second after Start. It
 * takes off when a Player-tagged collider enters its trigger, then flies along a random upward
 * direction with rising speed. After 5 seconds of flight it destroys its parent object.
 */
using System;
using UnityEngine;

public class CCrow : TortaDorMonoBehaviour
{	
	Animator m_animator = null;
	Vector3 m_direction = Vector3.zero;
	float m_speed = 10f; //速度
	float m_accelerate = 7f; //加速度
	bool m_isTrigged = false;
	bool m_isOver = false;
	bool m_isStartIdle = false;
	float m_playTime = 0;
	float m_startPlayIdleTime;
	void Start()
	{
		m_animator = GetComponent<Animator>();
		// x and z are in [-1, 1] and y is in [0, 1], so the crow never heads downward. The vector
		// is not normalized, so the actual speed depends on its length.
		m_direction = new Vector3(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(0f, 1f),UnityEngine.Random.Range(-1f, 1f));
		m_startPlayIdleTime = GameRoot.m_gameTime + UnityEngine.Random.Range(0f, 1f);
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Player")
		{
			m_isTrigged = true;
			m_animator.Play("take_off");
            SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_CrowFly);
		}
	}
	
	void Update ()
	{
		if(m_isStartIdle == false && GameRoot.m_gameTime >= m_startPlayIdleTime)
		{
			m_isStartIdle = true;
			m_animator.Play("idle");
		}
		
		if(m_isTrigged == true && m_isOver == false)
		{
			AnimatorStateInfo currentInfo = m_animator.GetCurrentAnimatorStateInfo(0);
			
			m_playTime += Time.deltaTime;
			// Speed starts at 10 and grows by 7 per second, so it is about 17 after one second.
			// Translate moves along local axes.
			m_speed = m_speed + m_accelerate * Time.deltaTime;
			transform.Translate(m_direction * m_speed * Time.deltaTime);
			// The fly clip starts once the takeoff clip's length has elapsed.
			if(m_playTime >= currentInfo.length)
			{
				m_animator.Play("fly");
			}
			if(m_playTime >= 5)
			{
				m_isOver = true;
				// The parent is destroyed, not the crow itself, so the crow is expected to sit
				// under a container object.
				Destroy(gameObject.transform.parent.gameObject);
			}
		}
	}
}
