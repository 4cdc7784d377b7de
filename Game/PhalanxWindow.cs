/*
 * Drives the formation (phalanx) screen. When it opens, it first requests formation data from
 * PhalanxSys if that data has not been pulled yet, and only then builds the screen. The screen
 * holds a vertical scroll list of attribute rows, the formation's slot nodes with the lines
 * between them, the upgrade buttons, combat value, currency and red points. CreateWindow caches
 * transforms, builds the scroll row templates and registers handlers for position upgrades and
 * card changes; those handlers rebuild the screen the same way as the open path. RefreshPhalanx
 * must run before RefreshPhalanxPos and RefreshLine, because it fills m_currentPhaTransLs, which
 * both of them read.
 */
using UnityEngine;
using System.Collections.Generic;
using tortador;
using zenrelin;

public class PhalanxWindow : TopBarRoot
{
	#region 成员变量
	/// <summary>
	/// Slot nodes shown for the current formation, in orderList order; entry k is drawn as
	/// formation position k+1.
	/// </summary>
	private List<Transform> m_currentPhaTransLs = new List<Transform>();
	/// <summary>
	/// Maps attribute index 0-6, in the order RefreshAttr1 builds attrList, to the TextData ID that
	/// GetNextAttr1Text uses as the attribute name.
	/// </summary>
	private Dictionary<int, int> m_attrTextMap = null;
	private TortaDorScollView m_scrollView = null;
	/// <summary>
	/// Scroll row templates; their list position is the type index used in RefreshScrollView (0
	/// attr1, 1 attr2title, 2 state).
	/// </summary>
	private List<CScrollConstruct> m_scrollViewCS = null;
	private Transform m_scrollViewRootNode = null;

	private Vector2 m_attrScale = new Vector2(332f, 5f);

	private Transform m_upgradeBtn = null;
	private Transform m_upgradeBtn1 = null;
	private Transform m_upgradeLabel = null;
	private Transform m_constNum = null;

	private Transform m_phalanxName = null;
	private Transform m_levelNum = null;
	private Transform m_level = null;

	private Transform m_combatValue = null;
	private Transform m_moneyNum = null;

	/// <summary>
	/// m_manzuoFX is shown only when every position holds a card; m_shengjiFX is shown only after a
	/// confirmed level-up.
	/// </summary>
	private Transform m_manzuoFX = null;
	private Transform m_shengjiFX = null;
	#endregion

	/// <summary>
	/// The camera is set up before base initialisation. On open, the build waits for the server
	/// reply if data is missing, so no refresh reads unloaded formation data.
	/// </summary>
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera (open);
		
		base.InitWindow(open, state);

