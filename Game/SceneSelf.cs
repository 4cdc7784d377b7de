/*
 * Controls the locally controlled player. It hooks joystick and gamepad input to movement and to
 * idle and move behaviors. It drives fishing through HanleSelfStartFish. It sends navigation
 * targets to itself, or to its mount when MountSys reports the player riding. Init must run first:
 * it fetches the CharacterController, ensures a NavMeshAgent and registers the event handlers that
 * later call HandleStop, HandleMove and HandlePveTeamEnterWar. Movement state is shared through
 * m_data.m_moveSpeed, which input handlers set and event handlers zero.
 */
using System;
using System.Collections.Generic;
using zenrelin;
using UnityEngine;

public class SceneSelf : ScenePlayer
{
	public ScenePlayerData SelfData
	{
		get
		{
			return base.m_data;
		}
	}

	/// <summary>
	/// The base Init runs first so that m_data and transform exist. The object is then marked as
	/// Self and its stored move speed zeroed, so the player starts still.
	/// </summary>
	public override void Init(ScenePlayerData data, SceneObjectID objId)
	{
		base.Init(data, objId);
		base.m_type = SceneObjectType.Self;
		data.m_moveSpeed = 0f;
		this.m_characterController = base.transform.GetComponent<CharacterController>();
		// Outside GameState the joystick goes straight to this object. In GameState with scene
		// type 2, 3 or 4, nothing is hooked here. For any other scene type, the PlayerController
		// drops the joystick and its creature is disabled before this object takes over, because
		// the joystick callbacks are single static slots.
		if (GameRoot.Instance.GetCurStateType() != EGameStateType.GameState)
		{
			this.InitEasyJoystickFunction();
		}
		else if (SceneManager.Instance.m_curSceneType != 4 && SceneManager.Instance.m_curSceneType != 3 && SceneManager.Instance.m_curSceneType != 2)
		{
			PlayerController playerController = base.transform.GetComponent<PlayerController>();
			if (playerController != null)
			{
				playerController.RemoveEasyJoyStickFunction();
				playerController.m_creature.enabled = false;
			}
			this.InitEasyJoystickFunction();
		}
		this.m_navMeshAgent = base.GetComponent<NavMeshAgent>();
		// A missing agent is added with a radius of 0.0001, which makes its avoidance footprint
		// negligible.
		if (this.m_navMeshAgent == null)
		{
			this.m_navMeshAgent = base.gameObject.AddComponent<NavMeshAgent>();
			this.m_navMeshAgent.radius = 0.0001f;
		}
		EventSys.Instance.AddHander(EEventType.Juxian_Msg_StopSearchPath, new EventSysCallBack(this.HandleStop));
		EventSys.Instance.AddHander(EEventType.Juxian_Msg_JoystickEnable, new EventSysCallBack(this.JoystickEnableOrNot));
		EventSys.Instance.AddHander(EEventType.Juxian_Msg_AutoToPlace, new EventSysCallBack(this.HandleMove));
		// Four different war-entry events all reset the player through HandlePveTeamEnterWar.
		// Their event parameters are ignored.
		EventSys.Instance.AddHander(EEventType.PveTeamSys_EnterWar, delegate(EEventType eventid, object o1, object o2)
		{
			this.HandlePveTeamEnterWar();
		});
		EventSys.Instance.AddHander(EEventType.WorldBossEnterWarScene, delegate(EEventType eventid, object o1, object o2)
		{
			this.HandlePveTeamEnterWar();
		});
		EventSys.Instance.AddHander(EEventType.ViewToWar, delegate(EEventType eventid, object o1, object o2)
		{
			this.HandlePveTeamEnterWar();
		});
		EventSys.Instance.AddHander(EEventType.GuildWar_PlayerInFightScene, delegate(EEventType eventid, object o1, object o2)
		{
			this.HandlePveTeamEnterWar();
		});
		// On becoming team leader, speed is reinitialized on the mount when riding one, and
		// otherwise on the player.
		EventSys.Instance.AddHander(EEventType.PveTeamSys_SelfBeLeader, delegate(EEventType eventid, object o1, object o2)
		{
			if (MountSys.Instance.m_selfOnMount && this.MountSo != null)
			{
				this.MountSo.InitSpeed();
			}
			else
			{
				this.InitSpeed();
			}
		});
	}

