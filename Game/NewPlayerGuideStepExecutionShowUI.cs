/*
 * Shows the on-screen guide overlay for one new-player guide step. It finds the target object and
 * its window, opens the guide window, and acts on integer parameter 0: 3 shows a finger pointer, 2
 * shows a positioned hint text box, and 1 skips all target lookup. Execute runs its setup calls in
 * a fixed order because later calls read fields that earlier ones fill. End undoes the overlay,
 * restores the scroll and click limits kept in WindowRoot statics, lifts any pause this step made,
 * and unregisters its event handlers. While the step runs it listens for newly opened windows and
 * for level state changes.
 */
using UnityEngine;

public class NewPlayerGuideStepExecutionShowUI : NewPlayerGuideStepExecution
{
	/// <summary>
	/// Guide overlay window found in SetGuideWindow. The finger, text box, mask and overlay camera
	/// depth are all reached through it.
	/// </summary>
	private HandleGuideWindow m_guideWindow;

	/// <summary>
	/// Camera of the target window, or of the main city window. AdjustTextBoxPos reads it. It is
	/// not set when parameter 0 is 1.
	/// </summary>
	private Camera m_targetCam;

	/// <summary>
	/// The "GuideFinger" object shown in finger mode and hidden again by RevertFinger.
	/// </summary>
	private GameObject m_fingerGO;

	/// <summary>
	/// The same "GuideFinger" object, used in text-box mode with its textBox_root child shown and
	/// its finger_root child hidden.
	/// </summary>
	private GameObject m_textBoxGO;

	public bool m_canSkip;

	private UICamera m_UICam;

	/// <summary>
	/// Level state to restore in RevertPauseGame: the state before this step paused the level, or a
	/// state that arrived through OnSetLevelStateType during the pause.
	/// </summary>
	private GameState.ELevelStateType m_lastType;

	/// <summary>
	/// Local positions of the arrow and bg first seen in SetTextBox, with Vector3.zero meaning not
	/// yet recorded. Restoring them on each run stops the offsets below from piling up if
	/// SetTextBox runs again on this instance.
	/// </summary>
	private Vector3 m_arrowOrigPos = Vector3.zero;

	private Vector3 m_bgOrigPos = Vector3.zero;

	/// <summary>
	/// True only when this step itself switched the level to Level_Pause, so RevertPauseGame undoes
	/// only its own pause.
	/// </summary>
	private bool m_setPause;

	/// <summary>
	/// Animation controller added to the chosen text box once and then reused.
	/// </summary>
	private GuideTextBoxController m_tbc;

	public override bool CheckCanExecute()
	{
		return base.CheckCanExecute();
	}

	public override void Execute()
	{
		base.Execute();
		// Order matters here. The target name and window are needed for the camera and target
		// lookup. The guide window must exist before its camera goes to SetTargetUIPos, and before
		// SetFinger and SetTextBox read m_guideWindow and the target position.
		SetUpBeforeExecute();
		SetIsMainCity();
		SetTargetName();
		SetTargetWindow();
		SetTargetCamera();
		SetTarget();
		SetIsButton();
		SetGuideWindow();
		SetTargetUIPos(m_guideWindow.GetCameraStruct().m_camera);
		SetFinger();
		SetTextBox();
		PauseGame();
		SetTargetToGuideWindow();
		SetUpAfterExecute();
		// Registered last. RemoveEventHandler in End passes this object to RemoveHander, the same
		// call RevertPauseGame uses for the pause listener.
		AddEventHandler();
	}

	private void AddEventHandler()
	{
		// Lets OnNewWindowOpened lower the guide overlay under another window that opens while the
		// step runs.
		EventSys.Instance.AddHander(EEventType.OpenNewWin, OnNewWindowOpened);
	}

	/// <summary>
	/// Hands the target transform and window to the guide window. When the target is not in the
	/// main city, it first raises NewPlayerMainCityBtn with that transform.
	/// </summary>
	private void SetTargetToGuideWindow()
	{
		if (GetIntParam(0) != 1)
		{
			if (!m_isMainCity)
			{
				EventSys.Instance.AddEventNow(EEventType.NewPlayerMainCityBtn, m_targetGO.transform);
				m_guideWindow.SetTarget(m_targetGO.transform, m_targetWindow, false);
			}
			else
			{
				m_guideWindow.SetTarget(m_targetGO.transform, m_targetWindow, true);
			}
		}
	}

