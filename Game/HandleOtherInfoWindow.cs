/*
 * Shows another player's profile from an enemy-info record taken from the UI temp data pool: a 3D
 * character with wings, the equipment and appearance slots, name, guild, VIP and friend button on
 * the left, and one right-hand panel per feature such as pets, mounts, wing signs, weapon skins,
 * formation, gems, beasts, runes, magic weapons and ranks. InitWindow reads the record, builds the
 * rune and wing-sign hole maps, draws the model and the left column, and then InitTabs registers
 * one show-and-refresh action for each tab the viewed player's level unlocks. Those tabs are
 * sorted into a horizontal button scroll view. A button click goes through HandleWidgetClick and
 * HandleBtnGruopClick to ReferhWindow, which runs the tab's action. Scroll views built by the
 * refresh methods record their render layers so the next rebuild can return them, and closing
 * resets the per-open flags and blanks the tab buttons.
 */
using tortador;
using System;
using System.Collections.Generic;
using zenrelin;
using UnityEngine;
using LuaInterface;

/// <summary>
/// Each override calls into TopBarRoot: InitWindow after setting up the camera, CreateWindow first,
/// and HandleWidgetClick before its own routing.
/// </summary>
public class HandleOtherInfoWindow : TopBarRoot
{
	/// <summary>
	/// Render layers taken by the phalanx, gem, rank, rune and wing-sign scroll views. A layer is
	/// appended on each refresh of those tabs, so the same layer can appear several times.
	/// InitWindowDetail hands every entry back to the window manager and then empties the list.
	/// </summary>
	private List<int> m_scrollViewLayerList = new List<int>();
	/// <summary>
	/// Layer used by the beast model and its camera. It stays -1 until DelayPosConstellation first
	/// requests one, and it is then kept for the life of the window. It is not added to
	/// m_scrollViewLayerList.
	/// </summary>
	private int m_shenshouLayer = -1;

	/// <summary>
	/// Tab ids. Each value is the key in m_InitTab, the prefix of the "&lt;id&gt;_static" marker
	/// and of the "&lt;id&gt;_otherInfoBtnGroupItem" button name, and the offset added to
	/// m_nDataTextIndex for the tab label.
	/// </summary>
	public enum EnumOtherInfoBtnType
	{
		/// <summary>
		/// 灵宠
		/// </summary>
		EOIT_LingChong = 0,
		/// <summary>
		/// 坐骑
		/// </summary>
		EOIT_ZuoQi = 1,

		/// <summary>
		/// 神翼
		/// </summary>
		WingSign = 2,

		/// <summary>
		/// 时装(武器界面)
		/// </summary>
		EOIT_ShiPin = 3,

		/// <summary>
		/// 阵法
		/// </summary>
		EOIT_ZhenFa = 4,

		/// <summary>
		/// 宝石
		/// </summary>
		EOIT_BaoShi = 5,
		
		/// <summary>
		/// 圣兽
		/// </summary>
		EOIT_ShengShou = 6,
		
		/// <summary>
		/// 符文
		/// </summary>
		EOIT_FuWen = 7,
		
		/// <summary>
		/// Magic weapon tab. InitTabs registers it with display order 2, so after sorting it sits
		/// directly after the pet tab.
		/// </summary>
		EOIT_MagicWeapon = 8,

		/// <summary>
		/// 排行榜
		/// </summary>
		EOIT_PaiHangBang = 9,
	}

	/// <summary>
	/// Name of the tab button prefab. It is also the substring HandleWidgetClick uses to recognise
	/// a tab click, so no other clickable widget name may contain it.
	/// </summary>
	private const string m_btnGroupScrollItemName = "otherInfoBtnGroupItem";
	private const string m_gemTitleGBName = "watchWinGemTitle";
	/// <summary>
	/// Cell size of one tab button in the horizontal button scroll view built by InitBtnGroup.
	/// </summary>
	private Vector2 m_btnGroupScrollScale = new Vector2(132f, 85f);
	/// <summary>
	/// Base text id for tab labels. InitItemShow adds the tab id, so the formation tab (id 4) reads
	/// text 192705.
	/// </summary>
	private int m_nDataTextIndex = 192701;
	/// <summary>
	/// Viewed player's record, replaced on every open from the temp pool. Most refresh methods read
	/// m_data.data directly, so they rely on InitWindow having set it.
	/// </summary>
	private PVPSys.EnemyInfo m_data;
	/// <summary>
	/// Half of the screen width beyond a 1136-wide layout. CreateWindow sets it once and subtracts
	/// it from the x of the pet and magic-weapon model roots.
	/// </summary>
	private float m_xCameraOffset;
	/// <summary>
	/// Button group over the tab scroll view's content. InitBtnGroup recreates it on every call. It
	/// marks the selected tab and reports the last click, so repeated clicks can be ignored.
	/// </summary>
	private TortaDorButtonGroup m_btnGroup;
	/// <summary>
	/// Tab button scroll view, created once by InitBtnGroup and reused on every later open.
	/// </summary>
	private TortaDorScollView m_btnGroupScrollview;
	private GameObject m_btnGroupScrollItem;
	/// <summary>
	/// Number of names in EnumOtherInfoBtnType, read once in CreateWindow.
	/// </summary>
	private int m_btnGroupCount;
	/// <summary>
	/// Set once RefreshRide has removed locked horses from the record's own horse list. The removal
	/// changes the shared list, so the flag limits it to once per open, and closing clears it.
	/// </summary>
	private bool m_isFilterHorse = false;
	/// <summary>
	/// Tabs unlocked for the current record, as pairs of tab id and display order. InitTabs sorts
	/// the list by order, so entry 0 is the default tab that InitWindow clicks and ReferhWindow
	/// falls back to.
	/// </summary>
	private List<CItemOrder> m_btnGroupList = new List<CItemOrder>();
	/// <summary>
	/// Maps a tab id to the closure built by HandleClickEvent. The closure shows that tab's panel
	/// and marker and then calls its refresh method.
	/// </summary>
	private Dictionary<int, Action> m_InitTab = new Dictionary<int, Action>();
	/// <summary>
	/// True until RefreshPet first moves the selection to the followed pet after an open.
	/// SwitchPet's manual index is kept after that.
	/// </summary>
	private bool m_firstIn = true;
	/// <summary>
	/// Id of the magic weapon the viewed player wears, copied from fabao.cur_dress by
	/// RefreshMagicWeapon. Zero means none is dressed.
	/// </summary>
	private int m_curUseMW = 0;

	//神装相关
	private Transform m_petEquipGroupTrans;

	/// <summary>
	/// Pairs a tab id with its display order, which is used only as the sort key in InitTabs.
	/// </summary>
	private class CItemOrder
	{
		public int m_id;
		public int m_order;
		public CItemOrder(int id, int order)
		{
			m_id = id;
			m_order = order;
		}
	}

	/// <summary>
	/// On open the order matters. The rune hole map must exist before RefreshMainLeftWindow, which
	/// passes m_holeMap to each equipment tooltip. Tabs must be registered by InitWindowDetail
	/// before the first sorted button can be clicked.
	/// </summary>
	public override void InitWindow(bool open = true, int state = 0)
	{
		InitCamera(open);

		base.InitWindow(open, state);

		if (open)
		{
			// The pool entry is cast directly, so an object of another type would throw here
			// instead of reaching the null check.
			m_data = (PVPSys.EnemyInfo)UITempDataPool.GetData(EnumUITempData.ETD_PvpInfo);
			if (m_data == null)
			{
				// Without enemy data the window closes itself through the close path, which also
				// resets the per-open state.
				this.InitWindow(false);
				return;
			}

			InitTopBar();

            // 设置符文
            InitFuWenHoleDic();

			//神翼
			InitWingSingHoleData();

            // The suit lookup result is dereferenced at once for its ID. The taozhuang button
            // looks the suit up again when clicked.
            zenrelin.ResEquipSuitBuff suit = EquipSys.Instance.GetElsePlayerEquipSuitBuffItem(m_data.data);
            m_curEquipSuitBuffID = suit.ID;

			// showPeople builds the 3D character before the left column and the tabs are filled.
			showPeople();
			RefreshMainLeftWindow();

			// A state of -1 makes ReferhWindow fall back to the first tab in sorted order.
			InitWindowDetail(-1);
			// With no unlocked tabs there is no button to click. ReferhWindow has already hidden
			// the panels through its fallback branch.
			if (m_btnGroupList.Count > 0)
			{
				// Button names follow "<tab id>_otherInfoBtnGroupItem" as set in InitItemShow;
				// clicking the first sorted entry selects the default tab without a click
				// animation.
				m_btnGroup.ClickButton(GetTrans(m_btnGroupList[0].m_id + "_" + m_btnGroupScrollItemName, true), false);
			}
		}
		else
		{
			// Reset on close so the next open picks the followed pet again and refilters the horse
			// list.
			m_firstIn = true;
			m_scrollViewLayerList.Clear();
			// The nested "btnGroupScrollView" child is the content root. InitBtnGroup wraps the
			// same transform in the button group, and its children are the tab buttons.
			Transform btnGroupScrollViewTrans = GetTrans(GetTrans("btnGroupScrollView"), "btnGroupScrollView");
			// The null check in the loop condition makes a missing content root skip the loop
			// instead of throwing.
			for (int i = 0; btnGroupScrollViewTrans != null && i < btnGroupScrollViewTrans.childCount; i++)
			{
				Transform child = btnGroupScrollViewTrans.GetChild(i);
				// Blanking names stops stale "<id>_otherInfoBtnGroupItem" names from matching
				// clicks or lookups before the scroll view renames items on the next open.
				child.name = "";
				SetActive(child, false);
			}

			m_isFilterHorse = false;
		}
	}

	/// <summary>
	/// One-time layout. It places the right panel, shifts the model roots for wide screens,
	/// registers the two gem row templates, loads the tab button prefab, and attaches the pet
	/// equipment group under the pet panel.
	/// </summary>
	protected override void CreateWindow()
	{
		base.CreateWindow();

		float screenWidth = TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth();
		// The right panel moves to half the screen width, keeping its y and z. A 1336-wide screen
		// places it at x 668.
		GetTrans("rightShow").localPosition = new Vector3(screenWidth / 2, GetTrans("rightShow").localPosition.y, GetTrans("rightShow").localPosition.z);
		// Horizontal shift relative to a 1136-wide layout. For example, a 1336-wide screen gives
		// an offset of (1336 - 1136) / 2 = 100, so the model roots move 100 units left.
		m_xCameraOffset = (screenWidth - 1136f) / 2;
		
		//图鉴上方
		Transform petPrefabRootTrans = GetTrans("petPrefabRoot");
		petPrefabRootTrans.localPosition = new Vector3(petPrefabRootTrans.localPosition.x - m_xCameraOffset, petPrefabRootTrans.localPosition.y, petPrefabRootTrans.localPosition.z);
		
		Transform mwRootTrans = GetTrans("mw_root");
		mwRootTrans.localPosition = new Vector3(mwRootTrans.localPosition.x - m_xCameraOffset, mwRootTrans.localPosition.y, mwRootTrans.localPosition.z);

		//宝石
		m_gemTitleGB = ResourceMgr.InitAsset(RessType.RT_UIItem, m_gemTitleGBName, RessStorgeType.RST_Never) as GameObject;
		// Gem scroll layout: row type 0 is a single page title, and row type 1 is the gem cells at
		// four per row. RefreshGem's CScrollGet indexes refer to these two entries in this order.
		m_gemScrollViewCS.Add(new CScrollConstruct(m_gemTitleGB, m_gemTitleScale, 1));
		m_gemScrollViewCS.Add(new CScrollConstruct(GetTrans(GetTrans("gem_window"), "gemItem1").gameObject, new Vector2(87, 80), 4));
		// CreateGemArrow attaches the page arrow root to gem_window. RefreshGem later shows or
		// hides it by name.
		CreateGemArrow();
		
		//按钮预制
		m_btnGroupScrollItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_btnGroupScrollItemName, RessStorgeType.RST_Never);
		// The count of enum names, currently 10. ReferhWindow uses it as the upper bound of the
		// "<i>_static" sweep.
		m_btnGroupCount = Enum.GetNames(typeof(EnumOtherInfoBtnType)).Length;
		