	/// <summary>
	/// The argument is ignored: the base call always receives true.
	/// </summary>
	public override void EnableSelf(bool state)
	{
		base.EnableSelf(true);
	}

	public int IsNavLook
	{
		get
		{
			return this.m_isNavLook;
		}
		set
		{
			this.m_isNavLook = value;
		}
	}

	public Vector3 DesPos
	{
		get
		{
			return this.m_desPos;
		}
		set
		{
			this.m_desPos = value;
		}
	}

	public NavMeshAgent NavAgent
	{
		get
		{
			return this.m_navMeshAgent;
		}
	}

	public override void Release()
	{
		base.Release();
	}

	public override SceneObjectID GetID()
	{
		return base.GetID();
	}

	public override string GetName()
	{
		return this.m_data.m_name;
	}

	public override ResChengHao GetTitleData()
	{
		ResChengHao resChengHaoByID = CPlayerTitleSys.GetResChengHaoByID(this.m_data.m_titleID);
		return resChengHaoByID;
	}

	public override bool GetHideTitleFlag()
	{
		return CPlayerTitleSys.Instance.m_hideShowTitle;
	}

	/// <summary>
	/// Vector3.Equals compares components exactly, unlike the approximate == operator, so any drift
	/// since the last SyncPos counts as moved.
	/// </summary>
	public bool IsMoved()
	{
		return !base.transform.position.Equals(this.m_data.m_pos);
	}

	public void SyncPos()
	{
		this.m_data.m_pos = base.transform.position;
	}

	/// <summary>
	/// Only the type of p1 matters. A boxed int of any value stops the player, and anything else is
	/// ignored.
	/// </summary>
	private void HandleStop(EEventType eventId, object p1, object p2)
	{
		if (p1 is int)
		{
			this.m_data.m_moveSpeed = 0f;
		}
	}

	/// <summary>
	/// This assigns, rather than adds to, the static EasyJoystick callbacks, so handlers set by any
	/// other object, such as a PlayerController, are replaced.
	/// </summary>
	public void InitEasyJoystickFunction()
	{
		EasyJoystick.On_JoystickMove = new EasyJoystick.JoystickMoveHandler(this.On_JoystickMove);
		EasyJoystick.On_JoystickTouchUp = new EasyJoystick.JoystickTouchUpHandler(this.On_JoystickTouchUp);
		EasyJoystick.On_JoystickTap = new EasyJoystick.JoystickTapHandler(this.On_JoystickTap);
	}

	/// <summary>
	/// All three static callbacks are cleared, whoever set them. Fishing state 1 uses this to lock
	/// movement.
	/// </summary>
	public void RemoveEasyJoyStickFunction()
	{
		EasyJoystick.On_JoystickMove = null;
		EasyJoystick.On_JoystickTouchUp = null;
		EasyJoystick.On_JoystickTap = null;
	}

	private void JoystickEnableOrNot(EEventType eventId, object param1, object param2)
	{
		base.BaseJoystickEnableOrNot(param1, this.m_data);
	}

	private void On_JoystickTouchUp(MovingJoystick move)
	{
		base.BaseOn_JoystickTouchUp(move, this.m_data, null);
	}

	private void On_JoystickTap(MovingJoystick move)
	{
		base.BaseOn_JoystickTap(move, this.m_data, null);
	}

	/// <summary>
	/// The callback handed to the base helper switches the fishing weapon to 0.
	/// </summary>
	private void On_JoystickMove(MovingJoystick move)
	{
		base.BaseOn_JoystickMove(move, this.m_data, delegate
		{
			this.ChangeFishWeapon(0);
		});
	}

	/// <summary>
	/// The gamepad is polled only on Android, in the JuXianZhuang game state, and while the GameSir
	/// option is on.
	/// </summary>
	protected void Update()
	{
		if (Application.platform == RuntimePlatform.Android && GameRoot.Instance.GetCurStateType() == EGameStateType.JuXianZhuangState && InputControllerSys.Open_GameSir)
		{
			this.HandleInputController();
		}
	}