	/// <summary>
	/// For steps 16204, 16208, 16211, 16214 and 16216, the second skill window's scroll view has
	/// clicks turned off. For 16218 clicks stay on, with "skill_card_2" passed. SetUpAfterEnd turns
	/// clicks back on for all six IDs.
	/// </summary>
	private void SetUpBeforeExecute()
	{
		if (m_ID == 16204 || m_ID == 16208 || m_ID == 16211 || m_ID == 16214 || m_ID == 16216)
		{
			HandleSecondSkillWindow handleSecondSkillWindow = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.second_skill_ui_window) as HandleSecondSkillWindow;
			if (handleSecondSkillWindow != null)
			{
				handleSecondSkillWindow.SetScrollViewCanClick(false, null);
			}
		}
		if (m_ID == 16218)
		{
			HandleSecondSkillWindow handleSecondSkillWindow = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.second_skill_ui_window) as HandleSecondSkillWindow;
			if (handleSecondSkillWindow != null)
			{
				handleSecondSkillWindow.SetScrollViewCanClick(true, "skill_card_2");
			}
		}
	}

	/// <summary>
	/// Dragging in the target window stays off until SetUpAfterEnd turns it back on.
	/// </summary>
	private void SetUpAfterExecute()
	{
		if (m_targetWindow != null)
		{
			m_targetWindow.SetScrollViewCanDrag(false);
		}
	}

	/// <summary>
	/// Special step IDs take the name from the transform the guide system returns. Other steps read
	/// string parameter 4. If the special lookup returns null, m_targetName keeps its earlier
	/// value.
	/// </summary>
	private void SetTargetName()
	{
		if (NewPlayerGuideSys.Instance.IsExecuteIDSpecial(m_ID))
		{
			Transform specialBtn = NewPlayerGuideSys.Instance.GetSpecialBtn(m_ID, 2);
			if (!NullUtil.IsNull(specialBtn))
			{
				m_targetName = specialBtn.name;
			}
		}
		else
		{
			m_targetName = GetStringParam(4);
		}
	}

	/// <summary>
	/// For button steps, the WindowRoot statics record which button in which window must be
	/// clicked. SetUpAfterEnd and OnNewWindowOpened clear them again.
	/// </summary>
	private void SetIsButton()
	{
		if (m_isButton)
		{
			WindowRoot.m_needClickBtnName = m_targetName;
			if (NullUtil.IsNull(m_targetWindow))
			{
				CDebug.LogError("target window null");
			}
			else
			{
				WindowRoot.m_needClickWindow = m_targetWindow.m_currentWindowEnum;
			}
		}
	}

	/// <summary>
	/// Each revert call checks the same parameters that Execute read, so it only hides or restores
	/// what this step changed.
	/// </summary>
	public override void End()
	{
		base.End();
		RevertGuideWindow();
		RevertFinger();
		RevertTextBox();
		RevertTarget();
		RevertPauseGame();
		SetUpAfterEnd();
		RemoveEventHandler();
	}

	private void RemoveEventHandler()
	{
		EventSys.Instance.RemoveHander(this);
	}

	private void SetUpAfterEnd()
	{
		WindowRoot.m_needClickBtnName = null;
		WindowRoot.m_needClickWindow = TortaDorWindowEnum.None;
		if (m_targetWindow != null)
		{
			m_targetWindow.SetScrollViewCanDrag(true);
		}
		if (m_ID == 16204 || m_ID == 16208 || m_ID == 16211 || m_ID == 16214 || m_ID == 16216)
		{
			HandleSecondSkillWindow handleSecondSkillWindow = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.second_skill_ui_window) as HandleSecondSkillWindow;
			if (handleSecondSkillWindow != null)
			{
				handleSecondSkillWindow.SetScrollViewCanClick(true, null);
			}
		}
		if (m_ID == 16218)
		{
			HandleSecondSkillWindow handleSecondSkillWindow = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.second_skill_ui_window) as HandleSecondSkillWindow;
			if (handleSecondSkillWindow != null)
			{
				handleSecondSkillWindow.SetScrollViewCanClick(true, null);
			}
		}
	}

	/// <summary>
	/// Forced and normal endings share the same cleanup. RevertGuideWindow closes the guide window
	/// when m_forceEnd or m_cancleMask is set.
	/// </summary>
	public override void ForceEnd()
	{
		base.ForceEnd();
		End();
	}

	/// <summary>
	/// When parameter 0 is 1 the window lookup is skipped and m_targetWindow keeps whatever value
	/// it had, which may be null. SetIsButton and SetUpAfterExecute check for null.
	/// </summary>
	protected override void SetTargetWindow()
	{
		if (GetIntParam(0) != 1)
		{
			base.SetTargetWindow();
		}
	}

	/// <summary>
	/// Main city targets use the camera of the scene object named "mainCity2D_ui_window". Other
	/// targets use their own window's camera.
	/// </summary>
	private void SetTargetCamera()
	{
		if (GetIntParam(0) != 1)
		{
			if (m_isMainCity)
			{
				m_targetCam = GameObject.Find("mainCity2D_ui_window").GetComponent<WindowRoot>().GetCameraStruct().m_camera;
			}
			else
			{
				m_targetCam = m_targetWindow.GetCameraStruct().m_camera;
			}
		}
	}

	private void SetGuideWindow()
	{
		// If the previous and the current step both have guider type 1, the open guide window is
		// reused instead of being opened again. The same flag is passed on to SetGuider.
		bool keepGuideWindow = NewPlayerGuideSys.Instance.GetPrevStepGuiderType() == 1 && NewPlayerGuideSys.Instance.GetCurStepGuiderType() == 1;
		if (!keepGuideWindow)
		{
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guide_ui_window, RessType.RT_GuideWindow, true);
		}
		m_guideWindow = (TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guide_ui_window) as HandleGuideWindow);
		Camera guideCamera = null;
		WindowRoot guideWindowRoot = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.guide_ui_window);
		if (!NullUtil.IsNull(guideWindowRoot))
		{
			guideCamera = guideWindowRoot.GetCameraStruct().m_camera;
		}
		// Sets the guide camera depth. Steps 19204 and 35203 go one above the play window camera,
		// so a play depth of 40 gives 41. Steps 39203 and 59213 use 1041, and every other step
		// uses 1000.
		if (!NullUtil.IsNull(guideCamera))
		{
			if (m_ID == 19204 || m_ID == 35203)
			{
				Camera playCamera = null;
				WindowRoot playWindowRoot = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.play_ui_window);
				if (!NullUtil.IsNull(playWindowRoot))
				{
					playCamera = playWindowRoot.GetCameraStruct().m_camera;
				}
				if (!NullUtil.IsNull(playCamera))
				{
					TortaDorTools.SetCameraDepth(guideCamera, playCamera.depth + 1f);
				}
			}
			else if (m_ID == 39203 || m_ID == 59213)
			{
				TortaDorTools.SetCameraDepth(guideCamera, 1041f);
			}
			else
			{
				TortaDorTools.SetCameraDepth(guideCamera, 1000f);
			}
		}
		// Reads integer parameter 0 (guider type), string parameter 1, bool parameter 7, and
		// integer parameter 2 for the mask.
		m_guideWindow.SetGuider(GetIntParam(0), GetStringParam(1), GetBoolParam(7), keepGuideWindow);
		m_guideWindow.SetMask(GetIntParam(2));
	}

	private void RevertGuideWindow()
	{
		// The guide window is closed only on a cancelled mask or a forced end. It stays open when
		// the next step's guider type is 1, which matches the reuse check in SetGuideWindow.
		if (m_cancleMask || m_forceEnd)
		{
			int nextStepGuiderType = NewPlayerGuideSys.Instance.GetNextStepGuiderType();
			if (nextStepGuiderType != 1)
			{
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.guide_ui_window, RessType.RT_GuideWindow, false);
			}
		}
	}

	/// <summary>
	/// Sets the same local scale on trans and, recursively, on every descendant.
	/// </summary>
	private void SetTransformScale(Transform trans, Vector3 scale)
	{
		trans.localScale = scale;
		for (int i = 0; i < trans.childCount; i++)
		{
			SetTransformScale(trans.GetChild(i), scale);
		}
	}

	/// <summary>
	/// Returns the highest depth among the UIWidgets on widget and its active children, starting
	/// from 0. For example, depths 3, 7 and 5 give 7; no widgets, or only negative depths, give 0.
	/// </summary>
	private int GetWidgetsMaxDepth(Transform widget)
	{
		UIWidget[] componentsInChildren = widget.GetComponentsInChildren<UIWidget>();
		int maxDepth = 0;
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			maxDepth = ((maxDepth > componentsInChildren[i].depth) ? maxDepth : componentsInChildren[i].depth);
		}
		return maxDepth;
	}

	/// <summary>
	/// After the base lookup, a main city target also asks the main city window to put the building
	/// named after the target on screen. This cast needs m_targetWindow to be a
	/// HandleMainCity3DWindow.
	/// </summary>
	protected override void SetTarget()
	{
		if (GetIntParam(0) != 1)
		{
			base.SetTarget();
			if (NullUtil.IsNull(m_targetGO))
			{
				CDebug.LogError("targetgo null");
			}
			else
			{
				if (!m_isMainCity)
				{
					return;
				}
				if (NullUtil.IsNull(m_targetGO))
				{
					return;
				}
				(m_targetWindow as HandleMainCity3DWindow).SetBuildingInScreen(m_targetGO.name);
			}
		}
	}

	protected override void SetTargetUIPos(Camera uiCam)
	{
		// Skipped when parameter 0 is 1, so m_targetUIPos keeps its earlier value.
		if (GetIntParam(0) != 1)
		{
			base.SetTargetUIPos(uiCam);
		}
	}

	private void RevertTarget()
	{
	}

	/// <summary>
	/// Finger mode only, when parameter 0 is 3. In the main city the finger sits at m_targetUIPos.
	/// Elsewhere it sits at the widget that GetWidgetMaxBound picks, falling back to m_targetUIPos.
	/// In both cases z is reduced by 1.
	/// </summary>
	private void SetFinger()
	{
		if (GetIntParam(0) != 3)
		{
			return;
		}
		if (NullUtil.IsNull(m_targetGO))
		{
			CDebug.LogError("targetgo null");
			return;
		}
		m_fingerGO = m_guideWindow.GetTrans("GuideFinger").gameObject;
		m_fingerGO.SetActive(true);
		GetTrans(m_fingerGO.transform, "textBox_root").gameObject.SetActive(false);
		GetTrans(m_fingerGO.transform, "finger_root").gameObject.SetActive(true);
		if (m_isMainCity)
		{
			m_fingerGO.transform.position = new Vector3(m_targetUIPos.x, m_targetUIPos.y, m_targetUIPos.z - 1f);
		}
		else
		{
			Transform widget = null;
			GetWidgetMaxBound(m_targetGO.transform, ref widget);
			if (NullUtil.IsNull(widget))
			{
				m_fingerGO.transform.position = new Vector3(m_targetUIPos.x, m_targetUIPos.y, m_targetUIPos.z - 1f);
			}
			else
			{
				m_fingerGO.transform.position = new Vector3(widget.position.x, widget.position.y, widget.position.z - 1f);
			}
		}
		m_fingerGO.transform.localScale = Vector3.one;
		SetFingerDir();
		SetFingerLayer(m_fingerGO);
	}

	private void SetFingerLayer(GameObject go)
	{
		if (m_ID == 56214)
		{
			m_guideWindow.m_cameraStruct.m_camera.depth = 1080f;
		}
	}

	private void SetFingerDir()
	{
		// Of the children finger1 to finger4, only the one that matches GetTargetrDir is active. A
		// value outside 1–4 hides all four.
		int targetrDir = GetTargetrDir();
		Transform fingerRoot = m_fingerGO.transform.FindChild("finger_root");
		for (int i = 1; i < 5; i++)
		{
			fingerRoot.FindChild("finger" + i).gameObject.SetActive(i == targetrDir);
		}
	}

	private void RevertFinger()
	{
		if (GetIntParam(0) == 3 && !NullUtil.IsNull(m_fingerGO))
		{
			m_fingerGO.SetActive(false);
		}
	}

	private void SetTextBox()
	{
		// Text-box mode only, when parameter 0 is 2. The box side comes from integer parameter 8
		// and must be 2, 4, 6 or 8; any other value is logged and nothing is placed.
		if (GetIntParam(0) == 2)
		{
			if (NullUtil.IsNull(m_targetGO))
			{
				CDebug.LogError("targetgo null");
				return;
			}
			int boxDir = GetIntParam(8);
			switch (boxDir)
			{
			case 2:
			case 4:
			case 6:
			case 8:
				m_textBoxGO = m_guideWindow.GetTrans("GuideFinger").gameObject;
				m_textBoxGO.SetActive(true);
				m_textBoxGO.transform.localScale = Vector3.one;
				Transform textBoxRoot = GetTrans(m_textBoxGO.transform, "textBox_root");
				textBoxRoot.gameObject.SetActive(true);
				textBoxRoot.transform.localPosition = Vector3.zero;
				GetTrans(m_textBoxGO.transform, "finger_root").gameObject.SetActive(false);
				string hintText = GetStringParam(1);
				// Each '@' becomes a line break, so "Tap@here" shows on two lines.
				hintText = hintText.Replace('@', '\n');
				Transform textBox = GetTextBox(textBoxRoot, boxDir);
				Transform txtTrans = GetTrans(textBox, "txt");
				TortaDorUITools.SetLabel(txtTrans.GetComponent<UILabel>(), hintText);
				Transform bgTrans = GetTrans(textBox, "bg");
				Transform arrowTrans = GetTrans(textBox, "arrow");
				UIWidget bgWidget = bgTrans.GetComponent<UIWidget>();
				UIWidget arrowWidget = arrowTrans.GetComponent<UIWidget>();
				int screenWidth = TortaDorWindowMgr.Instance.GetScreenWidth();
				int screenHeight = TortaDorWindowMgr.Instance.GetScreenHeight();
				if (m_bgOrigPos != Vector3.zero)
				{
					bgTrans.localPosition = m_bgOrigPos;
				}
				else
				{
					m_bgOrigPos = bgTrans.localPosition;
				}
				if (m_arrowOrigPos != Vector3.zero)
				{
					arrowTrans.localPosition = m_arrowOrigPos;
				}
				else
				{
					m_arrowOrigPos = arrowTrans.localPosition;
				}
				// Resizes the bg to fit the label, using padding values 60, 40, 60, 40.
				WindowRoot.AutoSetBgScale(bgTrans, txtTrans, new Vector4(60f, 40f, 60f, 40f));
				Transform widget = null;
				Vector2 widgetMaxBound = GetWidgetMaxBound(m_targetGO.transform, ref widget);
				if (NullUtil.IsNull(widget))
				{
					m_textBoxGO.transform.position = new Vector3(m_targetUIPos.x, m_targetUIPos.y, m_targetUIPos.z - 1f);
				}
				else
				{
					m_textBoxGO.transform.position = new Vector3(widget.position.x, widget.position.y, widget.position.z - 1f);
				}
				// Moves the root away from the target by half of the target's bound on the box
				// side, overlapping it by 20. For example, boxDir 2 with a bound height of 100
				// lowers y by 50 − 20 = 30. A bound of 0.01 or less drops the overlap.
				int overlap = 20;
				if (boxDir == 2)
				{
					if (widgetMaxBound.y <= 0.01f)
					{
						overlap = 0;
					}
					textBoxRoot.transform.localPosition = new Vector3(textBoxRoot.transform.localPosition.x, textBoxRoot.transform.localPosition.y - widgetMaxBound.y / 2f + (float)overlap, textBoxRoot.transform.localPosition.z);
				}
				else if (boxDir == 4)
				{
					if (widgetMaxBound.x <= 0.01f)
					{
						overlap = 0;
					}
					textBoxRoot.transform.localPosition = new Vector3(textBoxRoot.transform.localPosition.x + widgetMaxBound.x / 2f - (float)overlap, textBoxRoot.transform.localPosition.y, textBoxRoot.transform.localPosition.z);
				}
				else if (boxDir == 6)
				{
					if (widgetMaxBound.y <= 0.01f)
					{
						overlap = 0;
					}
					textBoxRoot.transform.localPosition = new Vector3(textBoxRoot.transform.localPosition.x, textBoxRoot.transform.localPosition.y + widgetMaxBound.y / 2f - (float)overlap, textBoxRoot.transform.localPosition.z);
				}
				else if (boxDir == 8)
				{
					if (widgetMaxBound.x <= 0.01f)
					{
						overlap = 0;
					}
					textBoxRoot.transform.localPosition = new Vector3(textBoxRoot.transform.localPosition.x - widgetMaxBound.x / 2f + (float)overlap, textBoxRoot.transform.localPosition.y, textBoxRoot.transform.localPosition.z);
				}
				// Keeps the arrow at least 30 units inside the half-width, measured in UI-root
				// space. For example, with screen width 1280 and arrow width 40, when x + 20 > 610
				// the arrow moves to x = 640 − 20 − 23 = 597.
				Vector3 arrowPos = TortaDorWindowMgr.Instance.m_uiRootTrans.InverseTransformPoint(arrowTrans.position);
				if (arrowPos.x + (float)(arrowWidget.width / 2) > (float)(screenWidth / 2 - 30))
				{
					Vector3 snappedArrowPos = new Vector3(screenWidth / 2 - arrowWidget.width / 2 - 23, arrowPos.y, arrowPos.z);
					arrowTrans.position = TortaDorWindowMgr.Instance.m_uiRootTrans.TransformPoint(snappedArrowPos);
				}
				else if (arrowPos.x - (float)(arrowWidget.width / 2) < (float)(screenWidth / 2 * -1 + 30))
				{
					Vector3 snappedArrowPos = new Vector3((screenWidth / 2 - arrowWidget.width / 2 - 23) * -1, arrowPos.y, arrowPos.z);
					arrowTrans.position = TortaDorWindowMgr.Instance.m_uiRootTrans.TransformPoint(snappedArrowPos);
				}
				// For boxDir 2 and 6, if the bg centred on the target would come within 20 units
				// of a screen edge, the side changes. Near the right edge 2 becomes 1 and 6
				// becomes 5; near the left edge 2 becomes 3 and 6 becomes 7.
				if (boxDir == 2 || boxDir == 6)
				{
					Vector3 targetPos = TortaDorWindowMgr.Instance.m_uiRootTrans.InverseTransformPoint(m_targetGO.transform.position);
					if (targetPos.x + (float)(bgWidget.width / 2) > (float)(screenWidth / 2 - 20))
					{
						boxDir--;
					}
					else if (targetPos.x - (float)(bgWidget.width / 2) < (float)(screenWidth / 2 * -1 + 20))
					{
						boxDir++;
					}
				}
				// Places the bg relative to the arrow. Sides 2, 1 and 3 sit at lower y (half
				// height plus 14), and 6, 5 and 7 at higher y (plus 13). Side 4 sits at higher x
				// and side 8 at lower x. The corner sides are then clamped by AdjustTextBoxPos.
				if (boxDir == 2)
				{
					bgTrans.localPosition = new Vector3(arrowTrans.localPosition.x, arrowTrans.localPosition.y - (float)(bgWidget.height / 2) - 14f, bgTrans.localPosition.z);
				}
				else if (boxDir == 6)
				{
					bgTrans.localPosition = new Vector3(arrowTrans.localPosition.x, arrowTrans.localPosition.y + (float)(bgWidget.height / 2) + 13f, bgTrans.localPosition.z);
				}
				else if (boxDir == 1)
				{
					bgTrans.localPosition = new Vector3(arrowTrans.localPosition.x - (float)(bgWidget.width / 2) + 58f, arrowTrans.localPosition.y - (float)(bgWidget.height / 2) - 14f, bgTrans.localPosition.z);
					AdjustTextBoxPos(bgWidget.width, bgTrans);
				}
				else if (boxDir == 3)
				{
					bgTrans.localPosition = new Vector3(arrowTrans.localPosition.x + (float)(bgWidget.width / 2) - 58f, arrowTrans.localPosition.y - (float)(bgWidget.height / 2) - 14f, bgTrans.localPosition.z);
					AdjustTextBoxPos(bgWidget.width, bgTrans);
				}
				else if (boxDir == 5)
				{
					bgTrans.localPosition = new Vector3(arrowTrans.localPosition.x - (float)(bgWidget.width / 2) + 68f, arrowTrans.localPosition.y + (float)(bgWidget.height / 2) + 13f, bgTrans.localPosition.z);
					AdjustTextBoxPos(bgWidget.width, bgTrans);
				}
				else if (boxDir == 7)
				{
					bgTrans.localPosition = new Vector3(arrowTrans.localPosition.x + (float)(bgWidget.width / 2) - 68f, arrowTrans.localPosition.y + (float)(bgWidget.height / 2) + 13f, bgTrans.localPosition.z);
					AdjustTextBoxPos(bgWidget.width, bgTrans);
				}
				else if (boxDir == 4)
				{
					bgTrans.localPosition = new Vector3(arrowTrans.localPosition.x + (float)(bgWidget.width / 2) + 14f, arrowTrans.localPosition.y, bgTrans.localPosition.z);
				}
				else if (boxDir == 8)
				{
					bgTrans.localPosition = new Vector3(arrowTrans.localPosition.x - (float)(bgWidget.width / 2) - 14f, arrowTrans.localPosition.y, bgTrans.localPosition.z);
				}
				if (m_tbc == null)
				{
					m_tbc = TortaDorTools.GetOrAddComponent<GuideTextBoxController>(textBox.gameObject);
				}
				// Show receives the original parameter 8, not the boxDir that may have been
				// shifted above.
				m_tbc.Show(GetIntParam(8));
				SetFingerLayer(m_textBoxGO);
				// Fixed root offsets for single steps. Steps 16211, 16218 and 16220 differ when
				// LocalSys.Instance.IsArab is true.
				if (m_ID == 74202)
				{
					textBoxRoot.transform.localPosition = new Vector3(textBoxRoot.transform.localPosition.x, textBoxRoot.transform.localPosition.y, textBoxRoot.transform.localPosition.z);
				}
				else if (m_ID == 16211)
				{
					if (LocalSys.Instance.IsArab)
					{
						textBoxRoot.transform.localPosition = new Vector3(-140f, textBoxRoot.transform.localPosition.y, textBoxRoot.transform.localPosition.z);
					}
					else
					{
						textBoxRoot.transform.localPosition = new Vector3(200f, textBoxRoot.transform.localPosition.y, textBoxRoot.transform.localPosition.z);
					}
				}
				else if (m_ID == 43204)
				{
					textBoxRoot.transform.localPosition = new Vector3(-30f, -20f, textBoxRoot.transform.localPosition.z);
				}
				else if (m_ID == 43202)
				{
					textBoxRoot.transform.localPosition = new Vector3(86f, -30f, textBoxRoot.transform.localPosition.z);
				}
				else if (m_ID == 77203)
				{
					textBoxRoot.transform.localPosition = new Vector3(textBoxRoot.transform.localPosition.x, textBoxRoot.transform.localPosition.y + 100f, textBoxRoot.transform.localPosition.z);
				}
				else if (m_ID == 75203)
				{
					textBoxRoot.transform.localPosition = new Vector3(textBoxRoot.transform.localPosition.x, textBoxRoot.transform.localPosition.y + 100f, textBoxRoot.transform.localPosition.z);
				}
				else if (m_ID == 51209)
				{
					textBoxRoot.transform.localPosition = new Vector3(-200f, -80f, textBoxRoot.transform.localPosition.z);
				}
				else if (m_ID == 81203)
				{
					textBoxRoot.transform.localPosition = new Vector3(0f, 40f, textBoxRoot.transform.localPosition.z);
				}
				else if (m_ID == 16218 || m_ID == 16220)
				{
					if (LocalSys.Instance.IsArab)
					{
						textBoxRoot.transform.localPosition = new Vector3(textBoxRoot.transform.localPosition.x + 100f, textBoxRoot.transform.localPosition.y, textBoxRoot.transform.localPosition.z);
					}
				}
				break;
			default:
				CDebug.LogError(m_ID + " dir error " + boxDir);
				break;
			}
		}
	}

	/// <summary>
	/// Clamps the bg horizontally to within 10 units of the half-width in UI-root space, and
	/// returns true when it moved. For example, with screen width 1280 and bg width 400, when x +
	/// 200 &gt; 630 the centre becomes 640 − 200 + 5 = 445.
	/// </summary>
	private bool AdjustTextBoxPos(int bgWidth, Transform bgTrans)
	{
		int screenWidth = TortaDorWindowMgr.Instance.GetScreenWidth();
		Vector3 v = m_targetCam.WorldToScreenPoint(bgTrans.position);
		v = TortaDorWindowMgr.Instance.m_uiRootTrans.InverseTransformPoint(bgTrans.position);
		if (v.x + (float)(bgWidth / 2) > (float)(screenWidth / 2 - 10))
		{
			v = new Vector3(screenWidth / 2 - bgWidth / 2 + 5, v.y, v.z);
			bgTrans.position = TortaDorWindowMgr.Instance.m_uiRootTrans.TransformPoint(v);
			return true;
		}
		if (v.x - (float)(bgWidth / 2) < (float)(screenWidth / 2 * -1 + 10))
		{
			v = new Vector3((screenWidth / 2 - bgWidth / 2 + 5) * -1, v.y, v.z);
			bgTrans.position = TortaDorWindowMgr.Instance.m_uiRootTrans.TransformPoint(v);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Activates only box{dir} among box2, box4, box6 and box8, and returns it. Any other dir
	/// leaves all four hidden and returns null.
	/// </summary>
	private Transform GetTextBox(Transform boxRoot, int dir)
	{
		Transform result = null;
		for (int i = 2; i <= 8; i += 2)
		{
			Transform boxTrans = boxRoot.FindChild("box" + i);
			if (i == dir)
			{
				result = boxTrans;
			}
			boxTrans.gameObject.SetActive(i == dir);
		}
		return result;
	}

	private int SetTextBoxDir()
	{
		// Target direction 1 or 4 picks box1, and 2 or 3 picks box3. Anything else gives 0, which
		// hides box1 to box4.
		Transform textBoxRoot = m_textBoxGO.transform.FindChild("textBox_root");
		int boxIndex = 0;
		int targetrDir = GetTargetrDir();
		if (targetrDir == 1 || targetrDir == 4)
		{
			boxIndex = 1;
		}
		else if (targetrDir == 2 || targetrDir == 3)
		{
			boxIndex = 3;
		}
		for (int i = 1; i < 5; i++)
		{
			textBoxRoot.FindChild("box" + i).gameObject.SetActive(i == boxIndex);
		}
		return boxIndex;
	}

	private void RevertTextBox()
	{
		if (GetIntParam(0) != 2)
		{
			return;
		}
		if (!NullUtil.IsNull(m_textBoxGO))
		{
			m_textBoxGO.SetActive(false);
		}
		// Clears the static flag on GuideTextBoxController as well as hiding the box.
		GuideTextBoxController.m_isPlayAnim = false;
	}

	private void PauseGame()
	{
		// Only when bool parameter 5 is set and a fight is in progress. The current state is
		// saved, and the level is paused unless it is already paused. A listener is added so that
		// state changes during the guide are recorded and the pause is put back.
		if (GetBoolParam(5))
		{
			if (!GameRoot.Instance.CheckNowIsInFight())
			{
				return;
			}
			m_lastType = GameState.GetLevelStateType();
			if (m_lastType != GameState.ELevelStateType.Level_Pause)
			{
				GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.GamePause, true);
				GameState.SetLevelStateType(GameState.ELevelStateType.Level_Pause);
				GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, true);
				m_setPause = true;
			}
			else
			{
				m_setPause = false;
			}
			EventSys.Instance.AddHander(EEventType.SetLevelStateType, OnSetLevelStateType);
		}
	}

	private void RevertPauseGame()
	{
		if (GetBoolParam(5))
		{
			if (!GameRoot.Instance.CheckNowIsInFight())
			{
				return;
			}
			// Restores the saved state only if this step set the pause, then removes this object's
			// handlers.
			if (m_setPause)
			{
				GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.GamePause, false);
				GameState.SetLevelStateType(m_lastType);
				GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, false);
			}
			EventSys.Instance.RemoveHander(this);
		}
	}

	private void OnSetLevelStateType(EEventType eventId, object param1, object param2)
	{
		// A state requested by another caller during the guide is saved for End to restore. The
		// pause is then applied again and m_setPause is set, so End restores that saved state.
		m_lastType = (GameState.ELevelStateType)param1;
		GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.GamePause, true);
		GameState.SetLevelStateType(GameState.ELevelStateType.Level_Pause);
		GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_LevelLimitTimePause, true);
		m_setPause = true;
	}

	public override UICamera GetUICamera()
	{
		return m_UICam;
	}

	public void OnNewWindowOpened(EEventType eventId, object param1, object param2)
	{
		if (GetIntParam(0) != 1)
		{
			TortaDorWindowEnum openedWindow = (TortaDorWindowEnum)param1;
			// Ignores the target window and the error, wait, physicPower, ToolTips and
			// combatVauleTips windows. Any other opened window puts the guide camera one below its
			// depth (for example, 50 gives 49) and clears the required click.
			if (openedWindow != m_targetWindow.m_currentWindowEnum && openedWindow != TortaDorWindowEnum.error_ui_window && openedWindow != TortaDorWindowEnum.wait_ui_window && openedWindow != TortaDorWindowEnum.physicPower_ui_window && openedWindow != TortaDorWindowEnum.ToolTips_ui_window && openedWindow != TortaDorWindowEnum.combatVauleTips_ui_window)
			{
				WindowRoot windowRoot = TortaDorWindowMgr.Instance.GetWindowRoot(openedWindow, (string)param2);
				if (!(windowRoot == null))
				{
					int depth = windowRoot.GetCameraStruct().m_depth;
					m_guideWindow.GetCameraStruct().m_camera.depth = depth - 1;
					WindowRoot.m_needClickWindow = TortaDorWindowEnum.None;
					WindowRoot.m_needClickBtnName = null;
				}
			}
		}
	}
}