		if (open)
		{
			if (PhalanxSys.Instance.m_hasPulledData == false)
			{
				PhalanxSys.Instance.ReqPhalanxData(
					delegate (SCPackage msg)
				    {
						InitWindowSelf();
					});
			}
			else
			{
				InitWindowSelf();
			}
		}
	}

	/// <summary>
	/// The scroll view is created only on the first call; everything else is refreshed each time,
	/// and the Module72 new-player guide is cancelled.
	/// </summary>
	private void InitWindowSelf()
	{
		InitScrollView();
		
		InitWindowDetail();
		
		InitTopBar();

		NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module72, false);
	}

	override protected void CreateWindow()
	{
		base.CreateWindow();

		// These calls must come before any refresh: GetNextAttr1Text indexes m_attrTextMap, and
		// InitScrollView needs the root and templates cached by SetUIElement.
		InitAttrTextMap();
		SetUIElement();
		SetAlign ();

		EventSys.Instance.AddHander(EEventType.UpgradePhalanxPosSuc, OnUpgradePhalanxPosSuc);
		EventSys.Instance.AddHander(EEventType.ChangePhalanxCard, OnChangePhalanxCard);

		// Prefab for the connecting lines; RefreshLine instantiates copies of it under lineRoot.
		m_lineGB = ResourceMgr.InitAsset(RessType.RT_UIItem, "phalaxLine", RessStorgeType.RST_Never) as GameObject;

		// For the SMT locale in Chinese, the value labels label1_va to label8_va under the cloned
		// attr1 row are hidden by full path.
		if (LocalSys.Instance.IsSMT() && MultilingualSys.Instance.IsZN())
		{
			for (int i = 1; i <= 8; i++)
			{
				string path = "animation_ui_root_/right/GameObject/scroll_view_root/scroll_view_root/attr1(Clone)/attr/label";
				Transform valueLabel = GetTrans(path + i + "_va");

				if (valueLabel != null)
				{
					SetActive(valueLabel, false);
				}
			}
		}
	}

	/// <summary>
	/// Moves the "right" panel to half the maximum UI screen width and keeps its y and z; for
	/// example, a width of 1600 puts it at x = 800.
	/// </summary>
	void SetAlign()
	{
		//位置调整
		Transform trans = GetTrans ("right");

		int maxScreenWidth = TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth () / 2;

		trans.transform.localPosition = new Vector3 (maxScreenWidth, trans.transform.localPosition.y, trans.transform.localPosition.z);
	}
	
	void OnUpgradePhalanxPosSuc(EEventType eventId, object param1, object param2)
	{
		InitScrollView();
		InitWindowDetail();
	}

	void OnChangePhalanxCard(EEventType eventId, object param1, object param2)
	{
		InitScrollView();
		InitWindowDetail();
	}

	/// <summary>
	/// Caches widget nodes. The three row templates are deactivated and wrapped in CScrollConstruct
	/// with the shared m_attrScale size.
	/// </summary>
	private void SetUIElement()
	{
		m_upgradeBtn = GetTrans("upgradeBtn");
		m_upgradeBtn1 = GetTrans("upgradeBtn1");
		m_upgradeLabel = GetTrans(m_upgradeBtn1, "label");
		m_constNum = GetTrans(m_upgradeBtn, "cost");

		Transform titleNode = GetTrans("title");
		
		m_phalanxName = GetTrans(titleNode, "label1");
		m_levelNum = GetTrans(titleNode, "num");
		m_level = GetTrans(titleNode, "label2");

		m_combatValue = GetTrans("txt_add_power");
		
		Transform moneyNode = GetTrans("money");
		m_moneyNum = GetTrans(moneyNode, "num");

		m_manzuoFX = GetTrans("fx_manzuo_ui");
		m_shengjiFX = GetTrans("fx_shengji");

		m_scrollViewRootNode = GetTrans("scroll_view_root");
		m_scrollViewCS = new List<CScrollConstruct>();
		
		Transform attr1 = GetTrans("attr1");
		SetActive(attr1, false);
		m_scrollViewCS.Add(new CScrollConstruct(attr1.gameObject, m_attrScale));
		
		Transform attr2title = GetTrans("attr2title");
		SetActive(attr2title, false);
		m_scrollViewCS.Add(new CScrollConstruct(attr2title.gameObject, m_attrScale));

		Transform state = GetTrans("state");
		SetActive(state, false);
		m_scrollViewCS.Add(new CScrollConstruct(state.gameObject, m_attrScale));
	}

	/// <summary>
	/// Values are TextData IDs keyed by the attribute order attack, hp, defense, magicDefense,
	/// crit, hit, dodge.
	/// </summary>
	private void InitAttrTextMap()
	{
		m_attrTextMap = new Dictionary<int, int>();

		m_attrTextMap.Add(0, 1016);
		m_attrTextMap.Add(1, 1014);
		m_attrTextMap.Add(2, 1018);
		m_attrTextMap.Add(3, 1019);
		m_attrTextMap.Add(4, 1021);
		m_attrTextMap.Add(5, 1020);
		m_attrTextMap.Add(6, 1015);
	}

	/// <summary>
	/// Both effects are switched off first. RefreshAllCardRX may turn manzuo back on at the end,
	/// while shengji is turned on only by OnUpgradeClicked after this returns.
	/// </summary>
	private void InitWindowDetail()
	{
		SetActive(m_manzuoFX, false);
		SetActive(m_shengjiFX, false);

		RefreshScrollView ();

		RefreshPhalanx ();
		RefreshPhalanxPos ();
		RefreshLine ();
		
		RefreshUpgradeBtn ();

		RefreshOther ();
		RefreshAllCardRX ();
		RefreshRedPoint ();
	}

	private void InitScrollView()
	{
		// Created once and then reused across refreshes and reopenings; m_hasShowd is reset only
		// at creation.
		if (m_scrollView == null)
		{
			m_scrollView = new TortaDorScollView(m_scrollViewRootNode, m_scrollViewCS, (ScrollViewDirection.SVD_Vertical));
			m_scrollView.m_hasShowd = false;
		}
	}
	#region 响应事件
	override protected void HandleWidgetClick(GameObject gb)
	{
		// Clicks that CheckBtnCanClick rejects are dropped before the base class sees them.
		if (CheckBtnCanClick(gb, false) == false)
		{
			return;
		}

		CDebug.LogError ("gb = " + gb.name);
		
		base.HandleWidgetClick(gb);
		
		// Dispatch is by GameObject name; names not listed here go to OnItemClicked.
		switch (gb.name)
		{
		case "upgradeBtn":
			if (PhalanxSys.Instance.CheckBookEnough())
			{
				OnUpgradeClicked();
			}
			else
			{
				// Without enough books, a resource guide window opens instead of sending the
				// level-up request.
				ShowResGuideWindow(100180);
			}
			break;

		case "upgradeBtn1":
			OnUpgrade1Clicked();
			break;

		case "detailBtn":
			OnDetailClicked();
			break;

		case "btn1":
			OnBtn1Clicked();
			break;

		case "btn2":
			OnBtn2Clicked();
			break;

		default:
			OnItemClicked(gb.name);
			break;
		}
	}

	private void OnUpgradeClicked()
	{
		// After the server confirms, the sound plays and the detail refresh runs, which hides
		// m_shengjiFX; only then is the effect shown, so this order keeps it visible.
		PhalanxSys.Instance.LevelUpPhalanx(
			delegate (SCPackage msg)
			{
				SoundManager.instance.PlaySounds(EnumUISounds.UI_zhenfa_shengji, null);

				InitWindowDetail();
				SetActive(m_shengjiFX, true);
			});
	}

	private void OnUpgrade1Clicked ()
	{
		// A null result means no position can be upgraded, so the position upgrade window is not
		// opened.
		if(PhalanxSys.Instance.GetCanUpgradePos () == null)
		{
			return;
		}

		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.phalanx_upgrade_ui_window, true);
	}

	private void OnDetailClicked()
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.phalanx_information_ui_window, true);
	}

	private void OnBtn1Clicked ()
	{
		EventSys.Instance.AddEvent(EEventType.OneKeySetCard, 1);
	}

	private void OnBtn2Clicked()
	{
		// Sets static fields on TagMatchSecWindow before opening it: type 1, a selection limit of
		// place_count, and the IDs of cards already placed in positions 1 to place_count. Empty
		// positions are skipped; for example, cards 11, none and 15 give the list [11, 15].
		ResPhalanx phalanx = PhalanxSys.Instance.GetCurPhalanx();

		TagMatchSecWindow.m_type = 1;
		TagMatchSecWindow.m_maxSelectNum = phalanx.place_count;

		TagMatchSecWindow.m_joinCardIDLs.Clear();

		for (int i = 1; i <= phalanx.place_count; ++i)
		{
			phalanxSpace phalanxSpace = PhalanxSys.Instance.GetPhalanxPos(i);

			if (phalanxSpace != null && phalanxSpace.card != null && phalanxSpace.card.id != 0)
			{
				TagMatchSecWindow.m_joinCardIDLs.Add(phalanxSpace.card.id);
			}
		}

		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chelunzhan_sec_ui_window, true);
	}

	private void OnItemClicked(string name)
	{
		// Slot nodes named item<N> reach this point and open the same card selection as btn2.
		if (name.Contains("item"))
		{
			OnBtn2Clicked();
		}
	}
	#endregion

	#region 刷新界面
	private void RefreshScrollView()
	{
		// Type 0 and type 1 each get one row, and type 2 gets one row per entry of
		// GetPhalanxText(0); the callbacks fill each row before the view is reset.
		List<PhalanxSys.PhalanxText> attrList = PhalanxSys.Instance.GetPhalanxText(0);
		List<CScrollGet> scrollGetLs = new List<CScrollGet>();
		
		scrollGetLs.Add(new CScrollGet(0, 1, RefreshAttr1));
		scrollGetLs.Add(new CScrollGet(1, 1, RefreshAttr2Title));
		scrollGetLs.Add(new CScrollGet(2, attrList.Count, RefreshAttr2));
		
		m_scrollView.GetScrollView(scrollGetLs, false);
		m_scrollView.ResetScrollView();
	}

	private void RefreshPhalanx()
	{
		ResPhalanx nowPhalanx = PhalanxSys.Instance.GetCurPhalanx();

		m_currentPhaTransLs.Clear();
		List<int> phalanxList = new List<int>();

		// orderList is comma-separated; empty and unparsable entries are skipped. For example,
		// "3,1,2" shows item3, item1 and item2, so position 1 is drawn on item3.
		string[] posID = nowPhalanx.orderList.Split(new[] { "," }, System.StringSplitOptions.RemoveEmptyEntries);

		if (posID != null)
		{
			for (int i = 0; i < posID.Length; i++)
			{
				int id = 0;
				
				if (int.TryParse(posID[i], out id) == true)
				{
					phalanxList.Add(id);
				}
			}
		}
		  
		int posCount = PhalanxSys.Instance.GetCurPhalanxPosCount();

		// With fewer IDs than positions, the method returns with m_currentPhaTransLs already
		// cleared. Slot activation stays as it was, no position is drawn, and RefreshLine hides
		// every line.
		if (phalanxList.Count < posCount)
		{
			return;
		}

		// Every slot under itemRoot is hidden first so nodes from an earlier layout do not stay
		// visible.
		for (int i = 0; i < GetTrans("itemRoot").childCount; i++)
		{
			SetActive(GetTrans("itemRoot").GetChild(i), false);
		}

		for (int i = 0; i < phalanxList.Count; ++i)
		{
			SetActive(GetTrans("item" + phalanxList[i]), true);
			m_currentPhaTransLs.Add( GetTrans("item" + phalanxList[i]));
		}
	}

	/// <summary>
	/// 刷新阵图位置加成信息
	/// </summary>
	private void RefreshPhalanxPos()
	{
		// Visits positions 1 to the smaller of the position count and the slot count. An empty
		// position shows the "none" node with its bonus; a filled one shows the card's icon,
		// quality, star and bonus.
		int posCount = PhalanxSys.Instance.GetCurPhalanxPosCount();

		for (int i = 1; i <= posCount && i <= m_currentPhaTransLs.Count; ++i)
		{
			Transform slotNode = m_currentPhaTransLs[i - 1];

			Transform fujiang = GetTrans(slotNode, "fujiang");
			Transform none = GetTrans(slotNode, "none");

			phalanxSpace posData = PhalanxSys.Instance.GetPhalanxPos(i);

			if (posData == null)
			{
				CDebug.LogError("no phalanx pos data " + i);
			}
			else if (posData.card == null || posData.card.id == 0)
			{
				SetActive(fujiang, false);
				SetActive(none, true);

				Transform nameLabel = GetTrans(none, "label");
				SetLabel(nameLabel, "");

				Transform addLabel = GetTrans(none, "num");
				ResPhalanxSpace addConfig = PhalanxSys.GetPhalanxPosConfig (posData.level);

				if (addConfig != null)
				{
					// The config value is scaled by 0.1 and shown as a percent; for example, an
					// addition of 150 shows "+15%".
					SetLabel (addLabel, "+" + (addConfig.addition * 0.1f) + "%");
				}
			}
			else
			{
				SetActive(fujiang, true);
				SetActive(none, false);

				CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(posData.card.id);

				if (card == null)
				{
					CDebug.LogError("no this card " + posData.card.id);
				}
				else
				{
					Transform icoNode = GetTrans(fujiang, "ico");
					LoadIcon(icoNode, card.m_icon);

					Transform quality = GetTrans(fujiang, "quality");

					SetQulity(quality, card.m_advLevel);

					Transform addLabel = GetTrans(fujiang, "num");
					ResPhalanxSpace addConfig = PhalanxSys.GetPhalanxPosConfig(posData.level);

					if (addConfig != null)
					{
						SetLabel(addLabel, "+" + (addConfig.addition * 0.1f) + "%");
					}

					Transform starLabel = GetTrans(fujiang, "star");
					SetLabel(starLabel, GetCardStar(card.m_starLevel));
					
					// For an awakened card, the effect level is 2*m_wakeUpSort+1 and the scale is
					// the frame width / 70; m_wakeUpSort 2 with a frame 140 wide gives level 5 and
					// scale 2.
					if (card.m_wakeUpSort > 0)
					{
						AddFXForEquip(fujiang,
						              (int)ConstantsData.GetValue(190027),
									  2 * card.m_wakeUpSort + 1,
						              GetTrans(fujiang, "frame").GetComponent<UISprite>().localSize.x / 70f,
						              101);
					}
					else
					{
						AddFXForEquip(fujiang, 0, 0, 1f, 4);
					}
				}
			}
		}
	}

	/// <summary>
	/// Draws one line between each pair of consecutive slots, so n slots use n-1 lines. A line is
	/// hidden when either of its two positions has no card, but it stays visible if either position
	/// has no data.
	/// </summary>
	private void RefreshLine()
	{
		int posCount = PhalanxSys.Instance.GetCurPhalanxPosCount();
		List<Transform> allShowLine = new List<Transform>();

		// Only adds children, up to slots-1; with no slots the target is -1, so nothing is
		// created.
		while (GetTrans("lineRoot").childCount < m_currentPhaTransLs.Count - 1)
		{
			GameObject lineGB = Instantiate(m_lineGB) as GameObject;
			lineGB.transform.parent = GetTrans("lineRoot");
			lineGB.transform.localScale = Vector3.one;
		}
		
		for (int i = 0; i < m_currentPhaTransLs.Count - 1 && i < posCount; ++i)
		{
			Transform node = GetTrans("lineRoot").GetChild(i);
			SetActive(node, true);
			allShowLine.Add(node);

			LineTwoItems(m_currentPhaTransLs[i], m_currentPhaTransLs[i + 1], node);

			phalanxSpace item1 = PhalanxSys.Instance.GetPhalanxPos(i + 1);
			phalanxSpace item2 = PhalanxSys.Instance.GetPhalanxPos(i + 2);

			if (item1 != null && item2 != null)
			{
				if (item1.card == null || item1.card.id == 0 || item2.card == null || item2.card.id == 0)
				{
					SetActive(node, false);
				}
			}
		}
		
		// Lines beyond the range used this pass are hidden, which matters after the slot count
		// shrinks.
		for (int i = 0; i < GetTrans("lineRoot").childCount; ++i)
		{
			if (!allShowLine.Contains(GetTrans("lineRoot").GetChild(i)))
			{
				SetActive(GetTrans("lineRoot").GetChild(i), false);
			}
		}
	}
	
	private void LineTwoItems(Transform item1, Transform item2, Transform line)
	{
		if (item1 != null && item2 != null && line != null)
		{
			// The line is centred on the midpoint of the two slots, and its z is set to 0.
			line.localPosition = new Vector3((item1.localPosition.x + item2.localPosition.x) / 2f, (item1.localPosition.y + item2.localPosition.y) / 2f + 0f);
			float length = Mathf.Sqrt((item1.localPosition - item2.localPosition).sqrMagnitude);
			ResetSpriteSize(line, new Vector2(12f, length));
			ResetSpriteSize (line.GetChild(0), new Vector2(12f, length));
			float xOffSet = item1.localPosition.x - item2.localPosition.x;
			float yOffSet = item1.localPosition.y - item2.localPosition.y;

			// Vertical pairs need no rotation. For item1 at (0,0) and item2 at (100,100), the
			// length is about 141.4 and Atan2(-100,-100) is -135°, giving a z angle of 135°,
			// parallel to the slots.
			if(xOffSet == 0) 
			{
				line.localEulerAngles = Vector3.zero;
			}
			else
			{
				// The line sprite is vertical when not rotated, so it turns by the angle of the
				// offset from the vertical axis.
				line.localEulerAngles = new Vector3 (0, 0, -Mathf.Atan2 (xOffSet, yOffSet) * Mathf.Rad2Deg);
			}
		}
	}
	private GameObject m_lineGB;

	private void RefreshUpgradeBtn()
	{
		// upgradeBtn, which levels up the formation and shows a book cost, appears only when no
		// position can be upgraded and the summed position level is below the maximum. Otherwise
		// upgradeBtn1 appears: greyed with text 101023 at the maximum, enabled with text 101024
		// otherwise.
		bool isAllComplete = PhalanxSys.Instance.GetCanUpgradePos() == null;
		bool limitPhanlanx = PhalanxSys.Instance.GetCurAllPosLevel() == PhalanxSys.Instance.GetPhalanxAllMaxlevel();
		
		SetActive(m_upgradeBtn1, !isAllComplete || limitPhanlanx);
		SetActive(m_upgradeBtn, isAllComplete && !limitPhanlanx);

		if (isAllComplete && !limitPhanlanx)
		{
			int maxNum = PhalanxSys.Instance.GetNeedItemCount();
			int hasNum = PhalanxSys.Instance.GetHasNeedItemCount();
			string color = "";

			// The cost is green when the held amount covers it and red otherwise; needing 5 with 3
			// held shows a red "5".
			if (maxNum <= hasNum)
			{
				color = "[05d300]";
			}
			else
			{
				color = "[ff0e0e]";
			}

			SetLabel(m_constNum, color + maxNum);
		}
		else if (limitPhanlanx)
		{
			SetLabel(m_upgradeLabel, TextData.GetText(101023));
			SetBtnGrayAndUnClick(m_upgradeBtn1, true);
		}
		else
		{
			SetLabel(m_upgradeLabel, TextData.GetText(101024));
			SetBtnGrayAndUnClick(m_upgradeBtn1, false);
		}
	}

	/// <summary>
	/// 刷新阵图属性1
	/// </summary>
	private void RefreshAttr1(Transform trans, int transIndex)
	{
		// Fills the eight label pairs of the attr1 row from seven attribute values plus a fixed 0.
		// Each pair asks GetNextAttr1Text, which advances the shared m_attrIndex; an empty result
		// hides the pair. The index is reset after the loop so the next fill starts at 0.
		int nowPhalanxLevel = PhalanxSys.Instance.GetCurPhalanxLevel();
		ResPhalanx phalanx = PhalanxSys.GetPhalanxConfig(nowPhalanxLevel);

		PhalanxAttribute phalanxAttrData = new PhalanxAttribute();

		List<int> attrList = new List<int>();
		
		attrList.Add(phalanxAttrData.attack);
		attrList.Add(phalanxAttrData.hp);
		attrList.Add(phalanxAttrData.defense);
		attrList.Add(phalanxAttrData.magicDefense);
		attrList.Add(phalanxAttrData.crit);
		attrList.Add(phalanxAttrData.hit);
		attrList.Add(phalanxAttrData.dodge);
		attrList.Add(0); //这条显示固定值 
		
		for (int i = 1; i <= 8; ++i)
		{
			Transform attrLabel = GetTrans(trans, "label" + i);
			Transform valueLabel = GetTrans(trans, "label" + i + "_va");

			string attr = "";

			string value = GetNextAttr1Text(phalanx, attrList[i - 1], out attr);

			if (value.Equals(""))
			{
				SetActive(attrLabel, false);
				SetActive(valueLabel, false);
			}
			else
			{
				SetActive(attrLabel, true);

                if(LocalSys.Instance.IsArab)
                {
                    SetActive(valueLabel, false);
                }
                else
                {
                    SetActive(valueLabel, true);
                }

				// By default the attribute name and value share one label; English, Thai, Turkish
				// and Russian split them across two labels, and Arabic hides the value label.
				SetLabel(attrLabel, attr + value);

				if (MultilingualSys.Instance.GetLang() == LangEnum.EN ||
				    MultilingualSys.Instance.GetLang() == LangEnum.TH ||
				    MultilingualSys.Instance.GetLang() == LangEnum.TR ||
				    MultilingualSys.Instance.GetLang() == LangEnum.RU
				    )
				{
					SetLabel(attrLabel, attr);
					SetLabel(valueLabel, value);
				}
			}
			
			m_attrIndex++;
		}
		m_attrIndex = 0;
	}

	/// <summary>
	/// Static, so shared by every instance of this window.
	/// </summary>
	private static int m_attrIndex = 0;

	/// <summary>
	/// Starting at m_attrIndex, a positive attPA returns a green "+value" and sets attStr to the
	/// name for the current index. A value of 0 or less advances the index to the end of attr, so
	/// that row and every later row in the same pass come back empty.
	/// </summary>
	private string GetNextAttr1Text(ResPhalanx phalanxData, int attPA, out string attStr)
	{
		attStr = "";

		while (m_attrIndex < phalanxData.attr.Count)
		{
			if (attPA > 0)
			{
				attStr = "[f6b202]" + TextData.GetText(m_attrTextMap[m_attrIndex], new string[] { "", "" });
				return "[05d300]" + "+" + attPA;
			}

			m_attrIndex++;
		}

		return "";
	}

	/// <summary>
	/// 刷新阵图属性标题2
	/// </summary>
	private void RefreshAttr2Title(Transform trans, int transIndex)
	{
		
	}

	/// <summary>
	/// 刷新阵图属性2
	/// </summary>
	private void RefreshAttr2(Transform trans, int transIndex)
	{
		// transIndex is the row's place within the type-2 group. It indexes the same
		// GetPhalanxText(0) list that set the group size in RefreshScrollView, and the entry's
		// m_text[0..2] fill the three labels.
		Transform nameLabel = GetTrans(trans, "label1");
		Transform text1 = GetTrans(trans, "label2");
		Transform text2 = GetTrans(trans, "label3");

		List<PhalanxSys.PhalanxText> effectList = PhalanxSys.Instance.GetPhalanxText(0);

		SetLabel(nameLabel, effectList[transIndex].m_text[0]);

		SetLabel(text1, effectList[transIndex].m_text[1]);
		SetLabel(text2, effectList[transIndex].m_text[2]);

		if (MultilingualSys.Instance.IsNotZN()) {
			text1.localPosition = new Vector3(text1.localPosition.x, -76, text1.localPosition.z);
		}
	}

	private void RefreshOther()
	{
		// Shows the name from the level config, the summed position level and the current combat
		// value. The currency count is for the config's costid item, and btn1's red point is on if
		// a better card or a free position is reported.
		int nowLevel = PhalanxSys.Instance.GetCurPhalanxLevel();
		ResPhalanx phalanx = PhalanxSys.GetPhalanxConfig(nowLevel);
		SetLabel(m_phalanxName, phalanx.name);
		SetLabel(m_levelNum, PhalanxSys.Instance.GetCurAllPosLevel());
		SetLabel(m_level, TextData.GetText(EnumText.ET_Phalanx12));

		SetLabel(m_combatValue, (int)PhalanxSys.Instance.GetCurCombatValue());
		SetCombatValuePos ();

		BagItem cost = PackSys.CreateInstance().GetItemByID(phalanx.costid);

		SetLabel(m_moneyNum, cost.num);
		
		SetActive(GetTrans(GetTrans("btn1"), "redpoint"), PhalanxSys.Instance.CheckRedPointHasBetterCard() || PhalanxSys.Instance.CheckRedPointHasPos());
	}

	private void SetCombatValuePos()
	{
		// Centres the combat value group on upgradeBtn1 with a 35 offset. Widths 40+60+100 = 200
		// against a button of 160 give subWidth 20, so x becomes the button x + 15.
		Transform zdl = GetTrans ("zdl");
		UIWidget bg1 = GetTrans (zdl, "bg1").GetComponent<UIWidget> ();
		UIWidget bg = GetTrans (zdl, "bg").GetComponent<UIWidget> ();
		UIWidget com = GetTrans (zdl, "txt_add_power").GetComponent<UIWidget> ();

		int width = bg1.width + bg.width + com.width;

		Transform upgradeBtn1 = GetTrans ("upgradeBtn1");

		UIWidget upgradeBtn1Wid = upgradeBtn1.GetComponent<UIWidget> ();

		int subWidth = (width - upgradeBtn1Wid.width) >> 1;

		Vector3 pos = new Vector3 (upgradeBtn1.localPosition.x - subWidth + 35, zdl.localPosition.y, zdl.localPosition.z);
		zdl.localPosition = pos;
	}

	private void RefreshAllCardRX()
	{
		// On only when every position holds a card.
		SetActive(m_manzuoFX, PhalanxSys.Instance.IsAllPosHaveCard());
	}

	private void RefreshRedPoint()
	{
		// Each upgrade button has its own red point check.
		SetActive(GetTrans(m_upgradeBtn, "redpoint"), PhalanxSys.Instance.CheckRedPointPhalanx());
		SetActive(GetTrans(m_upgradeBtn1, "redpoint"), PhalanxSys.Instance.CheckRedPointPhalanxPos());
	}

	private void SetBtnGrayAndUnClick(Transform trans, bool state)
	{
		// Grey and unclickable go together: true disables the button and false restores it.
		SetGray(trans, state);
		SetClickable(trans, !state);
	}
	#endregion
}