	private void HandleInputController()
	{
		// Both axes at exactly zero means the stick is released. m_isHandleInput makes the release
		// steps run once per release: send EasyTouchAlpha 0, zero the speed, and go to SelfIdle1.
		if (Gamesir.GamesirInput.Instance().GetAxis(Gamesir.GamesirInput.AXIS_X, Gamesir.GamepadNumber.First) == 0f && Gamesir.GamesirInput.Instance().GetAxis(Gamesir.GamesirInput.AXIS_Y, Gamesir.GamepadNumber.First) == 0f)
		{
			if (this.m_isHandleInput)
			{
				EventSys.Instance.AddEventNow(EEventType.UI_Msg_EasyTouchAlpha, 0, null);
				this.m_data.m_moveSpeed = 0f;
				base.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfIdle1, null, true, null);
				this.m_isHandleInput = false;
			}
		}
		else
		{
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_EasyTouchAlpha, 1, null);
			// The stick's X and Y become a vector on X and Z. The vector converts to a Vector4
			// with w 0, so the camera-to-world matrix only rotates it. y is then cleared and the
			// vector normalized, so LookRotation turns the player only about the vertical axis.
			Vector3 vector = new Vector3(Gamesir.GamesirInput.Instance().GetAxis(Gamesir.GamesirInput.AXIS_X, Gamesir.GamepadNumber.First), 0f, Gamesir.GamesirInput.Instance().GetAxis(Gamesir.GamesirInput.AXIS_Y, Gamesir.GamepadNumber.First));
			vector = Camera.main.cameraToWorldMatrix * vector;
			vector.y = 0f;
			vector.Normalize();
			base.transform.rotation = Quaternion.LookRotation(vector);
			// The old speed is read before forcing 6.525. If it was under 0.001, the player was
			// standing, so the weapon reset and SelfMove1 happen only on the first moving frame.
			// Later frames just keep the speed.
			float moveSpeed = this.m_data.m_moveSpeed;
			this.m_data.m_moveSpeed = 6.525f;
			if (Math.Abs(moveSpeed) < 0.001)
			{
				this.ChangeFishWeapon(0);
				base.ActivationBehaviorImmediate(SceneObjectBehaviorType.SelfMove1, null, true, null);
			}
			this.m_isHandleInput = true;
		}
	}

	/// <summary>
	/// State codes: -1 walks to a fixed point, 0 walks to one of three random points, 1 sits down
	/// or casts, 2 waits for a bite, 3 shows the splash and stops, 4 finishes up, 5 only changes
	/// the weapon, and 6 stops navigation. Codes -1, 0 and 6 act on the mount when riding. Unlisted
	/// codes do nothing, and 4 does nothing unless FishState is 1.
	/// </summary>
	public void HanleSelfStartFish(int state, int index = 1)
	{
		if (state == -1)
		{
			if (MountSys.Instance.m_selfOnMount && this.MountSo != null)
			{
				this.MountSo.IsNavLook = 2;
				this.MountSo.AddPos(new Vector3(51.42f, -0.34f, 32.5f), true);
			}
			else
			{
				this.m_isNavLook = 2;
				this.AddPos(new Vector3(51.42f, -0.34f, 32.5f), true);
			}
		}
		else if (state == 0)
		{
			if (MountSys.Instance.m_selfOnMount && this.MountSo != null)
			{
				this.MountSo.IsNavLook = 1;
				// Random.Range with int bounds excludes the upper bound, so the index is 0 to 2.
				this.MountSo.AddPos(this.randomList[UnityEngine.Random.Range(0, this.randomList.Length)], true);
			}
			else
			{
				this.m_isNavLook = 1;
				this.AddPos(this.randomList[UnityEngine.Random.Range(0, this.randomList.Length)], true);
			}
		}
		else if (state == 1)
		{
			// Joystick callbacks stay cleared for the fishing sequence until finish-up restores
			// them. FishState 1 means the player is already seated, so the cast plays directly.
			// Otherwise the index is stored in m_curFish and the sit-down runs first.
			this.RemoveEasyJoyStickFunction();
			if (base.FishState == 1)
			{
				this.ChangeFishWeapon(index);
				base.ActivationBehavior(SceneObjectBehaviorType.FishCast, null);
			}
			else
			{
				base.m_curFish = index;
				base.ActivationBehavior(SceneObjectBehaviorType.FishSitDown, null);
			}
			// The ripple is loaded once and reused across casts. It takes the player's rotation
			// and position, is translated by its forward vector times 3.5, and then has its height
			// fixed at -1.
			if (this.m_shuBowen == null)
			{
				this.m_shuBowen = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, "fx_diaoyu_shuibowen", RessStorgeType.RST_Never, false, false);
			}
			this.m_shuBowen.SetActive(true);
			this.m_shuBowen.transform.rotation = base.transform.rotation;
			this.m_shuBowen.transform.position = base.transform.position;
			this.m_shuBowen.transform.Translate(this.m_shuBowen.transform.forward * 3.5f);
			this.m_shuBowen.transform.position = new Vector3(this.m_shuBowen.transform.position.x, -1f, this.m_shuBowen.transform.position.z);
		}
		else if (state == 2)
		{
			base.ActivationBehavior(SceneObjectBehaviorType.FishRisetothebait, null);
			SoundManager.instance.PlaySounds(EnumUISounds.General_Fish_Wait_1, null, -1f, false);
		}
		else if (state == 3)
		{
			// This expects the ripple from state 1 to exist. The splash is placed the same way as
			// the ripple, and StopFx hides it after 0.7 seconds.
			this.m_shuBowen.SetActive(false);
			if (this.m_shuihua == null)
			{
				this.m_shuihua = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_SkillItem, "fx_diaoyu_shuihua", RessStorgeType.RST_Never, false, false);
			}
			this.m_shuihua.SetActive(true);
			this.m_shuihua.transform.rotation = base.transform.rotation;
			this.m_shuihua.transform.position = base.transform.position;
			this.m_shuihua.transform.Translate(this.m_shuihua.transform.forward * 3.5f);
			this.m_shuihua.transform.position = new Vector3(this.m_shuihua.transform.position.x, -1f, this.m_shuihua.transform.position.z);
			base.StartCoroutine(this.StopFx());
			base.ActivationBehavior(SceneObjectBehaviorType.FishStop, null);
		}
		else if (state == 4 && base.FishState == 1)
		{
			base.ActivationBehavior(SceneObjectBehaviorType.FishFinishUp, null);
		}
		else if (state == 5)
		{
			this.ChangeFishWeapon(index);
		}
		else if (state == 6)
		{
			if (MountSys.Instance.m_selfOnMount && this.MountSo != null)
			{
				// The agent of the mount or of the player is stopped only while isActiveAndEnabled
				// is true.
				if (this.MountSo.NavAgent.isActiveAndEnabled)
				{
					this.MountSo.NavAgent.Stop();
				}
			}
			else if (this.NavAgent.isActiveAndEnabled)
			{
				this.NavAgent.Stop();
			}
		}
	}

	public override void OnClicked()
	{
	}

	/// <summary>
	/// Returns the foot of the perpendicular from the player's local XZ position to the line x -
	/// 0.2895 z - 7.8474 = 0, and queues that point as a move target. While FishState is 1, it
	/// returns Vector3.zero and queues nothing. Example: from (0, 0) the result is about (7.24, 0,
	/// -2.10), and 7.24 - 0.2895 * -2.10 - 7.8474 is about 0.
	/// </summary>
	public Vector3 HanldeToPlace()
	{
		if (base.FishState == 1)
		{
			return Vector3.zero;
		}
		float num = 1f;
		float num2 = -0.2895f;
		float num3 = -7.8474f;
		Vector3 localPosition = base.transform.localPosition;
		float x = localPosition.x;
		float z = localPosition.z;
		this.IsNavLook = 3;
		// This is the projection onto a*x + b*z + c = 0 with a, b and c taken from num, num2 and
		// num3. The denominator a*a + b*b is about 1.0838, so it is never zero.
		Vector3 vector = new Vector3((num2 * num2 * x - num * num2 * z - num * num3) / (num * num + num2 * num2), 0f, (num * num * z - num * num2 * x - num2 * num3) / (num * num + num2 * num2));
		this.AddPos(vector, false);
		return vector;
	}

	/// <summary>
	/// Started by fishing state 3. After 0.7 seconds it hides the splash and clears the field, so
	/// the next splash loads a new instance.
	/// </summary>
	private IEnumerator<WaitForSeconds> StopFx()
	{
		yield return new WaitForSeconds(0.7f);
		this.m_shuihua.SetActive(false);
		this.m_shuihua = null;
		yield break;
	}

	/// <summary>
	/// A missing current behavior is reported as SelfIdle1, so this never returns None.
	/// </summary>
	public override SceneObjectBehaviorType GetCurBehaviorType()
	{
		SceneObjectBehaviorType curBehaviorType = base.GetCurBehaviorType();
		if (curBehaviorType == SceneObjectBehaviorType.None)
		{
			return SceneObjectBehaviorType.SelfIdle1;
		}
		return curBehaviorType;
	}

	/// <summary>
	/// Idle and enter map to SelfMountIdle1 and move maps to SelfMountMove1. Every other type falls
	/// back to SelfMountIdle1.
	/// </summary>
	public override SceneObjectBehaviorType TransferBehaviorInMount(SceneObjectBehaviorType ownerBehaviorType)
	{
		SceneObjectBehaviorType result = SceneObjectBehaviorType.SelfMountIdle1;
		switch (ownerBehaviorType)
		{
		case SceneObjectBehaviorType.SelfIdle1:
		case SceneObjectBehaviorType.SelfEnter1:
			result = SceneObjectBehaviorType.SelfMountIdle1;
			break;
		case SceneObjectBehaviorType.SelfMove1:
			result = SceneObjectBehaviorType.SelfMountMove1;
			break;
		}
		return result;
	}

	/// <summary>
	/// Every case, including the default, yields SelfIdle1.
	/// </summary>
	public override SceneObjectBehaviorType TransferBehaviorOffMount(SceneObjectBehaviorType ownerBehaviorType)
	{
		SceneObjectBehaviorType result = SceneObjectBehaviorType.SelfIdle1;
		switch (ownerBehaviorType)
		{
		case SceneObjectBehaviorType.SelfMountIdle1:
		case SceneObjectBehaviorType.SelfMountStandby1:
			result = SceneObjectBehaviorType.SelfIdle1;
			break;
		case SceneObjectBehaviorType.SelfMountMove1:
			result = SceneObjectBehaviorType.SelfIdle1;
			break;
		}
		return result;
	}

	/// <summary>
	/// Queued positions are cleared before the new one is added. p1 must be a boxed Vector3, or the
	/// unboxing cast throws.
	/// </summary>
	private void HandleMove(EEventType eventId, object p1, object p2)
	{
		base.ClearPosition();
		Vector3 pos = (Vector3)p1;
		this.AddPos(pos, true);
	}

	/// <summary>
	/// When riding a mount, the mount gets the target and nav-look mode 3. Otherwise the player
	/// does, so any m_isNavLook value set just before this call on the unmounted path becomes 3.
	/// </summary>
	public override void AddPos(Vector3 pos, bool forceRemove = false)
	{
		if (MountSys.Instance.m_selfOnMount && this.MountSo != null)
		{
			this.MountSo.IsNavLook = 3;
			this.MountSo.AddPos(pos, forceRemove);
		}
		else
		{
			this.m_isNavLook = 3;
			base.AddPos(pos, forceRemove);
		}
	}

	/// <summary>
	/// Shared reset for entering war scenes. Both speeds are zeroed and the NavMeshAgent is
	/// destroyed, which Unity does at the end of the frame. The PlayerController then takes the
	/// joystick back with its creature re-enabled, and the player goes idle.
	/// </summary>
	private void HandlePveTeamEnterWar()
	{
		this.m_data.m_moveSpeed = 0f;
		this.m_data.m_ConstantSpeed = 0f;
		if (this.m_navMeshAgent != null)
		{
			UnityEngine.Object.Destroy(this.m_navMeshAgent);
		}
		PlayerController component = base.transform.GetComponent<PlayerController>();
		if (component != null)
		{
			component.InitEasyJoystickFunction();
			component.m_creature.enabled = true;
		}
		base.ActivationBehavior(SceneObjectBehaviorType.SelfIdle1, null);
	}

	/// <summary>
	/// After the base stop, the player is put into SelfIdle1.
	/// </summary>
	protected override void Stop()
	{
		base.Stop();
		base.ActivationBehavior(SceneObjectBehaviorType.SelfIdle1, null);
	}

	internal CharacterController m_characterController;

	private int m_isNavLook;

	private bool m_isHandleInput;

	private GameObject m_shuBowen;

	private GameObject m_shuihua;

	private Vector3 m_desPos = Vector3.zero;

	private Vector3 m_lastPos = Vector3.zero;

	/// <summary>
	/// Candidate targets for fishing state 0, each picked with equal chance.
	/// </summary>
	private Vector3[] randomList = new Vector3[]
	{
		new Vector3(27.07f, 0.01f, 60.49f),
		new Vector3(25.59f, 0.01f, 56.79f),
		new Vector3(26.81f, 0.01f, 63.38f)
	};
}
