/*
 * Turns movement input into one of 16 headings 22.5 degrees apart and reports changes to the
 * real-time PVP system. GetDirection, ReqDobleKnifeRotation and ChangeSpeedBonus each update the
 * current direction, speed or bonus. They then ask CheckNeedSyncMove, which compares these values
 * with the last ones sent and records them when they differ. Outside the PVP state, input is
 * passed through without snapping or syncing.
 */
using tortador;
using UnityEngine;

public class CRealTimePVPMove
{
	private int m_lastSyncDirection = -1;

	private float m_lastSyncSpeed;

	private float m_lastSyncSpeedBonus;

	private float m_lastSyncDeltaTime;

	public int m_currentSyncDirection { get; private set; }
	public Creature.CreatureGameState m_currentCreatureState { get; private set; }

	public float m_currentSyncSpeed { get; private set; }
	public float m_currentSyncSpeedBonus { get; private set; }
	
	private const int M_PVP_MAX_DIRECTION = 16;
	
	private const float M_MAX_NO_SYNC_TIME = 1f;

	public Quaternion GetDirection(Vector3 input, float speed, float speedBonus, Creature.CreatureGameState creatureState, bool sync = true)
	{
		if (RealTimePVPSys.Instance.CheckIsRTPVPState())
		{
			Quaternion rotation = Quaternion.LookRotation(input);
			Vector3 euler = rotation.eulerAngles;
			float fix = 22.5f;
			// Rounds to the nearest 22.5-degree step. For example, y = 100 gives 100 / 22.5 + 0.5
			// = 4.94, which becomes 4, or 90 degrees. From 348.75 upward the result is 16, the
			// same heading as 0.
			int curDirection = (int)(euler.y / fix + 0.5f);
			euler.y = curDirection * fix;
			rotation.eulerAngles = euler;
			if (sync)
			{
				m_currentSyncSpeed = speed;
				m_currentSyncSpeedBonus = speedBonus;
				// The direction is kept while the combined speed is not positive, so stopping does
				// not reset the last direction sent.
				if (speed * speedBonus > 0)
				{
					m_currentSyncDirection = curDirection;
				}
				m_currentCreatureState = creatureState;
				if (this.CheckNeedSyncMove())
				{
					RealTimePVPSys.Instance.ReqSyncDirAndSpeed();
				}
			}
			return rotation;
		}
		return Quaternion.LookRotation(input);
	}

	public void ReqDobleKnifeRotation(Vector3 euler)
	{
		if (RealTimePVPSys.Instance.CheckIsRTPVPState())
		{
			this.m_currentSyncDirection = this.GetDirectionByEuler(euler);
			if (this.CheckNeedSyncMove())
			{
				RealTimePVPSys.Instance.ReqPlayAttackPosition();
			}
		}
	}

	public void ChangeSpeedBonus(float speedBonus, Creature.CreatureGameState creatureState)
	{
		if (RealTimePVPSys.Instance.CheckIsRTPVPState())
		{
			m_currentSyncSpeedBonus = speedBonus;
			this.m_currentCreatureState = creatureState;
			if (this.CheckNeedSyncMove())
			{
				RealTimePVPSys.Instance.ReqSyncDirAndSpeed();
			}
		}
	}

	/// <summary>
	/// A change in creature state alone does not count. Because the last-sent values are updated
	/// here, a second call with nothing new returns false.
	/// </summary>
	private bool CheckNeedSyncMove()
	{
		if (this.m_currentSyncDirection == this.m_lastSyncDirection && this.m_currentSyncSpeed == this.m_lastSyncSpeed && this.m_currentSyncSpeedBonus == this.m_lastSyncSpeedBonus)
		{
			return false;
		}
		this.m_lastSyncDirection = this.m_currentSyncDirection;
		this.m_lastSyncSpeed = this.m_currentSyncSpeed;
		this.m_lastSyncSpeedBonus = this.m_currentSyncSpeedBonus;
		return true;
	}

	public Vector3 GetEulerAnglesByDirection(int direction)
	{
		Vector3 eulerAngles = Vector3.zero;
		float degreesPerDirection = 22.5f;
		eulerAngles.y = direction * degreesPerDirection;
		return eulerAngles;
	}

	public int GetDirectionByEuler(Vector3 euler)
	{
		float degreesPerDirection = 22.5f;
		return (int)(euler.y / degreesPerDirection + 0.5f);
	}

	public void Reset()
	{
		this.m_lastSyncDirection = -1;
		this.m_currentSyncDirection = -1;
		this.m_currentCreatureState = Creature.CreatureGameState.CGS_None;
		this.m_lastSyncSpeed = 0f;
		this.m_currentSyncSpeed = 0f;
		this.m_lastSyncSpeedBonus = 0f;
		this.m_currentSyncSpeedBonus = 0f;
		this.m_lastSyncDeltaTime = 0f;
	}
	
	public Quaternion GetAttackRotation(Transform selfTrans, GameObject targetGB)
	{
		Quaternion rotation;
		if(targetGB != null)
		{
			Vector3 tarPos = targetGB.transform.position;
			Vector3 dir = tarPos - selfTrans.position;
			dir.y = 0;
			// With the height removed, a target almost straight above or below leaves a near-zero
			// vector. Unity cannot build a look rotation from a zero vector, so the current
			// rotation is kept instead.
			if(dir.sqrMagnitude > 0.00001)
			{
				rotation = Quaternion.LookRotation(dir);
			}
			else
			{
				rotation = selfTrans.rotation;
			}
		}
		else
		{
			rotation = selfTrans.rotation;
		}
		return rotation;
	}
}
