/*
 * Projects the 3D buildings of a main-city scene onto 2D labels and keeps the labels' lock state
 * and red-point icons up to date. On each UpdateMain2UI event, UpdateUIPos builds the label-to-3D
 * map on first use, then places every label from its 3D object's screen position and moves the
 * "newLevel" marker. Buildings are grouped by the player level that unlocks them: opening the
 * window opens or grays each group against the current level, and level-up events open the groups
 * for the levels crossed. Red-point icons are set from the game systems when the window opens and
 * are toggled by events afterwards. After placing labels, the window broadcasts whether to show
 * left or right edge guides for active icons outside the visible range.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HandleMainCity2DWindow : WindowRoot
{
	/// <summary>
	/// Key is the unlock level from GetConditionLevelByFunction, value is every building unlocked
	/// at that level; "shop" and "shop1" share the Store level, so one key can hold several
	/// transforms.
	/// </summary>
	private Dictionary<int, List<Transform>> m_lvBuildingDic = new Dictionary<int, List<Transform>>();

	/// <summary>
	/// Static copy of m_layer, written each time the window opens.
	/// </summary>
	public static int m_currentLayer;

	/// <summary>
	/// Visible width in UI units: screen aspect ratio times UI height, truncated to int; e.g.
	/// 1920x1080 with UI height 720 gives 1920/1080*720 = 1280. Used as the right edge by
	/// PositionIsInWindow and IsShowRightGuide.
	/// </summary>
	private int windowWdith;

	/// <summary>
	/// Maps each 2D label to the 3D object it follows; null means not built yet, and UpdateUIPos
	/// builds it on demand.
	/// </summary>
	private Dictionary<Transform, Transform> m_2DUITo3DDic;

	private bool m_isShowingNewLevelAnimation;

	/// <summary>
	/// The "newLevel" label, placed above m_fuben3DRoot by UpdateNewLevelPos.
	/// </summary>
	private Transform m_newLevelTrans;

	private Transform m_fuben3DRoot;

	/// <summary>
	/// The "flower" label, placed above m_player3DRoot by UpdateFlowerPos.
	/// </summary>
	private Transform m_newFlowerTrans;

	private Transform m_player3DRoot;

	/// <summary>
	/// Result of the previous CanShowNewRaidLevelAnimation check, used to notice a change from
	/// false to true.
	/// </summary>
	private bool m_curRaidAnim;

	/// <summary>
	/// Read by the marker coroutine on every cycle; setting it false ends the loop after the
	/// current cycle.
	/// </summary>
	private bool m_canRaidAnim;

	/// <summary>
	/// Lua systems fetched by name in CreateWindow; their "IsShowRedPoint" flag drives the red icon
	/// on "kuafuzhan".
	/// </summary>
	private LuaSystemRoot m_pvp3V3;

	private LuaSystemRoot m_pvp1V1;

	/// <summary>
	/// Debounce flag: true while a delayed SetQianghuaTip call is pending.
	/// </summary>
	private bool is_already_refreshQianghuaRequest;

	protected override void CreateWindow()
	{
		base.CreateWindow();
		m_pvp1V1 = GameRoot.Instance.GetLuaSystem("newPvp1v1Sys");
		m_pvp3V3 = GameRoot.Instance.GetLuaSystem("newPvpDataSys");
		// Screen.width / Screen.height is computed in float so the ratio keeps its fraction before
		// it is scaled.
		windowWdith = (int)((float)Screen.width * 1f / (float)Screen.height * TortaDorWindowMgr.Instance.GetScreenHeight());
		EventSys.Instance.AddHander(EEventType.UpdateMain2UI, delegate
		{
			UpdateUIPos();
		});
		// p1 is the previous level and p2 the new one. Each icon test below compares the current
		// level with one exact unlock level, so an icon turns on only when the new level equals
		// that unlock level.
		EventSys.Instance.AddHander(EEventType.UI_Msg_PlayerLvUp, delegate(EEventType eventId, object p1, object p2)
		{
			HandlePlayerLvUp((int)p1, (int)p2);
			SetActive(GetTrans(GetTrans("qianghua"), "icon_new"), EquipSys.Instance.CheckRedPoint());
			if (CAccMgr.Instance.Level == OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ArenaSystem))
			{
				SetActive(GetTrans("pvp_Icon"), true);
			}
			if (CAccMgr.Instance.Level == OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.NorthStation))
			{
				SetActive(GetTrans("icon_nanbei"), true);
			}
			if (CAccMgr.Instance.Level == CMoneyActivitySys.Instance.GetJiuMeiLevelByFunction(ActivityType.Activity_ProectGirlOne) || CAccMgr.Instance.Level == CMoneyActivitySys.Instance.GetJiuMeiLevelByFunction(ActivityType.Activity_ProectGirlTwo) || CAccMgr.Instance.Level == CMoneyActivitySys.Instance.GetJiuMeiLevelByFunction(ActivityType.Activity_ProectGirlThree))
			{
				SetActive(GetTrans("icon_jiumei"), true);
			}
			if (CAccMgr.Instance.Level == OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Juxianzhuang))
			{
				SetActive(GetTrans("icon_juxianzhuang"), true);
			}
			if (CAccMgr.Instance.Level == OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.WorldBoss))
			{
				SetActive(GetTrans("icon_worldboss"), GameRoot.GetGameSystem<WorldBossSys>().CheckIsGoing());
			}
			if (CAccMgr.Instance.Level == OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Store))
			{
				SetActive(GetTrans("icon_shop"), true);
			}
			if (OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ShenShou) == CAccMgr.Instance.Level)
			{
				SetActive(GetTrans("icon_shenshou"), ConstellationSys.Instance.IsLvupble());
			}
			if (OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Tower) == CAccMgr.Instance.Level)
			{
				SetActive(GetTrans(GetTrans("tongtianta"), "icon_new"), TowerSys.Instance.CheckTowerRed());
			}
			// Unlike InitRedPointIcon and UpdateUIPos, this test also includes CTigerVsDragonSys
			// in the "kuafuzhan" red icon.
			SetActive(GetTrans(GetTrans("kuafuzhan"), "icon_red"), m_pvp1V1.GetLuaBoolData("IsShowRedPoint") || m_pvp3V3.GetLuaBoolData("IsShowRedPoint") || CTigerVsDragonSys.Instance.CheckShowRedPoint());
		});
		EventSys.Instance.AddHander(EEventType.UI_Msg_LotteryGoldFree, delegate
		{
			SetActive(GetTrans("jiuguan_Icon"), LotterySys.Instance.CheckHasFree());
		});
		EventSys.Instance.AddHander(EEventType.UI_Msg_LotteryDiamondFree, delegate
		{
			SetActive(GetTrans("jiuguan_Icon"), LotterySys.Instance.CheckHasFree());
		});
		EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshQianghuaTip, delegate
		{
			RefreshQianghuaTip();
		});
		EventSys.Instance.AddHander(EEventType.UI_Msg_InMainCityWindow, delegate(EEventType eventId, object param1, object param2)
		{
			ShowNewRaidLevelAnimation();
		});
		EventSys.Instance.AddHander(EEventType.PlayHasFlower99FX, delegate(EEventType eventId, object param1, object param2)
		{
			PlayFlower99Fx((bool)param1);
		});
		// p1 is cast to EnumFunctionID and p2 to the icon's visibility; ShenShou hides its icon
		// whatever p2 is. SendFlower targets the "flower" node of the Lua main_ui_window and does
		// nothing if that window is not open.
		EventSys.Instance.AddHander(EEventType.UI_Msg_checkMainCityRedPoint, delegate(EEventType eventId, object p1, object p2)
		{
			if ((EnumFunctionID)p1 == EnumFunctionID.ArenaSystem)
			{
				SetActive(GetTrans("pvp_Icon"), (bool)p2);
			}
			if ((EnumFunctionID)p1 == EnumFunctionID.Guoguanzhanjiang)
			{
				SetActive(GetTrans("icon_guoguan"), (bool)p2);
			}
			if ((EnumFunctionID)p1 == EnumFunctionID.NorthStation)
			{
				SetActive(GetTrans("icon_nanbei"), (bool)p2);
			}
			if ((EnumFunctionID)p1 == EnumFunctionID.Rescue)
			{
				SetActive(GetTrans("icon_jiumei"), (bool)p2);
			}
			if ((EnumFunctionID)p1 == EnumFunctionID.WorldBoss)
			{
				SetActive(GetTrans("icon_worldboss"), (bool)p2);
			}
			if ((EnumFunctionID)p1 == EnumFunctionID.Store)
			{
				SetActive(GetTrans("icon_shop"), (bool)p2);
			}
			if ((EnumFunctionID)p1 == EnumFunctionID.StoreLv2)
			{
				SetActive(GetTrans("icon_heishi"), (bool)p2);
			}
			if ((EnumFunctionID)p1 == EnumFunctionID.Juxianzhuang)
			{
				SetActive(GetTrans("icon_juxianzhuang"), (bool)p2);
			}
			if ((EnumFunctionID)p1 == EnumFunctionID.GongHuiSystem)
			{
				SetActive(GetTrans("icon_guild"), (bool)p2);
			}
			if ((EnumFunctionID)p1 == EnumFunctionID.ShenShou)
			{
				SetActive(GetTrans("icon_shenshou"), false);
			}
			if ((EnumFunctionID)p1 == EnumFunctionID.SendFlower)
			{
				WindowRoot window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.luaWindow, "main_ui_window");
				if (window != null)
				{
					SetActive(window.GetTrans("flower"), (bool)p2);
				}
			}
			if ((EnumFunctionID)p1 == EnumFunctionID.SnatchOpenFun)
			{
				SetActive(GetTrans("icon_snatch"), (bool)p2);
			}
			if ((EnumFunctionID)p1 == EnumFunctionID.Tower)
			{
				SetActive(GetTrans(GetTrans("tongtianta"), "icon_new"), (bool)p2);
			}
		});
		// Hidden at creation; when the window opens, InitRedPointIcon sets "icon_shop" and
		// "icon_heishi" again from the live state.
		SetActive(GetTrans("icon_shop"), false);
		SetActive(GetTrans("icon_heishi"), false);
		SetActive(GetTrans("shenshou"), false);
	}

	public override void InitWindow(bool open = true, int state = 0)
	{
		// The camera is set up before base.InitWindow, and the raid marker flags are reset on both
		// open and close.
		InitCamera(open);
		base.InitWindow(open, state);
		m_curRaidAnim = false;
		m_canRaidAnim = false;
		if (open)
		{
			InitWindowDetail();
			m_currentLayer = m_layer;
		}
		else
		{
			// Clearing the map on close makes the next UpdateUIPos rebuild it against the temp
			// pool's current data.
			m_2DUITo3DDic = null;
		}
	}

	protected override void HandleWidgetClick(GameObject gb)
	{
		// Each click is forwarded as an event carrying the clicked object's transform, so
		// listeners decide what the label does.
		EventSys.Instance.AddEventNow(EEventType.UI_Msg_ClickMaincity2DLabel, gb.transform);
	}

	private void InitWindowDetail()
	{
		InitBuildingOpen();
		InitRedPointIcon();
	}

	private void InitRedPointIcon()
	{
		SetActive(GetTrans("jiuguan_Icon"), LotterySys.Instance.CheckHasFree());
		SetActive(GetTrans(GetTrans("qianghua"), "icon_new"), EquipSys.Instance.CheckRedPoint());
		SetActive(GetTrans("pvp_Icon"), GameRoot.GetGameSystem<PVPSys>().IsAvailable());
		SetActive(GetTrans("icon_snatch"), SnatchSys.Instance.NeedRedPoint());
		SetActive(GetTrans("icon_nanbei"), GameRoot.GetGameSystem<CMoneyActivitySys>().checkRedPointOfSouthNorth());
		SetActive(GetTrans("icon_jiumei"), GameRoot.GetGameSystem<CMoneyActivitySys>().checkRedPointOfJiuMei());
		SetActive(GetTrans("icon_guild"), GuildSys.Instance.CheckGuildRedPoint());
		SetActive(GetTrans("icon_juxianzhuang"), GameRoot.GetGameSystem<SceneManager>().CheckRedPoint());
		SetActive(GetTrans("icon_worldboss"), GameRoot.GetGameSystem<WorldBossSys>().CheckIsGoing());
		SetActive(GetTrans("icon_shenshou"), ConstellationSys.Instance.IsLvupble());
		SetActive(GetTrans("icon_guoguan"), ExpeditionSys.Instance.CanRedPoint());
		WindowRoot window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.luaWindow, "main_ui_window");
		if (window != null)
		{
			SetActive(window.GetTrans("flower"), GameRoot.GetGameSystem<CSendFlowersSys>().checkNeedRedPoint());
		}
		SetActive(GetTrans(GetTrans("tongtianta"), "icon_new"), TowerSys.Instance.CheckTowerRed());
		SetActive(GetTrans(GetTrans("kuafuzhan"), "icon_red"), m_pvp1V1.GetLuaBoolData("IsShowRedPoint") || m_pvp3V3.GetLuaBoolData("IsShowRedPoint"));
		SetActive(GetTrans("icon_heishi"), StoreSys.Instance.CheckRedPoint());
	}

	private void InitUIDic()
	{
		// The pool holds 3D transform → 2D label name. Names with no matching child are skipped.
		// Each found label starts with its 3D object's active state and gets an onPress that
		// broadcasts its name and press state. Dictionary.Add throws if two entries name the same
		// label.
		Dictionary<Transform, string> uIDic = (Dictionary<Transform, string>)UITempDataPool.GetData(EnumUITempData.ETD_MainCityUI);
		m_2DUITo3DDic = new Dictionary<Transform, Transform>();
		foreach (KeyValuePair<Transform, string> item in uIDic)
		{
			Transform trans = GetTrans(item.Value);
			if (null != trans)
			{
				SetActive(trans, item.Key.gameObject.activeSelf);
				m_2DUITo3DDic.Add(trans, item.Key);
				UIEventListener.Get(trans.gameObject).onPress = delegate(GameObject gb, bool press)
				{
					EventSys.Instance.AddEventNow(EEventType.UI_Msg_PressMaincity2DLabel, gb.name, press);
				};
			}
		}
	}

	private void InitNewLevelTrans()
	{
		m_newLevelTrans = GetTrans("newLevel");
		m_newFlowerTrans = GetTrans("flower");
		// Resolves the 3D window by GameObject name; both 3D anchors stay null if it has no
		// WindowRoot, which turns the marker and flower updates into no-ops.
		WindowRoot mainCity3DWindow = GameObject.Find("mainCity3D_ui_window").GetComponent<WindowRoot>();
		if (!(null == mainCity3DWindow))
		{
			m_fuben3DRoot = mainCity3DWindow.GetTrans("fubenRoot", true);
			m_player3DRoot = mainCity3DWindow.GetTrans("playerBtn", true);
		}
	}

	public void UpdateUIPos()
	{
		// Lazy build: the first update after opening creates the map and resolves the marker
		// anchors.
		if (m_2DUITo3DDic == null)
		{
			InitUIDic();
			InitNewLevelTrans();
		}
		foreach (KeyValuePair<Transform, Transform> item in m_2DUITo3DDic)
		{
			WorldToScreenPos(item.Key, item.Value);
		}
		UpdateNewLevelPos();
		// If an active red icon is on screen, both edge guides are turned off; otherwise each side
		// is reported separately.
		if (RedIconIsInWindow())
		{
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_ShowBothSideGuild, false, false);
		}
		else
		{
			EventSys.Instance.AddEventNow(EEventType.UI_Msg_ShowBothSideGuild, IsShowLeftGuide(), IsShowRightGuide());
		}
		SetActive(GetTrans(GetTrans("kuafuzhan"), "icon_red"), m_pvp1V1.GetLuaBoolData("IsShowRedPoint") || m_pvp3V3.GetLuaBoolData("IsShowRedPoint"));
	}

	private void UpdateNewLevelPos()
	{
		if (!(null == m_newLevelTrans) && !(null == m_fuben3DRoot))
		{
			// Main-camera screen point with z cleared, converted back to world space through this
			// window's UI camera, then nudged 50 right and 150 up in local units.
			Vector3 position = Camera.main.WorldToScreenPoint(m_fuben3DRoot.transform.position);
			position.z = 0f;
			if (!NullUtil.IsNull(m_cameraStruct.m_camera))
			{
				m_newLevelTrans.position = m_cameraStruct.m_camera.ScreenToWorldPoint(position);
				m_newLevelTrans.localPosition = new Vector3(m_newLevelTrans.localPosition.x + 50f, m_newLevelTrans.localPosition.y + 150f, m_newLevelTrans.localPosition.z);
			}
		}
	}

	private void UpdateFlowerPos()
	{
		if (!(null == m_newFlowerTrans) && !(null == m_player3DRoot))
		{
			Transform trans = GetTrans(m_player3DRoot, "Player");
			if (null != trans && !(null == trans.GetComponent<CharacterController>()))
			{
				float height = trans.GetComponent<CharacterController>().height;
				float heightOffset = 0f;
				if (MountSys.Instance.m_equipMount)
				{
					heightOffset = 1f;
				}
				if (!(null == Camera.main))
				{
					// Anchor point is 0.5 right of the player root and height*2.4 up, plus 1 with
					// a mount; e.g. controller height 2 and no mount gives 4.8.
					Vector3 position = Camera.main.WorldToScreenPoint(m_player3DRoot.transform.position + new Vector3(0.5f, height * 2.4f + heightOffset));
					if (m_cameraStruct != null && !NullUtil.IsNull(m_cameraStruct.m_camera))
					{
						m_newFlowerTrans.position = m_cameraStruct.m_camera.ScreenToWorldPoint(position);
						TortaDorWindowMgr.Instance.GetScreenWidth();
					}
				}
			}
		}
	}

	public void SetQianghuaTip()
	{
		is_already_refreshQianghuaRequest = false;
		SetActive(GetTrans(GetTrans("qianghua"), "icon_new"), EquipSys.Instance.CheckRedPoint());
	}

	/// <summary>
	/// Many refresh events within one second collapse into one SetQianghuaTip call. Invoke looks
	/// the method up by its name string, so renaming SetQianghuaTip means updating that string too.
	/// </summary>
	private void RefreshQianghuaTip()
	{
		if (!is_already_refreshQianghuaRequest)
		{
			is_already_refreshQianghuaRequest = true;
			Invoke("SetQianghuaTip", 1f);
		}
	}

	private void WorldToScreenPos(Transform m2dTrans, Transform m3dTrans)
	{
		// Converts pixels to UI units by the ratio UI height / Screen.height and moves the origin
		// to the top edge. Example: Screen.height 1080, UI height 720, point (960, 540) gives x =
		// 960*720/1080 = 640 and y = -(1080-540)*720/1080 = -360.
		Vector3 position = Camera.main.WorldToScreenPoint(m3dTrans.position);
		position.x = position.x * TortaDorWindowMgr.Instance.GetScreenHeight() / (float)Screen.height;
		position.y = 0f - ((float)Screen.height - position.y);
		position.y = position.y * TortaDorWindowMgr.Instance.GetScreenHeight() / (float)Screen.height;
		position.z = 0f;
		m2dTrans.localPosition = position;
		// With the tr language setting, labels shift 60 units left after placement.
		if (LocalSys.Instance.Language == EnumLocalLanguage.tr)
		{
			m2dTrans.localPosition = new Vector3(m2dTrans.localPosition.x - 60f, m2dTrans.localPosition.y, m2dTrans.localPosition.z);
		}
		// The label's visibility mirrors its 3D object's active state on every update.
		SetActive(m2dTrans, NGUITools.GetActive(m3dTrans.gameObject));
	}

	private void HandlePlayerLvUp(int preLv, int nowLv)
	{
		// Walks every level crossed, inclusive; e.g. 9 → 12 opens the groups for 10, 11 and 12. If
		// nowLv <= preLv, nothing happens.
		for (int i = preLv + 1; i <= nowLv; i++)
		{
			if (m_lvBuildingDic.ContainsKey(i))
			{
				List<Transform> list = m_lvBuildingDic[i];
				for (int j = 0; j < list.Count; j++)
				{
					SetOpen(list[j], true);
				}
			}
		}
	}

	private void InitBuildingOpen()
	{
		// Cleared first so that opening the window again does not add the same transforms twice.
		m_lvBuildingDic.Clear();
		AddBuildingDic(EnumFunctionID.FubenSystem, GetTrans("fuben"));
		AddBuildingDic(EnumFunctionID.JubaogeSystem, GetTrans("jiuguan"));
		AddBuildingDic(EnumFunctionID.ArenaSystem, GetTrans("pvp"));
		AddBuildingDic(EnumFunctionID.NorthStation, GetTrans("nanbei"));
		AddBuildingDic(EnumFunctionID.Juxianzhuang, GetTrans("juxianzhuan"));
		AddBuildingDic(EnumFunctionID.Rescue, GetTrans("pata"));
		AddBuildingDic(EnumFunctionID.Guoguanzhanjiang, GetTrans("guoguan"));
		AddBuildingDic(EnumFunctionID.Store, GetTrans("shop"));
		AddBuildingDic(EnumFunctionID.Store, GetTrans("shop1"));
		AddBuildingDic(EnumFunctionID.GongHuiSystem, GetTrans("gonghui"));
		AddBuildingDic(EnumFunctionID.WorldBoss, GetTrans("worldBoss"));
		AddBuildingDic(EnumFunctionID.SnatchOpenFun, GetTrans("snatch"));
		AddBuildingDic(EnumFunctionID.Tower, GetTrans("tongtianta"));
		AddBuildingDic(EnumFunctionID.PveTeam, GetTrans("mijingxunbao"));
		// "kuafuzhan" is keyed to whichever of the two PvP functions unlocks at the lower level; a
		// tie goes to RTPVPKServer.
		if (OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.RTPVP1v1PKServer) >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.RTPVPKServer))
		{
			AddBuildingDic(EnumFunctionID.RTPVPKServer, GetTrans("kuafuzhan"));
		}
		else
		{
			AddBuildingDic(EnumFunctionID.RTPVP1v1PKServer, GetTrans("kuafuzhan"));
		}
		// Groups at or below the current level are opened and all others grayed, so every
		// registered building ends in a defined state.
		foreach (KeyValuePair<int, List<Transform>> item in m_lvBuildingDic)
		{
			int buildingIndex;
			if (item.Key <= CAccMgr.Instance.Level)
			{
				for (buildingIndex = 0; buildingIndex < item.Value.Count; buildingIndex++)
				{
					SetOpen(item.Value[buildingIndex], true);
				}
				continue;
			}
			for (buildingIndex = 0; buildingIndex < item.Value.Count; buildingIndex++)
			{
				SetOpen(item.Value[buildingIndex], false);
			}
		}
	}

	/// <summary>
	/// Appends the building to the list for its function's unlock level, creating the list the
	/// first time that level appears.
	/// </summary>
	private void AddBuildingDic(EnumFunctionID EC_LV, Transform buildingTrans)
	{
		int conditionLevelByFunction = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EC_LV);
		if (m_lvBuildingDic.ContainsKey(conditionLevelByFunction))
		{
			List<Transform> buildingList = m_lvBuildingDic[conditionLevelByFunction];
			buildingList.Add(buildingTrans);
			m_lvBuildingDic[conditionLevelByFunction] = buildingList;
		}
		else
		{
			List<Transform> buildingList = new List<Transform>();
			buildingList.Add(buildingTrans);
			m_lvBuildingDic.Add(conditionLevelByFunction, buildingList);
		}
	}

	private void SetOpen(Transform trans, bool open)
	{
		// Requires "labelbg" and "Lbl" children with UISprite components; the optional
		// "<name>_Icon" child is shown or hidden only if it exists.
		SetGray(GetTrans(trans, "labelbg"), !open);
		SetGray(GetTrans(trans, "Lbl"), !open);
		Transform iconTrans = GetTrans(trans, trans.name + "_Icon");
		if (open)
		{
			Color color = GetTrans(trans, "labelbg").GetComponent<UISprite>().color;
			color.a = 1f;
			GetTrans(trans, "labelbg").GetComponent<UISprite>().color = color;
			color = GetTrans(trans, "Lbl").GetComponent<UISprite>().color;
			color.a = 1f;
			GetTrans(trans, "Lbl").GetComponent<UISprite>().color = color;
			if (null != iconTrans)
			{
				SetActive(iconTrans, true);
			}
		}
		else
		{
			Color color = GetTrans(trans, "labelbg").GetComponent<UISprite>().color;
			// Locked buildings keep their colour but get a reduced alpha; opening restores alpha
			// to 1.
			color.a = 0.5098039f;
			GetTrans(trans, "labelbg").GetComponent<UISprite>().color = color;
			color = GetTrans(trans, "Lbl").GetComponent<UISprite>().color;
			color.a = 0.5098039f;
			GetTrans(trans, "Lbl").GetComponent<UISprite>().color = color;
			if (null != iconTrans)
			{
				SetActive(iconTrans, false);
			}
		}
	}

	/// <summary>
	/// A coroutine is started only when the check changes from false to true. While the loop is
	/// already running, only m_canRaidAnim is updated, which the running loop reads on its next
	/// cycle, so two loops never run at once from this path.
	/// </summary>
	public void ShowNewRaidLevelAnimation()
	{
		bool canShowAnim = CanShowNewRaidLevelAnimation();
		if (!m_curRaidAnim)
		{
			if (!canShowAnim)
			{
				m_canRaidAnim = false;
			}
			else
			{
				m_canRaidAnim = true;
				StartCoroutine(YieldShowNewRaidLevelAnimation());
			}
		}
		else if (!canShowAnim)
		{
			m_canRaidAnim = false;
		}
		else
		{
			m_canRaidAnim = true;
		}
		m_curRaidAnim = canShowAnim;
	}

	/// <summary>
	/// Each cycle plays the alpha tween for 3 s, resets it, sets alpha to 0, waits 2 s and restarts
	/// itself. When a cycle starts with m_canRaidAnim false, the marker is hidden and the chain
	/// ends.
	/// </summary>
	private IEnumerator YieldShowNewRaidLevelAnimation()
	{
		Transform NewRaidTrans = GetTrans("newLevel");
		SetActive(NewRaidTrans, m_canRaidAnim);
		if (m_canRaidAnim)
		{
			TweenAlpha tween = NewRaidTrans.GetComponent<TweenAlpha>();
			tween.enabled = true;
			tween.ResetToBeginning();
			tween.PlayForward();
			yield return new WaitForSeconds(3f);
			tween.ResetToBeginning();
			tween.enabled = false;
			UIWidget widget = NewRaidTrans.GetComponent<UIWidget>();
			widget.color = new Color(widget.color.r, widget.color.g, widget.color.b, 0f);
			yield return new WaitForSeconds(2f);
			StartCoroutine(YieldShowNewRaidLevelAnimation());
		}
	}

	private bool CanShowNewRaidLevelAnimation()
	{
		// Shown only while the current top window is the 3D main city and the dungeon system
		// reports a new level.
		if (TortaDorWindowMgr.Instance.GetCurWindowRoot().m_currentWindowEnum != TortaDorWindowEnum.mainCity3D_ui_window)
		{
			return false;
		}
		if (!CFuBenSys.Instance.GetHasNewLevel())
		{
			return false;
		}
		return true;
	}

	private void PlayFlower99Fx(bool isPlay)
	{
		Transform trans = GetTrans("fx_shouhua");
		if (isPlay)
		{
			CSendFlowersSys.Instance.IsPlayFlower99FX();
			// The effect plays once per request: after it is shown, the system flag is reset to
			// false, so later calls with true do nothing until that flag is set again.
			if (CSendFlowersSys.Instance.IsPlayFlower99FX())
			{
				SetActive(trans, true);
				CSendFlowersSys.Instance.ResetPlayFlower99FX(false);
			}
		}
		else
		{
			SetActive(trans, false);
		}
	}

	private bool PositionIsInWindow(float position)
	{
		// Accepts x in [-21, windowWdith]; with a width of 1280, -21 and 1280 are inside and 1281
		// is outside.
		if (position < -21f || (float)windowWdith < position)
		{
			return false;
		}
		return true;
	}

	private bool RedIconIsInWindow()
	{
		// Checks ten building/icon pairs in a fixed order and returns true at the first active
		// icon whose building x is within range.
		if (GetTrans(GetTrans("guoguan"), "icon_guoguan").gameObject.activeSelf && PositionIsInWindow(GetTrans("guoguan").localPosition.x))
		{
			return true;
		}
		if (GetTrans(GetTrans("pata"), "icon_jiumei").gameObject.activeSelf && PositionIsInWindow(GetTrans("pata").localPosition.x))
		{
			return true;
		}
		if (GetTrans(GetTrans("gonghui"), "icon_guild").gameObject.activeSelf && PositionIsInWindow(GetTrans("gonghui").localPosition.x))
		{
			return true;
		}
		if (GetTrans(GetTrans("nanbei"), "icon_nanbei").gameObject.activeSelf && PositionIsInWindow(GetTrans("nanbei").localPosition.x))
		{
			return true;
		}
		if (GetTrans(GetTrans("juxianzhuan"), "icon_juxianzhuang").gameObject.activeSelf && PositionIsInWindow(GetTrans("juxianzhuan").localPosition.x))
		{
			return true;
		}
		if (GetTrans(GetTrans("jiuguan"), "jiuguan_Icon").gameObject.activeSelf && PositionIsInWindow(GetTrans("jiuguan").localPosition.x))
		{
			return true;
		}
		if (GetTrans(GetTrans("pvp"), "pvp_Icon").gameObject.activeSelf && PositionIsInWindow(GetTrans("pvp").localPosition.x))
		{
			return true;
		}
		if (GetTrans(GetTrans("worldBoss"), "icon_worldboss").gameObject.activeSelf && PositionIsInWindow(GetTrans("worldBoss").localPosition.x))
		{
			return true;
		}
		if (GetTrans(GetTrans("snatch"), "icon_snatch").gameObject.activeSelf && PositionIsInWindow(GetTrans("snatch").localPosition.x))
		{
			return true;
		}
		if (GetTrans(GetTrans("shenshou"), "icon_shenshou").gameObject.activeSelf && PositionIsInWindow(GetTrans("shenshou").localPosition.x))
		{
			return true;
		}
		return false;
	}

	private bool IsShowLeftGuide()
	{
		// Only "nanbei" and "juxianzhuan" are checked for the left side; an active icon counts
		// when its building lies left of -21.
		if (GetTrans("nanbei").localPosition.x < -21f && GetTrans(GetTrans("nanbei"), "icon_nanbei").gameObject.activeSelf)
		{
			return true;
		}
		if (GetTrans("juxianzhuan").localPosition.x < -21f && GetTrans(GetTrans("juxianzhuan"), "icon_juxianzhuang").gameObject.activeSelf)
		{
			return true;
		}
		return false;
	}

	private bool IsShowRightGuide()
	{
		// Checks six buildings to the right of windowWdith; "juxianzhuan" appears in both the left
		// and right checks.
		if ((float)windowWdith < GetTrans("jiuguan").localPosition.x && GetTrans(GetTrans("jiuguan"), "jiuguan_Icon").gameObject.activeSelf)
		{
			return true;
		}
		if ((float)windowWdith < GetTrans("pvp").localPosition.x && GetTrans(GetTrans("pvp"), "pvp_Icon").gameObject.activeSelf)
		{
			return true;
		}
		if ((float)windowWdith < GetTrans("worldBoss").localPosition.x && GetTrans(GetTrans("worldBoss"), "icon_worldboss").gameObject.activeSelf)
		{
			return true;
		}
		if ((float)windowWdith < GetTrans("snatch").localPosition.x && GetTrans(GetTrans("snatch"), "icon_snatch").gameObject.activeSelf)
		{
			return true;
		}
		if ((float)windowWdith < GetTrans("juxianzhuan").localPosition.x && GetTrans(GetTrans("juxianzhuan"), "icon_juxianzhuang").gameObject.activeSelf)
		{
			return true;
		}
		if ((float)windowWdith < GetTrans("shenshou").localPosition.x && GetTrans(GetTrans("shenshou"), "icon_shenshou").gameObject.activeSelf)
		{
			return true;
		}
		return false;
	}
}