		//神装初始化
		GameObject petEquipGroupTemp = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "petEquipGroupItem", RessStorgeType.RST_Never, false) as GameObject;
		// The pet equipment group is reparented under pet_window/equipRoot and reset to the origin
		// at unit scale. InitPetEquip only toggles its root1 and root2 children afterwards.
		m_petEquipGroupTrans = petEquipGroupTemp.transform;
		m_petEquipGroupTrans.parent = GetTrans(GetTrans("pet_window"), "equipRoot");
		m_petEquipGroupTrans.localPosition = Vector3.zero;
		m_petEquipGroupTrans.localScale = Vector3.one;
	}

	/// <summary>
	/// Layers recorded during the previous build are returned before the tabs rebuild. The refresh
	/// that runs next can then take them again instead of holding extra layers.
	/// </summary>
	private void InitWindowDetail(int state)
	{
		for (int i = 0; i < this.m_scrollViewLayerList.Count; i++)
		{
			TortaDorWindowMgr.Instance.RecoverUsedLayer(this.m_scrollViewLayerList[i]);
		}
		this.m_scrollViewLayerList.Clear();

		InitTabs();
		// state is a tab id, or -1 to pick the first tab in display order.
		ReferhWindow(state);
	}

	/// <summary>
	/// Hides every "&lt;id&gt;_static" marker, resolves the state to a tab id, runs that tab's
	/// action, and then re-toggles the visible pet cameras.
	/// </summary>
	private void ReferhWindow(int state)
	{
		// Loops to m_btnGroupCount inclusive, so one index past the last enum value is also
		// probed; GetTrans returning null for it is tolerated by the truthiness check.
		for (int i = 0; i <= m_btnGroupCount; i++)
		{
			Transform childActiveStatic = GetTrans(i + "_static");
			if (childActiveStatic)
			{
				SetActive(childActiveStatic, false);
			}
		}

		// If no tab is unlocked, a state of -1 stays -1. That is never a key in m_InitTab, so the
		// panels are cleared by the fallback branch.
		if (state < 0 && m_btnGroupList.Count > 0)
		{
			state = m_btnGroupList[0].m_id;
		}

		// Every tab action hides all other panels itself. The else branch runs only when the
		// requested tab was never registered, and it clears the panels directly.
		if (m_InitTab.ContainsKey(state))
		{
			// Set before running a tab so that RefreshRide re-selects the followed horse.
			// SwitchRide clears it so manual browsing keeps its index.
			m_isClickRideTab = true;
			m_InitTab[state]();
		}
		else
		{
			SetActive(GetTrans("weapon_window"), false);
			SetActive(GetTrans("phalanx_window"), false);
			SetActive(GetTrans("gem_window"), false);
			SetActive(GetTrans("constellation_window"), false);
			SetActive(GetTrans("rank_window"), false);
			SetActive(GetTrans("rune_window"), false);
			SetActive(GetTrans("ride_window"), false);
			SetActive(GetTrans("wingsign_window"), false);
		}

		// Toggling active cameras off and on forces them to refresh after panel visibility
		// changes.
		foreach (var key in m_petCameraTransDic.Keys)
		{
			// Only cameras that are active and present are toggled. Inactive ones are left off.
			if (m_petCameraTransDic[key] != null && m_petCameraTransDic[key].gameObject.activeSelf)
			{
				this.SetActive(m_petCameraTransDic[key], false);
				this.SetActive(m_petCameraTransDic[key], true);
			}
		}
	}
	
	/// <summary>
	/// The EnemyInfo instance that InitTabs last built tabs for, compared by reference on the next
	/// build.
	/// </summary>
	private PVPSys.EnemyInfo m_lastData;
	
	/// <summary>
	/// Each tab is gated by comparing the viewed player's level with an unlock level. Some gates
	/// use a function enum and others a numeric condition id. The pet tab also needs its function
	/// switch on, and the rank tab needs only rank data.
	/// </summary>
	private void InitTabs()
	{
		// Reference comparison: a reopen with the same EnemyInfo object skips rebuilding m_InitTab
		// and m_btnGroupList and only rebuilds the button scroll view; a new object from the temp
		// pool forces a full rebuild.
		if (m_lastData == m_data)
		{
			InitBtnGroup();
			return;
		}
		
		// The dictionary must be cleared before re-adding, because HandleClickEvent uses
		// Dictionary.Add, which throws on a duplicate tab index.
		m_InitTab.Clear();
		// The record is recorded before the tabs are built, so an open with the same object
		// afterwards takes the short path.
		m_lastData = m_data;

		m_btnGroupList.Clear();
		int i;

		if (m_data.base_data.level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Pet)
			&& FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Pet))
		{
			i = 0;
			// The pet tab registers under tab index 0 and display order 1, so it is the default
			// tab whenever it is unlocked.
			HandleClickEvent(TextData.GetText(172001), i + "_static", "pet_window", 0, m_InitTab, RefreshPet);
			
			m_btnGroupList.Add(new CItemOrder(i, 1));
		}

		if (m_data.base_data.level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Ride))
		{
			i = 1;
			// The mount tab uses tab id 1 and display order 3.
			HandleClickEvent(TextData.GetText(400246), i + "_static", "ride_window", i, m_InitTab, RefreshRide);

			m_btnGroupList.Add(new CItemOrder(i, 3));
		}
		if (m_data.base_data.level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.WingSign))
		{
			i = 2;
			// The wing-sign tab is registered with an empty tab text. Its button label still comes
			// from InitItemShow through m_nDataTextIndex.
			HandleClickEvent("", i + "_static", "wingsign_window", i, m_InitTab, RefreshWingSign);
			m_btnGroupList.Add(new CItemOrder(i, 4));
		}
		if (m_data.base_data.level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.EquipSystem))
		{
			i = (int) EnumOtherInfoBtnType.EOIT_ShiPin;
			HandleClickEvent(TextData.GetText(400246), i + "_static", "weapon_window", (int)EnumOtherInfoBtnType.EOIT_ShiPin, m_InitTab, RefreshWeapon);
			m_btnGroupList.Add(new CItemOrder(i, 5));
		}
		if (m_data.base_data.level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Phalanx))
		{
			//检查阵法等级数据是不是为空

			if(this.m_data.data.phalanxData == null)
			{
				// A missing formation is replaced by a level-1 formation with three level-1 empty
				// slots. The replacement is written into the record itself, so RefreshPhalanx sees
				// it, sums the slot levels to 3, and shows no cards.
				m_data.data.phalanxData = new SCPhalanxDataRsp();
				m_data.data.phalanxData.level = 1;
				phalanxSpace ps = new phalanxSpace();
				ps.level = 1;
				m_data.data.phalanxData.spaces.Add(ps);
				ps = new phalanxSpace();
				ps.level = 1;
				m_data.data.phalanxData.spaces.Add(ps);
				ps = new phalanxSpace();
				ps.level = 1;
				m_data.data.phalanxData.spaces.Add(ps);
			}

			i = (int)EnumOtherInfoBtnType.EOIT_ZhenFa;
			HandleClickEvent(TextData.GetText(400247), i + "_static", "phalanx_window", (int)EnumOtherInfoBtnType.EOIT_ZhenFa, m_InitTab, RefreshPhalanx);
			m_btnGroupList.Add(new CItemOrder(i, 6));
		}
		// The gem tab is gated by condition id 34 rather than by a function enum.
		if (m_data.base_data.level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(34))
		{
			//检查宝石是不是为空
			if (m_data.data.gemInfo == null)
			{
				// An empty gem response is substituted so that RefreshGem and HandleGemArrow can
				// read pages without null checks.
				m_data.data.gemInfo = new SCGemInfoRsp();
			}

			i = (int)EnumOtherInfoBtnType.EOIT_BaoShi;
			// A lambda is needed because RefreshGem takes a page. Each time the tab opens it
			// starts from page 1.
			HandleClickEvent(TextData.GetText(400248), i + "_static", "gem_window", (int)EnumOtherInfoBtnType.EOIT_BaoShi, m_InitTab, () => RefreshGem());
			m_btnGroupList.Add(new CItemOrder(i, 7));
		}
		// The beast tab is gated by condition id 33.
		if (m_data.base_data.level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(33))
		{
			i = (int)EnumOtherInfoBtnType.EOIT_ShengShou;
			HandleClickEvent(TextData.GetText(400249), i + "_static", "constellation_window", (int)EnumOtherInfoBtnType.EOIT_ShengShou, m_InitTab, RefreshConstellation);
			m_btnGroupList.Add(new CItemOrder(i, 8));
		}
        if (m_data.base_data.level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.FuWen))
        {
            i = (int)EnumOtherInfoBtnType.EOIT_FuWen;
            HandleClickEvent(TextData.GetText(185011), i + "_static", "rune_window", (int)EnumOtherInfoBtnType.EOIT_FuWen, m_InitTab, RefreshFuWen);
			m_btnGroupList.Add(new CItemOrder(i, 9));
        }

		// The magic weapon tab is gated by condition id 62. Its order value 2 moves it ahead of
		// every tab except pets.
		if (m_data.base_data.level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(62))
		{
			i = (int)EnumOtherInfoBtnType.EOIT_MagicWeapon;
			HandleClickEvent(TextData.GetText(192710), i + "_static", "mw_window", (int)EnumOtherInfoBtnType.EOIT_MagicWeapon, m_InitTab, RefreshMagicWeapon);
			m_btnGroupList.Add(new CItemOrder(i, 2));
		}
		
		// The rank tab appears whenever rank data exists, with no level gate.
		if (m_data.data.ranks != null)
		{
			i = (int)EnumOtherInfoBtnType.EOIT_PaiHangBang;
			HandleClickEvent(TextData.GetText(400250), i + "_static", "rank_window", (int)EnumOtherInfoBtnType.EOIT_PaiHangBang, m_InitTab, RefreshRank);
			m_btnGroupList.Add(new CItemOrder(i, 10));
		}

		// Tabs are added in enum order but shown in m_order order, so the magic weapon tab (order
		// 2) lands second, after pets (1) and before mounts (3). The first entry after sorting is
		// the default tab.
		m_btnGroupList.Sort((CItemOrder p1, CItemOrder p2) => { return p1.m_order - p2.m_order; });

		// The sorted list drives the button count and the label order in InitBtnGroup and
		// InitItemShow.
		InitBtnGroup();
	}

	/// <summary>
	/// Registers one closure under tabIndex. Dictionary.Add throws if the same tab index is
	/// registered twice in one build.
	/// </summary>
	private void HandleClickEvent(string tabText, string staticStr, string parentWindow, int tabIndex, Dictionary<int, Action> tables, Action refreshAction)
	{
		// Each closure captures its own parentWindow and staticStr. Opening a tab shows exactly
		// one of the ten panels and its static marker, then runs the tab's refresh.
		tables.Add(tabIndex, () =>
		{
			SetActive(GetTrans("weapon_window"), parentWindow.Equals("weapon_window"));
			SetActive(GetTrans("phalanx_window"), parentWindow.Equals("phalanx_window"));
			SetActive(GetTrans("gem_window"), parentWindow.Equals("gem_window"));
			SetActive(GetTrans("constellation_window"), parentWindow.Equals("constellation_window"));
			SetActive(GetTrans("rank_window"), parentWindow.Equals("rank_window"));
			SetActive(GetTrans("pet_window"), parentWindow.Equals("pet_window"));
			SetActive(GetTrans("rune_window"), parentWindow.Equals("rune_window"));
			SetActive(GetTrans("ride_window"), parentWindow.Equals("ride_window"));
			SetActive(GetTrans("wingsign_window"), parentWindow.Equals("wingsign_window"));
			SetActive(GetTrans("mw_window"), parentWindow.Equals("mw_window"));
			// ReferhWindow has just hidden every marker, so only the chosen tab's marker stays lit
			// after this.
			SetActive(GetTrans(staticStr), true);

			// The refresh runs after its panel is active, so the transforms it looks up and the
			// scroll views it builds are visible.
			refreshAction();
		});
	}

	// 魔武所有属性的文字显示
	private class MWCheckItem
	{
		public int mwId;
		public int score;
		public int hp;
		public int attack;
		public int defense;
		public int magicDefense;
		public int hit;
		public int dodge;
		public int crit;
		public int level;
		public string name;
		public string attString;
	}

	/// <summary>
	/// Rebuilt by each RefreshMagicWeapon in the order of the fabao list. SwitchMW and
	/// SetMagicWeaponInfo index into it.
	/// </summary>
	private List<MWCheckItem> m_mwItemList = new List<MWCheckItem>();
	/// <summary>
	/// Index into m_mwItemList of the displayed weapon, or -1 before a selection is made.
	/// </summary>
	private int m_curMWSelectInd = -1;
	private Dictionary<string, string> m_mwStaticString;

	/// <summary>
	/// Builds one line of nonzero stats. The localized label table is created lazily, once per
	/// window instance.
	/// </summary>
	void GetMagicWeaponAttributeString(ref MWCheckItem tcheck)
	{
		if (m_mwStaticString == null)
		{
			m_mwStaticString = new Dictionary<string, string>();
			m_mwStaticString.Add("hp", TextData.GetText(193317));
			m_mwStaticString.Add("attack", TextData.GetText(193318));
			m_mwStaticString.Add("defense", TextData.GetText(193319));
			m_mwStaticString.Add("magicDefense", TextData.GetText(193320));
			m_mwStaticString.Add("hit", TextData.GetText(193321));
			m_mwStaticString.Add("dodge", TextData.GetText(193322));
			m_mwStaticString.Add("crit", TextData.GetText(193323));
		}

		// The string is reset before appending, so calling again on the same item rebuilds it
		// instead of adding to it.
		tcheck.attString = "";
		// iCount counts the stats emitted so far. From dodge onward, when a fifth stat arrives, a
		// line break goes before it and the count resets to zero. For example, with all seven
		// stats the fifth (dodge) starts line two; after the reset hit and crit make counts 1 and
		// 2, so no further break.
		int iCount = 0;
		if (tcheck.hp > 0)
		{
			iCount++;
			// The localized label works as a format text that receives the value and a colour
			// code. Each entry ends with a space that separates it from the next one.
			tcheck.attString += TextData.GetText(m_mwStaticString["hp"], tcheck.hp.ToString(), "[ffe1ad]") + " ";
		}
		if (tcheck.attack > 0)
		{
			iCount++;
			tcheck.attString += TextData.GetText(m_mwStaticString["attack"], tcheck.attack.ToString(), "[ffe1ad]") + " ";
		}
		if (tcheck.defense > 0)
		{
			iCount++;
			tcheck.attString += TextData.GetText(m_mwStaticString["defense"], tcheck.defense.ToString(), "[ffe1ad]") + " ";
		}
		if (tcheck.magicDefense > 0)
		{
			iCount++;
			tcheck.attString += TextData.GetText(m_mwStaticString["magicDefense"], tcheck.magicDefense.ToString(), "[ffe1ad]") + " ";
		}
		if (tcheck.dodge > 0)
		{
			iCount++;
			if (iCount > 4)
			{
				iCount = 0;
				tcheck.attString += "\n";
			}
			tcheck.attString += TextData.GetText(m_mwStaticString["dodge"], tcheck.dodge.ToString(), "[ffe1ad]") + " ";
		}
		if (tcheck.hit > 0)
		{
			iCount++;
			if (iCount > 4)
			{
				iCount = 0;
				tcheck.attString += "\n";
			}
			tcheck.attString += TextData.GetText(m_mwStaticString["hit"], tcheck.hit.ToString(), "[ffe1ad]") + " ";
		}
		if (tcheck.crit > 0)
		{
			iCount++;
			if (iCount > 4)
			{
				iCount = 0;
				tcheck.attString += "\n";
			}
			tcheck.attString += TextData.GetText(m_mwStaticString["crit"], tcheck.crit.ToString(), "[ffe1ad]") + " ";
		}
	}

	// 刷新
	private void RefreshMagicWeapon()
	{
		// Reads the viewed player's fabao records and asks Lua for each weapon's stats, passing
		// its id, level and equip ids. It builds display items, then selects the dressed weapon,
		// or the first one, and draws it. Arrows appear only when there is more than one weapon.
		int TotalScore = 0;
		m_mwItemList.Clear();

		// When any part of the chain is null, the item list stays empty and the "no magic weapon"
		// branch below is shown.
		if (m_data != null && m_data.data != null && m_data.data.fabao != null)
		{
			TotalScore = m_data.data.fabao.total_fight;
			ResMagicWeapon res = null;
			Transform tempTrans;

			m_curUseMW = m_data.data.fabao.cur_dress;

			LuaSystemRoot root = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
			for (int i = 0; i < m_data.data.fabao.fabaos.Count; i++)
			{
				var item = m_data.data.fabao.fabaos[i];

				// The ids of the equips fitted to this weapon. The Lua stat query receives them
				// with the weapon id and level.
				List<int> sufItem = new List<int>();

				for (int j = 0; j < item.equips.Count; j++)
				{
					sufItem.Add(item.equips[j].ID);
				}

				// The Lua table returns numbers as double, so each field is unboxed as double
				// before the int cast. Unboxing straight to int would throw.
				System.Collections.Hashtable hash = root.GetLuaTableData("GetMWInfoWithType", item.ID, item.level, sufItem);
				res = ResourceSys.Instance.GetEntry<ResMagicWeaponList>(item.ID) as ResMagicWeapon;

				MWCheckItem tcheck = new MWCheckItem();

				tcheck.mwId = item.ID;
				// The table row supplies only the display name. The score comes from the record's
				// fight value for this weapon.
				tcheck.name = res.name;
				tcheck.score = item.fight;
				tcheck.hp = (int)(double)hash["hp"];
				tcheck.attack = (int)(double)hash["attack"];
				tcheck.defense = (int)(double)hash["defense"];
				tcheck.magicDefense = (int)(double)hash["magicDefense"];
				tcheck.hit = (int)(double)hash["hit"];
				tcheck.dodge = (int)(double)hash["dodge"];
				tcheck.crit = (int)(double)hash["crit"];
				tcheck.level = item.level;
				GetMagicWeaponAttributeString(ref tcheck);

				m_mwItemList.Add(tcheck);
			}

			tempTrans = GetTrans("mw_window");
			if (tempTrans != null)
			{
				// The follow label and the bonus title are written only for non-Arabic layouts.
				// Otherwise the prefab's own text is kept.
				if (!LocalSys.Instance.IsArab)
				{
					SetLabel(GetTrans(tempTrans, "follow/text"), "[ffe1ad]" + TextData.GetText(500129));
					SetLabel(GetTrans(tempTrans, "jiacheng/tittle"), " [f6b202]" + TextData.GetText(172011));
				}
			}
		}

		Transform mwWinTrans = GetTrans("mw_window");

		// With no weapons, the shared pet_root model root is hidden and the title shows only the
		// total-score line, set to a "none" text.
		if (m_mwItemList.Count <= 0)
		{
			SetActive(GetTrans("pet_root"), false);
			ShowChild(GetTrans(mwWinTrans, "tittle"), "zongzhanli");
			SetLabel(GetTrans(mwWinTrans, "zongzhanli"), TextData.GetText(193346));

			SetActive(GetTrans(mwWinTrans, "name"), false);
			SetActive(GetTrans(mwWinTrans, "jiacheng"), false);
			SetActive(GetTrans(mwWinTrans, "model"), false);
		}
		else
		{
			SetAllActive(GetTrans(mwWinTrans, "tittle"));
			// pet_root is the model root shared with the pet tab, so it is shown again here
			// whenever weapons exist.
			SetActive(GetTrans("pet_root"), true);
			// The total score comes from fabao.total_fight, not from a sum of the item scores.
			SetLabel(GetTrans(mwWinTrans, "zongzhanli"), TextData.GetText(193347, TotalScore.ToString()));

			SetLabelVN(GetTrans(GetTrans(mwWinTrans, "jiacheng"), "tittle"), 303287, true);

			// 选择当前使用
			if (m_curUseMW == 0)
			{
				m_curPetIndex = 0;
			}

			SetActive(GetTrans(mwWinTrans, "name"), true);
			SetActive(GetTrans(mwWinTrans, "jiacheng"), true);
			SetActive(GetTrans(mwWinTrans, "model"), true);

			m_curMWSelectInd = -1;
			// Every entry is compared with the dressed id, so if the id appears more than once,
			// the last matching index wins.
			for (int i = 0; i < m_mwItemList.Count; i++)
			{
				if (m_curUseMW == m_mwItemList[i].mwId)
				{
					m_curMWSelectInd = i;
				}
			}

			// 如果还是-1则取第0个
			if (m_curMWSelectInd < 0)
			{
				m_curMWSelectInd = 0;
			}

			// The left and right switch arrows appear only when there is more than one weapon to
			// cycle through.
			if (m_mwItemList.Count > 1)
			{
				SetActive(GetTrans(mwWinTrans, "mw_left"), true);
				SetActive(GetTrans(mwWinTrans, "mw_right"), true);
			}
			else
			{
				SetActive(GetTrans(mwWinTrans, "mw_left"), false);
				SetActive(GetTrans(mwWinTrans, "mw_right"), false);
			}

			SetMagicWeaponInfo(m_mwItemList[m_curMWSelectInd]);
		}
	}

	/// <summary>
	/// Rebuilds the weapon model under mwPrefabRoot and anchors its model root to the right edge
	/// with a notch correction. It then places the first model child and fills the name, score,
	/// bonus text and dressed marker.
	/// </summary>
	private void SetMagicWeaponInfo(MWCheckItem tcheck)
	{
		Transform mwWinTrans = GetTrans("mw_window");

		Transform mwPrefabRootTrans = GetTrans(mwWinTrans, "mwPrefabRoot");

		// A UIPanel is added to the prefab root when it does not already have one.
		UIPanel uipanel = mwPrefabRootTrans.gameObject.GetOrAddComponent<UIPanel>();

		float posz = -1.5f;

		// This weapon id is placed at a slightly different depth from the others.
		if (tcheck.mwId == 10004)
		{
			posz = -1.6f;
		}

		// The model is built at scale 2.3 and at depth posz, which is -1.5 for most weapons and
		// -1.6 for id 10004.
		InitMagicWeaponUIModel(mwPrefabRootTrans, tcheck.mwId, 2.3f, posz);

		Transform ModelRoot = GetTrans(mwPrefabRootTrans, "modelRoot");

		Vector3 posTemp = ModelRoot.localPosition;
		UIAnchor an = ModelRoot.gameObject.GetOrAddComponent<UIAnchor>();
		an.side = UIAnchor.Side.Right;

		// Scales the device notch offset by 77/125. For example, an offset of 125 gives a pixel
		// offset of -77.
		an.pixelOffset.x = -TortaDorWindowMgr.Instance.GetIphoneXOffset() * 1.0f / 125 * 77;

		// With runOnlyOnce false the anchor keeps repositioning instead of applying once.
		an.runOnlyOnce = false;

		Transform heroTrans = ModelRoot.GetChild(0);
		if (null != heroTrans)
		{
			// The first child is pinned at x 2.2, and its y is the model root's y times the
			// child's x scale. A root y of 10 with a child scale of 0.5 gives y 5.
			heroTrans.localPosition = new Vector3(2.2f, posTemp.y * heroTrans.localScale.x, posTemp.z);
		}

		SetLabel(GetTrans(mwWinTrans, "name"), TextData.GetText(172043, "[ffe1ad]" + tcheck.name, tcheck.level.ToString()));
		// The score label is found by name, and the score is passed as the argument of a format
		// text.
		SetLabel("mwScore", "[f6b202]" + TextData.GetText(172100, tcheck.score.ToString()));

		Transform starRoot = GetTrans(mwWinTrans, "model");
		// All five stars are hidden; magic weapons show no star row.
		for (int i = 1; i <= 5; i++)
		{
			Transform starTrans = GetTrans(starRoot, "star" + i);
			SetActive(starTrans, false);
		}

		SetLabel(GetTrans(GetTrans(mwWinTrans, "jiacheng"), "label"), tcheck.attString);
		// The dressed marker is shown only when the displayed weapon is the one fabao.cur_dress
		// names.
		SetActive(GetTrans(mwWinTrans, "follow"), (tcheck.mwId == m_curUseMW));
	}

	private void SwitchMW(int dir)
	{
		// With three weapons, going right from index 2 gives 3, which wraps to 0. Going left from
		// index 0 gives -1, which wraps to 2.
		m_curMWSelectInd += dir;
		// Wraps in both directions. With an empty list, the index goes to -1 and the guard below
		// skips the display.
		if (m_curMWSelectInd < 0)
		{
			m_curMWSelectInd = m_mwItemList.Count - 1;
		}
		if (m_curMWSelectInd >= m_mwItemList.Count)
		{
			m_curMWSelectInd = 0;
		}

		if (m_curMWSelectInd >= 0 && m_curMWSelectInd < m_mwItemList.Count)
		{
			SetMagicWeaponInfo(m_mwItemList[m_curMWSelectInd]);
		}
	}

	/// <summary>
	/// Scales the character root and picks the avatar prefab and sex. It builds the main weapon
	/// with any matching weapon skin, instantiates the player prefab with the suit buff, and then
	/// adds or hides the wings and adds the rune trail.
	/// </summary>
	private void showPeople()
	{
		//1.出现角色
		GetTrans("PlayerControl").localScale = Vector3.one * TortaDorWindowMgr.Instance.GetScreenHeight() / 2;

		// The model avatar comes from data.avatar.id. The clothes slot in the left column uses
		// base_data.avtar instead.
		ResAvatar avatarIcon = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(m_data.data.avatar.id) as ResAvatar;
		string resName = GameRoot.DefalutClothesName;
		// Without an avatar row the default clothes are shown, which are male (sex 1).
		int sex = 1;
		if (avatarIcon != null)
		{
			resName = avatarIcon.prefeb;
			sex = avatarIcon.sex;
		}
        
        ResEquipSuitBuff equipSuitBuff = EquipSys.Instance.GetElsePlayerEquipSuitBuffItem(m_data.data);
        // Only the main weapon id is used; with no main weapon, mainWeapon yields 0.
        EquipData weaponData = new EquipData(mainWeapon, 0, 0);
        Dictionary<int, int> weaponAvatarInfoDic = WeaponAvatarSys.Instance.GetWearDicDetailInfo(m_data.data);
		// A worn weapon skin is applied when its set matches the weapon's set.
		if (weaponData.m_tableData != null && weaponAvatarInfoDic.ContainsKey(weaponData.m_tableData.set))
		{
			weaponData.m_UseWeaponAvatarID = weaponAvatarInfoDic[weaponData.m_tableData.set];
		}

        // The player prefab receives the weapon data, the chosen resource name and sex, and the
        // suit buff looked up just above.
        Playerprefab pre = InitPlayerPrefab(weaponData, resName,null,sex,
            RessStorgeType.RST_Never, equipSuitBuff);

		//2.出现翅膀       
		if (m_data.data.wing != null && !m_data.data.wing.hide)
		{
			// The wing table id is derived from the current level: for example, curr_lev 3 gives
			// id 40 with sub key 3. If that lookup is missing, sub key 0 is tried as a fallback.
			var wingItem = CClothesSys.Instance.GetWingItemInfo(m_data.data.wing.curr_lev * 10 + 10, m_data.data.wing.curr_lev);

			if (wingItem == null)
			{
				wingItem = CClothesSys.Instance.GetWingItemInfo(m_data.data.wing.curr_lev * 10 + 10, 0);
			}

			// The wing scale is looked up with the primary id and sub-key pair and the model's
			// sex. The avatar's pos_lev is passed through to ShowWing.
			ShowWing(GetTrans("PlayerControl"), wingItem, CClothesSys.Instance.GetWingScaleForSex(m_data.data.wing.curr_lev * 10 + 10, m_data.data.wing.curr_lev, sex), false, m_data.data.avatar.pos_lev);
		}
		else
		{
			HideWing(GetTrans("PlayerControl"));
		}

        // 符文四阶拖尾
        CFuWenSys.CheckAndAddFuWenDragFx(GetTrans("PlayerControl"), m_data.data);
    }

	/// <summary>
	/// Returns the first equip in the main-weapon slot, or 0 when none is equipped.
	/// </summary>
	private int mainWeapon
	{
		get
		{
			for (int i = 0; i < m_data.data.new_equips.Count; i++)
			{
				// The list is scanned in order, so if more than one equip sits in the main-weapon
				// slot, the first one is returned.
				if (m_data.data.new_equips[i].pos == (int)EquipPos.mainWeapon)
				{
					return m_data.data.new_equips[i].equip_id;
				}
			}
			return 0;
		}
	}
	/// <summary>
	/// Fills the left column: fight score, name line, VIP badge and friend button, then the
	/// equipment slots, the clothes slot and the wing slot. The equipment pass records the slots it
	/// filled, so the second pass can blank the rest.
	/// </summary>
	private void RefreshMainLeftWindow()
	{
		if (m_data == null || m_data.base_data == null)
		{
			return;
		}

		// Returns early only when the record or its base data is missing; later steps also read
		// m_data.data.
		SetLabel(GetTrans("other_zdl"), m_data.base_data.fight);
		if (string.IsNullOrEmpty(m_data.base_data.guildName))
		{
			SetActive(GetTrans("guid_name"), false);
		}
		else
		{
			SetActive(GetTrans("guid_name"), false);
			SetLabel(GetTrans("guid_name"), "<" + m_data.base_data.guildName + ">");
		}

		string name_color = "[f6b202]";
		// Uses blue instead of gold when the viewed player is in the viewer's own guild.
		if (GuildSys.Instance.CheckHasJoinGuild() && GuildSys.Instance.getGuildInfo() != null)
		{
			if (!string.IsNullOrEmpty(m_data.base_data.guildName) && m_data.base_data.guildName.Equals(GuildSys.Instance.getGuildInfo().name))
			{
				name_color = "[37c4ff]";
			}
		}

		//名字
		Transform otherNameTrans = GetTrans("other_name");
		// The pieces go in order: the name, a gold level prefix, the level, and then the guild
		// name in angle brackets, coloured by name_color, when the player has a guild.
		SetLabel(otherNameTrans, TortaDorTools.AssembleStr("[ffe1ad]" + m_data.base_data.name, " [f6b202] LV.", m_data.base_data.level, name_color + (string.IsNullOrEmpty(m_data.base_data.guildName) ? "" : "  <" + m_data.base_data.guildName + ">")));

		// A VIP level of 0 hides the whole badge. Any other level looks up the VIP row for that
		// level to get the badge background sprite.
		if (m_data.base_data.vip == 0)
		{
			SetActive(GetTrans("viproot"), false);
		}
		else
		{
			SetActive(GetTrans("viproot"), true);

			// VIP
			var vipRes = ResourceSys.Instance.GetEntry<ResVIPList>(m_data.base_data.vip) as VIP;
			SetSpriteFromSelfAtlas(GetTrans(GetTrans("viproot"), "bg"), vipRes.headicon);
			SetLabel(GetTrans("vip"), TortaDorTools.AssembleStr("V", m_data.base_data.vip));
		}

		//显示加为好友按钮
		List<FriendInfo> friendList = FriendSys.instance.GetFriendList();
		// Find returns null when no friend has the viewed player's rid, and that null is the "not
		// already a friend" condition below.
		FriendInfo destPlayer = friendList.Find((FriendInfo friendInfo) => { return friendInfo.rid == m_data.base_data.rid; });
		// The add button needs three things: the player is not already a friend, and both the
		// viewer and the viewed player have reached the friend-system unlock level.
		if (destPlayer == null && CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.FriendSystem) && m_data.base_data.level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.FriendSystem))
		{
			SetActive(GetTrans("add_friend"), true);

			//绝情谷要求对方必须和客户端同域
			object jqzZid = UITempDataPool.GetData(EnumUITempData.ETD_WatchPeopleZid);

			// The button is greyed when the temp pool holds a positive zone id that differs from
			// the current zone's id, because adding friends requires the same zone.
			if (!NullUtil.IsNull(jqzZid) && jqzZid is int && (int)jqzZid > 0 && (int)jqzZid != GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid)
			{
				SetGray(GetTrans("add_friend"), true);
			}
			else
			{
				SetGray(GetTrans("add_friend"), false);
			}
		}
		else
		{
			SetActive(GetTrans("add_friend"), false);
		}

		//4.其他界面
		List<Equip> equipList = m_data.data.new_equips;
		List<int> posList = new List<int>();
		for (int i = 0; equipList != null && i < equipList.Count; i++)
		{
			// Each slot transform is named "equip" plus the slot number, so an item in slot 3
			// fills "equip3".
			Transform equipTrans = GetTrans("equip" + equipList[i].pos);
			SetActive(GetTrans(equipTrans, "ico"), true);
			SetActive(GetTrans(equipTrans, "quality"), true);
			SetActive(GetTrans(equipTrans, "label"), false);
			EquipData equipData = new EquipData(equipList[i].equip_id, 0, equipList[i].strength_level);
			equipData.m_pos = equipList[i].pos;
			// Weapon skins apply only to the main and second weapon slots. A skin is used when its
			// set matches the weapon table's set.
			if (equipData.m_pos == (int)EquipPos.mainWeapon || equipData.m_pos == (int)EquipPos.secondWeapon)
			{
                // 对手佩戴的武器时装信息
                Dictionary<int, int> weaponAvatarInfoDic = WeaponAvatarSys.Instance.GetWearDicDetailInfo(m_data.data);
                if (equipData.m_tableData != null && weaponAvatarInfoDic.ContainsKey(equipData.m_tableData.set))
                {
                    equipData.m_UseWeaponAvatarID = weaponAvatarInfoDic[equipData.m_tableData.set];
                }
			}
			// The refine and wash data are set before CalcAttr and CalcScore, so both calculations
			// include them.
			equipData.SetRefineData(equipList[i]);
			equipData.SetWashData(equipList[i]);
			equipData.CalcAttr();
			equipData.CalcScore();

			if (equipData.m_tableData != null)
			{
				SetSprite(GetTrans(equipTrans, "ico"), equipData.m_tableData.icon);
				SetQulity(GetTrans(equipTrans, "quality"), equipData.m_tableData.quality);

				// The effect scale is derived from the quality frame width against a 70-unit base,
				// so a 70-wide frame gives scale 1.
				AddFXForEquip(equipTrans, equipData.m_strengthLv, equipData.m_tableData.quality, GetTrans(equipTrans, "quality").GetComponent<UISprite>().localSize.x / 70, 101);

				// The star label is shown only for table rows with a star value above zero.
				SetActive(GetTrans(equipTrans, "label_star"), equipData.m_tableData.star > 0);
				SetLabel(GetTrans(equipTrans, "label_star"), GetEquipStarText(equipData.m_tableData.star));

				// The "+N" enhancement badge appears only when the strength level is positive.
				if (equipData.m_strengthLv > 0)
				{
					SetActive(GetTrans(equipTrans, "num"), true);
					SetLabel(GetTrans(equipTrans, "num"), TortaDorTools.AssembleStr("+", equipData.m_strengthLv));
				}
				else
				{
					SetActive(GetTrans(equipTrans, "num"), false);
				}

                // 显示洗练等阶icon
                Transform equipWashIcon = GetTrans(equipTrans, "equip_grade");
                SetActive(equipWashIcon, true);
                EquipWashSys.Instance.SetWashGradeIcon(this, equipWashIcon, equipData.m_wash_Grade);
			}

			// The slot is recorded even when no table row was found, so the empty-slot pass below
			// leaves it alone.
			posList.Add(equipList[i].pos);

            // 传入符文信息
            InitToolTipsEquip(equipTrans, equipData, CFuWenSys.GetToolTipsFuWenItem((EquipPos)equipList[i].pos, equipData, m_holeMap));

			if (equipTrans != null)
			{
				UIButtonMessage _uiButtonMessage = equipTrans.GetComponent<UIButtonMessage>();
				if (_uiButtonMessage != null)
				{
					// Turns off the tween-scale-on-open flag of the slot's button message
					// component when it has one.
					_uiButtonMessage.mTweenScaleOpen = false;
				}
			}

			Transform fxRoot = GetTrans(equipTrans, "fx_root");
			if (fxRoot != null)
			{
				Renderer[] renders = fxRoot.GetComponentsInChildren<Renderer>();
				foreach (var rend in renders)
				{
					// Puts equipment effects in a fixed render queue so they draw in the intended
					// order relative to this window.
					rend.gameObject.GetOrAddComponent<RenderQueueController>().m_rendererQueue = 20;
				}
			}
		}

		//2处理没有数据的祭灵
		for (int i = 1; i <= 10; i++)
		{
			if (posList.Contains(i))
			{
				continue;
			}
			Transform equipTrans = GetTrans("equip" + i);
			SetActive(GetTrans(equipTrans, "ico"), false);
			SetActive(GetTrans(equipTrans, "quality"), false);
			SetActive(GetTrans(equipTrans, "label"), true);
			SetActive(GetTrans(equipTrans, "fx_root"), false);
			SetActive(GetTrans(equipTrans, "num"), false);
			SetActive(GetTrans(equipTrans, "label_star"), false);
            SetActive(GetTrans(equipTrans, "equip_grade"), false);
			InitToolShowItem(equipTrans);
		}

		//取得外观
		ResAvatar cloth = ResourceSys.Instance.GetEntry<ResAvatarList>(m_data.base_data.avtar) as ResAvatar;

		//时装
		{
			Transform clothTrans = GetTrans("cloth2");
			// Clothes without an avatar row show as an empty slot.
			if (clothTrans != null && cloth != null)
			{
				SetActive(GetTrans(clothTrans, "ico1"), true);
				SetActive(GetTrans(clothTrans, "quality"), true);
				SetActive(GetTrans(clothTrans, "label"), false);
				SetSprite(GetTrans(clothTrans, "ico1"), cloth.icon);
				SetQulity(GetTrans(clothTrans, "quality"), cloth.quality);
				// The appearance tooltip receives both halves of the record. The empty branch
				// passes true as an extra flag.
				InitAvatarSysTipsItem(clothTrans, new CsysDataItem(m_data.base_data, m_data.data));
			}
			else
			{
				SetActive(GetTrans(clothTrans, "ico1"), false);
				SetActive(GetTrans(clothTrans, "quality"), false);
				SetActive(GetTrans(clothTrans, "label"), true);
				InitAvatarSysTipsItem(clothTrans, new CsysDataItem(m_data.base_data, m_data.data), true);
			}

			//翅膀
			Transform wingTransfrom = GetTrans("wing2") as Transform;
			// The early returns here end RefreshMainLeftWindow, so the wing block must stay last.
			if (m_data.data.wing == null || m_data.base_data.level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.Wing))
			{
				SetActive(GetTrans(wingTransfrom, "ico"), false);
				SetActive(GetTrans(wingTransfrom, "quality"), false);
				SetActive(GetTrans(wingTransfrom, "label"), true);
				InitToolShowWing(wingTransfrom, null, null, true);
				return;
			}
			// The wing row is keyed by the wing's lev and adv. When that exact row is missing, the
			// same key with quality 0 is tried before the slot is shown as empty.
			ResWingID wingDataID = new ResWingID(m_data.data.wing.lev, m_data.data.wing.adv);
			ResWingItem wingData = ResourceSys.Instance.GetEntry<ResWingList>(wingDataID) as ResWingItem;

			if(wingData == null)
			{
				wingDataID.quality = 0;
				wingData = ResourceSys.Instance.GetEntry<ResWingList>(wingDataID) as ResWingItem;
			}

			if (wingData != null)
			{
				SetActive(GetTrans(wingTransfrom, "ico"), true);
				SetActive(GetTrans(wingTransfrom, "quality"), true);
				SetActive(GetTrans(wingTransfrom, "label"), false);
				SetSprite(GetTrans(wingTransfrom, "ico"), wingData.icon0);
				SetQulity(GetTrans(wingTransfrom, "quality"), wingData.quality);
				InitToolShowWing(wingTransfrom, wingData, m_data.data.wing, false);
				return;
			}
			SetActive(GetTrans(wingTransfrom, "ico"), false);
			SetActive(GetTrans(wingTransfrom, "quality"), false);
			SetActive(GetTrans(wingTransfrom, "label"), true);
			InitToolShowWing(wingTransfrom, null, m_data.data.wing, true);
		}
	}

	//重新计算祭灵装备属性
	static int CaculateNewEquipAttr(List<Equip> m_equips, AttributeSet attrSet = null)
	{
		List<EquipData> equipDataList = new List<EquipData>();
		int total_equip_score = 0;
		for (int i = 0; i < m_equips.Count; i++)
		{
			//每个装备的基础属性
			EquipData data = new EquipData(m_equips[i].equip_id, 0, m_equips[i].strength_level);
			equipDataList.Add(data);
			if (attrSet != null)
			{
				attrSet.hp += data.m_totalAttr.hp;
				attrSet.attack += data.m_totalAttr.attack;
				attrSet.defense += data.m_totalAttr.defense;
				attrSet.dodge += data.m_totalAttr.dodge;
				attrSet.crit += data.m_totalAttr.crit;
				attrSet.magicDefense += data.m_totalAttr.magicDefense;
				attrSet.hit += data.m_totalAttr.hit;

				//计算装备总评分
				EquipUpgrade resequip = (EquipUpgrade)ResourceSys.Instance.GetEntry<ResEquipUpgradeList>(m_equips[i].strength_level);
				total_equip_score += (int)(data.m_tableData.score * resequip.score);
			}
		}
		if (attrSet != null)
		{
			// The summed equipment score is also added to the combat total of the attribute set
			// the caller passed in.
			attrSet.combat += total_equip_score;
		}

		return total_equip_score;
	}

	/// <summary>
	/// Places each displayable weapon skin in the slot for its set and hides unused slots. It sizes
	/// the attribute background for the number placed, then shows the weapon attributes and the
	/// combat score computed by EzRandomRobot.
	/// </summary>
	private void RefreshWeapon()
	{
		Weapon weapon = null;
		Transform tempTrans = null;
		int NewCount = 0;

		List<Weapon> Shipin = new List<Weapon>();

		Transform weaponTrans = GetTrans("weapon_window");
		// With the default false, centring and dragging are switched off on the panel root.
		DragEnabel(weaponTrans);

		List<int> posList = new List<int>();
		for (int i = 0; i < m_data.data.shipin.Count; i++)
		{
			int index = 0;
			weapon = Weapon.CreateInstance(m_data.data.shipin[i].id, m_data.data.shipin[i].lev);
			// Skins of the item type, and skins above the viewed player's level, are skipped. The
			// skin instance is then created again for display.
			if (weapon != null && weapon.type != (int)WeaponType.WEAPON_TYPE_ITEM && weapon.openLevel <= m_data.base_data.level)
			{
				weapon = Weapon.CreateInstance(m_data.data.shipin[i].id, m_data.data.shipin[i].lev);
				// The slot index is the skin's set's position in dic_prefabIndex_to_equipSet plus
				// one. For example, set 23 gives slot 3. An unknown set gives 0, which the -1
				// check does not catch.
				index = GetEmptyFlagIndex(weapon.type != (int)WeaponType.WEAPON_TYPE_ITEM ? weapon.set : (int)WeaponSetFlag.SETFLAG_DEFAULT) + 1;
				posList.Add(index);
				tempTrans = GetTrans("old_equip" + index);
				// The slot is made visible before the checks below run.
				SetActive(tempTrans, true);
				if (weapon == null || index == -1 || tempTrans == null)
				{
					CDebug.LogError("[PVP][INFO_WINDOW] equ data is wrong!!!");
					continue;
				}

				// Only skins that pass the checks are collected and counted, and NewCount later
				// sizes the attribute background.
				Shipin.Add(weapon);

				NewCount++;

				SetSprite(GetTrans(tempTrans, "ico"), weapon.icon);
				SetQulity(GetTrans(tempTrans, "quality"), weapon.qualityid);

				// The "+N" label is shown only for a non-zero equip level.
				SetActive(GetTrans(tempTrans, "num"), !(weapon.equiplevel == 0));
				if (weapon.equiplevel != 0)
				{
					SetLabel(GetTrans(tempTrans, "num"), TortaDorTools.AssembleStr("+", weapon.equiplevel));
				}

				InitToolShowShipin(tempTrans, weapon);
			}
		}
		// The skin slots run "old_equip1" through "old_equip6"; any slot not filled above is
		// hidden.
		for (int i = 1; i <= 6; i++)
		{
			if (posList.Contains(i))
			{
				continue;
			}
			SetActive(GetTrans("old_equip" + i), false);
		}

		// NewCount counts only the skins that reached a slot. Three skins give one row of 80, so
		// the background is 100 high.
		ResetAttributePos(weaponTrans, NewCount, 80, 160);

		AttributeSet attrSet = new AttributeSet();
		// The helper fills attrSet and returns the weapon combat score, which feeds the attribute
		// labels and the score text below.
		int score = EzRandomRobot.CaculateWeaponAttribute(m_data.data, attrSet);
		SetAttributeShow(attrSet.hp, attrSet.attack, attrSet.defense, attrSet.magicDefense, attrSet.hit, attrSet.dodge, attrSet.crit, GetTrans("weapon_window"));

		// Arabic layouts put the number before the text. Other languages put it after.
		if (LocalSys.Instance.Language == EnumLocalLanguage.arab)
		{
			SetLabel(GetTrans("oldweapon_zdl"), score + TextData.GetText(400251));
		}
		else
		{
			SetLabel(GetTrans("oldweapon_zdl"), TextData.GetText(400251) + score);
		}
	}

	//装备部位 , 和主角对应部位是一套
	static int[] dic_prefabIndex_to_equipSet = { 21, 22, 23, 24, 25, 26 };

	/// <summary>
	/// A linear search for the set's index in the slot table. It returns -1 when the set is not
	/// listed.
	/// </summary>
	private static int GetEmptyFlagIndex(int set)
	{
		for (int i = 0; i < dic_prefabIndex_to_equipSet.Length; i++)
		{
			if (set == dic_prefabIndex_to_equipSet[i]) return i;
		}
		return -1;
	}

	private TortaDorScollView m_phalanxScrollView;

	/// <summary>
	/// Shows the formation's attributes and score, its name followed by the summed slot levels, and
	/// a four-column grid of the cards placed in slots.
	/// </summary>
	private void RefreshPhalanx()
	{
		SCPhalanxDataRsp phalanx = m_data.data.phalanxData;

		Transform phalanxTrans = GetTrans("phalanx_window");

		//显示战斗力
		DetailInfo info = m_data.data;

		AttributeSet attrSet = new AttributeSet();
		// The formation attributes are computed from the whole record, not only from the phalanx
		// data read above.
		int score = EzRandomRobot.CaculatePhalanxAttr(info, attrSet);
		SetAttributeShow(attrSet.hp, attrSet.attack, attrSet.defense, attrSet.magicDefense, attrSet.hit, attrSet.dodge, attrSet.crit, GetTrans("phalanx_window"));
		if (LocalSys.Instance.Language == EnumLocalLanguage.arab)
		{
			SetLabel(GetTrans("phalianx_zdl"), score + TextData.GetText(400252));
		}
		else
		{
			SetLabel(GetTrans("phalianx_zdl"), TextData.GetText(400252) + score);
		}

		//显示阵法的名字        
		int sumLevel = 0;

		for (int i = 0; i < phalanx.spaces.Count; i++)
		{
			sumLevel += phalanx.spaces[i].level;
		}
		// The name is taken from the formation level's entry, and the slot levels are summed into
		// it. For example, three level-2 slots give a sum of 6.
		ResPhalanx phalanxData = ResourceSys.Instance.GetEntry<ResPhalanxList>(phalanx.level) as ResPhalanx;

		if (null == phalanxData)
		{
			SetLabel(GetTrans(GetTrans("phalanx_window"), "phalianx_name"), TextData.GetText(400004));
		}
		else
		{
			SetLabel(GetTrans(GetTrans("phalanx_window"), "phalianx_name"), phalanxData.name + sumLevel + TextData.GetText(400034));
		}

		// The card grid is created once, with 84×92 cells, four per row, reused on every refresh.
		if (m_phalanxScrollView == null)
		{
			m_phalanxScrollView = new TortaDorScollView(
						GetTrans(phalanxTrans, "ScrollView"),
						GetTrans(phalanxTrans, "cardItem1").gameObject,
						new Vector2(84, 92),
						ScrollViewDirection.SVD_Vertical, 4);

			m_phalanxScrollView.m_hasShowd = false;
		}

		List<int> posList = new List<int>();
		// Cards are collected in slot order, and cell i of the scroll view is filled from card i.
		List<CardInfo_one> cardInfoList = new List<CardInfo_one>();
		for (int i = 0; i < info.phalanxData.spaces.Count; i++)
		{
			if (info.phalanxData.spaces[i].card != null)
			{
				posList.Add(i);
				cardInfoList.Add(info.phalanxData.spaces[i].card);
			}
		}

		// Asks the scroll view for as many cells as there are placed cards, and the loop runs over
		// the cells returned.
		List<Transform> transforms = m_phalanxScrollView.GetScrollView(posList.Count);
		// Each scroll view takes a render layer. The layer is recorded so that InitWindowDetail
		// can return it on the next rebuild.
		this.m_scrollViewLayerList.Add(m_phalanxScrollView.m_layer);
		for (int i = 0; i < transforms.Count; i++)
		{
			Transform card = transforms[i];

			// The card state row is looked up by card id and supplies the icon.
			CardState cardState = (CardState)ResourceSys.Instance.GetEntry<ResCardStateList>((int)cardInfoList[i].id);

			CCardSys.CCard ccard = new CCardSys.CCard(cardInfoList[i]);

			SetLabel(GetTrans(card, "cardName"), ccard.m_name);
			SetSprite(GetTrans(card, "ico_pic"), cardState.icon);
			SetLabel(GetTrans(card, "star_level"), GetCardStar(cardInfoList[i].star_level));

			// 右下角的品质框
			Vector2 qaulityInfo = GetQualityByAdvLevel(ccard.m_advLevel);
			SetQulity(GetTrans(card, "square_qulity"), ccard.m_advLevel);
			if (qaulityInfo.y == 0)
			{
				SetActive(GetTrans(card, "qulityPlus"), false);
			}
			else
			{
				SetActive(GetTrans(card, "qulityPlus"), true);
				// The plus icon is capped at variant 3.
				SetSprite(GetTrans(card, "qulityPlus"), "frame_common_plus" + Mathf.Min(qaulityInfo.y, 3));
			}

			InitToolShowCard(card, ccard);

			// 阵法添加觉醒特效
			Transform cardSquareQulity = GetTrans(card, "square_qulity");
			if (ccard.m_wakeUpSort > 0)
			{
				// The effect grade is 2 × wake sort + 1. For example, a wake sort of 2 uses grade
				// 5.
				AddFXForEquip(cardSquareQulity, (int)ConstantsData.GetValue(190027), 2 * ccard.m_wakeUpSort + 1, cardSquareQulity.GetComponent<UISprite>().localSize.x / 70, 7); // 最后一个参数覆盖默认遮罩层级
			}
			else
			{
				// Cards without awakening still call AddFXForEquip, with level 0, grade 0, scale 1
				// and mask layer 4 instead of 7.
				AddFXForEquip(cardSquareQulity, 0, 0, 1, 4); // 最后一个参数覆盖默认遮罩层级
			}
		}
	}

	private TortaDorScollView m_gemScrollView;
	private GameObject m_gemTitleGB;
	private List<CScrollConstruct> m_gemScrollViewCS = new List<CScrollConstruct>();

	/// <summary>
	/// Collects the non-empty gem ids of one page and fills a title row and a four-column gem grid.
	/// It then shows the gem attributes, including the four extra stats, and the gem score. The
	/// page arrows appear when there are several pages.
	/// </summary>
	private void RefreshGem(int page = 1)
	{
		// The page is stored so the arrows step from the page shown.
		m_currentPage = page;
		ResItem resItem = null;

		Transform gemWinTrans = GetTrans("gem_window");
		DragEnabel(gemWinTrans);

		if (m_gemScrollView == null)
		{
            // The gem scroll view is created once from the two row templates registered in
            // CreateWindow.
            m_gemScrollView = new TortaDorScollView(GetTrans(GetTrans("gem_window"), "ScrollView"), m_gemScrollViewCS, ScrollViewDirection.SVD_Vertical, null, false);
		}

		List<int> ids = new List<int>();
		// Every page entry whose number matches adds its gems, so duplicate entries for the same
		// page would merge.
		for (int i = 0; i < m_data.data.gemInfo.pages.Count; i++)
		{
			if (m_data.data.gemInfo.pages[i].page == page)
				for (int j = 0; j < m_data.data.gemInfo.pages[i].ids.Count; j++)
				{
					// Gem ids of 0 and -1 mark empty sockets and are left out of the grid.
					if (m_data.data.gemInfo.pages[i].ids[j] != 0 && m_data.data.gemInfo.pages[i].ids[j] != -1)
					{
						ids.Add(m_data.data.gemInfo.pages[i].ids[j]);
					}
				}
		}

		List<CScrollGet> getList = new List<CScrollGet>();
        // Row 0 is the single page title, and row 1 lists the page's gems, matching the order of
        // m_gemScrollViewCS.
        getList.Add(new CScrollGet(0, 1, delegate (Transform trans, int transIndex)
        {
            Transform titleNameTrans = GetTrans(trans, "titleName");
            SetLabel(titleNameTrans, TextData.GetText(100539, page.ToString()));
        }));

        // The second row type gets one cell per collected id, and transIndex is the position in
        // ids.
        getList.Add(new CScrollGet(1, ids.Count, delegate (Transform trans, int transIndex)
		{
			// resItem is a variable outside the delegate that each cell overwrites. It is read
			// only inside the same call.
			resItem = ResourceSys.Instance.GetEntry<ResItemsList>((int)ids[transIndex]) as ResItem;
			if (resItem == null)
			{
				SetActive(trans, false);
				return;
			}
			SetActive(trans, true);
			SetSprite(GetTrans(trans, "icon"), resItem.icon);
			SetQulity(GetTrans(trans, "level"), resItem.quality);
			SetActive(GetTrans(trans, "num"), false);
			SetActive(GetTrans(trans, "chose"), false);

			CheckGemIsCanShow(trans, resItem);

			InitToolShowItem(trans, resItem, false, m_gemScrollView);
		}));

		m_gemScrollView.GetScrollView(getList);
		// The gem view's layer is recorded on every page change, not only when the tab opens.
		this.m_scrollViewLayerList.Add(m_gemScrollView.m_layer);

		AttributeSet attrSet = new AttributeSet();
		int score = EzRandomRobot.CaculateGemAttribute(m_data.data.gemInfo, attrSet);
		// Only the gem panel passes breakup, parry and the two damage stats. Other panels show
		// zero for those labels.
		SetAttributeShow(attrSet.hp, attrSet.attack, attrSet.defense, attrSet.magicDefense, attrSet.hit, attrSet.dodge, attrSet.crit, gemWinTrans, attrSet.breakup, attrSet.parry, attrSet.addDamage, attrSet.minusDamage);
		if (LocalSys.Instance.Language == EnumLocalLanguage.arab)
		{
			SetLabel(GetTrans("gem_zdl"), score + TextData.GetText(400253));
		}
		else
		{
			SetLabel(GetTrans("gem_zdl"), TextData.GetText(400253) + score);
		}

		// The page arrows appear only when there is more than one gem page.
		SetActive(GetTrans("watchWinGemArrowRoot"), m_data.data.gemInfo.pages.Count > 1);
	}

	/// <summary>
	/// Instantiates the page arrow root under gem_window with a zeroed transform. The name is set
	/// explicitly because RefreshGem looks it up by that name.
	/// </summary>
	private void CreateGemArrow()
	{
		GameObject arrowRoot = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "watchWinGemArrowRoot", RessStorgeType.RST_Never, false) as GameObject;
		if (arrowRoot != null)
		{
			Transform arrowTrans = arrowRoot.transform;
			arrowTrans.name = "watchWinGemArrowRoot";
			arrowTrans.parent = GetTrans("gem_window");

			arrowTrans.localPosition = Vector3.zero;
			arrowTrans.localEulerAngles = Vector3.zero;
			arrowTrans.localScale = Vector3.one;
		}
	}

	private int m_currentPage = 1;

	private void HandleGemArrow(bool left)
	{
		if (left)
		{
			// With three pages, going left from page 1 gives 0, which wraps to 3.
			--m_currentPage;
			// Pages are numbered from 1 and wrap: going left from page 1 goes to the last page,
			// and going right from the last page goes to page 1.
			if (m_currentPage <= 0)
			{
				m_currentPage = m_data.data.gemInfo.pages.Count;
			}
			RefreshGem(m_currentPage);
		}
		else
		{
			++m_currentPage;
			if (m_currentPage > m_data.data.gemInfo.pages.Count)
			{
				m_currentPage = 1;
			}
			RefreshGem(m_currentPage);
		}
	}

	/// <summary>
	/// Shows the beast attributes and picks or creates the model child whose name contains the
	/// beast's model name. It sets the level label and plays a pose for the level, shows the score,
	/// and leaves the camera placement to the next frame.
	/// </summary>
	private void RefreshConstellation()
	{
		AttributeSet attrSet = new AttributeSet();
		int score = EzRandomRobot.CaculateConstellation(m_data.data.artifactInfo, attrSet);
		SetAttributeShow(attrSet.hp, attrSet.attack, attrSet.defense, attrSet.magicDefense, attrSet.hit, attrSet.dodge, attrSet.crit, GetTrans("constellation_window"));
		//星宿特效
		Constellation _artifactInfo = Constellation.CreateInstance(m_data.data.artifactInfo.id, m_data.data.artifactInfo.lev);
		string model = _artifactInfo.model;

		Transform tran = null;
		Transform modelSymbolParent = GetTrans("model_symbol");
		// Every child whose name contains the model name is shown and every other child hidden.
		// tran ends up as the last match.
		for (int i = 0; i < modelSymbolParent.childCount; i++)
		{
			if (modelSymbolParent.GetChild(i).name.Contains(model))
			{
				SetActive(modelSymbolParent.GetChild(i), true);
				tran = modelSymbolParent.GetChild(i);
			}
			else
			{
				SetActive(modelSymbolParent.GetChild(i), false);
			}
		}
		// A beast at level 0 shows a placeholder text instead of a name.
		if (m_data.data.artifactInfo.lev == 0)
		{
			SetLabel(GetTrans("constellation_label"), TextData.GetText(400004));
		}
		else
		{
			string temp = GetLvString(_artifactInfo.name, m_data.data.artifactInfo.lev);
			SetLabel(GetTrans("constellation_label"), temp);
		}

		// When no child matched, the model prefab is instantiated under the symbol parent at its
		// origin, with the parent's local scale.
		if (tran == null && !string.IsNullOrEmpty(model))
		{
			GameObject shenshou = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, model, RessStorgeType.RST_Never, false);
			tran = shenshou.transform;
			tran.parent = modelSymbolParent;
			tran.localScale = modelSymbolParent.localScale;
			tran.localPosition = Vector3.zero;
		}

		if (tran != null)
		{
			Animator anim = tran.GetComponentInChildren<Animator>();
			if (anim != null)
			{
				try
				{
					// Poses cycle every 10 levels. For example, level 23 plays "pose4". A missing
					// state is ignored.
					anim.Play("pose" + (m_data.data.artifactInfo.lev % 10 + 1));
				}
				catch (Exception)
				{
				}
			}
		}

		if (LocalSys.Instance.Language == EnumLocalLanguage.arab)
		{
			SetLabel(GetTrans("constellation_zdl"), score + TextData.GetText(400254));
		}
		else
		{
			SetLabel(GetTrans("constellation_zdl"), TextData.GetText(400254) + score);
		}
		// The root is hidden now and shown one frame later by the coroutine, which positions the
		// camera after layout has settled.
		StartCoroutine(DelayPosConstellation());
		SetActive(GetTrans("constellationRoot"), false);
	}

	/// <summary>
	/// Runs as a coroutine. The first yield waits one frame, then it shows the beast root, puts it
	/// on its own layer, and sets up the beast camera.
	/// </summary>
	private IEnumerator<WaitForSeconds> DelayPosConstellation()
	{
		yield return null;

		//调整摄像机
		SetActive(GetTrans("constellationRoot"), true);
		// The beast layer is taken once and kept, as each scroll view keeps its own.
		if (m_shenshouLayer < 0)
		{
			m_shenshouLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
		}
		int shenshouLayer = m_shenshouLayer;
		SetLayer(GetTrans("constellationRoot"), shenshouLayer);
		Camera shenshouCamera = GetTrans("shenshou_cam").GetComponent<Camera>();
		// The camera draws only the beast layer and sits one depth above the window camera, so the
		// model appears over the window.
		shenshouCamera.cullingMask = 1 << shenshouLayer;
		shenshouCamera.depth = m_cameraStruct.m_depth + 1;
		Transform shenshou_bg = GetTrans("shenshou_bg");
		UISprite temp_bg = shenshou_bg.GetComponent<UISprite>();
		int height = TortaDorWindowMgr.Instance.GetScreenHeight();
		// The background's world position is converted into UI units at half the screen height,
		// matching the scale showPeople gives PlayerControl. On a 1280×720 screen, winWidth is
		// 1280, and a 400×300 sprite centred at the origin gives a viewport rect of x 0.34375, y
		// about 0.2917, width 0.3125 and height about 0.4167.
		Vector3 pos = shenshou_bg.position * height / 2;
		float winWidth = Screen.width * height / Screen.height;
		// Converts the background's UI rect into normalized viewport coordinates, so the beast
		// camera renders only inside that sprite.
		float _x = 0.5f + (pos.x - temp_bg.width / 2) / winWidth;
		float _y = 0.5f + (pos.y - temp_bg.height / 2) / height;
		float _width = temp_bg.width / winWidth;
		float _height = (float)temp_bg.height / (float)height;
		shenshouCamera.rect = new Rect(_x, _y, _width, _height);
	}

	private int GetStepLv(int level)
	{
		int step = 0;
		if (level == 0)
		{
			step = 1;
		}
		else
		{
			// Each step covers 10 levels. For example, levels 1–10 are step 1 and level 11 is step
			// 2; level 0 is also step 1.
			step = (level - 1) / 10 + 1;
		}
		return step;
	}

	/// <summary>
	/// Builds the beast's name label. Level 100 gets a fixed text, level 0 gets nothing, and any
	/// other level is coloured by its step with the step's text appended. Level 23 is step 3 and
	/// uses text id 4203.
	/// </summary>
	private string GetLvString(string name, int level)
	{
		int step = GetStepLv(level);
		// Level 100 is the maximum and gets a fixed green label.
		if (level == 100)
		{
			return "[05d300]" + TextData.GetText(4220);
		}
		if (level == 0)
		{
			return "";
		}
		return GetqulityColor(step) + name + TextData.GetText(4200 + step);
	}

	/// <summary>
	/// Sums the stats of every beast before the current id at level 100 plus the current one at its
	/// own level, skipping entries that do not exist. Id 2 at level 15 counts beasts 0 and 1 at 100
	/// and beast 2 at 15. The float score is truncated once at the end.
	/// </summary>
	private static int CaculateConstellation(ArtifactInfo data, AttributeSet attrSet = null)
	{
		List<Constellation> constellationList = new List<Constellation>();
		Constellation constellation = null;
		// Every beast before the current id counts at level 100, and the current one counts at its
		// own level.
		for (int i = 0; i < data.id; i++)
		{
			constellation = Constellation.CreateInstance(i, 100);
			if (constellation != null)
			{
				constellationList.Add(constellation);
			}
		}
		constellation = Constellation.CreateInstance(data.id, data.lev);
		if (constellation != null)
		{
			constellationList.Add(constellation);
		}

		int hp = 0;
		int attack = 0;
		int defense = 0;
		int magicDefense = 0;
		int crit = 0;
		int hit = 0;
		int dodge = 0;
		float score = 0f;
		foreach (Constellation item in constellationList)
		{
			hp += item.maxHP;
			attack += item.attack;
			defense += item.defense;
			magicDefense += item.magicDefense;
			crit += item.crit;
			hit += item.hit;
			dodge += item.dodge;
			score += item.score;
		}
		if (attrSet != null)
		{
			attrSet.crit += crit;
			attrSet.defense += defense;
			attrSet.dodge += dodge;
			attrSet.hit += hit;
			attrSet.hp += hp;
			attrSet.magicDefense += magicDefense;
			attrSet.attack += attack;
			attrSet.combat += (int)score;
		}
		return (int)score;
	}

	/// <summary>
	/// Cell size of the gem page title row registered in CreateWindow.
	/// </summary>
	private UnityEngine.Vector2 m_gemTitleScale = new UnityEngine.Vector2(344f, 50f);

	/// <summary>
	/// Equipment slot names indexed by slot number 1 to 10, with index 0 left empty.
	/// </summary>
	private string[] fuwenNameArray = new string[]
	   {
	        "",
	        "帽子",
	        "肩甲",
	        "披风",
	        "衣服",
	        "护手",
	        "腰带",
	        "腿甲",
	        "鞋子",
	        "主武器",
	        "副武器"
	   };

    /// <summary>
    /// For each equipment slot, the rune holes by hole index. InitFuWenHoleDic resets and refills
    /// it on every open.
    /// </summary>
    private Dictionary<EquipPos, Dictionary<int, CFuWenSys.CHoleData>> m_holeMap = new Dictionary<EquipPos, Dictionary<int, CFuWenSys.CHoleData>>();

    /// <summary>
    /// Slots that hold at least one rune, each listed once in the order first seen.
    /// </summary>
    private List<int> m_equipedPosMap = new List<int>();

    /// <summary>
    /// Equipment data for each slot, keyed by slot number. Only the first equip seen for a slot is
    /// kept.
    /// </summary>
    private Dictionary<int, EquipData> m_equipDataList = new Dictionary<int, EquipData>();

    private TortaDorScollView m_rankScrollView;

    /// <summary>
    /// Fills the rank list and shows the current title. It also shows the achievement score summed
    /// over all activated titles, or 0 when the record has no title info.
    /// </summary>
    private void RefreshRank()
    {
        Transform rankWinTrans = GetTrans("rank_window");
        DragEnabel(rankWinTrans);
		if (m_rankScrollView == null)
        {
            m_rankScrollView = new TortaDorScollView(
						GetTrans(rankWinTrans, "ScrollView"),
						GetTrans(rankWinTrans, "rank_item").gameObject,
						new Vector2(358, 72),
						ScrollViewDirection.SVD_Vertical, 1);

            m_rankScrollView.m_hasShowd = false;
        }
        SetRankScrollView();

        if (m_data.data.titleInfo != null)
        {
            //设置称号
            ResChengHao resChengHaoData = CPlayerTitleSys.GetResChengHaoByID(m_data.data.titleInfo.current);
            CPlayerTitleSys.SetTitle(GetTrans("title_root"), resChengHaoData, 153f, false, true);

            AttrData attrData = new AttrData();
            //设置成就
            for (int i = 0; i < m_data.data.titleInfo.actived.Count; i++)
            {
                activeTitle oneTitle = m_data.data.titleInfo.actived[i] as activeTitle;
                ResChengHao chengHaoData = CPlayerTitleSys.GetResChengHaoByID(oneTitle.id);
                if (chengHaoData == null)
                {
                    continue;
                }
                else
                {
                    attrData += CPlayerTitleSys.ResChengHaoTransferAttrData(chengHaoData);
                }
            }
            // For Arabic, the score is placed in front of the text after the placeholder token and
            // the colon are removed. Other languages pass the score as the format argument.
            if (LocalSys.Instance.Language == EnumLocalLanguage.arab)
            {
                string strArab = TextData.GetText(188051);
                if (strArab.Contains("#STR0#"))
                {
                    strArab = strArab.Replace("#STR0#", "");
                    strArab = strArab.Replace(":", "");
                }
                SetLabel(GetTrans("rank_title"), attrData.m_score + strArab);
            }
            else
            {
                SetLabel(GetTrans("rank_title"), TextData.GetText(188051, attrData.m_score.ToString()));
            }
        }
        else
        {
            CPlayerTitleSys.SetTitle(GetTrans("title_root"), null, 153f, false, true);
            if (LocalSys.Instance.Language == EnumLocalLanguage.arab)
            {
                string strArab = TextData.GetText(188051);
                if (strArab.Contains("#STR0#"))
                {
                    strArab = strArab.Replace("#STR0#", "");
                    strArab = strArab.Replace(":", "");
                }
                SetLabel(GetTrans("rank_title"), "0" + strArab);
            }
            else
            {
                SetLabel(GetTrans("rank_title"), TextData.GetText(188051, "0"));
            }
        }
    }
    
    //预留几个数组位，留作以后增加排名类型，到时候不用重新整理数组
    int[] m_showRank_s_rank = { 0, 6, 4, 5,7, 8, 0, 0, 0, 1, 2, 3, 0, 0, 0, 0 };
    /// <summary>
    /// Keeps the shown rank types, sorts them by their key, and fills one scroll row per kept rank.
    /// The view's layer is recorded for return on rebuild.
    /// </summary>
    void SetRankScrollView()
    {
        List<check_rank> checkRanklist = new List<check_rank>();

        for (int i = 0; i < m_data.data.ranks.r_check.Count; i++)
        {
            // Types beyond the table length are dropped, which also keeps the sort lookup in
            // range.
            if( m_data.data.ranks.r_check[i].r_type < m_showRank_s_rank.Length && m_showRank_s_rank[m_data.data.ranks.r_check[i].r_type] != 0 )
            {
                checkRanklist.Add(m_data.data.ranks.r_check[i]);
            }
        }

        //按策划需求排序
        checkRanklist.Sort((check_rank x, check_rank y) => { return (m_showRank_s_rank[x.r_type] - m_showRank_s_rank[y.r_type]); });

        List<Transform> transforms = m_rankScrollView.GetScrollView(checkRanklist.Count);
        this.m_scrollViewLayerList.Add(m_rankScrollView.m_layer);
        for (int i = 0; i < transforms.Count; i++)
        {
            RankItemShow(transforms[i], checkRanklist[i], i);
        }
    }

    /// <summary>
    /// The arena formatting is chosen by row position, not by r_type. Whichever rank lands at index
    /// 2 after sorting gets it.
    /// </summary>
    void RankItemShow(Transform trans, check_rank item, int index)
    {
        string valueStrs;

        //竞技场
        if (index == 2)
        {
            //功能未开启
            if (m_data.base_data.level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(55))
            {
                valueStrs = TextData.GetText(187090) + "\n" + TextData.GetText(187090);
            }
            //功能开启了，显示时要先转为对应的Stage
            else
            {
                LuaSystemRoot Pvp1v1Root = GameRoot.Instance.GetLuaSystem("newPvp1v1Sys");

                // When the function is open, Lua turns the current and the best stage levels into
                // text, shown on two lines.
                valueStrs = Pvp1v1Root.GetLuaStringData("GetStageStringByStageLevel", item.r_cur) + "\n" + Pvp1v1Root.GetLuaStringData("GetStageStringByStageLevel", item.r_max);
            }
        }
        else
        {
            // A current rank of -1 means unranked; a placeholder text is shown for both lines.
            if (item.r_cur == -1)
            {
                valueStrs = TextData.GetText(400255) + "\n" + TextData.GetText(400255);
            }
            else
            {

                // Ranked entries show the current rank over the best rank.
                valueStrs = item.r_cur + "\n" + item.r_max;
            }
        }

        SetLabel(GetTrans(trans, "label_num"), valueStrs);
        // The label text id depends on the rank type. A type with no entry in the switch gets id 0
        // and an empty label.
        int memuIndex = GetDescTextIDByIndex((RankEnum)item.r_type);
        string valueStr = "";
        if (memuIndex != 0)
        {
            valueStr = TextData.GetText(memuIndex);
        }
        SetLabel(GetTrans(trans, "label"), valueStr);
    }

    /// <summary>
    /// Maps a rank type to its label text id. Any unlisted type returns 0.
    /// </summary>
    int GetDescTextIDByIndex(RankEnum rank_type)
    {
        switch(rank_type)
        {
            case RankEnum.TYPE_LEVEL: return 300382;
            case RankEnum.TYPE_FIGHT: return 300381;
            case RankEnum.TYPE_ARENA: return 300380;
            case RankEnum.TYPE_CHARM: return 300383;
            case RankEnum.TYPE_WHEELWAR: return 300384;
            case RankEnum.TYPE_BATTLE: return 189009;
            case RankEnum.TYPE_LADDER1: return 189010;
            case RankEnum.TYPE_LADDER1_STAGE: return 189011;
        }
        return 0;
    }

    /// <summary>
    /// Index of the displayed pet. It is shared by RefreshPet, SwitchPet, InitPetEquipIdLs and
    /// GetOtherPetCurID, and RefreshMagicWeapon also sets it to 0 when no weapon is dressed.
    /// </summary>
    private int m_curPetIndex = 0;

    //生成星级组
    private List<string> GenPetStarSpriteNames(int starLv)
    {
        List<string> starNames = new List<string>();
        for (int i = 0; i < 5; i++)
        {
            starNames.Add("ico_fuben_star3");
        }

        // Five slots. Below 5 stars, only the first starLv slots show. From 6 to 10, the first
        // starLv-5 slots become moons. From 11 to 15, the first starLv-10 are suns and the rest
        // are moons. For example, 12 stars shows two suns and three moons.
        if (starLv < 5)
        {
            for (int i = starLv; i < 5; i++)
            {
                starNames[i] = "";
            }
        }
        else if (starLv <= 10)
        {
            for (int i = 0; i < starLv - 5; i++)
            {
                starNames[i] = "ico_moon";
            }
        }
        else if (starLv <= 15)
        {
            for (int i = 0; i < starLv - 10; i++)
            {
                starNames[i] = "ico_sun";
            }
            for (int i = starLv - 10; i < 5; i++)
            {
                starNames[i] = "ico_moon";
            }
        }

        return starNames;
    }

    /// <summary>
    /// Shows the total pet score, the selected pet's model, stars, attributes, follow marker and
    /// equipment slots. On the first showing after an open it selects the followed pet and caches
    /// that pet's suit attributes and equipment ids.
    /// </summary>
    private void RefreshPet()
    {
        Transform petTrans = GetTrans("pet_window");
        // When the record has no pets, the model root and pet details are hidden and
        // InitPetEquip(null) hides both equipment layouts.
        if (m_data == null || m_data.data == null || m_data.data.pet == null || m_data.data.pet.pets == null || m_data.data.pet.pets.Count <= 0)
		{
			SetActive(GetTrans("pet_root"), false);
			ShowChild(GetTrans(petTrans, "tittle"), "zongzhanli");
			SetLabel(GetTrans(petTrans, "zongzhanli"), TextData.GetText(172078));

			SetActive(GetTrans(petTrans, "name"), false);
			SetActive(GetTrans(petTrans, "jiacheng"), false);
			SetActive(GetTrans(petTrans, "model"), false);

			InitPetEquip(null);
		}
		else
		{
			SetAllActive(GetTrans(petTrans, "tittle"));
			SetActive(GetTrans("pet_root"), true);
			SetLabel(GetTrans(petTrans, "zongzhanli"), TextData.GetText(172032, m_data.data.pet.total_fight.ToString()));

			// 选择当前使用
			if (m_data.data.pet.follow_pet == 0)
			{
				m_curPetIndex = 0;
			}

			// 隐藏/显示界面元素
			bool isHasPet = m_data.data.pet.pets != null && m_data.data.pet.pets.Count > 0;
			SetActive(GetTrans(petTrans, "name"), isHasPet);
			SetActive(GetTrans(petTrans, "jiacheng"), isHasPet);
			SetActive(GetTrans(petTrans, "model"), isHasPet);

			if (!isHasPet)
			{
				return;
			}

			// Only on the first showing after opening does this jump to the followed pet; after
			// that, the index set by SwitchPet is kept.
			if (m_firstIn)
			{
				m_firstIn = false;
				int petIndex = 0;
				m_curPetIndex = -1;
				foreach (PetInfo pet in m_data.data.pet.pets)
				{
					if (m_data.data.pet.follow_pet == pet.petID)
					{
						m_curPetIndex = petIndex;
					}
					petIndex++;
				}
				//如果此时的m_curPetIndex还是等于-1，那么取第一个
				if (m_data.data.pet.pets.Count > 0 && m_curPetIndex < 0)
				{
					m_curPetIndex = 0;
				}

				//获取当前灵宠的附加属性
				CCommonAttr commonAttr = CAttributeDataMgr.GetPetSuitAttrBaseData(m_data.data.pet.pets[m_curPetIndex]);
				InitPetSuipBaseAttrLs(commonAttr);
				InitPetEquipIdLs();
			}

			if (m_data.data.pet.pets.Count > 1)
			{
				SetActive(GetTrans(petTrans, "left"), true);
				SetActive(GetTrans(petTrans, "right"), true);
			}
			else
			{
				SetActive(GetTrans(petTrans, "left"), false);
				SetActive(GetTrans(petTrans, "right"), false);
			}

			// The current index is used as it stands. After SwitchPet it is whatever pet was
			// cycled to.
			PetInfo petInfo = m_data.data.pet.pets[m_curPetIndex];

			LuaSystemRoot petSysRoot = GameRoot.Instance.GetLuaSystem("PetSys_skill");
			// The model name depends on the star level, so the same pet can show a different model
			// as it gains stars. The UI size also comes from Lua.
			string modelPath = petSysRoot.GetLuaStringData("GetModelNameByStar", petInfo.petID, petInfo.starlevel);
			double modelSizeTemp = petSysRoot.GetLuaDoubleData("GetModelUISize", petInfo.petID);
			float modelSize = (float)modelSizeTemp;
			double weaponTypeTemp = petSysRoot.GetLuaDoubleData("GetPetType", petInfo.petID);

			Transform petPrefabRootTrans = GetTrans("petPrefabRoot");
			UIPanel uipanel = petPrefabRootTrans.gameObject.GetOrAddComponent<UIPanel>();

			// 武器类型设为0，避免新模型丢失武器
			InitPetPrefab(modelPath, petPrefabRootTrans, 0, modelSize, petInfo.petID, -30f);
			// Assumes the model spawned under the pet root is at least three levels deep.
			TortaDorTools.CheckPetNeedAddFx(petPrefabRootTrans.GetChild(0).GetChild(0).GetChild(0), petInfo.petID, petInfo.equiped, modelSize);

			// The model root gets a fixed tilt and a 100-unit downward offset on every refresh.
			GetTrans("pet_root").localRotation = Quaternion.Euler(-4.19f, -0.77f, -7.04f);
			GetTrans("pet_root").localPosition = new Vector3(0, -100, 0);

			SetLabel(GetTrans(petTrans, "name"), TextData.GetText(172043, "[ffe1ad]" + petInfo.name, petInfo.level.ToString()));
			SetLabel("petScore", "[f6b202]" + TextData.GetText(172100, petInfo.fight.ToString()));
	
			//设置星星
			Transform starRoot = GetTrans(petTrans, "model");
			// A pet with 7 stars shows two moons followed by three stars. Slots with an empty name
			// are hidden.
			List<string> starNames = GenPetStarSpriteNames(petInfo.starlevel);
			for (int i = 1; i <= 5; i++)
			{
				Transform starTrans = GetTrans(starRoot, "star" + i);
				int index = i - 1;
				if (index < starNames.Count && starNames[index] != "")
				{
					SetActive(starTrans, true);
					SetSprite(starTrans, starNames[index]);
				}
				else
				{
					SetActive(starTrans, false);
				}
			}

			List<int> petADs = new List<int>();

			for (int i = 0; petInfo.equiped != null && i < petInfo.equiped.Count; i++)
			{
				petADs.Add(petInfo.equiped[i].ID);
			}
			InitPetEquipIdLs();

			//计算灵宠属性值
			CCommonAttr commonAttrPet = CAttributeDataMgr.GetPetAttr(petInfo);
			Transform petKeti = GetTrans(GetTrans(petTrans, "jiacheng"), "label");
			SetLabel(petKeti, "[05d300]" + commonAttrPet.GetString("+", " ", true, 0));

			//当前召唤状态
			SetActive(GetTrans(petTrans, "follow"), (petInfo.petID == m_data.data.pet.follow_pet));

			// Equipment slots are drawn last, from the displayed pet's own equipment.
			InitPetEquip(petInfo);
		}
	}

	/// <summary>
	/// Steps the pet index with wrap-around and redraws. RefreshPet already refreshes the equipment
	/// id list, and the suit attributes are then recomputed for the new pet.
	/// </summary>
	private void SwitchPet(int dir)
	{
		if (m_data.data != null && m_data.data.pet != null)
		{
			// Wraps across the pet list, then redraws and refreshes the pet suit data for the new
			// index.
			m_curPetIndex += dir;
			if (m_curPetIndex < 0)
			{
				m_curPetIndex = m_data.data.pet.pets.Count - 1;
			}
			if (m_curPetIndex >= m_data.data.pet.pets.Count)
			{
				m_curPetIndex = 0;
			}
			RefreshPet();
			//获取当前灵宠的附加属性
			CCommonAttr commonAttr = CAttributeDataMgr.GetPetSuitAttrBaseData(m_data.data.pet.pets[m_curPetIndex]);
			InitPetSuipBaseAttrLs(commonAttr);
			InitPetEquipIdLs();
		}
	}

	//祭灵套装相关
	private void InitPetEquip(PetInfo petInfo)
	{
		if (petInfo == null)
		{
            SetActive(GetTrans(m_petEquipGroupTrans, "root2"), false);
            SetActive(GetTrans(m_petEquipGroupTrans, "root1"), false);
            return;
		}

		ResPet petTemp = ResourceSys.Instance.GetEntry<ResPetList>((int)petInfo.petID) as ResPet;
		if (petTemp == null)
		{
			SetActive(GetTrans(m_petEquipGroupTrans, "root2"), false);
			SetActive(GetTrans(m_petEquipGroupTrans, "root1"), false);
			return;
		}

		Transform layoutGroup = null;
		int posCount = 4;
		// Pets with up to 4 equipment slots use layout root1. Larger pets use root2, which has 6
		// slots.
		if (petTemp.equipmentnum <= 4)
		{
			layoutGroup = GetTrans(m_petEquipGroupTrans, "root1");

			SetActive(GetTrans(m_petEquipGroupTrans, "root2"), false);
		}
		else
		{
			SetActive(GetTrans(m_petEquipGroupTrans, "root1"), false);

			layoutGroup = GetTrans(m_petEquipGroupTrans, "root2");
			posCount = 6;
		}
		SetActive(layoutGroup, true);

		// 祭灵解锁栏位
		int unlockNum = (int)WindowBaseLua.GetValueFrom<double>("PetEquipSys", "GetUnlockNum", true, petInfo.petID, petInfo.starlevel);
		for (int i = 1; i <= posCount; i++)
		{
			Transform temp = GetTrans(layoutGroup, "equippos_" + i);
			// Slots above the star-based unlock count show a lock and the star required to open
			// them.
			if (i > unlockNum)
			{
				SetActive(GetTrans(temp, "open"), false);
				SetActive(GetTrans(temp, "suo"), true);

				// 显示解锁需要的星级
				int openStar = (int)WindowBaseLua.GetValueFrom<double>("PetEquipSys", "GetEquipmentOpenStar", true, i);
				SetLabel(GetTrans(temp, "label"), TextData.GetText(500208, openStar.ToString()));
				InitToolShowPetEquip(temp);
			}
			else
			{
				SetActive(GetTrans(temp, "suo"), false);
				bool haveValue = false;
				// Equipment is matched by slot number; an entry with ID 0 or below counts as
				// empty.
				for (int j = 0; j < petInfo.equiped.Count; j++)
				{
					// Every matching entry redraws the cell, so if two entries share a slot, the
					// last one is what remains.
					if (petInfo.equiped[j].pos == i && petInfo.equiped[j].ID > 0)
					{
						haveValue = true;

						//装备数据组
						ResItem resItem = ResourceSys.Instance.GetEntry<ResItemsList>(petInfo.equiped[j].ID) as ResItem;
						//强化
						UpgradeMsg upgrade = CPetEquipSys.Instance.GetPetUpdateMsg(petInfo.equiped[j].ID, petInfo.upgrade_msg);

						SetActive(GetTrans(temp, "open"), true);
						if (upgrade == null || upgrade.level == 0)
						{
							SetActive(GetTrans(temp, "num"), false);
						}
						else
						{
							SetActive(GetTrans(temp, "num"), true);
							SetLabel(GetTrans(temp, "num"), upgrade.level);
						}

						SetItemQulity(GetTrans(temp, "icob"), resItem);
						LoadIcon(GetTrans(temp, "ico"), resItem.icon);

						InitToolShowPetEquip(temp, resItem, petInfo.petID, upgrade);

                        LuaScriptMgr luaRoot = WindowBaseLua.m_luaMgr;
                        // The Lua PetEquipSys receives the window, the cell, the item id and the
                        // pet id, for extra effects on the cell.
                        luaRoot.CallLuaFunction("PetEquipSys.SetExtUIFX", this, temp, resItem.ID, petInfo.petID);
					}
				}

				if (!haveValue)
				{
					InitToolShowPetEquip(temp);
					SetActive(GetTrans(temp, "open"), false);
				}
			}
		}
	}

    //init hole information by data
    private void InitFuWenHoleDic()
    {
        m_equipedPosMap.Clear();
		m_equipDataList.Clear();

        // init hole map data
        CFuWenSys.InitHoleMap(m_holeMap);

		if (m_data.data != null)
		{
            if (m_data.data.fuwenInfo != null)
			{
                foreach(var item in m_data.data.fuwenInfo)
                {
                    // Rune holes are grouped per equipment slot, and m_equipedPosMap holds each
                    // slot once, in first-seen order.
                    CFuWenSys.AddItemToHoleMap(m_holeMap, item.pos, item.index, item.fuwen_id, item.level, item.exp, item.case_id);

                    if(!m_equipedPosMap.Contains(item.pos))
                    {
                        m_equipedPosMap.Add(item.pos);
                    }
                }

                List<tortador.Equip> equipList = m_data.data.new_equips;
               
                for (int i = 0; i < equipList.Count; i++)
                {
                    EquipData equipData = new EquipData(equipList[i].equip_id, 0, equipList[i].strength_level);
                    // The first equip for each slot wins; later duplicates are ignored.
                    if(!m_equipDataList.ContainsKey(equipList[i].pos))
                        m_equipDataList.Add(equipList[i].pos, equipData);
                }
			}
		}
    }

    private TortaDorScollView m_runeScrollView;

    /// <summary>
    /// Fills one rune row per equipped slot that has runes, then shows the rune attributes and
    /// score. The scroll view is created once, with one 355×135 row per line.
    /// </summary>
    private void RefreshFuWen()
    {
        //调整布局
        Transform runeWindowTrans = GetTrans("rune_window");

        DragEnabel(runeWindowTrans);

        if (m_runeScrollView == null)
        {
            m_runeScrollView = new TortaDorScollView(GetTrans(runeWindowTrans, "ScrollView"), 
                GetTrans(runeWindowTrans, "weapon_item").gameObject, 
                new Vector2(355, 135),
                ScrollViewDirection.SVD_Vertical, 1);
        }

        SetFuWenScrollView();

        SetFuWenAttrAndScore(runeWindowTrans);
	}

    /// <summary>
    /// Returns the cached equipment of a slot, or null when the slot is empty.
    /// </summary>
    private EquipData GetEquipDataByPos(EquipPos pos)
    {
        int iPos = (int)pos;
        if (m_equipDataList.ContainsKey(iPos))
        {
            return m_equipDataList[iPos];
        }

        return null;
    }

    /// <summary>
    /// A missing slot gets a new empty dictionary, so callers can always enumerate the result.
    /// </summary>
    private Dictionary<int, CFuWenSys.CHoleData> GetHoleDicByPos(EquipPos pos)
    {
        if (m_holeMap.ContainsKey(pos))
        {
            return m_holeMap[pos];
        }

        return new Dictionary<int, CFuWenSys.CHoleData>();
    }

    /// <summary>
    /// Shows one rune cell with icon, quality frame, "+level" and tooltip. A cell without item info
    /// is hidden.
    /// </summary>
    private void SetFuWenItem(Transform trans, CFuWenSys.CFuWenData item, EquipPos pos)
    {
        if (item != null && item.m_itemInfo != null)
        {
            var resItem = item.m_itemInfo;

            SetActive(trans, true);
            Transform iconTrans = GetTrans(trans, "icon");
            SetSprite(iconTrans, resItem.icon);
            SetQulity(GetTrans(trans, "level"), resItem.quality);
            CheckGemIsCanShow(iconTrans, resItem, true, iconTrans);
            SetLabel(GetTrans(trans, "num"), TortaDorTools.AssembleStr("+", item.m_baseData.m_level));

            InitToolTipsFuWen(trans, item, GetToolTipsItemForFuWenSingle(item, pos), false, m_runeScrollView);
        }
        else
        {
            SetActive(trans, false);
        }
    }

    /// <summary>
    /// The drag buff is added after SetAttributeShow, so it changes only the score label, not the
    /// attribute lines.
    /// </summary>
    private void SetFuWenAttrAndScore(Transform rootTrans)
    {
        //计算属性和战斗力
        AttrData totalAttr = new AttrData();
        foreach (var key in m_holeMap.Keys)
        {
            // Only slots that both have runes and have equipment contribute to the attributes.
            if (m_equipDataList.ContainsKey((int)key))
            {
                var tempAttr = CFuWenSys.GetTotalAttrByOneEquipPos(key, GetEquipDataByPos(key), m_holeMap);
                totalAttr = totalAttr + tempAttr;
            }
        }

        SetAttributeShow(totalAttr.m_maxHP, totalAttr.m_attack, totalAttr.m_defense, totalAttr.m_magicDefense, 
                totalAttr.m_hit, totalAttr.m_dodge, totalAttr.m_crit, rootTrans);

        //附加战斗力
        var buffId = CFuWenSys.CheckDragBuffID(m_holeMap);
        if (buffId != 0)
        {
            var buffData = CFuWenSys.GetResFuWenNumBuff(buffId);

            if (buffData != null)
            {
                var newAttrData = CFuWenSys.ResFuWenNumBufTransferAttrData(buffData);
                totalAttr = totalAttr + newAttrData;
            }
        }

        SetLabel(GetTrans("fuwen_zdl"), TextData.GetText(185034, totalAttr.m_score.ToString()));
    }

    private void SetFuWenScrollView()
    {
		// 先剔除未装备的装备位
		List<int> newEquipPosMap = new List<int>();
		for (int i = 0; i < m_equipedPosMap.Count; i++)
		{
			if (m_equipDataList.ContainsKey(m_equipedPosMap[i]))
			{
				newEquipPosMap.Add(m_equipedPosMap[i]);
			}
		}

        // One row per equipped rune slot. Rows are then filled in POS_ARRAY order, and transIndex
        // moves forward only when a row is filled.
        List<Transform> transformList = m_runeScrollView.GetScrollView(newEquipPosMap.Count);
        this.m_scrollViewLayerList.Add(m_runeScrollView.m_layer);

        // 布局位置调整
        int transIndex = 0;
        // Iterating POS_ARRAY first puts the rows in its slot order rather than in the order the
        // data arrived.
        for (int i = 0; i < CFuWenSys.POS_ARRAY.Length; i++)          
        {
            for (int j = 0; j < newEquipPosMap.Count; j++)
            {
                if (m_equipDataList.ContainsKey(newEquipPosMap[j]) && CFuWenSys.POS_ARRAY[i] == newEquipPosMap[j])
                {
                    Transform rowTrans = transformList[transIndex];

                    // Slot titles come from text ids 185000 + slot for slots up to 10.
                    if ((int)newEquipPosMap[j] <= 10)
                    {
                        SetLabel(GetTrans(rowTrans, "title"), TextData.GetText((int)newEquipPosMap[j] + 185000));
                    }

                    Dictionary<int, CFuWenSys.CHoleData> holeDic = GetHoleDicByPos((EquipPos)newEquipPosMap[j]);
                    int index = 0;
                    foreach (var item in holeDic.Values)
                    {
                        // Only open holes with rune data take a cell, so the filled cells sit
                        // together from runeItem0 upward.
                        Transform runeTrans = GetTrans(rowTrans, "runeItem" + index);

                        if (item.m_open && item.m_data != null)
                        {
                            SetActive(runeTrans, true);

                            SetFuWenItem(runeTrans, item.m_data, item.m_pos);

                            ++index;
                        }
                    }

                    // Each row has four rune cells; any beyond the filled count are hidden.
                    for (int t = index; t < 4; t++)
                    {
                        SetActive(GetTrans(rowTrans, "runeItem" + t.ToString()), false);
                    }

                    ++transIndex;
                }
            }
        }
    }

    /// <summary>
    /// Builds a rune tooltip from every rune in the same slot that shares this rune's suit, plus
    /// its base score, the base attribute text and the suit bonus text. m_holeMap is indexed
    /// directly, so the slot must be present.
    /// </summary>
    private CFuWenInfoItem GetToolTipsItemForFuWenSingle(CFuWenSys.CFuWenData item, EquipPos pos)
    {
        List<CFuWenSys.CFuWenData> list = new List<CFuWenSys.CFuWenData>();
        int score = 0;

        if (item != null && item.m_baseData != null)
        {
            foreach (var data in m_holeMap[pos].Values)
            {
                if (data.m_open && data.m_data != null && data.m_data.m_baseData != null)
                {
                    if (item.m_baseData.m_suitID == data.m_data.m_baseData.m_suitID)
                    {
                        list.Add(data.m_data);
                    }
                }
            }

            score = item.CalculateBaseScoreByPos(pos, GetEquipDataByPos(pos));
            string info = "[ffe1ad]\n[" + TextData.GetText(1187) + "]\n";
            info += CFuWenSys.GetBaseAttrText(item, pos, GetEquipDataByPos(pos), item.m_baseData.m_level, false);

            string addInfo = CFuWenSys.GetTaoZhuangAttrText(item, pos, m_holeMap, item.m_baseData.m_level, false, false);

            return new CFuWenInfoItem(list, info, addInfo, score);
        }
        else
        {
            return new CFuWenInfoItem(list, "", "", 0);
        }
    }

    // 初始化神翼神印数据
    private Dictionary<int, Dictionary<int, CWingSignSysData.CWingSignHole>> m_wingSingholeDic = new Dictionary<int,Dictionary<int,CWingSignSysData.CWingSignHole>>();

    private TortaDorScollView m_wingSignScrollView;

    //神翼
    private void InitWingSingHoleData()
    {
        m_wingSingholeDic.Clear();

        if (m_data.data != null && m_data.data.wing != null && m_data.data.wing.DestinyInfo != null)
        {
            foreach (var data in m_data.data.wing.DestinyInfo)
            {
                CWingSignSys.AddItemToHoleMap(m_wingSingholeDic, data.pos, data.index, data.destiny_id, 0, 0);
            }
        }
    }

    /// <summary>
    /// Fills one wing-sign row per key and shows the total sign attributes and score. The scroll
    /// view is created once, with 355×135 rows.
    /// </summary>
    private void RefreshWingSign()
    {
        //调整布局
        Transform wingsignWindowTrans = GetTrans("wingsign_window");

        DragEnabel(wingsignWindowTrans);

        if (m_wingSignScrollView == null)
        {
            m_wingSignScrollView = new TortaDorScollView(GetTrans(wingsignWindowTrans, "ScrollView"),
                GetTrans(wingsignWindowTrans, "wingsign_item").gameObject,
                new Vector2(355, 135),
                ScrollViewDirection.SVD_Vertical, 1);
        }

        SetWingSignScrollView();

        SetWingSignAttrAndScore(wingsignWindowTrans);
    }

    private void SetWingSignScrollView()
    {
        // One row per key, filled in the dictionary's enumeration order.
        List<Transform> transformList = m_wingSignScrollView.GetScrollView(m_wingSingholeDic.Count);
        this.m_scrollViewLayerList.Add(m_wingSignScrollView.m_layer);

        // 布局位置调整
        int index = 0;
        foreach (var key in m_wingSingholeDic.Keys)
        {
            SetWingSignItem(transformList[index++], key);
        }
    }

    /// <summary>
    /// Fills the cells of one row in hole order. Each used cell is renamed
    /// "signbtn_&lt;key&gt;_&lt;hole&gt;", and the unused cells up to the reserved last child are
    /// hidden.
    /// </summary>
    private void SetWingSignItem(Transform trans, int key)
    {
        int index = 0;
        foreach (var item in m_wingSingholeDic[key])
        {
            // The last child of the row is reserved, not a cell, so it is never used as a sign
            // cell.
            if (index >= trans.childCount - 1)
            {
                return;
            }

            Transform tempTrans = trans.GetChild(index);
            SetActive(tempTrans, true);
            index++;

            tempTrans.name = string.Format("signbtn_{0}_{1}", key, item.Key);
            Transform icon = GetTrans(tempTrans, "icon");
            Transform level = GetTrans(tempTrans, "level");

            // A hole with no equipped sign still takes a shown cell, but gets no icon, quality or
            // tooltip here.
            if (item.Value.m_equipedSign != null && item.Value.m_equipedSign.m_itemInfo != null)
            {
                SetSprite(icon, item.Value.m_equipedSign.m_itemInfo.icon);
                SetItemQulity(level, item.Value.m_equipedSign.m_itemInfo);

                InitToolTipsOthersSign(tempTrans, item.Value.m_equipedSign.m_itemInfo, new CWingSignInfoItem(key, item.Key, m_wingSingholeDic), false, m_wingSignScrollView);
            }
        }
        for (; index < trans.childCount - 1; index++)
        {
            Transform tempTrans = trans.GetChild(index);
            SetActive(tempTrans, false);
        }

        // The row title uses the base-quality wing entry for this key. For example, key 2 looks up
        // wing id 30.
        var wingResData = GameRoot.GetGameSystem<CClothesSys>().GetWingItemByIDAndAdv(key * 10 + 10, 0);
        SetLabel(GetTrans(trans, "title"), WindowRoot.GetQualityColorByQuality((int)WindowRoot.GetQualityByAdvLevel(wingResData.quality).x) + wingResData.name);
    }

    private void SetWingSignAttrAndScore(Transform trans)
    {
        // 计算属性
        var attr = CWingSignSys.GetAttrOfTotalPos(m_wingSingholeDic, 100);
        SetAttributeShow(attr.m_maxHP, attr.m_attack, attr.m_defense, attr.m_magicDefense, attr.m_hit, attr.m_dodge, attr.m_crit, trans);
        SetLabel(GetTrans("wingSign_zdl"), TextData.GetText(191105, attr.m_score.ToString()));
    }

    /// <summary>
    /// Tab buttons are handled first. Every other widget is matched by its exact name.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        string txName = gb.name;

        // Tab button names contain the item prefab name; they are routed to tab switching before
        // the named buttons below.
        if (txName.Contains(m_btnGroupScrollItemName))
        {
            HandleBtnGruopClick(txName);
            return;
        }

		switch (txName)
		{
			case "add_friend":
				{
					CSPackageBody temp = new CSPackageBody();
					temp.friendsAdd = new CSFriendsAdd();
					temp.friendsAdd.rid = m_data.base_data.rid;
					// The friend request shows a sent tip only when the reply reports success. The
					// error callback shows the text for the returned error number.
					GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_CMD_FRIENDS_ADD_REQ, temp, (msg) =>
					{
						if (msg.head.errno == (short)SelfRspCmd.success)
						{
							WindowRoot.ShowTips(TextData.GetText(EnumText.ET_SENDINVITEFINISHED));
						}
					}, true, (msg) => { WindowRoot.ShowTips(TextData.GetText((EnumText)msg.head.errno)); }, false);
					break;
				}
			case "detail_btn":
				{
					// The full attribute table is built from the record and level and handed to
					// the attribute window through static fields before that window opens.
					CBuffAttrCalculate.CBuffAttrTable rankBuffAttr = CaculateAllAttribute(m_data.data, m_data.base_data.level);
					HandleAttributeWindow.m_attr = rankBuffAttr;
					HandleAttributeWindow.m_title = TextData.GetText(103049);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.attr_tips_ui_window,true,0,"");
					break;
				}
			case "taozhuang":
				{
                    ResEquipSuitBuff suit = EquipSys.Instance.GetElsePlayerEquipSuitBuffItem(m_data.data);
					// The suit is looked up again at click time and passed with the record to the
					// equipment tips window.
					EquipTipsUIWindow.SetEquipSuitTipsInfo(suit, m_data.data);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window,true,2,"");
					break;
				}
			case "btn_petTaozhuang":
				{
					WrapSys.Instance.TortaDorWindowMgr_SetWindowStatus(TortaDorWindowEnum.luaWindow, true, 2, "pettaozhuang_ui_window");
					break;
				}
			case "left":
				{
					SwitchPet( - 1);
					break;
				}
			case "right":
				{
					SwitchPet(1);
					break;
				}
			// The gem and mount arrows return instead of breaking. Nothing follows the switch, so
			// the effect is the same.
			case "btn_left":
				{
					HandleGemArrow(true);
					return;
				}
			case "btn_right":
				{
					HandleGemArrow(false);
					return;
				}
			case "ride_left":
				{
					SwitchRide( - 1);
					return;
				}
			case "ride_right":
				{
					SwitchRide(1);
					return;
				}
			case "mw_left":
				{
					SwitchMW(-1);
					break;
				}

			case "mw_right":
				{
					SwitchMW(1);
					break;
				}
		}
	}

    //祭灵相关信息
    //1.存储祭灵装备属性
    List<double> m_petSuitBaseAttrLs = new List<double>();

    //2.存储当前祭灵拥有装备Id
    List<int> m_petCurrentEquipIDLs = new List<int>();

    //设定灵宠身上的附加属性
    void InitPetSuipBaseAttrLs(CCommonAttr attr)
    {
        m_petSuitBaseAttrLs.Clear();
        m_petSuitBaseAttrLs.Add(attr.maxHP);
        m_petSuitBaseAttrLs.Add(attr.attack);
        m_petSuitBaseAttrLs.Add(attr.defense);
        m_petSuitBaseAttrLs.Add(attr.magicDefense);
        m_petSuitBaseAttrLs.Add(attr.crit);
        m_petSuitBaseAttrLs.Add(attr.hit);
        m_petSuitBaseAttrLs.Add(attr.dodge);
    }

    /// <summary>
    /// Returns the live list instance, not a copy.
    /// </summary>
    public List<double> GetPetSuipBaseAttrLs()
    {
        return m_petSuitBaseAttrLs;
    }

    /// <summary>
    /// Rebuilds the equipment id list for the pet at m_curPetIndex. The index must be valid for the
    /// record's pet list.
    /// </summary>
    void InitPetEquipIdLs()
    {
        m_petCurrentEquipIDLs.Clear();
        PetInfo petInfo = m_data.data.pet.pets[m_curPetIndex];
        for (int i = 0; i < petInfo.equiped.Count; i++)
        {
            m_petCurrentEquipIDLs.Add(petInfo.equiped[i].ID);
        }
    }

    /// <summary>
    /// Returns the displayed pet's id, or 0 when the record has no pets or the index is out of
    /// range.
    /// </summary>
    public int GetOtherPetCurID()
    {
        if (m_data == null || m_data.data == null || m_data.data.pet == null || m_data.data.pet.pets == null
            || m_curPetIndex < 0 || m_curPetIndex >= m_data.data.pet.pets.Count)
            return 0;
        else
            return m_data.data.pet.pets[m_curPetIndex].petID;
    }

    public List<int> GetPetSuitIDLs()
    {
        return m_petCurrentEquipIDLs;
    }

    /// <summary>
    /// Writes each attribute label as a coloured name, a colon and "+value" under trans. The last
    /// four stats default to 0, so panels that pass only seven show +0 for them.
    /// </summary>
    private void SetAttributeShow(int hp, int attack, int defense, int magicDefense, int hit, int dodge, int crit, Transform trans, int breakup = 0, int parray = 0, int addDamage = 0, int minusDamage = 0)
    {
        SetLabel(GetTrans(trans, "Attr_hp"), TortaDorTools.AssembleStr("[ffe1ad]" + TextData.GetText(EnumText.HP, ":"), "[05d300]" + TortaDorTools.AssembleStr(" ", "+", hp)));
        SetLabel(GetTrans(trans, "Attr_attack"), TortaDorTools.AssembleStr("[ffe1ad]" + TextData.GetText(EnumText.ATTACK, ":"), "[05d300]" + TortaDorTools.AssembleStr(" ", "+", attack)));
        SetLabel(GetTrans(trans, "Attr_defense"), TortaDorTools.AssembleStr("[ffe1ad]" + TextData.GetText(EnumText.DEFENSE, ":"), "[05d300]" + TortaDorTools.AssembleStr(" ", "+", defense)));
        SetLabel(GetTrans(trans, "Attr_magicDefense"), TortaDorTools.AssembleStr("[ffe1ad]" + TextData.GetText(EnumText.MAGICDEFENSE, ":"), "[05d300]" + TortaDorTools.AssembleStr(" ", "+", magicDefense)));
        SetLabel(GetTrans(trans, "Attr_hit"), TortaDorTools.AssembleStr("[ffe1ad]" + TextData.GetText(EnumText.HIT, ":"), "[05d300]" + TortaDorTools.AssembleStr(" ", "+", hit)));
        SetLabel(GetTrans(trans, "Attr_dodge"), TortaDorTools.AssembleStr("[ffe1ad]" + TextData.GetText(EnumText.DODGE, ":"), "[05d300]" + TortaDorTools.AssembleStr(" ", "+", dodge)));
        SetLabel(GetTrans(trans, "Attr_crit"), TortaDorTools.AssembleStr("[ffe1ad]" + TextData.GetText(EnumText.CRIT, ":"), "[05d300]" + TortaDorTools.AssembleStr(" ", "+", crit)));

        SetLabel(GetTrans(trans, "Attr_breakup"), "[ffe1ad]" + TextData.GetText(100544) + ": [05d300] +" + breakup);
        SetLabel(GetTrans(trans, "Attr_parry"), "[ffe1ad]" + TextData.GetText(100543) + ": [05d300] +" + parray);
        SetLabel(GetTrans(trans, "Attr_addDamage"), "[ffe1ad]" + TextData.GetText(100541) + ": [05d300] +" + addDamage);
        SetLabel(GetTrans(trans, "Attr_minusDamage"), "[ffe1ad]" + TextData.GetText(100542) + ": [05d300] +" + minusDamage);
    }

    /// <summary>
    /// Sizes the background sprite to the number of attribute rows and moves the attribute node
    /// just below it. With zero items it hides the background and sets the node's y to top.
    /// </summary>
    private void ResetAttributePos(Transform rootTrans, int count, int oneHeight = 80, int top = 160)
    {
        Transform teshutexiao = GetTrans(rootTrans, "bg1");
        UISprite temp_t = teshutexiao.GetComponent<UISprite>();
        
        Transform attrValueTrans = GetTrans(rootTrans, "AttributeNode");

        // Rows of four, rounded up. For example, 5 items give 2 rows, a background 20 + 2×80 = 180
        // high centred at top − 90, and attributes at top − 180.
        int row = (count + 3) / 4;
        Vector3 localPos;
        if(row == 0)
        {
            SetActive(teshutexiao, false);
            localPos = attrValueTrans.localPosition;
            localPos.y = top;
            attrValueTrans.localPosition = localPos;
            return;
        }
        else
        {
            SetActive(teshutexiao, true);
        }
        // The height is set first because both the background's centre and the node's offset are
        // derived from it.
        temp_t.height = 20 + row * oneHeight;
        localPos = teshutexiao.localPosition;
        localPos.y = top - temp_t.height / 2;
        teshutexiao.localPosition = localPos;

        localPos = attrValueTrans.localPosition;
        localPos.y = top - temp_t.height;
        attrValueTrans.localPosition = localPos;
    }

    /// <summary>
    /// Turns the panel root's centre-on-child and drag-scroll components on or off when present.
    /// Every call in this window uses the default false.
    /// </summary>
    private void DragEnabel(Transform rootTrrans, bool state = false)
    {
        // 动效
        UICenterOnChild _uiCenterOnChild = rootTrrans.GetComponent<UICenterOnChild>();
        if (_uiCenterOnChild != null)
        {
            _uiCenterOnChild.enabled = state;
        }

        // 拖动
        if (rootTrrans.GetComponent<UIDragScrollView>() != null)
        {
            rootTrrans.GetComponent<UIDragScrollView>().enabled = state;
        }
    }

	//计算加成属性
	public static CBuffAttrCalculate.CBuffAttrTable CaculateAllAttribute(DetailInfo detailInfo, int level)
	{
		Opponent opponent = new Opponent();
		opponent.level = level;
		PlayerData playerData = CAttributeDataMgr.AddAttackerAttrbute(opponent, detailInfo);
		CBuffAttrCalculate.CBuffAttrTable otherTable = CBuffAttrCalculate.GetOtherPlayerBuffAttrTable(opponent, detailInfo, level);

		otherTable.m_maxHP += playerData.m_maxHP.m_totalValue;
		otherTable.m_attack += playerData.m_physicalAttack.m_totalValue;
		otherTable.m_defense += playerData.m_physicalDefense.m_totalValue;
		otherTable.m_magicDefense += playerData.m_magicDefense.m_totalValue;
		otherTable.m_dodge += playerData.m_dodge.m_totalValue;
		otherTable.m_crit += playerData.m_crit.m_totalValue;
		otherTable.m_hit += playerData.m_hit.m_totalValue;

		otherTable.m_avoidHurt += playerData.m_avoidHurt.m_totalValue;
		otherTable.m_easyHurt += playerData.m_easyHurt.m_totalValue;

		otherTable.m_parryNew += playerData.m_parryNew.m_totalValue;
		otherTable.m_breakUp += playerData.m_breakUp.m_totalValue;

		return otherTable;
	}

    /// <summary>
    /// Creates the tab scroll view once, with InitItemShow naming and labelling each button, then
    /// asks for one button per unlocked tab. It rebuilds the button group over the content, jumps
    /// to the first entry and enables dragging.
    /// </summary>
    void InitBtnGroup()
    {
        List<CScrollConstruct> sc = new List<CScrollConstruct>();

        if (m_btnGroupScrollview == null)
        {
            CScrollConstruct _sc = new CScrollConstruct(m_btnGroupScrollItem, m_btnGroupScrollScale, 1, InitItemShow);
            sc.Clear();
            sc.Add(_sc);

            m_btnGroupScrollview = new TortaDorScollView(GetTrans("btnGroupScrollView"), sc, ScrollViewDirection.SVD_Horizontal, null, false);
            m_btnGroupScrollview.m_layerGetType = 3;

            m_btnGroupScrollview.m_hasShowd = false;
        }

        List<CScrollGet> cg = new List<CScrollGet>();
        cg.Clear();
        // The row callback is null because the construct registered above already carries
        // InitItemShow.
        cg.Add(new CScrollGet(0, m_btnGroupList.Count, null));
        

        m_btnGroupScrollview.GetScrollView(cg);
        // A new button group is made on every call, so the previous selection state is dropped.
        m_btnGroup = new TortaDorButtonGroup(GetTrans(GetTrans("btnGroupScrollView"), "btnGroupScrollView"), true, false);

        m_btnGroupScrollview.SetIndexFirst(m_btnGroupList.Count, 1);
        m_btnGroupScrollview.SetCanDrag(true);
    }
    /// <summary>
    /// Names each button "&lt;tab id&gt;_otherInfoBtnGroupItem" so clicks can be parsed back to a
    /// tab id. Cells beyond the tab count are left unchanged.
    /// </summary>
    public void InitItemShow(Transform trans, int key_index, int index)
    {
        if (index < m_btnGroupList.Count)
        {
            trans.gameObject.name = m_btnGroupList[index].m_id + "_" + m_btnGroupScrollItemName;
            // Tab labels use text ids 192701 + tab id.
            SetLabel(GetTrans(trans, "label_text"), TextData.GetText(m_nDataTextIndex + m_btnGroupList[index].m_id));
        }
    }

    /// <summary>
    /// Ignores a click on the tab that is already selected. Otherwise it marks the clicked button
    /// and shows its tab.
    /// </summary>
    private void HandleBtnGruopClick(string strClickName)
    {
		// 判等优化(点击的和已经选中的是同一个值就不进行处理)
		if (m_btnGroup.GetLastClick() && m_btnGroup.GetLastClick().name.Equals(strClickName))
		{
			return;
		}

		// Tab id is the prefix before the first '_'. For example, "4_otherInfoBtnGroupItem" gives
		// 4.
		int btnState = int.Parse(strClickName.Split('_')[0]);

		// The button is found by the clicked name, and the second argument false is passed as
		// InitWindow does for the first tab.
		m_btnGroup.ClickButton(GetTrans(strClickName, true), false);
        ReferhWindow(btnState);
    }

	/// <summary>
	/// 骑乘系统
	/// </summary>
	private void RefreshRide()
	{
		Transform rideWindowTrans = GetTrans("ride_window");
		// horses refers to the record's own list, so removals below change m_data and persist
		// while the same record is used.
		List<horseOne> horses = m_data.data.horses != null ? m_data.data.horses.horses : null;

		Transform rideRoot = GetTrans("ride_root");

		LuaSystemRoot root = GameRoot.Instance.GetLuaSystem("RideSys");

		// 在"既得坐骑"里面搜出没解锁的
		if (! m_isFilterHorse)
		{
			m_isFilterHorse = true;
			if(m_data != null && m_data.data != null && m_data.data.horses != null && horses.Count > 0)
			{
				// The index moves only when a horse is kept, because Remove shifts later entries
				// down. With a locked A then an open B, A is removed and B is checked next at
				// index 0.
				for (int i = 0; i < horses.Count;)
				{
					horseOne horse = horses[i];
					if (root.GetLuaBoolData("GetData","IsHorseOpen", horse.id))
					{
						++i;
					}
					else
					{
						horses.Remove(horse);
					}
				}
			}
		}
		//这里单独将模型的显示拿出来进行显示，其他界面显示公用
		if (m_data == null || m_data.data == null || m_data.data.horses == null || horses.Count <= 0)
		{
			SetActive(rideRoot, false);
			SetActive(GetTrans(rideWindowTrans, "name"), false);
			SetActive(GetTrans(rideWindowTrans, "model"), false);
			SetActive(GetTrans(rideWindowTrans, "jiacheng"), false);
			SetLabel(GetTrans(rideWindowTrans, "zongzhanli"), TextData.GetText(192337));
			return;
		}
		else
		{
			SetActive(rideRoot, true);
		}

		//骑乘战斗力为各坐骑战斗力相加
		double summary = 0;
		if (horses.Count > 0)
		{
			for (int count = 0; count < horses.Count; count++)
			{
				// Each horse's score comes from Lua as a double. The total is truncated once after
				// the loop.
				summary += root.GetLuaDoubleData("GetData","GetOtherSingleHorseScore", horses[count]);
			}
		}

		int rideScoreSum = (int)summary;
		SetLabel(GetTrans(rideWindowTrans, "zongzhanli"), TextData.GetText(192334, rideScoreSum.ToString()));
		bool show = (m_data.data.horses != null && horses.Count > 0);
		SetActive(GetTrans(rideWindowTrans, "name"), show);
		SetActive(GetTrans(rideWindowTrans, "jiacheng"), show);
		SetActive(GetTrans(rideWindowTrans, "model"), show);
		if (!show)
		{
			return;
		}

		if (horses.Count > 1)
		{
			SetActive(GetTrans(rideWindowTrans, "left"), true);
			SetActive(GetTrans(rideWindowTrans, "right"), true);
		}

		else
		{
			SetActive(GetTrans(rideWindowTrans, "left"), false);
			SetActive(GetTrans(rideWindowTrans, "right"), false);
		}

		//用保存的数组位来判断
		if(m_rideIndex >= horses.Count)
		{
			m_rideIndex = 0;
		}

		// 选择当前使用
		if (m_isClickRideTab)
		{
			// Every entry is compared with the followed id, so the last match wins.
			for (int i = 0; i < horses.Count; i++)
			{
				if (horses[i].id == m_data.data.horses.follow)
				{
					m_rideIndex = i;
				}
			}
		}

		horseOne curRideData = horses[m_rideIndex];

        string modelPath = root.GetLuaStringData("GetData","GetHorseModel", curRideData.id, curRideData.evolution);
		float modelSize = (float)root.GetLuaDoubleData("GetData","GetModelSize", curRideData.id, curRideData.evolution);

		#region 骑乘预制

        Transform rideRootTemp = GetTrans("ridePrefabRoot");
        
        Transform rideCamera = GetTrans(rideRoot, "heroCamera");
        Camera rideCameraComp = rideCamera.GetComponent<Camera>();

        // 生成骑术预制
        WrapSys.Instance.RideSys_SetModel(modelPath,this, rideRootTemp, modelSize, rideCameraComp, curRideData.id);
        
		#endregion

		//根据变化刷新界面

        double rideScore = root.GetLuaDoubleData("GetData","GetOtherSingleHorseScore", horses[m_rideIndex]);
        SetLabel("ride_name", 172043, new string[] { "[ffe1ad]" + curRideData.name, curRideData.level.ToString() });
		SetLabel("horseScore", "[f6b202]" + TextData.GetText(172100, ((int)rideScore).ToString()));

		Transform starRoot = GetTrans(rideWindowTrans, "model");
		// Mount stars use the same sprite rules as pets. A 12-star mount shows two suns and three
		// moons.
		List<string> starNames = GenPetStarSpriteNames(curRideData.star);
		for (int i = 1; i <= 5; i++)
		{
			Transform starTrans = GetTrans(starRoot, "star" + i);
			int index = i - 1;
			if (index < starNames.Count && starNames[index] != "")
			{
				SetActive(starTrans, true);
				SetSprite(starTrans, starNames[index]);
			}
			else
			{
				SetActive(starTrans, false);
			}
		}

		//设置影响显示
        string shuxingLabel = root.GetLuaStringData("GetData","GetOtherAttrString", curRideData);
		Transform shuxingTrans = GetTrans(GetTrans(rideWindowTrans, "jiacheng"), "label");
        SetLabel(shuxingTrans, shuxingLabel);
        //当前出战状态
		SetActive(GetTrans(rideWindowTrans, "follow"), curRideData.id == m_data.data.horses.follow);
		SetActive(GetTrans("ride_left"), horses.Count > 1);
		SetActive(GetTrans("ride_right"), horses.Count > 1);

		int qualityTextIndex = 192370;
		// Quality text ids are 192370 + quality.
		int ii = qualityTextIndex + curRideData.quality;
		SetLabel("equQuality", ii);
	}
	
	private bool m_isClickRideTab = false;

	/// <summary>
	/// Browsed mount index. Closing the window does not reset it, and RefreshRide clamps it to the
	/// list on the next refresh.
	/// </summary>
	int m_rideIndex = 0;
	/// <summary>
	/// Steps the mount index with wrap-around and redraws. With three horses, going left from index
	/// 0 gives 2. It also clears the tab-open flag, so RefreshRide keeps the new index instead of
	/// jumping back to the followed horse.
	/// </summary>
	private void SwitchRide(int dir)
	{
		m_isClickRideTab = false;
		int selectMax = 0;
		if (m_data.data.horses == null || m_data.data.horses.horses == null)
		{
            return;
		}

		selectMax = m_data.data.horses.horses.Count - 1;
		selectMax = selectMax >= 0 ? selectMax : 0;

		int index = m_rideIndex + dir;
		// A direction of 0 changes nothing and skips the refresh.
		if (index == m_rideIndex)
		{
			return;
		}
		else if (index < 0)
		{
			index = selectMax;
		}
		else if (index > selectMax)
		{
			index = 0;
		}

		m_rideIndex = index;
		RefreshRide();
	}
}
