/*
 * Models one step of a guided tutorial. Init reads the step's config entry and builds an execution
 * object plus begin and end condition lists, and it fills in default conditions when the config
 * strings are empty. A caller checks IsExecuteEligible against an incoming event and CanExecute
 * against the current scene and UI, then calls Execute. After that it polls CanEnd and finishes
 * with End or ForceEnd, while m_isExec and m_isEnd record progress. Init must run first, because
 * the scene string, target window and UI name are only set there. The AddXxxTriggerType methods
 * gather the event types that the step's conditions react to.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class NewPlayerGuideStep
{
	public List<NewPlayerGuideStepCondition> m_begin = new List<NewPlayerGuideStepCondition>();
	public NewPlayerGuideStepExecution m_execute = new NewPlayerGuideStepExecution();
	public List<NewPlayerGuideStepCondition> m_end = new List<NewPlayerGuideStepCondition>();

	public bool m_isExec;

	public bool m_isEnd;

	private zenrelin.ResGuideID m_guideID;

	private int m_ID;
	private string m_scene;
	private TortaDorWindowEnum m_window;
	private string m_luaWindowName;
	private string m_uiName;
	private bool m_isBtn;
	private int m_preID;
	private ResourceSys m_resSys;
	private int m_cancleMask;

	/// <summary>
	/// The order of these steps matters. m_preID, m_isBtn and m_cancleMask are read by the
	/// builders, and the execution is built before the begin and end lists because their defaults
	/// read its params. If the step entry is missing, Init returns and leaves both lists empty and
	/// the default execution object in place.
	/// </summary>
	public void Init(zenrelin.ResGuideID guideID, int id, int preID, bool isBtn, string scene)
	{
		m_guideID = guideID;
		m_ID = id;
		m_isExec = false;
		m_isEnd = false;
		m_resSys = GameRoot.GetGameSystem<ResourceSys>();
		m_preID = preID;
		m_isBtn = isBtn;
		m_scene = scene;
		zenrelin.ResGuideStep resGuideStep = m_resSys.GetEntry<zenrelin.ResGuideStepList >(m_ID) as zenrelin.ResGuideStep;

		if (NullUtil.IsNull(resGuideStep))
		{
			return;
		}

		m_cancleMask = resGuideStep.cancleMask;
		InitNPGTD(ref m_execute, resGuideStep.execute);
		InitNPGTD(ref m_begin, resGuideStep.begin, true);
		InitNPGTD(ref m_end, resGuideStep.end, false);

		// Param 3 of the execution is read as the target window, param 4 as a '/'-separated UI
		// path and param 6 as the Lua window name. The default conditions and CheckUI use these
		// same indexes.
		m_window = m_execute.GetEnumParam<TortaDorWindowEnum>(3);
		m_uiName = m_execute.GetStringParam(4);
		m_luaWindowName = m_execute.GetStringParam(6);
	}

	public int GetExecuteID()
	{
		return m_execute.m_ID;
	}

	/// <summary>
	/// Fills a condition list from comma-separated condition IDs. An empty config gets a default
	/// instead, which depends on whether the list is for begin or for end.
	/// </summary>
	private void InitNPGTD(ref List<NewPlayerGuideStepCondition> npgtds, string config, bool isBegin)
	{
		if (NullUtil.IsNull(config) || config.Equals(""))
		{
			if (isBegin)
			{
				// With no previous step, the step begins once its own window is shown. The "1"
				// passed to UIWindow is kept as given.
				if (m_preID == 0)
				{
					NewPlayerGuideStepCondition npgtd = NewPlayerGuideTypeUtil.ToConditionObject(NewPlayerGuideConditionType.UIWindow);
					npgtd.Init(NewPlayerGuideConditionType.UIWindow, "1", m_execute.GetStringParam(3), m_execute.GetStringParam(6));
					npgtds.Add(npgtd);
				}
				else
				{
					// A missing entry for m_preID or the execute ID adds no default condition.
					zenrelin.ResGuideStepCondition resGuideStepCondition1 = m_resSys.GetEntry<zenrelin.ResGuideStepConditionList >(m_preID) as zenrelin.ResGuideStepCondition;
					// m_preID and the execute ID are both looked up in the condition table.
					zenrelin.ResGuideStepCondition resGuideStepCondition2 = m_resSys.GetEntry<zenrelin.ResGuideStepConditionList >(m_execute.m_ID) as zenrelin.ResGuideStepCondition;
					if (NullUtil.IsNull(resGuideStepCondition1) || NullUtil.IsNull(resGuideStepCondition2))
					{
						return;
					}
					// When the previous and the current execution target the same window and Lua
					// window, the step begins on a click of the previous element. For example, the
					// path "Panel/Grid/BtnOk" yields "BtnOk". Otherwise the step waits for its own
					// window to open.
					if (resGuideStepCondition1.param[3] == resGuideStepCondition2.param[3] && resGuideStepCondition1.param[6] == resGuideStepCondition2.param[6])
					{
						NewPlayerGuideStepCondition npgtd = NewPlayerGuideTypeUtil.ToConditionObject(NewPlayerGuideConditionType.ClickButton);
						string[] tempStringList = resGuideStepCondition1.param[4].Split('/');
						string uiName = tempStringList[tempStringList.Length - 1];
						npgtd.Init(NewPlayerGuideConditionType.ClickButton, uiName, resGuideStepCondition1.param[3], resGuideStepCondition1.param[6]);
						npgtds.Add(npgtd);
					}
					else
					{
						NewPlayerGuideStepCondition npgtd = NewPlayerGuideTypeUtil.ToConditionObject(NewPlayerGuideConditionType.UIWindow);
						npgtd.Init(NewPlayerGuideConditionType.UIWindow, "1", resGuideStepCondition2.param[3], resGuideStepCondition2.param[6]);
						npgtds.Add(npgtd);
					}
				}
			}
			else
			{
				// The default end condition is a click on the step's own UI element, and it is
				// marked m_circle.
				NewPlayerGuideStepCondition npgtd = NewPlayerGuideTypeUtil.ToConditionObject(NewPlayerGuideConditionType.ClickButton);
				string[] tempStringList = m_execute.GetStringParam(4).Split('/');
				string uiName = tempStringList[tempStringList.Length - 1];
				npgtd.Init(NewPlayerGuideConditionType.ClickButton, uiName, m_execute.GetStringParam(3), m_execute.GetStringParam(6));

				npgtd.m_circle = true;
				npgtds.Add(npgtd);
			}

			return;
		}

		// For example, "101,abc,102" builds conditions 101 and 102 in that order. Non-numeric
		// tokens and IDs with no entry are skipped.
		foreach (string str in config.Split(','))
		{
			int tempInt;

			if (int.TryParse(str, out tempInt))
			{
				zenrelin.ResGuideStepCondition rgsc = m_resSys.GetEntry<zenrelin.ResGuideStepConditionList >(tempInt) as zenrelin.ResGuideStepCondition;
				if (NullUtil.IsNull(rgsc))
				{
					continue;
				}

				NewPlayerGuideStepCondition npgtd = NewPlayerGuideTypeUtil.ToConditionObject(rgsc.type);
				npgtd.Init(rgsc);
				npgtds.Add(npgtd);
			}
		}
	}

	/// <summary>
	/// Builds the execution object from a single condition ID. Unlike the list builder, a
	/// non-numeric config makes int.Parse throw. An empty config or a missing entry keeps the
	/// current object. A zero m_cancleMask is passed as true.
	/// </summary>
	private void InitNPGTD(ref NewPlayerGuideStepExecution npgtd, string config)
	{
		if (NullUtil.IsNull(config) || config.Equals(""))
		{
			return;
		}

		int ExecuteId = int.Parse(config);
		zenrelin.ResGuideStepCondition rgsc = m_resSys.GetEntry<zenrelin.ResGuideStepConditionList>(ExecuteId) as zenrelin.ResGuideStepCondition;
		if (NullUtil.IsNull(rgsc))
		{
			return;
		}

		npgtd = NewPlayerGuideTypeUtil.ToExecutionObject(rgsc.type);
		npgtd.Init(rgsc, m_guideID, m_cancleMask == 0 ? true : false, m_isBtn);
	}

	/// <summary>
	/// The checks run in order, and the first failure is returned: Skip when the execution refuses,
	/// TypeError when no begin condition has the event's type, and Ineligible when any begin
	/// condition fails.
	/// </summary>
	public NewPlayerGuideCheckResult IsExecuteEligible(ref NewPlayerGuideStepConditionData npgtd)
	{
		if (!m_execute.CheckCanExecute())
		{
			return NewPlayerGuideCheckResult.Skip;
		}

		// 当前执行的执行体是否符合开始条件体
		NewPlayerGuideCheckResult result = CanCheckEligible(m_begin, npgtd);
		if (result != NewPlayerGuideCheckResult.Success)
		{
			return result;
		}

		// 检测游戏状态
		result = IsExecuteEligible(m_begin, ref npgtd);
		return result;
	}

	/// <summary>
	/// The scene is checked before the UI, so SceneError wins over any window or UI error.
	/// </summary>
	public NewPlayerGuideCheckResult CanExecute(ref NewPlayerGuideStepConditionData npgtd)
	{
		// 检测游戏状态
		NewPlayerGuideCheckResult result = CheckScene();
		if (result != NewPlayerGuideCheckResult.Success)
		{
			return result;
		}

		// 监测UI
		result = CheckUI();
		if (result != NewPlayerGuideCheckResult.Success)
		{
			return result;
		}

		return result;
	}

	/// <summary>
	/// m_isExec is set before the execution runs. The guide sound plays afterwards.
	/// </summary>
	public void Execute()
	{
		m_isExec = true;
		m_execute.Execute();
		
		//播放声音
		PlaySound();
	}

	/// <summary>
	/// Both checks always run, and their codes are merged with a bitwise OR into one int rather
	/// than returning the first failure.
	/// </summary>
	public int CanEnd(ref NewPlayerGuideStepConditionData npgtd)
	{
		return IsEndEligible(m_end, ref npgtd);
	}

	public void End()
	{
		m_execute.End();
		m_isEnd = true;
	}

	private NewPlayerGuideCheckResult IsExecuteEligible(List<NewPlayerGuideStepCondition> npgscs, ref NewPlayerGuideStepConditionData npgtd)
	{
		NewPlayerGuideCheckResult result = IsEligible(npgscs, ref npgtd);
		if (result != NewPlayerGuideCheckResult.Success)
		{
			return result;
		}

		return NewPlayerGuideCheckResult.Success;
	}

	private int IsEndEligible(List<NewPlayerGuideStepCondition> npgscs, ref NewPlayerGuideStepConditionData npgtd)
	{
		int result = (int)CanCheckEligible(npgscs, npgtd);
		result |= (int)IsEligible(npgscs, ref npgtd);
		return result;
	}

	/// <summary>
	/// Every condition must pass, and the first failure returns Ineligible. An empty list returns
	/// Success. While scanning, m_circle is copied into the ref argument from each passing
	/// condition whose type matches the event, so the last match seen wins.
	/// </summary>
	public NewPlayerGuideCheckResult IsEligible(List<NewPlayerGuideStepCondition> npgscs, ref NewPlayerGuideStepConditionData npgtd)
	{
		for (int i = 0; i < npgscs.Count; ++i)
		{
			if (npgscs[i].IsEligible(npgtd) == false)
			{
				return NewPlayerGuideCheckResult.Ineligible;
			}

			if (npgtd.m_type == npgscs[i].m_type)
			{
				npgtd.m_circle = npgscs[i].m_circle;
			}
		}

		return NewPlayerGuideCheckResult.Success;
	}

	/// <summary>
	/// m_scene holds comma-separated game state numbers. For example, "2,5" passes only while the
	/// current state is 2 or 5. Non-numeric tokens never match, so an empty string gives
	/// SceneError.
	/// </summary>
	public NewPlayerGuideCheckResult CheckScene()
	{
		EGameStateType Gtype = GameRoot.Instance.GetCurStateType();

		string[] SceneStr = m_scene.Split(',');
		int Scene;

		for (int i = 0; i < SceneStr.Length; ++i)
		{
			Scene = 0;
			if (int.TryParse(SceneStr[i], out Scene) == true && Scene == (int)Gtype)
			{
				return NewPlayerGuideCheckResult.Success;
			}
		}

		return NewPlayerGuideCheckResult.SceneError;
	}

	/// <summary>
	/// 检测窗口
	/// </summary>
	private NewPlayerGuideCheckResult CheckUI()
	{
		// A step with no target window needs no UI check.
		if (m_window == TortaDorWindowEnum.None)
		{
			return NewPlayerGuideCheckResult.Success;
		}

		// These execution IDs pass without any window or element inspection.
		if (m_execute.m_ID == 47212 ||
			m_execute.m_ID == 55211 ||
			m_execute.m_ID == 74203 ||
			m_execute.m_ID == 74205 ||
			m_execute.m_ID == 42208 ||
			m_execute.m_ID == 53206 ||
			m_execute.m_ID == 77204 ||
			m_execute.m_ID == 21115 ||
			m_execute.m_ID == 42211 ||
			m_execute.m_ID == 43207 ||
			m_execute.m_ID == 43202 ||
			m_execute.m_ID == 56209 ||
			m_execute.m_ID == 23212 ||
			m_execute.m_ID == 21208 ||
			m_execute.m_ID == 104006 ||
			m_execute.m_ID == 16214)
		{
			return NewPlayerGuideCheckResult.Success;
		}

		bool isLuaWindowOpen = false;
		bool isNormalWindowOpen = false;

		WindowRoot curWindow;
		// For 33207 a named Lua window is fetched instead of the current one. On that path both
		// open flags stay false.
		if (m_execute.m_ID == 33207)
		{
			curWindow = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.luaWindow, "activity_base_ui_window");
		}
		else
		{
			curWindow = TortaDorWindowMgr.Instance.GetCurWindowRoot(ref isLuaWindowOpen, ref isNormalWindowOpen, 0);
		}

		// For the main Lua window, only the manager's flag counts, and no element is searched for.
		if (m_window == TortaDorWindowEnum.luaWindow && m_luaWindowName == "main_ui_window")
		{
			if (isLuaWindowOpen == true)
			{
				return NewPlayerGuideCheckResult.Success;
			}
			else
			{
				return NewPlayerGuideCheckResult.WindowError;
			}
		}
		else if (NullUtil.IsNull(curWindow) == false && curWindow.m_currentWindowEnum == m_window)
		{
			Transform trans;

			// Special IDs get their target from NewPlayerGuideSys instead of a path search under
			// the window.
			if (NewPlayerGuideSys.Instance.IsExecuteIDSpecial(m_execute.m_ID) == true)
			{
				trans = NewPlayerGuideSys.Instance.GetSpecialBtn(m_execute.m_ID, 1);
			}
			else
			{
				trans = NewPlayerGuideStepExecution.GetTrans(curWindow.transform, m_uiName);
			}

			if (NullUtil.IsNull(trans))
			{
				return NewPlayerGuideCheckResult.UIError;
			}

			// An inactive element fails unless it is named "OneKeyStrong", "item_0" or "Item0".
			// Button steps also need an enabled Collider on the element or its children, with the
			// same name exemption.
			if (NGUITools.GetActive(trans.gameObject) == false && trans.name.Equals("OneKeyStrong") == false && trans.name.Equals("item_0") == false && trans.name.Equals("Item0") == false)
			{
				return NewPlayerGuideCheckResult.UIError;
			}
			else if (m_isBtn == true)
			{
				if (trans.GetComponentInChildren<Collider>() == null || trans.GetComponentInChildren<Collider>().enabled == false)
				{
					if (trans.name.Equals("OneKeyStrong") == false && trans.name.Equals("item_0") == false && trans.name.Equals("Item0") == false)
					{
						return NewPlayerGuideCheckResult.UIError;
					}
				}
			}

			return NewPlayerGuideCheckResult.Success;
		}
		else if (m_window == TortaDorWindowEnum.role_base_ui_window) {
			WindowRoot curWindow1 = TortaDorWindowMgr.Instance.GetWindowRoot(m_window, "");
			if (curWindow1 != null && curWindow1.m_open) {
				return NewPlayerGuideCheckResult.Success;
			}
		}

		return NewPlayerGuideCheckResult.WindowError;
	}

	/// <summary>
	/// Returns Success if any condition has the event's type. Otherwise, including for an empty
	/// list, it returns TypeError.
	/// </summary>
	private NewPlayerGuideCheckResult CanCheckEligible(List<NewPlayerGuideStepCondition> npgscs, NewPlayerGuideStepConditionData npgtd)
	{
		for (int i = 0; i < npgscs.Count; ++i)
		{
			if (npgscs[i].m_type == npgtd.m_type)
			{
				return NewPlayerGuideCheckResult.Success;
			}
		}

		return NewPlayerGuideCheckResult.TypeError;
	}

	/// <summary>
	/// True when either the begin list or the end list holds a condition of this type.
	/// </summary>
	public bool IsNeedTrigger(NewPlayerGuideConditionType npgct)
	{
		for (int i = 0; i < m_begin.Count; ++i)
		{
			if (m_begin[i].m_type == npgct)
			{
				return true;
			}
		}

		for (int j = 0; j < m_end.Count; ++j)
		{
			if (m_end[j].m_type == npgct)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// 添加必检测的事件
	/// </summary>
	/// <param name="types"></param>
	public void AddBeginNeedTriggerType(ref HashSet<NewPlayerGuideConditionType> types)
	{
		for (int i = 0; i < m_begin.Count; i ++ )
		{
			if (!types.Contains(m_begin[i].m_type))
			{
				types.Add(m_begin[i].m_type);
			}
		}
	}

	/// <summary>
	/// 添加必检测的事件
	/// </summary>
	/// <param name="types"></param>
	public void AddEndNeedTriggerType(ref HashSet<NewPlayerGuideConditionType> types)
	{
		for (int i = 0; i < m_end.Count; i ++ )
		{
			if (!types.Contains(m_end[i].m_type))
			{
				types.Add(m_end[i].m_type);
			}

		}
	}

	/// <summary>
	/// Adds the union of the begin and end condition types to the set.
	/// </summary>
	public void AddNeedTriggerType(ref HashSet<NewPlayerGuideConditionType> types)
	{
		for (int i = 0; i < m_begin.Count; i ++ )
		{
			if (!types.Contains(m_begin[i].m_type))
			{
				types.Add(m_begin[i].m_type);
			}
		}

		for (int i = 0; i < m_end.Count; i ++ )
		{
			if (!types.Contains(m_end[i].m_type))
			{
				types.Add(m_end[i].m_type);
			}
		}
	}

	/// <summary>
	/// Unlike End, m_isEnd is set before the execution's ForceEnd runs.
	/// </summary>
	public void ForceEnd()
	{
		m_isEnd = true;
		m_execute.ForceEnd();
	}

	/// <summary>
	/// With no execution object, nothing is blocked. The same holds for dragging below.
	/// </summary>
	public bool CheckCanClickMainCityBuilding(string btn)
	{
		if (NullUtil.IsNull(m_execute))
		{
			return true;
		}

		return m_execute.CheckCanClickMainCityBuilding(btn);
	}

	public bool CheckCanDragMainCity()
	{
		if (NullUtil.IsNull(m_execute))
		{
			return true;
		}

		return m_execute.CheckCanDragMainCity();
	}

	public UICamera GetUICamera()
	{
		if (!NullUtil.IsNull(m_execute))
		{
			return m_execute.GetUICamera();
		}

		return null;
	}


	public bool IsNeedAddItem() {
		return m_execute.IsNeedAddItem();
	}

	public zenrelin.ResGuideID GetGuideID()
	{
		return m_guideID;
	}

	public int GetStepID() { return m_ID; }

	/// <summary>
	/// The guide entry is read through ResourceSys.Instance, not m_resSys. A missing entry or a
	/// blank sound plays nothing.
	/// </summary>
	private void PlaySound()
	{
		zenrelin.ResGuide resGuide = ResourceSys.Instance.GetEntry<zenrelin.ResGuideList>(m_guideID) as zenrelin.ResGuide;

		if (resGuide == null || resGuide.sound == null || resGuide.sound.Equals(""))
		{
			return;
		}

		SoundManager.instance.PlayGuideSound(resGuide.sound);
	}
}
