/*
 * Drives a skill-upgrade window for the current weapon's skill tree. It builds eight skill cards
 * in a vertical scroll view, lets the player pick one, and fills a right-hand panel whose tab
 * depends on the card kind (normal, qte or sb). InitWindow(true) runs InitWindowDetial, which
 * builds the scroll views, maps card transforms to skills, collects unlocked weapons and then
 * calls SwitchWeaponAndRefreshUIWindow(0) to fill both halves through RefreshLeft and
 * RefreshRight. Clicks reach HandleWidgetClick, which checks costs locally before it sends
 * level-up, advance or buy-point requests; their success callbacks update PSkillSys and redraw.
 * Events subscribed in CreateWindow, the per-second timer and OnSkillPointChange also trigger
 * redraws, and each of them reads the shared m_currentSkill and m_currentSkillTree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class HandleSecondSkillWindow : TopBarRoot
{
	/// <summary>
	/// Tree on screen. InitWindowDetial and weapon switching copy it from
	/// PSkillSys.Instance.m_currentTree, and every refresh and request builder reads it.
	/// </summary>
	private PSkillSys.PSkillTree m_currentSkillTree;

	/// <summary>
	/// Selected card's skill. It starts as entry 2 of the tree's skill list, and SetCurrentSkill
	/// replaces it when a card is chosen. Its data drives the right panel, the description rows and
	/// the level-up and advance requests.
	/// </summary>
	private PSkillSys.PPSkill m_currentSkill;

	/// <summary>
	/// While true, UpdatePerSecond redraws the skill-point counter and its countdown. It is set on
	/// open and on weapon switch, and cleared on close.
	/// </summary>
	private bool m_showCDFlag;

	/// <summary>
	/// Set by a successful level-up or advance. On close, CleanWindowDetial then refreshes combo
	/// data. Open and weapon switch reset it to false.
	/// </summary>
	private bool m_hasAnyOfSkillLvluped;

	/// <summary>
	/// One-shot flag that both success callbacks set. RefreshLeft consumes it to replay the
	/// level-up effect once.
	/// </summary>
	private bool m_skillJustLvluped;

	/// <summary>
	/// One-shot flag set by a successful advance. SetDescLabel consumes it on the first row whose
	/// index equals the new m_adv.
	/// </summary>
	private bool m_skillJustAdvUped;

	/// <summary>
	/// Index of the selected card in the card list. topBtn and botBtn step from it through
	/// switchSkillSelect. It starts at 2 to match the default selection.
	/// </summary>
	private int m_currentSelectIndex = 2;

	/// <summary>
	/// Description list for every card except QTE. RefreshDesc turns its camera on and the other
	/// view's camera off.
	/// </summary>
	private TortaDorScollView m_descScrollView;

	/// <summary>
	/// Description list used only while the QTE card is selected. It shares the m_cscList row
	/// templates with m_descScrollView.
	/// </summary>
	private TortaDorScollView m_descScrollView1;

	private GameObject m_descScrollViewItem;

	/// <summary>
	/// Content row template. CreateWindow registers SetDescLabel as its fill callback.
	/// </summary>
	private GameObject m_descScrollViewItem1;

	/// <summary>
	/// Bullet icon for each description row, indexed by the row index SetDescLabel receives.
	/// RefreshDesc probes rows 0 to 3 only, matching these four entries.
	/// </summary>
	private string[] m_descContentIco = new string[]
	{
		"ico_skill1",
		"ico_skill2",
		"ico_skill3",
		"ico_skill4"
	};

	/// <summary>
	/// Color tag put before the error-window title in HandleErrorDetail.
	/// </summary>
	private string m_descTitleColor = "[ffd528]";

	/// <summary>
	/// Prefix that starts every description text. SetDescLabel also resets its local text to this
	/// value after use.
	/// </summary>
	private string m_descNameColor = "[711500]";

	/// <summary>
	/// Color tag placed before each description body in SetDescLabel.
	/// </summary>
	private string m_descContentColor = "[370f03]";

	private Vector2 m_descScrollViewScale = new Vector2(0f, 10f);

	private Vector2 m_descScrollViewScale1 = new Vector2(0f, 20f);

	/// <summary>
	/// Row templates in the order title, content. Both description scroll views are built from this
	/// one list, so their rows come from the same two templates.
	/// </summary>
	private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();

	/// <summary>
	/// Row transforms returned by the most recent RefreshDesc call.
	/// </summary>
	private Dictionary<int, List<Transform>> m_descList = new Dictionary<int, List<Transform>>();

	/// <summary>
	/// Whether an advance may cover missing material with diamonds. It defaults to true, is forced
	/// to false for Japanese on create and on open, and the checkbox button toggles it.
	/// </summary>
	private bool m_useDiamond = true;

	/// <summary>
	/// Maps each card transform to its skill. InitWindowDetial and RefreshLeft rebuild it.
	/// SetCurrentSkill indexes it with the chosen card, so the card must be one of the eight mapped
	/// transforms.
	/// </summary>
	public Dictionary<Transform, PSkillSys.PPSkill> m_transSkillDic = new Dictionary<Transform, PSkillSys.PPSkill>();

	private Vector2 m_skillScale = new Vector2(0f, 100f);

	private TortaDorScollView m_skillScrollView;

	private GameObject m_skillCardPrefab;

	/// <summary>
	/// The eight card transforms. They are created once by GetScrollView(8, ...) and reused on
	/// later opens.
	/// </summary>
	private List<Transform> m_skillCardTransList = new List<Transform>();

	/// <summary>
	/// Advance material last drawn by SetSkillAdvupInfo. ClickMaterialBtn opens its detail window.
	/// </summary>
	private ResItem m_materialItem;

	/// <summary>
	/// Position of the shown weapon inside m_weaponActive_indexList. It is not a direct index into
	/// m_weaponList.
	/// </summary>
	private int m_currentSkillIndex;

	/// <summary>
	/// Lower bound for m_currentSkillIndex, always 0.
	/// </summary>
	private int m_minSkillIndex;

	/// <summary>
	/// Upper bound for m_currentSkillIndex: the active weapon count minus one. With no active
	/// weapon it is -1, so every switch, including dir 0, fails the range check and returns.
	/// </summary>
	private int m_maxSkillIndex;

	/// <summary>
	/// Reserved render layer for the level-up effect, where -1 means none is reserved. InitFxCamera
	/// reserves one only at -1, and CleanWindowDetial resets it so the next open reserves again.
	/// </summary>
	private int m_fxLarer = -1;

	/// <summary>
	/// Indices into PSkillSys.Instance.m_weaponList of weapons that are unlocked and within the
	/// player's level, in list order.
	/// </summary>
	private List<int> m_weaponActive_indexList = new List<int>();

	/// <summary>
	/// Names of the three right-panel tabs. RefreshRight shows the tab at its type value, and tabs
	/// 0 and 1 also hold the scroll bars of the two description views.
	/// </summary>
	private string[] tab_name = new string[]
	{
		"normal",
		"qte",
		"sb"
	};

	/// <summary>
	/// Card frame sprite for each advance stage. SetDataToSkillCard picks by m_adv for indices
	/// below QTE_INDEX and uses entry 0 for locked cards.
	/// </summary>
	public static string[] m_qualityFrame = new string[]
	{
		"frame_skill_level1",
		"frame_skill_level2",
		"frame_skill_level3",
		"frame_skill_level4"
	};

	/// <summary>
	/// Skill-point count last seen by OnSkillPointChange, first read from PSkillSys when the window
	/// object is constructed.
	/// </summary>
	private int lastNum = PSkillSys.Instance.m_remainSkillPoint;

	/// <summary>
	/// InitCamera and the base init run before the open or close branch. Closing posts
	/// UI_Msg_RefreshMainWindow before clean-up. This window also handles that event with
	/// RefreshLeft, which does nothing unless the window manager still reports it open.
	/// </summary>
	public override void InitWindow(bool open = true, int state = 0)
	{
		this.InitCamera(open, true, -1, false);
		base.InitWindow(open, state);
		if (open)
		{
			this.InitWindowDetial();
		}
		else
		{
			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow, null, null);
			this.CleanWindowDetial();
		}
	}

	/// <summary>
	/// Subscribes the three redraw events, loads the card and description row templates, and
	/// fetches gold-tree info if it has not yet been requested. Both refresh events go to
	/// RefreshLeft only. Skill-point changes go through OnSkillPointChange, which redraws both
	/// halves.
	/// </summary>
	protected override void CreateWindow()
	{
		base.CreateWindow();
		this.m_useDiamond = true;
		if (LocalSys.Instance.Language == EnumLocalLanguage.jp)
		{
			this.m_useDiamond = false;
		}
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshSecondSkillWindow, delegate(EEventType eventId, object p1, object p2)
		{
			this.RefreshLeft();
		});
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_OnSkillPointChange, delegate(EEventType eventId, object p1, object p2)
		{
			this.OnSkillPointChange((int)p1);
		});
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshMainWindow, delegate(EEventType eventId, object p1, object p2)
		{
			this.RefreshLeft();
		});
		this.m_skillCardPrefab = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "skill_card", RessStorgeType.RST_Never);
		this.m_descScrollViewItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "skill_describ_title", RessStorgeType.RST_Never);
		// Title rows get no fill callback. Content rows are filled by SetDescLabel as the view
		// shows them.
		CScrollConstruct titleConstruct = new CScrollConstruct(this.m_descScrollViewItem, this.m_descScrollViewScale, 1, null);
		this.m_descScrollViewItem1 = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "skill_describ_content", RessStorgeType.RST_Never);
		CScrollConstruct contentConstruct = new CScrollConstruct(this.m_descScrollViewItem1, this.m_descScrollViewScale1, 1, new ItemShowCallBack(this.SetDescLabel));
		this.m_cscList.Add(titleConstruct);
		this.m_cscList.Add(contentConstruct);
		
		// The gold-tree request is sent only while its requested flag is false. The reply sets the
		// flag, so later checks skip the request while the flag stays set, and stores the
		// remaining shake count.
		if (GameRoot.GetGameSystem<CGoldTreeSys>().getRequestedFlag() == false)
		{
			// The VIP level is copied into the gold-tree system before the request goes out.
			GameRoot.GetGameSystem<CGoldTreeSys>().m_curVipLevel = GameRoot.GetGameSystem<VipSys>().GetVipLv();
			CS_CMD cmd = CS_CMD.CS_CMD_GOLDTREE_UIINFO;
			WindowRoot.SendNetRequest(cmd, null, delegate(SCPackage msg)
			{
				GameRoot.GetGameSystem<CGoldTreeSys>().setRequestedFlag(true);
				GameRoot.GetGameSystem<CGoldTreeSys>().SaveShakeTime(msg.body.UIinfoRsp.rest_shake_count);
			}, null, true, false, true);
		}
	}

	/// <summary>
	/// Stops the per-second counter and frees the effect-layer slot so the next open reserves a
	/// fresh one. Combo data is refreshed only when a skill changed during this visit.
	/// </summary>
	private void CleanWindowDetial()
	{
		this.m_showCDFlag = false;
		this.m_fxLarer = -1;
		if (this.m_hasAnyOfSkillLvluped)
		{
			CComboMgr.RefreshData(null);
		}
	}

	/// <summary>
	/// Each scroll view is created only when its field is null; on later opens the card view is
	/// just reset. Order matters here. The card map needs the card list. InitWeaponActiveIndex must
	/// set the index bounds before SwitchWeaponAndRefreshUIWindow(0). InitFxCamera reads the card
	/// scroll view's camera.
	/// </summary>
	private void InitWindowDetial()
	{
		this.m_useDiamond = true;
		if (LocalSys.Instance.Language == EnumLocalLanguage.jp)
		{
			this.m_useDiamond = false;
		}
		this.InitTopBar();
		SetActive(GetTrans("helpBtn", null), false);
		CAttributeDataMgr.AddSelfAttribute(false);
		if (this.m_descScrollView == null)
		{
			// Each description view takes the scroll bar under its own tab: this view uses the bar
			// under the normal tab, and view 1 uses the bar under the qte tab.
			this.m_descScrollView = new TortaDorScollView(GetTrans("desc_scrollRoot", null), this.m_cscList, ScrollViewDirection.SVD_Vertical, GetTrans(GetTrans(this.tab_name[0], null), "scroll_bar", null), true);
			this.m_descScrollView.m_hasShowd = false;
			if (!LocalSys.Instance.IsArab)
			{
				this.m_descScrollView.SetItemRefenceTrans("content");
			}
		}
		if (this.m_skillScrollView == null)
		{
			// SetCurrentSkill is the card view's item callback, so each time the view invokes it
			// for a card, that card becomes the selection and the right panel redraws.
			this.m_skillScrollView = new TortaDorScollView(GetTrans("skillScrollRoot", null), this.m_skillCardPrefab, this.m_skillScale, ScrollViewDirection.SVD_Vertical, 1, new ItemShowCallBack(this.SetCurrentSkill), 1);
			this.m_skillScrollView.m_hasShowd = false;
		}
		if (this.m_descScrollView1 == null)
		{
			this.m_descScrollView1 = new TortaDorScollView(GetTrans("desc_scrollRoot1", null), this.m_cscList, ScrollViewDirection.SVD_Vertical, GetTrans(GetTrans(this.tab_name[1], null), "scroll_bar", null), true);
			this.m_descScrollView1.m_hasShowd = false;
			if (!LocalSys.Instance.IsArab)
			{
				this.m_descScrollView1.SetItemRefenceTrans("content");
			}
		}
		this.m_currentSkillTree = PSkillSys.Instance.m_currentTree;
		// Entry 2 is the default selection, and m_currentSelectIndex starts at 2 to match.
		this.m_currentSkill = this.m_currentSkillTree.m_skillList[2];
		this.m_hasAnyOfSkillLvluped = false;
		this.m_showCDFlag = true;
		// The eight cards are built on the first open. Later opens reset the existing view instead
		// of building new cards.
		if (this.m_skillCardTransList == null || this.m_skillCardTransList.Count <= 0)
		{
			this.m_skillCardTransList = this.m_skillScrollView.GetScrollView(8, true, 0);
		}
		else
		{
			this.m_skillScrollView.ResetScrollView(true);
		}
		this.m_transSkillDic.Clear();
		// The card at QTE_INDEX holds the shared PSkillSys QTE skill and the card at DODGE_INDEX
		// holds the shared dodge skill. The other six take the tree's skill at the same index.
		// RefreshLeft rebuilds this same mapping.
		for (int i = 0; i < 8; i++)
		{
			this.m_skillCardTransList[i].name = "skill_card_" + (i + 1);
			if (i == PSkillSys.QTE_INDEX)
			{
				this.m_transSkillDic.Add(this.m_skillCardTransList[i], PSkillSys.Instance.m_qteSkill);
			}
			else if (i == PSkillSys.DODGE_INDEX)
			{
				this.m_transSkillDic.Add(this.m_skillCardTransList[i], PSkillSys.Instance.m_dodgeSkill);
			}
			else
			{
				this.m_transSkillDic.Add(this.m_skillCardTransList[i], this.m_currentSkillTree.m_skillList[i]);
			}
		}
		// The checkbox tick is set to match m_useDiamond as it was just reset above.
		Transform checkIcoTrans = this.GetTrans(this.GetTrans(this.GetTrans("advup_root", null), "diamondNeed", null), "checkico", null);
		this.SetActive(checkIcoTrans, this.m_useDiamond);
		this.InitWeaponActiveIndex();
		this.SwitchWeaponAndRefreshUIWindow(0);
		this.InitFxCamera();
	}

	/// <summary>
	/// Moves the level-up effect onto a spare layer and makes fxLvUpCamera draw only that layer.
	/// That camera sits one depth above the card view's camera, so the effect draws over the cards.
	/// </summary>
	private void InitFxCamera()
	{
		Camera fxCamera = this.GetTrans("fxLvUpCamera", null).GetComponent<Camera>();
		if (-1 == this.m_fxLarer)
		{
			this.m_fxLarer = TortaDorWindowMgr.Instance.getUnusedLayer(3, this.m_currentTrans, null);
		}
		Transform lvUpFxTrans = this.GetTrans("fx_fujiangjineng_tisheng", null);
		NGUITools.SetLayer(lvUpFxTrans.gameObject, this.m_fxLarer);
		// The culling mask keeps a single bit, so layer 9 gives 1 << 9 = 512. The & 31 keeps the
		// shift inside Unity's 32 layers.
		fxCamera.cullingMask = 1 << (this.m_fxLarer & 31);
		Camera draggCamera = this.m_skillScrollView.GetCamera();
		TortaDorTools.SetCameraDepth(fxCamera, draggCamera.depth + 1f);
	}

	/// <summary>
	/// Collects the qualifying weapons and finds where the current tree sits among them. If the
	/// current tree is not among them, m_currentSkillIndex keeps its previous value.
	/// </summary>
	private void InitWeaponActiveIndex()
	{
		this.m_currentSkillTree = PSkillSys.Instance.m_currentTree;
		this.m_weaponActive_indexList.Clear();
		for (int i = 0; i < PSkillSys.Instance.m_weaponList.Count; i++)
		{
			// A weapon counts only when EquipSys reports it unlocked and the player's level is at
			// least its display level. For example, display level 30 excludes a level 29 player.
			if (EquipSys.Instance.CheckHasUnlockWeapon(PSkillSys.Instance.m_weaponList[i].m_id) && CPlayer.GetSelf().m_level >= PSkillSys.Instance.m_weaponList[i].m_displayLevel)
			{
				this.m_weaponActive_indexList.Add(i);
			}
		}
		for (int j = 0; j < this.m_weaponActive_indexList.Count; j++)
		{
			if (PSkillSys.Instance.m_weaponList[this.m_weaponActive_indexList[j]] == this.m_currentSkillTree)
			{
				this.m_currentSkillIndex = j;
			}
		}
		this.m_minSkillIndex = 0;
		this.m_maxSkillIndex = this.m_weaponActive_indexList.Count - 1;
	}

	/// <summary>
	/// dir is -1 or +1 from the arrow buttons, and 0 on open to redraw in place. Example with three
	/// active weapons at index 1: +1 gives 2, which shows the left arrow and hides the right one. A
	/// further +1 gives 3, which is out of range and changes nothing.
	/// </summary>
	private void SwitchWeaponAndRefreshUIWindow(int dir)
	{
		Debug.Log("switchWeapon : " + dir);
		int newSkillIndex = this.m_currentSkillIndex + dir;
		if (newSkillIndex < this.m_minSkillIndex || newSkillIndex > this.m_maxSkillIndex)
		{
			Debug.Log("switchWeapon newSkillInd out of range: " + dir);
			return;
		}
		this.m_currentSkillIndex = newSkillIndex;
		Transform leftArrowTrans = this.GetTrans("switch_left", null);
		Transform rightArrowTrans = this.GetTrans("switch_right", null);
		this.SetActive(leftArrowTrans, true);
		this.SetActive(rightArrowTrans, true);
		// When min equals max, meaning one active weapon, both arrows are hidden.
		if (this.m_currentSkillIndex <= this.m_minSkillIndex || this.m_currentSkillIndex >= this.m_maxSkillIndex)
		{
			if (this.m_currentSkillIndex == this.m_minSkillIndex)
			{
				this.SetActive(leftArrowTrans, false);
			}
			if (this.m_currentSkillIndex == this.m_maxSkillIndex)
			{
				this.SetActive(rightArrowTrans, false);
			}
		}
		// Writing PSkillSys.Instance.m_currentTree makes the choice global, so
		// InitWeaponActiveIndex finds this weapon again on the next open.
		PSkillSys.Instance.m_currentTree = PSkillSys.Instance.m_weaponList[this.m_weaponActive_indexList[this.m_currentSkillIndex]];
		this.m_currentSkillTree = PSkillSys.Instance.m_currentTree;
		// Every switch reselects entry 2, resets the card view and clears the level-up flag before
		// it redraws.
		this.m_currentSkill = this.m_currentSkillTree.m_skillList[2];
		this.m_currentSelectIndex = 2;
		this.m_skillScrollView.ResetScrollView(true);
		this.m_hasAnyOfSkillLvluped = false;
		this.m_showCDFlag = true;
		this.SetText();
		this.RefreshData();
	}

	/// <summary>
	/// Fills the fixed captions from TextData and turns on the normal and qte tabs. RefreshRight
	/// later leaves only the tab that matches the selected card.
	/// </summary>
	private void SetText()
	{
		this.SetLabel(this.GetTrans("normal_s_title", null), TextData.GetText(EnumText.ET_S_NORMAL_SKILL_TITLE), null);
		this.SetActive(this.GetTrans("normal", null), true);
		this.SetLabel(this.GetTrans("locked_dps_title", null), TextData.GetText(EnumText.ET_S_LOCKED), null);
		this.SetLabel(this.GetTrans("next_lvl_title", null), TextData.GetText(EnumText.ET_S_NEXTLVL), null);
		this.SetLabel(this.GetTrans("surplus_point", null), TextData.GetText(EnumText.ET_S_POINT), null);
		this.SetLabel(this.GetTrans("cost_point_title", null), TextData.GetText(EnumText.ET_S_COST_POINT), null);
		this.SetLabel(this.GetTrans("cost_money_title", null), TextData.GetText(EnumText.ET_S_COST_MONEY), null);
		this.SetActive(this.GetTrans("qte", null), true);
		this.SetLabel(this.GetTrans("qte_dps_title", null), TextData.GetText(EnumText.ET_S_DPS), null);
	}

	/// <summary>
	/// Redraws the cards and tree buff first, then the right panel for m_currentSkill.
	/// </summary>
	private void RefreshData()
	{
		this.RefreshLeft();
		this.RefreshRight();
	}

	/// <summary>
	/// Does nothing unless the window manager reports this window open, because event handlers from
	/// CreateWindow also reach it. Otherwise it redraws the tree buff and all eight cards with the
	/// selected one enlarged, rebuilds the card map, and replays the level-up effect once after a
	/// success.
	/// </summary>
	private void RefreshLeft()
	{
		if (!TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.second_skill_ui_window, string.Empty))
		{
			return;
		}
		this.SetSkillBuff(this.m_currentSkillTree);
		for (int i = 0; i < 8; i++)
		{
			if (i == PSkillSys.QTE_INDEX)
			{
				this.SetDataToSkillCard(this.m_skillCardTransList[i], PSkillSys.Instance.m_qteSkill.data, -1, PSkillSys.Instance.m_qteSkill == this.m_currentSkill);
			}
			else if (i == PSkillSys.DODGE_INDEX)
			{
				this.SetDataToSkillCard(this.m_skillCardTransList[i], PSkillSys.Instance.m_dodgeSkill.data, -1, PSkillSys.Instance.m_dodgeSkill == this.m_currentSkill);
			}
			else
			{
				this.SetDataToSkillCard(this.m_skillCardTransList[i], this.m_currentSkillTree.m_skillList[i].data, i, this.m_currentSkillTree.m_skillList[i] == this.m_currentSkill);
			}
		}
		this.m_transSkillDic.Clear();
		for (int j = 0; j < 8; j++)
		{
			this.m_skillCardTransList[j].name = "skill_card_" + (j + 1);
			if (j == PSkillSys.QTE_INDEX)
			{
				this.m_transSkillDic.Add(this.m_skillCardTransList[j], PSkillSys.Instance.m_qteSkill);
			}
			else if (j == PSkillSys.DODGE_INDEX)
			{
				this.m_transSkillDic.Add(this.m_skillCardTransList[j], PSkillSys.Instance.m_dodgeSkill);
			}
			else
			{
				this.m_transSkillDic.Add(this.m_skillCardTransList[j], this.m_currentSkillTree.m_skillList[j]);
			}
		}
		base.StopCoroutine("DisableLvUpFx");
		if (this.m_skillJustLvluped)
		{
			// Switching the effect off and then on restarts it. DisableLvUpFx hides it again one
			// second later.
			this.SetActive(this.GetTrans("fx_fujiangjineng_tisheng", null), false);
			this.SetActive(this.GetTrans("fx_fujiangjineng_tisheng", null), true);
			base.StartCoroutine(this.DisableLvUpFx(this.GetTrans("fx_fujiangjineng_tisheng", null)));
			this.m_skillJustLvluped = false;
		}
	}

	/// <summary>
	/// Draws one card. A null skill or level 0 shows the lock cover and the unlock level, and a
	/// null skill also clears the highlight and returns early. An unlocked card shows its icon, an
	/// upgrade arrow when the tree reports the index can level up or advance, and a frame chosen
	/// from its index and advance stage. index is -1 for the QTE and dodge cards.
	/// </summary>
	private void SetDataToSkillCard(Transform root, PSkillSys.PSkill skill, int index, bool is_current = false)
	{
		string name = HandleSecondSkillWindow.m_qualityFrame[0];
		if (skill == null || skill.m_level <= 0)
		{
			this.SetActive(this.GetTrans(root, "skill_icon", null), false);
			this.SetActive(this.GetTrans(root, "lock_cover", null), true);
			this.SetActive(this.GetTrans(root, "level_up_arrow", null), false);
			this.SetGray(this.GetTrans(root, "frame_root", null), true, false);
			this.SetActive(this.GetTrans(root, "label", null), true);
			if (skill != null)
			{
				// The unlock level is read from skill_unlock_level at the skill's own m_index, not
				// at the card position.
				this.SetLabel(this.GetTrans(root, "label", null), "Lv." + PSkillSys.Instance.skill_unlock_level[skill.m_index]);
			}
			if (skill == null)
			{
				this.SetActive(this.GetTrans(root, "hight_light", null), false);
				root.localScale = Vector3.one;
				return;
			}
		}
		else if (skill.m_level > 0)
		{
			this.SetActive(this.GetTrans(root, "label", null), false);
			this.SetActive(this.GetTrans(root, "skill_icon", null), true);
			this.SetActive(this.GetTrans(root, "lock_cover", null), false);
			this.SetSprite(this.GetTrans(root, "skill_icon", null), skill.m_icon);
			// For the QTE and dodge cards the index passed in is -1, and IsLvlupble and
			// isSkillCanAdvUp receive that -1.
			bool is_active = this.m_currentSkillTree.IsLvlupble(index) || this.m_currentSkillTree.isSkillCanAdvUp(index);
			this.SetActive(this.GetTrans(root, "level_up_arrow", null), is_active);
			if (skill.m_index == PSkillSys.QTE_INDEX)
			{
				this.SetSprite(this.GetTrans(root, "skill_icon", null), "ico_skill_fan5");
			}
			// Only indices below QTE_INDEX use a stage frame; for example m_adv 2 gives
			// frame_skill_level3. Every other index uses frame_skill_bg.
			if (skill.m_index < PSkillSys.QTE_INDEX)
			{
				name = HandleSecondSkillWindow.m_qualityFrame[(int)skill.m_adv];
			}
			else
			{
				name = "frame_skill_bg";
			}
			this.SetGray(this.GetTrans(root, "frame_root", null), false, false);
		}
		this.SetSprite(this.GetTrans(root, "frame", null), name);
		this.SetActive(this.GetTrans(root, "hight_light", null), is_current);
		// The selected card is scaled by 1.1, the same scale SetCurrentSkill applies on selection.
		root.localScale = ((!is_current) ? Vector3.one : (Vector3.one * 1.1f));
	}

	private IEnumerator DisableLvUpFx(Transform trans)
	{
		yield return new WaitForSeconds(1f);
		this.SetActive(trans, false);
		yield break;
	}

	/// <summary>
	/// Counts how many of description rows 0 to 3 exist in the passive skill description table for
	/// this tree and skill. It then asks the matching scroll view for that many content rows, each
	/// filled by SetDescLabel. The QTE card uses tree id 0 because it holds the shared PSkillSys
	/// QTE skill, not one from the tree.
	/// </summary>
	private void RefreshDesc()
	{
		ResourceSys gameSystem = GameRoot.GetGameSystem<ResourceSys>();
		int rowCount = 0;
		int treeId = (this.m_currentSkill.data.m_index != PSkillSys.QTE_INDEX) ? this.m_currentSkillTree.m_id : 0;
		int skillIndex = this.m_currentSkill.data.m_index;
		// Rows are counted, not listed. For example, rows 0, 1 and 2 present and row 3 absent
		// gives three content rows.
		for (int i = 0; i < 4; i++)
		{
			NewPassiveSkillDescID key = new NewPassiveSkillDescID(treeId, skillIndex, i);
			NewPassiveSkillDesc entry = gameSystem.GetEntry<NewResPassiveSkillDescList>(key) as NewPassiveSkillDesc;
			if (entry != null)
			{
				rowCount++;
			}
		}
		List<CScrollGet> scrollGets = new List<CScrollGet>();
		scrollGets.Add(new CScrollGet(1, rowCount, null));
		if (this.m_currentSkill.data.m_index == PSkillSys.QTE_INDEX)
		{
			this.m_descList = this.m_descScrollView1.GetScrollView(scrollGets, true);
			this.m_descScrollView1.GetCamera().gameObject.SetActive(true);
			this.m_descScrollView.GetCamera().gameObject.SetActive(false);
		}
		else
		{
			this.m_descList = this.m_descScrollView.GetScrollView(scrollGets, true);
			this.m_descScrollView1.GetCamera().gameObject.SetActive(false);
			this.m_descScrollView.GetCamera().gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Picks a tab type from the selected skill index: QTE_INDEX gives 1 (qte), index 7 gives 2
	/// (sb), and anything else gives 0 (normal). It shows only that tab under right_root, fills it,
	/// and writes the title. Returns at once when no skill data is selected.
	/// </summary>
	private void RefreshRight()
	{
		int type = 0;
		if (this.m_currentSkill == null || this.m_currentSkill.data == null)
		{
			return;
		}
		if (this.m_currentSkill.data.m_index == PSkillSys.QTE_INDEX)
		{
			type = 1;
		}
		else if (this.m_currentSkill.data.m_index == 7)
		{
			type = 2;
		}
		else
		{
			type = 0;
		}
		Transform tabTrans = null;
		Transform selectedTabTrans = null;
		for (int i = 0; i < 3; i++)
		{
			tabTrans = this.GetTrans(this.GetTrans("right_root", null), this.tab_name[i], null);
			this.SetActive(tabTrans, i == type);
			if (i == type)
			{
				selectedTabTrans = tabTrans;
			}
		}

		switch (type)
		{
		// Normal skills also refresh the point counter, the level-up buttons, the description rows
		// and the tree's combat value.
		case 0:
			this.SetSkillInfo(selectedTabTrans);
			this.RefreshSkillPoint();
			this.SetLvlupBtn();

			this.RefreshDesc();
			this.SetLabel(this.GetTrans("buff_value", null), CombatValue.GetCurrentSPACombatByID(m_currentSkillTree.m_id));

			break;
		case 1:
			this.SetQTEInfo(selectedTabTrans);
			this.RefreshDesc();


			break;
		// Type 2 sets only the title background and visibility. No description rows are refreshed
		// for it.
		case 2:
			this.SetDODGEInfo();
			break;
		}
		Transform currentTitleTrans = this.GetTrans("bg_title", null);
		// The QTE card's title is fixed text, the dodge card shows its name only, and all other
		// cards show name plus level.
		if (this.m_currentSkill.data.m_index == PSkillSys.QTE_INDEX)
		{
			this.SetLabel(this.GetTrans(currentTitleTrans, "label_title", null), "[ffe1ad]" + TextData.GetText(EnumText.ET_S_QTE), null);
			this.SetLabel(this.GetTrans(currentTitleTrans, "label_title1", null), "[ffe1ad]" + TextData.GetText(EnumText.ET_S_QTE), null);
		}
		else if (this.m_currentSkill.data.m_index == PSkillSys.DODGE_INDEX)
		{
			this.SetLabel(this.GetTrans(currentTitleTrans, "label_title", null), "[ffe1ad]" + this.m_currentSkill.data.m_name, null);
			this.SetLabel(this.GetTrans(currentTitleTrans, "label_title1", null), "[ffe1ad]" + this.m_currentSkill.data.m_name, null);
		}
		else
		{
			// Both title labels get the same text. SetSkillInfo, SetQTEInfo and SetDODGEInfo
			// decide which of the two is visible.
			this.SetLabel(this.GetTrans(currentTitleTrans, "label_title", null), TortaDorTools.AssembleStr(new object[]
			{
				"[ffe1ad]" + this.m_currentSkill.data.m_name,
				" ",
				"[f6b202]Lv." + this.m_currentSkill.data.m_level
			}), null);
			this.SetLabel(this.GetTrans(currentTitleTrans, "label_title1", null), TortaDorTools.AssembleStr(new object[]
			{
				"[ffe1ad]" + this.m_currentSkill.data.m_name,
				" ",
				"[f6b202]Lv." + this.m_currentSkill.data.m_level
			}), null);
		}
	}

	/// <summary>
	/// Greys both level-up buttons for missing data, QTE or later indices, locked skills, and
	/// skills whose next level would pass the player-level cap. Example: level 10 with a cap of 10
	/// gives 11 &gt; 10, so both buttons are greyed.
	/// </summary>
	private void SetLvlupBtn()
	{
		Transform levelUpBtn = this.GetTrans("levelup_btn", null);
		Transform autoLevelUpBtn = this.GetTrans("levelup2_btn", null);
		PSkillSys.PSkill data = this.m_currentSkill.data;
		bool underLevelCap = true;
		if (this.m_currentSkill.data != null && this.m_currentSkill.data.m_level != 0)
		{
			int maxLevelByPlayerLevel = PSkillSys.Instance.GetMaxLevelByPlayerLevel(data.m_level, data.m_index);
			if (data.m_level + 1 > maxLevelByPlayerLevel)
			{
				underLevelCap = false;
			}
		}
		if (data == null || data.m_index >= PSkillSys.QTE_INDEX || data.m_level == 0 || !underLevelCap)
		{
			this.SetGray(levelUpBtn, true, true);
			this.SetGray(autoLevelUpBtn, true, true);
		}
		else
		{
			this.SetGray(levelUpBtn, false, true);
			this.SetGray(autoLevelUpBtn, false, true);
		}
	}

	/// <summary>
	/// Shows remaining and maximum points, where the maximum is the VIP entry's skillpoints. It
	/// also shows the add-point button while points are below that maximum, and an mm:ss countdown
	/// to the next point. UpdatePerSecond calls it each second while m_showCDFlag is set.
	/// </summary>
	private void RefreshSkillPoint()
	{
		Transform root = this.GetTrans(this.GetTrans("right_root", null), "btn_root", null);
		ResourceSys gameSystem = GameRoot.GetGameSystem<ResourceSys>();
		VIP vipRes = gameSystem.GetEntry<ResVIPList>(VipSys.Instance.GetVipLv()) as VIP;
		if (PSkillSys.Instance.m_remainSkillPoint < (int)vipRes.skillpoints)
		{
			if (!this.GetTrans("add_point_btn", null).gameObject.activeSelf)
			{
				this.SetActive(this.GetTrans("add_point_btn", null), true);
			}
		}
		else if (this.GetTrans("add_point_btn", null).gameObject.activeSelf)
		{
			this.SetActive(this.GetTrans("add_point_btn", null), false);
		}
		string pointText = string.Concat(new object[]
		{
			"[711505]",
			PSkillSys.Instance.m_remainSkillPoint.ToString(),
			"/",
			vipRes.skillpoints
		});
		// secondsLeft is m_addPointTime minus TimerSys's current time, so both must use the same
		// seconds scale.
		long secondsLeft = PSkillSys.Instance.m_addPointTime - TimerSys.Instance.GetCurrentDateTime();
		// Once the countdown has passed with points below the cap, a point request is sent and the
		// display restarts at 179 seconds, shown as 02:59.
		if (secondsLeft < 0L && PSkillSys.Instance.m_remainSkillPoint < (int)((uint)vipRes.skillpoints))
		{
			PSkillSys.Instance.SendGetSkillpointMsg();
			secondsLeft = 179L;
		}
		if (PSkillSys.Instance.m_remainSkillPoint < (int)((uint)vipRes.skillpoints))
		{
			pointText += "(";
			// Minutes and seconds are zero-padded; for example 125 seconds gives 02:05.
			pointText = pointText + string.Format("{0:D2}", (int)secondsLeft / 60) + ":";
			pointText += string.Format("{0:D2}", (int)secondsLeft % 60);
			pointText += ")";
		}
		this.SetLabel(this.GetTrans(root, "remain_point_value", null), pointText, null);
	}

	/// <summary>
	/// Returns damage text for the current level, or for the next level when is_next is set. It
	/// returns empty for missing data, QTE or later indices, or a level outside 1 to 100. The
	/// description row is looked up by the current advance stage, not by level.
	/// </summary>
	private string GetSkillInfo(bool is_next)
	{
		string result;
		if (this.m_currentSkill.data == null)
		{
			result = string.Empty;
		}
		else
		{
			int skillLevel = (!is_next) ? this.m_currentSkill.data.m_level : (this.m_currentSkill.data.m_level + 1);
			if (this.m_currentSkill.data.m_index >= PSkillSys.QTE_INDEX || skillLevel <= 0 || skillLevel > 100)
			{
				result = string.Empty;
			}
			else
			{
				string damageText = string.Empty;
				ResourceSys gameSystem = GameRoot.GetGameSystem<ResourceSys>();
				NewPassiveSkillDescID key = new NewPassiveSkillDescID((this.m_currentSkill.data.m_index != PSkillSys.QTE_INDEX) ? this.m_currentSkillTree.m_id : 0, this.m_currentSkill.data.m_index, this.m_currentSkill.data.m_adv);
				NewPassiveSkillDesc item = gameSystem.GetEntry<NewResPassiveSkillDescList>(key) as NewPassiveSkillDesc;
				if (item == null)
				{
					CDebug.LogError(string.Format("[SKILL SYS] check id [{0},{1},{2}] in NewResPassiveSkillDesc.xls!!!", (this.m_currentSkill.data.m_index != PSkillSys.QTE_INDEX) ? this.m_currentSkillTree.m_id : 0, this.m_currentSkill.data.m_index, this.m_currentSkill.data.m_adv));
					result = string.Empty;
				}
				else
				{
					// The passive skill shows a percentage: AddDamage + AddDamageInc × (level −
					// Levellocked).
					if (this.m_currentSkill.data.m_index == PSkillSys.PASSIVE_INDEX)
					{
						damageText = (item.AddDamage + item.AddDamageInc * (skillLevel - item.Levellocked)).ToString() + "%";
					}
					else
					{
						// Example: total attack 1000, BaseDamage 150, AddDamage 20, AddDamageInc
						// 5, level 12 and Levellocked 10 give round(1000 × 1.5) + 20 + 5 × 2 =
						// 1530.
						int damage = Mathf.RoundToInt((float)CPlayer.GetSelf().m_physicalAttack.m_totalValue * ((float)item.BaseDamage * 0.01f)) + item.AddDamage + item.AddDamageInc * (skillLevel - item.Levellocked);
						damageText = damage.ToString();
					}
					result = damageText;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Returns true when the next level is blocked. Past skill_max_level it shows label_full. Past
	/// the player-level cap it shows the red label with the required player level. Otherwise, and
	/// for QTE or later indices, it hides the red label and returns false.
	/// </summary>
	private bool SetUnlockLevel()
	{
		if (this.m_currentSkill.data != null && this.m_currentSkill.data.m_index < PSkillSys.QTE_INDEX)
		{
			int nextLevel = (int)(this.m_currentSkill.data.m_level + 1);
			this.SetActive(this.GetTrans("red_label", null), true);
			this.SetActive(this.GetTrans("label_full", null), false);
			if (nextLevel > PSkillSys.Instance.skill_max_level)
			{
				this.SetActive(this.GetTrans("red_label", null), false);
				this.SetActive(this.GetTrans("label_full", null), true);
				return true;
			}
			int maxLevelByPlayerLevel = PSkillSys.Instance.GetMaxLevelByPlayerLevel((int)this.m_currentSkill.data.m_level, this.m_currentSkill.data.m_index);
			if (nextLevel > maxLevelByPlayerLevel)
			{
				int needPlayerLvBySkillLv = PSkillSys.Instance.GetNeedPlayerLvBySkillLv(nextLevel, this.m_currentSkill.data.m_index);
				this.SetLabel(this.GetTrans("red_label", null), TextData.GetText(EnumText.ET_SKILL_LVLUP_INVAIL, new string[]
				{
					needPlayerLvBySkillLv.ToString()
				}), null);
				// When this returns true, SetSkillLvupInfo also moves the next-level content down
				// to sit beside the red label.
				this.GetTrans("red_label", null).localPosition = new Vector3(-1f, -45f, 0f);
				return true;
			}
		}
		this.SetActive(this.GetTrans("red_label", null), false);
		return false;
	}

	/// <summary>
	/// The QTE tab shows a fixed 1200% value and the fourth title background, and keeps only
	/// label_title visible.
	/// </summary>
	private void SetQTEInfo(Transform trans)
	{
		Transform contentTrans = this.GetTrans(trans, "content", null);
		this.SetLabel(contentTrans, "1200%", null);
		UISprite titleBgSprite = this.GetTrans("titleBg", null).GetComponent<UISprite>();
		titleBgSprite.spriteName = "tittle_skill_bg4";
		Transform currentTitleTrans = this.GetTrans("bg_title", null);
		this.SetActive(this.GetTrans(currentTitleTrans, "label_title", null), true);
		this.SetActive(this.GetTrans(currentTitleTrans, "label_title1", null), false);
	}

	private void SetDODGEInfo()
	{
		UISprite titleBgSprite = this.GetTrans("titleBg", null).GetComponent<UISprite>();
		titleBgSprite.spriteName = "tittle_skill_bg4";
		Transform currentTitleTrans = this.GetTrans("bg_title", null);
		this.SetActive(this.GetTrans(currentTitleTrans, "label_title", null), true);
		this.SetActive(this.GetTrans(currentTitleTrans, "label_title1", null), false);
	}

	/// <summary>
	/// Chooses between the advance view and the level-up view. Advancing is offered when m_adv is
	/// below 3, a row for m_adv + 1 exists, and the current level equals that row's Levellocked.
	/// This is the same test GetbWillAdvUp applies.
	/// </summary>
	private void SetSkillInfo(Transform trans)
	{
		bool canAdvance = false;
		NewPassiveSkillDesc newPassiveSkillDesc = null;
		if (this.m_currentSkill.data.m_adv >= 3)
		{
			canAdvance = false;
		}
		else
		{
			ResourceSys gameSystem = GameRoot.GetGameSystem<ResourceSys>();
			NewPassiveSkillDescID key = new NewPassiveSkillDescID((this.m_currentSkill.data.m_index != PSkillSys.QTE_INDEX) ? this.m_currentSkillTree.m_id : 0, this.m_currentSkill.data.m_index, this.m_currentSkill.data.m_adv + 1);
			newPassiveSkillDesc = gameSystem.GetEntry<NewResPassiveSkillDescList>(key) as NewPassiveSkillDesc;
			if (newPassiveSkillDesc != null)
			{
				if (this.m_currentSkill.data.m_level == newPassiveSkillDesc.Levellocked)
				{
					canAdvance = true;
				}
			}
		}
		Transform root = this.GetTrans("levelup_btn_root", null);
		this.ShowChild(root, "advup_btn", canAdvance);
		this.SetActive(this.GetTrans(trans, "skill_info", null), !canAdvance);
		this.SetActive(this.GetTrans(trans, "advup_root", null), canAdvance);
		Transform currentTitleTrans = this.GetTrans("bg_title", null);
		this.SetActive(this.GetTrans(currentTitleTrans, "label_title", null), !canAdvance);
		this.SetActive(this.GetTrans(currentTitleTrans, "label_title1", null), canAdvance);
		UISprite titleBgSprite = this.GetTrans("titleBg", null).GetComponent<UISprite>();
		// The title background number is m_adv + 1, plus one when advancing, capped at 4. So m_adv
		// 2 while advancing gives 4, and m_adv 3 without advancing also gives 4.
		int titleBgIndex = (int)(this.m_currentSkill.data.m_adv + 1);
		if (canAdvance)
		{
			titleBgIndex++;
		}
		if (titleBgIndex > 4)
		{
			titleBgIndex = 4;
		}
		titleBgSprite.spriteName = "tittle_skill_bg" + titleBgIndex;
		if (canAdvance)
		{
			this.SetSkillAdvupInfo(newPassiveSkillDesc);
		}
		else
		{
			this.SetSkillLvupInfo(this.GetTrans(trans, "skill_info", null));
		}
	}

	/// <summary>
	/// Returns how many of the first required item are still missing; zero or less means enough.
	/// Only Item[0] is considered.
	/// </summary>
	private int CheckCanAdvup(NewPassiveSkillDesc desc)
	{
		int itemnum = PackSys.CreateInstance().GetItemByID(desc.Item[0].id).num;
		return desc.Item[0].num - itemnum;
	}

	/// <summary>
	/// Fills the advance panel from the next stage's row: stage labels, description, material icon
	/// and count, the diamond top-up, and point and money costs. Each cost uses one color tag when
	/// short and another when enough.
	/// </summary>
	private void SetSkillAdvupInfo(NewPassiveSkillDesc desc)
	{
		ResourceSys gameSystem = GameRoot.GetGameSystem<ResourceSys>();
		Transform trans = this.GetTrans("advup_root", null);
		// desc.ID.Level is the target stage, so prev shows Level − 1 and next shows Level, each
		// with the color tag m_qualityColor holds for that stage.
		this.SetLabel(this.GetTrans(trans, "prev", null), WindowRoot.m_qualityColor[desc.ID.Level - 1] + (desc.ID.Level - 1) + TextData.GetText(3234), null);
		this.SetLabel(this.GetTrans(trans, "next", null), WindowRoot.m_qualityColor[(int)desc.ID.Level] + desc.ID.Level + TextData.GetText(3234), null);
		this.SetLabel(this.GetTrans(trans, "desc", null), desc.Describes, null);
		Transform materialTrans = this.GetTrans(trans, "material", null);
		this.m_materialItem = (gameSystem.GetEntry<ResItemsList>(desc.Item[0].id) as ResItem);

		if (NullUtil.IsNull(m_materialItem))
		{
			SetActive(materialTrans, false);
		}
		else
		{
			SetActive(materialTrans, true);
		}
		this.SetSprite(this.GetTrans(materialTrans, "ico", null), this.m_materialItem.icon);
		this.SetItemQulity(this.GetTrans(materialTrans, "quality", null), this.m_materialItem);
		string materialCountText = string.Empty;
		int itemnum = PackSys.CreateInstance().GetItemByID(desc.Item[0].id).num;
		if (itemnum < desc.Item[0].num)
		{
			materialCountText = string.Concat(new object[]
			{
				"[dc0000]",
				itemnum,
				"[511700]/",
				desc.Item[0].num
			});
		}
		else
		{
			materialCountText = string.Concat(new object[]
			{
				"[0b7200]",
				itemnum,
				"[511700]/",
				desc.Item[0].num
			});
		}
		this.SetLabel(this.GetTrans(materialTrans, "num", null), materialCountText, null);
		Transform diamondNeedTrans = this.GetTrans(trans, "diamondNeed", null);
		Transform checkIcoTrans = this.GetTrans(diamondNeedTrans, "checkico", null);
		// Missing material is priced at missingCount times ConstantsData value 270001; for
		// example, 3 missing with a value of 10 shows 30. With diamonds turned off, the advance
		// button is greyed and disabled.
		int missingCount = this.CheckCanAdvup(desc);
		if (missingCount > 0)
		{
			this.SetActive(diamondNeedTrans, true);
			this.SetLabel(this.GetTrans(diamondNeedTrans, "num", null), missingCount * (int)ConstantsData.GetValue(270001));
			if (!this.m_useDiamond)
			{
				this.SetGray(this.GetTrans("advup_btn", null), true, false);
				this.SetButtomActive(this.GetTrans("advup_btn", null), false);
			}
			else
			{
				this.SetGray(this.GetTrans("advup_btn", null), false, false);
				this.SetButtomActive(this.GetTrans("advup_btn", null), true);
			}
		}
		else
		{
			this.SetActive(diamondNeedTrans, false);
			this.SetGray(this.GetTrans("advup_btn", null), false, false);
			this.SetButtomActive(this.GetTrans("advup_btn", null), true);
		}
		trans = this.GetTrans("cost_root", null);
		string pointText = desc.Points.ToString();
		if (PSkillSys.Instance.m_remainSkillPoint < desc.Points)
		{
			pointText = "[dc0000]" + pointText;
		}
		else
		{
			pointText = "[0b7200]" + pointText;
		}
		this.SetLabel(this.GetTrans(trans, "point_value", null), pointText, null);
		string moneyText = desc.Money.ToString();
		if (PackSys.CreateInstance().GetMoney() < (int)desc.Money)
		{
			moneyText = "[dc0000]" + moneyText;
		}
		else
		{
			moneyText = "[0b7200]" + moneyText;
		}
		this.SetLabel(this.GetTrans(trans, "money_value", null), moneyText, null);
	}

	/// <summary>
	/// Fills the current and next-level damage lines and the point and money costs taken from the
	/// current skill's m_cost. For the passive skill, the title depends on tree id 1, 2 or 3; any
	/// other id logs an error and leaves the title unchanged.
	/// </summary>
	private void SetSkillLvupInfo(Transform info)
	{
		Transform costRoot = this.GetTrans(base.transform, "cost_root", null);
		Transform currentTrans = this.GetTrans(info, "current", null);
		Transform nextLevelTrans = this.GetTrans(info, "next_level", null);
		if (this.m_currentSkill.data == null || this.m_currentSkill.data.m_level <= 0)
		{
			this.SetActive(this.GetTrans(currentTrans, "locked_dps", null), true);
			this.SetActive(this.GetTrans(currentTrans, "unlocked_dps", null), false);
		}
		else
		{
			this.SetActive(this.GetTrans(currentTrans, "locked_dps", null), false);
			this.SetActive(this.GetTrans(currentTrans, "unlocked_dps", null), true);
			if (this.m_currentSkill.data.m_index == PSkillSys.PASSIVE_INDEX)
			{
				EnumText enumText = EnumText.ET_NONE;
				switch (this.m_currentSkillTree.m_id)
				{
				case 1:
					enumText = EnumText.ET_S_PHY_ATTACK_BUFF;
					break;
				case 2:
					enumText = EnumText.ET_S_MAG_ATTACK_BUFF;
					break;
				case 3:
					enumText = EnumText.ET_S_CRIT_BUFF;
					break;
				default:
					CDebug.LogError("[SECOND SKILL] check weapon id " + this.m_currentSkillTree.m_id);
					break;
				}
				if (enumText != EnumText.ET_NONE)
				{
					this.SetLabel(this.GetTrans("unlocked_dps_title", null), TextData.GetText(enumText), null);
				}
			}
			else
			{
				this.SetLabel(this.GetTrans("unlocked_dps_title", null), TextData.GetText(EnumText.ET_S_DPS), null);
			}
			this.SetLabel(this.GetTrans(currentTrans, "content", null), this.GetSkillInfo(false), null);
		}
		this.SetLabel(this.GetTrans(nextLevelTrans, "content", null), this.GetSkillInfo(true), null);
		Transform nextContentTrans = this.GetTrans(nextLevelTrans, "content", null);
		// When SetUnlockLevel reports a blocked next level, the content is pinned lower. Otherwise
		// SetMiddle centres it with a 12-unit x offset.
		if (this.SetUnlockLevel())
		{
			nextContentTrans.localPosition = new Vector3(-12f, -45f, 0f);
		}
		else
		{
			this.SetMiddle(nextContentTrans, new Vector3(12f, 0f, 0f), 0);
		}
		// Missing data counts as a cost of zero for both points and money.
		int pointCost = (this.m_currentSkill.data == null) ? 0 : this.m_currentSkill.data.m_cost.point;
		string pointText = pointCost.ToString();
		if (PSkillSys.Instance.m_remainSkillPoint < pointCost)
		{
			pointText = "[dc0000]" + pointText;
		}
		else
		{
			pointText = "[0b7200]" + pointText;
		}
		this.SetLabel(this.GetTrans(costRoot, "point_value", null), pointText, null);
		int moneyCost = (this.m_currentSkill.data == null) ? 0 : this.m_currentSkill.data.m_cost.money;
		string moneyText = moneyCost.ToString();
		if (PackSys.CreateInstance().GetMoney() < (int)((uint)moneyCost))
		{
			moneyText = "[dc0000]" + moneyText;
		}
		else
		{
			moneyText = "[0b7200]" + moneyText;
		}
		this.SetLabel(this.GetTrans(costRoot, "money_value", null), moneyText, null);
	}

	/// <summary>
	/// Fills description row index for the current skill. Row 0 gets the base caption and shows
	/// first_fill_widget. Later rows get the row name followed by an unlocked mark, an unlock-level
	/// warning, or nothing when the row is the advance available right now. Then the body text,
	/// bullet icon and highlight are set.
	/// </summary>
	private void SetDescLabel(Transform trans, int key_index, int index)
	{
		string text = this.m_descNameColor;
		ResourceSys gameSystem = GameRoot.GetGameSystem<ResourceSys>();
		NewPassiveSkillDescID key = new NewPassiveSkillDescID((this.m_currentSkill.data.m_index != PSkillSys.QTE_INDEX) ? this.m_currentSkillTree.m_id : 0, this.m_currentSkill.data.m_index, index);
		NewPassiveSkillDesc newPassiveSkillDesc = gameSystem.GetEntry<NewResPassiveSkillDescList>(key) as NewPassiveSkillDesc;
		if (newPassiveSkillDesc != null)
		{
			// True only for the row just after the current stage, and only while GetbWillAdvUp
			// holds. Example: m_adv 1 with the level equal to row 2's Levellocked gives true for
			// index 2.
			bool canAdvanceNow = (int)(this.m_currentSkill.data.m_adv + 1) == index && this.GetbWillAdvUp();
			if (index == 0)
			{
				if (this.m_currentSkill.data.m_index == PSkillSys.QTE_INDEX)
				{
					text = text + TextData.GetText(EnumText.ET_S_QTE_BASE_DESC) + "\n";
				}
				else
				{
					text = text + TextData.GetText(EnumText.ET_S_SKILL_BASE_DESC) + "\n";
				}
				this.SetActive(this.GetTrans(trans, "first_fill_widget", null), true);
			}
			else
			{
				this.SetActive(this.GetTrans(trans, "first_fill_widget", null), false);
				text = text + newPassiveSkillDesc.Name + " ";
				bool isUnlocked = false;
				if (this.m_currentSkill.data.m_index == PSkillSys.QTE_INDEX)
				{
					// QTE rows unlock by player level. Other rows need both skill level ≥
					// Levellocked and m_adv ≥ the row index.
					isUnlocked = ((int)CPlayer.GetSelf().m_level >= newPassiveSkillDesc.Levellocked);
				}
				else
				{
					isUnlocked = ((int)this.m_currentSkill.data.m_level >= newPassiveSkillDesc.Levellocked && (int)this.m_currentSkill.data.m_adv >= index);
				}
				if (isUnlocked)
				{
					// Unlocked QTE rows get no unlocked mark.
					if (this.m_currentSkill.data.m_index != PSkillSys.QTE_INDEX)
					{
						text = text + "[0b7200](" + TextData.GetText(EnumText.ET_S_UNLOCKED) + ")\n";
					}
				}
				else
				{
					if (!canAdvanceNow)
					{
						text = string.Concat(new object[]
						{
							text,
							"[dc0000]",
							TextData.GetText(EnumText.ET_S_WILL_UNLOCK, new string[]
							{
								newPassiveSkillDesc.Levellocked.ToString()
							}),
							"\n"
						});
					}
					else
					{
						text += "\n";
					}
				}
			}
			text = TortaDorTools.AssembleStr(new object[]
			{
				text,
				this.m_descContentColor + newPassiveSkillDesc.Describes
			});
			this.SetLabel(this.GetTrans(trans, "content", null), text, null);
			if (this.m_currentSkill.data.m_index == PSkillSys.QTE_INDEX)
			{
				this.SetActive(this.GetTrans(trans, "littlecircle", null), false);
			}
			else
			{
				this.SetActive(this.GetTrans(trans, "littlecircle", null), true);
			}
			this.SetSprite(this.GetTrans(trans, "littlecircle", null), this.m_descContentIco[index]);
			text = this.m_descNameColor;
			if (canAdvanceNow)
			{
				this.SetActive(this.GetTrans(trans, "high_light_bg", null), true);
				this.SetSprite(this.GetTrans(trans, "high_light_bg", null), "frame_skill_lightbg2");
				this.SetActive(this.GetTrans(trans, "will_unlock", null), true);
			}
			else
			{
				this.SetActive(this.GetTrans(trans, "high_light_bg", null), false);
				this.SetActive(this.GetTrans(trans, "will_unlock", null), false);
				// The first matching row clears the just-advanced flag, so at most one row gets
				// the lightbg1 highlight per advance.
				if (this.m_skillJustAdvUped && this.m_currentSkill.data.m_adv == index)
				{
					this.m_skillJustAdvUped = false;
					this.SetActive(this.GetTrans(trans, "high_light_bg", null), true);
					this.SetSprite(this.GetTrans(trans, "high_light_bg", null), "frame_skill_lightbg1");
				}
			}
		}
	}

	/// <summary>
	/// Draws the tree buff. When m_buffId is -1 it shows the no-buff text, otherwise the current
	/// buff and its level. The progress bar shows progress toward the next buff, or a full bar when
	/// m_ownPointOfNextBuff is -1. The name label reads m_currentSkillTree, which is also what
	/// RefreshLeft passes as tree.
	/// </summary>
	private void SetSkillBuff(PSkillSys.PSkillTree tree)
	{
		if (tree == null)
		{
			return;
		}
		Transform buffRoot = this.GetTrans("skill_buff", null);
		this.SetLabel(this.GetTrans(buffRoot, "name", null), m_currentSkillTree.m_name + TextData.GetText(EnumText.ET_S_NAME_SUFFIX), null);
		if (tree.m_buffId == -1)
		{
			this.SetActive(this.GetTrans(buffRoot, "current_buff", null), false);
			this.SetActive(this.GetTrans(buffRoot, "no_buff", null), true);
			this.SetLabel(this.GetTrans(buffRoot, "no_buff", null), TextData.GetText(EnumText.ET_S_NOBUFF), null);
		}
		else
		{
			this.SetActive(this.GetTrans(buffRoot, "no_buff", null), false);
			this.SetActive(this.GetTrans(buffRoot, "current_buff", null), true);
			this.SetLabel(this.GetTrans(buffRoot, "attr_topic", null), TextData.GetText(EnumText.ET_S_BUFF_TITLE), null);
			this.SetLabel(this.GetTrans(buffRoot, "level_value", null), tree.m_level.ToString(), null);
			ResourceSys gameSystem = GameRoot.GetGameSystem<ResourceSys>();
			ResBuff resBuff = gameSystem.GetEntry<ResBuffList>(tree.m_buffId) as ResBuff;
			this.SetLabel(this.GetTrans(buffRoot, "attr_value", null), resBuff.remark, null);
		}
		if (tree.m_ownPointOfNextBuff == -1)
		{
			this.SetActive(this.GetTrans(buffRoot, "next_buff", null), false);
			this.SetSlider(this.GetTrans(buffRoot, "progress_bar", null), 1f);
		}
		else
		{
			this.SetActive(this.GetTrans(buffRoot, "next_buff", null), true);
			this.SetLabel(this.GetTrans(buffRoot, "next_attr_topic", null), tree.m_ownPointOfNextBuff.ToString(), null);
			this.SetLabel(this.GetTrans(buffRoot, "next_attr_value", null), TextData.GetText(EnumText.ET_S_NEXTFONTBUFF, new string[]
			{
				tree.m_needPointOfNextBuff.ToString()
			}), null);
			// Fill ratio is owned over needed points; for example 30 of 120 gives 0.25.
			this.SetSlider(this.GetTrans(buffRoot, "progress_bar", null), (float)tree.m_ownPointOfNextBuff * 1f / (float)tree.m_needPointOfNextBuff);
		}
	}

	/// <summary>
	/// Removes the highlight and scale from the card that held the old selection, selects the given
	/// card, and redraws only the right panel. It then notifies the new-player guide with the
	/// card's name, for example skill_card_3.
	/// </summary>
	private void SetCurrentSkill(Transform trans, int keyIndex, int index)
	{
		foreach (KeyValuePair<Transform, PSkillSys.PPSkill> current in this.m_transSkillDic)
		{
			if (current.Value == this.m_currentSkill)
			{
				this.SetActive(this.GetTrans(current.Key, "hight_light", null), false);
				current.Key.localScale = Vector3.one;
			}
		}
		this.m_currentSkill = this.m_transSkillDic[trans];
		this.m_currentSelectIndex = index;
		this.SetActive(this.GetTrans(trans, "hight_light", null), true);
		trans.localScale = Vector3.one * 1.1f;
		this.RefreshRight();
		base.TriggerNewPlayerGuideBtn(trans.name);
	}

	/// <summary>
	/// Fixed cost of 20, filled into the first placeholder of the buy-point prompt.
	/// </summary>
	private int GetBuyPointCost()
	{
		return 20;
	}

	private void GoBuyMoneyWindow(object param1 = null, object param2 = null)
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.yaoqianshu_ui_window, true, 0, string.Empty);
	}

	private void GoBuyDiamondWindow(object param1 = null, object param2 = null)
	{
	}

	/// <summary>
	/// OK callback of the buy-point prompt; it sends the purchase request.
	/// </summary>
	private void CheckAddPoint(object param1 = null, object param2 = null)
	{
		this.SendBuyPointMsg();
	}

	/// <summary>
	/// Maps an error code to a response. Lacking money or diamonds opens a resource guide for ids
	/// 100000 or 100030. Lacking points opens an error window whose OK buys points. Lacking items
	/// opens an error window with text id 51 on its yes button. Other codes do nothing.
	/// </summary>
	public void HandleErrorDetail(CS_ERRNO errno)
	{
		HandleErrorWindow.CallBack m_okCallBack = null;
		string text = null;
		switch (errno)
		{
		case CS_ERRNO.ERRNO_SKILL_LACKMONEY:
			this.ShowResGuideWindow(100000);
			break;
		case CS_ERRNO.ERRNO_SKILL_LACKPOINT:
			m_okCallBack = new HandleErrorWindow.CallBack(this.CheckAddPoint);
			text = TextData.GetText(EnumText.ET_NOTENOUGH_POINT_NEED_VIP, new string[]
			{
				this.GetBuyPointCost().ToString(),
				PSkillSys.Instance.m_buyTimes.ToString()
			});
			// The title text id is the error code itself, cast to EnumText.
			HandleErrorWindow.m_titleStr = this.m_descTitleColor + TextData.GetText((EnumText)errno);
			HandleErrorWindow.m_contentStr = text;
			HandleErrorWindow.m_okCallBack = m_okCallBack;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1, string.Empty);
			break;
		case CS_ERRNO.ERRNO_ITEM_LESS:
			HandleErrorWindow.m_contentID = (int)errno;
			HandleErrorWindow.m_yesTextID = 51;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0, string.Empty);
			break;
		case CS_ERRNO.ERRNO_DIAMOND_LESS:
			this.ShowResGuideWindow(100030);
			break;
		}
	}

	/// <summary>
	/// Fail callback for the network requests; it forwards the header's error code.
	/// </summary>
	public void HandleError(SCPackage msg)
	{
		this.HandleErrorDetail(msg.head.errno);
	}

	protected override void UpdatePerSecond()
	{
		if (this.m_showCDFlag)
		{
			this.RefreshSkillPoint();
		}
	}

	/// <summary>
	/// Each frame updates the description scroll bars and the card transforms. The null checks
	/// cover frames before InitWindowDetial has built the views.
	/// </summary>
	private void Update()
	{
		base.Update();
		if (this.m_descScrollView != null)
		{
			this.m_descScrollView.UpdateProgressBar();
		}
		if (this.m_descScrollView1 != null)
		{
			this.m_descScrollView1.UpdateProgressBar();
		}
		if (this.m_skillScrollView != null)
		{
			this.m_skillScrollView.UpdateTransform();
		}
	}

	/// <summary>
	/// Moves the card camera to card index and ignores indices outside the card list; for example
	/// topBtn at index 0 asks for -1 and nothing happens. m_currentSelectIndex itself is not
	/// changed here.
	/// </summary>
	private void switchSkillSelect(int index)
	{
		if (index < 0 || index >= this.m_skillCardTransList.Count)
		{
			return;
		}
		TortaDorDraggableCamera tortaDorDraggableCamera = this.m_skillScrollView.getDraggableCamera() as TortaDorDraggableCamera;
		tortaDorDraggableCamera.JumpTo(this.m_skillCardTransList[index].gameObject);
	}

	/// <summary>
	/// Dispatches by the clicked object's name. The level-up buttons only set flags inside the
	/// switch. The shared check after it drops locked, QTE and later cards, shows a maxed message,
	/// or sends the request, in automatic mode for levelup2_btn.
	/// </summary>
	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!base.CheckBtnCanClick(gb, false))
		{
			return;
		}
		base.HandleWidgetClick(gb);
		string name = gb.name;
		bool isAuto = false;
		bool isLevelUp = false;
		switch (name)
		{
		case "levelup2_btn":
			isAuto = true;
			isLevelUp = true;
			break;
		case "levelup_btn":
			isLevelUp = true;
			break;
		case "advup_btn":
			this.SendSkillAdvUpMsg(this.m_currentSkill.data);
			break;
		case "add_point_btn":
		{
			ResourceSys gameSystem = GameRoot.GetGameSystem<ResourceSys>();
			VIP vIP = gameSystem.GetEntry<ResVIPList>(VipSys.Instance.GetVipLv()) as VIP;
			// The add-point prompt opens only while points are below the VIP cap.
			if (PSkillSys.Instance.m_remainSkillPoint >= (int)vIP.skillpoints)
			{
				break;
			}
			string text = TextData.GetText(EnumText.ET_NOTENOUGH_POINT_NEED_VIP, new string[]
			{
				this.GetBuyPointCost().ToString(),
				PSkillSys.Instance.m_buyTimes.ToString()
			});
			HandleErrorWindow.m_contentStr = text;
			HandleErrorWindow.m_okCallBack = new HandleErrorWindow.CallBack(this.CheckAddPoint);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1, string.Empty);
			break;
		}
		case "switch_left":
			this.SwitchWeaponAndRefreshUIWindow(-1);
			break;
		case "switch_right":
			this.SwitchWeaponAndRefreshUIWindow(1);
			break;
		case "botBtn":
			this.switchSkillSelect(this.m_currentSelectIndex + 1);
			break;
		case "topBtn":
			this.switchSkillSelect(this.m_currentSelectIndex - 1);
			break;
		// Flips m_useDiamond and updates the tick and the advance button at once.
		// SendSkillAdvUpMsg reads the flag when the advance is clicked.
		case "checkbox":
		{
			this.m_useDiamond = !this.m_useDiamond;
			Transform checkIcoTrans = this.GetTrans(this.GetTrans(this.GetTrans("advup_root", null), "diamondNeed", null), "checkico", null);
			this.SetActive(checkIcoTrans, this.m_useDiamond);
			this.SetGray(this.GetTrans("advup_btn", null), !this.m_useDiamond, false);
			this.SetButtomActive(this.GetTrans("advup_btn", null), this.m_useDiamond);
			break;
		}
		case "material":
			this.ClickMaterialBtn();
			break;
		}
		if (isLevelUp)
		{
			if (this.m_currentSkill.data.m_level == 0 || this.m_currentSkill.data.m_index >= PSkillSys.QTE_INDEX)
			{
				return;
			}
			if (PSkillSys.Instance.IsSkillLevelMaxed(this.m_currentSkill.data))
			{
				string contentStr = TextData.GetText(EnumText.ET_S_LEVEL_MAXED);
				HandleErrorWindow.m_contentStr = contentStr;
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0, string.Empty);
				return;
			}
			this.SendSkillLvlupMsg(this.m_currentSkill.data, isAuto);
		}
	}

	/// <summary>
	/// Going back also asks the first skill window to refresh.
	/// </summary>
	protected override void HandleBackBtn()
	{
		base.HandleBackBtn();
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFirstSkillWindow, null, null);
	}

	/// <summary>
	/// Queues the unlock tip window with p2 = id × 10 + adv, so id 12 at stage 2 gives 122. It logs
	/// and returns when a nonzero id differs from the selected skill's id.
	/// </summary>
	private void PopUnlockWindow(int id, int adv)
	{
		if (id != 0 && this.m_currentSkill.data.m_id != id)
		{
			CDebug.LogError("[SKILL] passive skill unlock data wrong!!!");
			return;
		}
		var skillById = PSkillSys.Instance.GetSkillById(id);
		PopupItem item = new PopupItem();
		item.m_WindowEnum = TortaDorWindowEnum.tip_unlock_ui_window;
		item.p1 = 0;
		item.p2 = id * 10 + adv;
		PopupWindowManager.getinstance().Unlock();
		PopupWindowManager.getinstance().PushWindow(item);
	}

	/// <summary>
	/// Checks everything locally before sending. The next stage row must exist, missing material
	/// needs diamonds turned on and enough diamonds, and then points and money are checked. Each
	/// failure goes to HandleErrorDetail and sends nothing.
	/// </summary>
	private void SendSkillAdvUpMsg(PSkillSys.PSkill skill)
	{
		ResourceSys gameSystem = GameRoot.GetGameSystem<ResourceSys>();
		NewPassiveSkillDescID key = new NewPassiveSkillDescID((this.m_currentSkill.data.m_index != PSkillSys.QTE_INDEX) ? this.m_currentSkillTree.m_id : 0, this.m_currentSkill.data.m_index, this.m_currentSkill.data.m_adv + 1);
		NewPassiveSkillDesc desc = gameSystem.GetEntry<NewResPassiveSkillDescList>(key) as NewPassiveSkillDesc;
		bool is_useDiamond = false;
		if (desc == null)
		{
			return;
		}
		Transform checkIcoTrans = this.GetTrans(this.GetTrans(this.GetTrans("advup_root", null), "diamondNeed", null), "checkico", null);
		int itemnum = PackSys.CreateInstance().GetItemByID(desc.Item[0].id).num;
		if (itemnum < desc.Item[0].num)
		{
			if (!this.m_useDiamond)
			{
				this.HandleErrorDetail(CS_ERRNO.ERRNO_ITEM_LESS);
				return;
			}
			// The diamond cost is ConstantsData value 270001 per missing item, the same price
			// SetSkillAdvupInfo shows.
			if (PackSys.CreateInstance().GetDiamond() < (int)ConstantsData.GetValue(270001) * (desc.Item[0].num - itemnum))
			{
				this.HandleErrorDetail(CS_ERRNO.ERRNO_DIAMOND_LESS);
				return;
			}
			is_useDiamond = true;
		}
		if (PSkillSys.Instance.m_remainSkillPoint < desc.Points)
		{
			this.HandleErrorDetail(CS_ERRNO.ERRNO_SKILL_LACKPOINT);
			return;
		}
		// The money check compares the count of item id 100000 with desc.Money.
		if (PackSys.CreateInstance().GetItemByID(100000).num < (int)((uint)desc.Money))
		{
			this.HandleErrorDetail(CS_ERRNO.ERRNO_SKILL_LACKMONEY);
			return;
		}
		CSPackageBody cSPackageBody = new CSPackageBody();
		cSPackageBody.AdvSkillRep = new CSAdvSkillReq();
		cSPackageBody.AdvSkillRep.id = (int)skill.m_id;
		// use_diamond is true only when material was short and the diamond checks passed.
		cSPackageBody.AdvSkillRep.use_diamond = is_useDiamond;
		WindowRoot.NetRequest(CS_CMD.CS_LOGIC_CMD_SKILL_ADV, cSPackageBody, delegate(SCPackage msg)
		{
			if (msg.body.SkillAdvRsp == null)
			{
				CDebug.LogError("CS_LOGIC_CMD_SKILL_LEVUP receive null");
				return;
			}
			this.PlayUISound(EnumUISounds.UI_Skill_Upgrade_1);
			this.m_hasAnyOfSkillLvluped = true;
			this.m_skillJustLvluped = true;
			this.m_skillJustAdvUped = true;
			PSkillSys.Instance.SkillAdvUp(skill.m_id, msg.body.SkillAdvRsp);
			PSkillSys.Instance.RefreshData(PSkillSys.Instance.m_weaponList);
			// Only the right panel is redrawn here. The cards and the effect flagged above are
			// redrawn by the next RefreshLeft.
			this.RefreshRight();
			this.PopUnlockWindow(skill.m_id, msg.body.SkillAdvRsp.lev);
			GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange, null, null);
			// This success branch passes the skill id and the SkillAdvRsp level to the guide
			// trigger.
			if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.SkillLevelUp))
			{
				NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.SkillLevelUp, new string[]
				{
					skill.m_id.ToString(),
					msg.body.SkillAdvRsp.lev.ToString()
				});
			}
		}, true, new NetMsgSpecialFailCallBack(this.HandleError), true, false, null, false);
	}

	/// <summary>
	/// Requests the next level, or lev 0 in automatic mode. Before sending, it caps the target at
	/// the player-level cap and at the next advance row's Levellocked. It then sums per-level costs
	/// from the level-up table to check points and money.
	/// </summary>
	private void SendSkillLvlupMsg(PSkillSys.PSkill skill, bool is_autoLvUp)
	{
		int maxLevel = PSkillSys.Instance.GetMaxLevelByPlayerLevel((int)skill.m_level, skill.m_index);
		// A level past the player-level cap shows a tip and sends nothing.
		if (skill.m_level + 1 > maxLevel)
		{
			WindowRoot.ShowTips(TextData.GetText(EnumText.ET_RUFENG_DESC5));
			return;
		}
		CSPackageBody cSPackageBody = new CSPackageBody();
		int level = (int)skill.m_level;
		cSPackageBody.LevUpSkillRep = new CSLevupSkillReq();
		cSPackageBody.LevUpSkillRep.id = (int)skill.m_id;
		if (is_autoLvUp)
		{
			cSPackageBody.LevUpSkillRep.lev = 0;
		}
		else
		{
			cSPackageBody.LevUpSkillRep.lev = (int)(skill.m_level + 1);
		}
		int costSkillPoints = 0;
		int costMoney = 0;
		bool lacksPoints = false;
		bool lacksMoney = false;
		ResourceSys gameSystem = GameRoot.GetGameSystem<ResourceSys>();
		NewPassiveSkillDescID key = new NewPassiveSkillDescID((skill.m_index != PSkillSys.QTE_INDEX) ? this.m_currentSkillTree.m_id : 0, skill.m_index, skill.m_adv + 1);
		NewPassiveSkillDesc newPassiveSkillDesc = gameSystem.GetEntry<NewResPassiveSkillDescList>(key) as NewPassiveSkillDesc;
		if (newPassiveSkillDesc != null)
		{
			// Levels cannot pass the next advance threshold; for example, a cap of 40 with
			// Levellocked 30 becomes 30.
			if (maxLevel > newPassiveSkillDesc.Levellocked)
			{
				maxLevel = newPassiveSkillDesc.Levellocked;
			}
		}
		if (is_autoLvUp)
		{
			// Automatic mode adds one level at a time and stops at the first level it cannot
			// afford; a shortage counts as failure only on the very first level. Example: at level
			// 10 with 12 points and costs of 5 per level, levels 11 and 12 fit (10 points) and
			// level 13 would need 15. maxLevel becomes 12 and the tip reports 10 points.
			for (int i = level + 1; i <= maxLevel; i++)
			{
				PlayerSkillLevelUp playerSkillLevelUp = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPlayerSkillLevelUpList>(i) as PlayerSkillLevelUp;
				if (costSkillPoints + (int)((uint)playerSkillLevelUp.skill[(int)skill.m_index].costPoint) > PSkillSys.Instance.m_remainSkillPoint)
				{
					if (i == level + 1)
					{
						lacksPoints = true;
					}
					maxLevel = i - 1;
					break;
				}
				if (costMoney + (int)((uint)playerSkillLevelUp.skill[(int)skill.m_index].costMoney) > PackSys.CreateInstance().GetMoney())
				{
					if (i == level + 1)
					{
						lacksMoney = true;
					}
					maxLevel = i - 1;
					break;
				}
				costSkillPoints += (int)((uint)playerSkillLevelUp.skill[(int)skill.m_index].costPoint);
				costMoney += (int)((uint)playerSkillLevelUp.skill[(int)skill.m_index].costMoney);
			}
		}
		else
		{
			// Single-step mode checks only the cost of level m_level + 1.
			PlayerSkillLevelUp nextPlayerSkillLevelUp = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResPlayerSkillLevelUpList>((int)(skill.m_level + 1)) as PlayerSkillLevelUp;
			costSkillPoints = (int)nextPlayerSkillLevelUp.skill[(int)skill.m_index].costPoint;
			costMoney = (int)nextPlayerSkillLevelUp.skill[(int)skill.m_index].costMoney;
			if (costSkillPoints > PSkillSys.Instance.m_remainSkillPoint)
			{
				lacksPoints = true;
			}
			if (costMoney > PackSys.CreateInstance().GetMoney())
			{
				lacksMoney = true;
			}
		}
		// When both are short, the points error is reported and the money error is not.
		if (lacksPoints)
		{
			this.HandleErrorDetail(CS_ERRNO.ERRNO_SKILL_LACKPOINT);
		}
		else if (lacksMoney)
		{
			this.HandleErrorDetail(CS_ERRNO.ERRNO_SKILL_LACKMONEY);
		}
		else
		{
			WindowRoot.NetRequest(CS_CMD.CS_LOGIC_CMD_SKILL_LEVUP, cSPackageBody, delegate(SCPackage msg)
			{
				if (msg.body.SkillLevUpRsp == null)
				{
					CDebug.LogError("CS_LOGIC_CMD_SKILL_LEVUP receive null");
				}
				this.PlayUISound(EnumUISounds.UI_Skill_Upgrade_1);
				this.m_hasAnyOfSkillLvluped = true;
				this.m_skillJustLvluped = true;
				PSkillSys.Instance.SkillLevelUp(msg.body.SkillLevUpRsp);
				PSkillSys.Instance.RefreshData(PSkillSys.Instance.m_weaponList);
				this.RefreshRight();
				if (is_autoLvUp)
				{
					WindowRoot.ShowTips(TextData.GetText(EnumText.ET_TARGET_AUTOLVLUP, new string[]
					{
						costMoney.ToString(),
						costSkillPoints.ToString()
					}));
				}
				else
				{
					WindowRoot.ShowTips(TextData.GetText(EnumText.ET_TARGET_LVLUP));
				}
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange, null, null);
				//上传技能升级事件
				DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_Skill_Ex);
				if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.SkillLevelUp))
				{
					NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.SkillLevelUp, new string[]
					{
						msg.body.SkillLevUpRsp.id.ToString(),
						msg.body.SkillLevUpRsp.lev.ToString()
					});
				}
			}, true, new NetMsgSpecialFailCallBack(this.HandleError), true, false, null, false);
		}
	}

	/// <summary>
	/// Redraws only while the window is open and the count differs from the last one seen, so
	/// repeated events with the same count do nothing.
	/// </summary>
	private void OnSkillPointChange(int num)
	{
		if (!this.m_open || this.lastNum == num)
		{
			return;
		}
		this.lastNum = num;
		this.RefreshData();
	}

	/// <summary>
	/// The reply's purchase count is stored in PSkillSys.m_buyTimes, which the buy-point prompt
	/// text shows.
	/// </summary>
	private void SendBuyPointMsg()
	{
		CS_CMD cmd = CS_CMD.CS_CMD_SKILL_BUYPOINT;
		WindowRoot.NetRequest(cmd, null, delegate(SCPackage msg)
		{
			if (msg.body.skillbuypointRsp == null)
			{
				CDebug.LogError("CS_LOGIC_CMD_SKILL_BUYPOINT receive null");
			}
			PSkillSys.Instance.m_buyTimes = (int)msg.body.skillbuypointRsp.point_buycount;
		}, true, new NetMsgSpecialFailCallBack(this.HandleError), true, false, null, false);
	}

	private bool IsPeerlessSkill()
	{
		return this.m_currentSkill.data.m_index == 4u;
	}

	private bool IsPassiveSkill()
	{
		return this.m_currentSkill.data.m_index == 5u;
	}

	private bool IsQteSkill()
	{
		return this.m_currentSkill.data.m_index == PSkillSys.QTE_INDEX;
	}

	/// <summary>
	/// True when a row for the next stage exists and the skill level equals its Levellocked
	/// exactly; one level past that threshold gives false.
	/// </summary>
	private bool GetbWillAdvUp()
	{
		ResourceSys gameSystem = GameRoot.GetGameSystem<ResourceSys>();
		NewPassiveSkillDescID key = new NewPassiveSkillDescID((this.m_currentSkill.data.m_index != PSkillSys.QTE_INDEX) ? this.m_currentSkillTree.m_id : 0, this.m_currentSkill.data.m_index, this.m_currentSkill.data.m_adv + 1);
		NewPassiveSkillDesc newPassiveSkillDesc = gameSystem.GetEntry<NewResPassiveSkillDescList>(key) as NewPassiveSkillDesc;
		return newPassiveSkillDesc != null && this.m_currentSkill.data.m_level == newPassiveSkillDesc.Levellocked;
	}

	/// <summary>
	/// Also sets dragging on the card view once it exists.
	/// </summary>
	public override void SetScrollViewCanDrag(bool canDrag)
	{
		base.SetScrollViewCanDrag(canDrag);
		if (this.m_skillScrollView != null)
		{
			this.m_skillScrollView.SetCanDrag(canDrag);
		}
	}

	public void SetScrollViewCanClick(bool canClick, string name)
	{
		if (this.m_skillScrollView != null)
		{
			this.m_skillScrollView.SetCanClickItem(canClick, name);
		}
	}

	/// <summary>
	/// Opens the item detail window for the material last drawn by SetSkillAdvupInfo.
	/// </summary>
	private void ClickMaterialBtn()
	{
		EquipDescribWindow.InitWindowByEquip(EquipType.Jinjie, this.m_materialItem, null, 1);
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, true, 0, "");
	}
}
