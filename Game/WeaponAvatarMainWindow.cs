/*
 * Builds a panel that lists weapon avatars by weapon type (tabs 1 to 6), previews the selected
 * avatar on the role base window's player model, shows its stats and lets the player activate it.
 * InitWindow(true) runs InitWindowDetail: it picks the starting tab, copies WeaponAvatarSys data
 * into per-type sorted lists, shifts the player model, and builds the scroll view. The scroll
 * view's select callback drives the info panel, the button and the model preview.
 * m_selectWeaponIndex picks the tab and m_selectWeaponAvatarIndexList remembers each tab's
 * selected row. EventSys handlers re-read data while the window is open, and closing puts the
 * player model back where it was.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WeaponAvatarMainWindow : WindowRoot
{
    /// <summary>
    /// Pairs the runtime state of one avatar (owned, activated, worn, end time) with its static
    /// table row for the same id.
    /// </summary>
    public class WeaponAvatarItem
    {
        public int m_id;
        public WeaponAvatarSys.WeaponAvatarItemData m_activeData;
        public zenrelin.ResWeaponAvatar m_staticInfo;

        public WeaponAvatarItem(WeaponAvatarSys.WeaponAvatarItemData data, zenrelin.ResWeaponAvatar info)
        {
            // Fields are filled only when both inputs are non-null and their ids match; otherwise
            // m_id stays 0 and both references stay null.
            if (data != null && info != null && data.m_Id == info.ID)
            {
                m_id = data.m_Id;
                m_activeData = data;
                m_staticInfo = info;
            }
        }
    }

    /// <summary>
    /// Keyed by weapon type; InitWaData creates keys 1 through 6. A row's position in a list is
    /// also its scroll cell index and its "waItem_N" suffix.
    /// </summary>
    Dictionary<int, List<WeaponAvatarItem>> m_allWaDataDic = new Dictionary<int, List<WeaponAvatarItem>>();
    /// <summary>
    /// Weapon type to worn avatar id, replaced as a whole from WeaponAvatarSys.GetWearDic on init
    /// and on every RefreshData.
    /// </summary>
    Dictionary<int, int> m_wearIdDic = new Dictionary<int, int>();
    /// <summary>
    /// Snapshot of red point entries taken in InitWaData; IsItemRed matches cells against it by id.
    /// </summary>
    List<WeaponAvatarSys.WeaponAvatarItemData> m_redData = null;

    /// <summary>
    /// Current tab, 1 to 6; used as key into m_allWaDataDic and m_wearIdDic and as index into the
    /// size-7 arrays.
    /// </summary>
    int m_selectWeaponIndex = 0;        //以武器为ID
    /// <summary>
    /// Selected row per weapon type, indexed directly by type 1 to 6. Slot 0 is never written by
    /// the loops here.
    /// </summary>
    int[] m_selectWeaponAvatarIndexList = new int[7];

    /// <summary>
    /// Tab red point markers; entries 1 to 6 are filled in SetUIElement from Type_1 to Type_6.
    /// </summary>
    Transform[] m_redPointTransList = new Transform[7];
    /// <summary>
    /// RefreshTabRedPoint sets this to true when at least one tab shows a red point.
    /// </summary>
    bool m_isShowTopRedPoint = false;

    TortaDorLimitScrollView m_waScrollView = null;         //显示武器幻化Scrollview
    /// <summary>
    /// Cell size, shared by CScrollConstruct and the limit scroll view.
    /// </summary>
    Vector2 m_waItemSize = new Vector2(80, 80);
    CScrollConstruct m_waScrollViewCS = null;           //显示武器幻化ScrollCS
    Transform m_scrollViewTrans = null;
    GameObject m_waItem = null;
    TortaDorScollView m_attScroll = null;
    Transform m_timeLimitTrans = null;

    /// <summary>
    /// Added to the captured x positions while the window is open. Example: player root at x -200
    /// moves to 115.
    /// </summary>
    float m_playerOffset = 315;
    float m_nameOffset = 135;

    /// <summary>
    /// Copied in SetUIElement and written back in ReloadPlayerModle(false), so the shifts never add
    /// up over repeated opens.
    /// </summary>
    Vector3 m_initPlayerPos;
    Vector3 m_initNamePos;

    /// <summary>
    /// Cell most recently selected; the activation callback moves the worn marker onto it.
    /// </summary>
    Transform m_selectItem = null;
    /// <summary>
    /// Cell currently showing the worn marker, so the marker can be hidden when another avatar is
    /// worn.
    /// </summary>
    Transform m_lastWearItem = null;

    /// <summary>
    /// Avatar id to the preview weapon transforms made for it. It is cleared on detail init and on
    /// tab change, so models are rebuilt for the new tab.
    /// </summary>
    Dictionary<int, Transform[]> m_playerWeaponDic = new Dictionary<int, Transform[]>();
    List<Transform> m_ogrinalModel = new List<Transform>(); //原来的武器

    /// <summary>
    /// The getter indexes the dictionary directly, so it needs the current tab key to exist;
    /// InitWaData guarantees this for tabs 1 to 6. The setter adds or replaces.
    /// </summary>
    List<WeaponAvatarItem> m_nowWaItemList
    {
        get
        {
            return m_allWaDataDic[m_selectWeaponIndex];
        }
        set
        {
            if (m_allWaDataDic.ContainsKey(m_selectWeaponIndex))
            {
                m_allWaDataDic[m_selectWeaponIndex] = value;
            }
            else
            {
                m_allWaDataDic.Add(m_selectWeaponIndex, value);
            }
        }
    }
    WeaponAvatarItem m_nowWearWaItem
    {
        get
        {
            if (m_wearIdDic.ContainsKey(m_selectWeaponIndex))
            {
                // Returns null when the current tab has no worn id, or when no row in its list has
                // that id.
                return m_nowWaItemList.Find(item => item.m_id == m_wearIdDic[m_selectWeaponIndex]);
            }
            else
            {
                return null;
            }
        }
    }
    WeaponAvatarItem m_nowSelectWaItem
    {
        get
        {
            // Needs the current tab's list to hold at least the stored row index.
            return m_nowWaItemList[m_selectWeaponAvatarIndexList[m_selectWeaponIndex]];
        }
    }
    int m_nowSelectWaIndex
    {
        get
        {
            return m_selectWeaponAvatarIndexList[m_selectWeaponIndex];
        }
        set
        {
            m_selectWeaponAvatarIndexList[m_selectWeaponIndex] = value;
        }
    }

    /// <summary>
    /// 初始化window 但还未准备好动态创建
    /// </summary>
    /// <param name="open"> 打开或关闭</param>
    /// <param name="state"> 窗口状态</param>
    public override void InitWindow(bool open = true,int state = 0)
    {
        // The camera is set up before the base call for both open and close. Opening then builds
        // content; closing restores state.
        InitCamera(open);
        base.InitWindow(open,state);
        if (open)
        {
            InitWindowDetail();
        }
        else
        {
            CloseWindow();
        }
    }

    /// <summary>
    /// 窗口已创建
    /// </summary>
    protected override void CreateWindow()
    {
        // Unneeded roots are hidden before base creation; element lookup and event hookup follow
        // the base creation.
        InitNoUseRoot();
        base.CreateWindow();
        SetUIElement();
        SetEventHandler();
    }

    void InitRightPosition()
    {
        Transform right = GetTrans("right");
        // Places the right panel at half the maximum UI width from the centre. Example: a width of
        // 1280 gives x = 640.
        float posX = TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth() / 2;
        right.localPosition = new Vector3(posX, 0f, 0f);
    }

    //打开详细window
    void InitWindowDetail()
    {
        // Order matters here. InitIndex picks the tab before the data and scroll view use it,
        // InitWaData fills the lists InitScrollView reads, and ClearData drops cached previews
        // before a new selection builds them again.
        InitRightPosition();

        // The activation tip starts hidden and is shown only by OnActivateWaChange for a new
        // activation.
        SetActive(GetTrans("wa_activate_tips"), false);


        InitIndex();
        InitWaData();
        ClearData();

        ReloadPlayerModle(true);

        InitScrollView();
        RefreshNowTab();
        RefreshShowWa();
        RefreshAttrInfo();

        RefreshTabRedPoint();

        SetPlayerWindowTabRedPoint();
    }

    void CloseWindow()
    {
        // Sent at once with true, then the system's red data is cleared and the player is moved
        // back to its captured position.
        EventSys.Instance.AddEventNow(EEventType.UI_MSG_ChangeMainWeapon, true);
        WeaponAvatarSys.Instance.ClearRedData();  
        ReloadPlayerModle(false);
    }

    /// <summary>
    /// 设置UIElement对象
    /// </summary>
    void SetUIElement()
    {
        // 右边
        Transform right = GetTrans("right");

        // Cell prefab loaded once per window creation and reused for every scroll cell.
        m_waItem = ResourceMgr.InitAsset(RessType.RT_UIItem, "weaponAvatarItem", RessStorgeType.RST_Never) as GameObject;

        Transform typeRoot = GetTrans(right, "TypeBtnRoot");
        m_scrollViewTrans = GetTrans("scroll");

        for (int iIndex = 1; iIndex < 7; iIndex++)
        {
            m_redPointTransList[iIndex] = GetTrans(GetTrans(typeRoot, "Type_" + iIndex), "redPoint");
        }

        var playerRoot = GetRoleBasePlayerRoot();
        var playerNameRoot = GetRoleBasePlayerNameRoot();
        if (playerRoot != null)
        {
            // A separate copy of the start position; every later shift is measured from this copy.
            m_initPlayerPos = new Vector3(playerRoot.localPosition.x, playerRoot.localPosition.y, playerRoot.localPosition.z);
        }
        if (playerNameRoot != null)
        {
            m_initNamePos = new Vector3(playerNameRoot.localPosition.x, playerNameRoot.localPosition.y, playerNameRoot.localPosition.z);
        }
    }

    /// <summary>
    /// 设置事件的处理函数
    /// </summary>
    void SetEventHandler()
    {
        // Each handler does nothing while the window is closed. OnActivateWaChange makes the same
        // m_open check inside itself.
        EventSys.Instance.AddHander(EEventType.ChangeOwnWeaponAvatar,
                (EEventType eventId, System.Object param1, System.Object param2) =>
                {
                    if (m_open)
                    {
                        OnOwnWaChange();
                    }
                }
            );
        EventSys.Instance.AddHander(EEventType.ChangeActivateWeaponAvatar,
                OnActivateWaChange
            );
        EventSys.Instance.AddHander(EEventType.ChangeWearWeaponAvatar,
                (EEventType eventId, System.Object param1, System.Object param2) =>
                {
                    if (m_open)
                    {
                        OnWearWaChange();
                    }
                }
            );
        EventSys.Instance.AddHander(EEventType.ChangeWeaponTypeLock,
                (EEventType eventId, System.Object param1, System.Object param2) =>
                {
                    if (m_open)
                    {
                        RefreshShowWa();
                    }
                }
            );
    }

    /// <summary>
    /// Every tab's selected row goes back to 0. The starting tab is the main weapon's table set; if
    /// the main weapon is unavailable the secondary weapon's set is used; if neither is available
    /// the tab is 1. Example: no main weapon and a secondary weapon of set 3 gives tab 3.
    /// </summary>
    void InitIndex()
    {
        for (int iIndex = 1; iIndex < 7; iIndex++)
        {
            m_selectWeaponAvatarIndexList[iIndex] = 0;
        }

        EquipData data = EquipSys.Instance.GetMainWeapon();
        if (!EquipSys.CheckEquipAvailable(data))
        {
            data = EquipSys.Instance.GetSecondaryWeapon();
            if (!EquipSys.CheckEquipAvailable(data))
            {
                m_selectWeaponIndex = 1;
                return;
            }
        }
        m_selectWeaponIndex = data.m_tableData.set;
    }



    void InitWaData()
    {
        // Red points are read once here; later red changes reach the cells only through this list.
        m_redData = WeaponAvatarSys.Instance.GetReadPointData();

        m_allWaDataDic.Clear();

        for (int iIndex = 1; iIndex < 7; iIndex++)
        {
            m_allWaDataDic.Add(iIndex, new List<WeaponAvatarItem>());
        }

        Dictionary<int, zenrelin.ResWeaponAvatar> tableDatas = WeaponAvatarSys.Instance.GetWeaponAvatarInfo();
        foreach (KeyValuePair<int, zenrelin.ResWeaponAvatar> item in tableDatas)
        {
            WeaponAvatarSys.WeaponAvatarItemData data = WeaponAvatarSys.Instance.GetWeaponAvatarDataById(item.Key);
            // Avatars missing runtime data or a table row are logged and left out of every list.
            if (data == null || item.Value == null)
            {
                Debug.LogError("Data is Null");
                continue;
            }
            WeaponAvatarItem itemData = new WeaponAvatarItem(data, item.Value);
            int weaponType = item.Value.type;
            // The table type picks the list. It must be 1 to 6, or the indexer throws
            // KeyNotFoundException.
            m_allWaDataDic[weaponType].Add(itemData);
        }

        m_wearIdDic = WeaponAvatarSys.Instance.GetWearDic();

        foreach (KeyValuePair<int, List<WeaponAvatarItem>> item in m_allWaDataDic)
        {
            SortData(item.Key);
        }
    }

    /// <summary>
    /// The scroll view is built only once per window instance, with InitWaItem as the cell filler
    /// and SelectWaItem and UnSelectWaItem as the selection callbacks. Every open then only resets
    /// its count and selection.
    /// </summary>
    void InitScrollView()
    {
        if (m_waScrollView == null)
        {
            m_waScrollViewCS = new CScrollConstruct(m_waItem, m_waItemSize, 4);
            m_waScrollView = m_scrollViewTrans.gameObject.GetOrAddComponent<TortaDorLimitScrollView>();
            m_waScrollView.Init(m_scrollViewTrans, m_waItem,
                InitWaItem, SelectWaItem, UnSelectWaItem, 
                m_waItemSize, new Vector2(4, 6), LimitScrollViewDirection.SVD_Vertical);           
        }

        RefreshNowScrollView();
    }

    /// <summary>
    /// Fills one cell from the current tab's row at index. The name suffix is parsed back by
    /// OnItemClick. The icon is grey when the avatar is not owned and the quality frame is grey
    /// when it is not activated.
    /// </summary>
    void InitWaItem(Transform trans ,int index)
    {
        if (trans == null)
        {
            return;
        }
        trans.name = "waItem_" + index;
        var waItem = m_nowWaItemList[index];
        Transform ico = GetTrans(trans, "ico");
        Transform selectTrans = GetTrans(trans, "select");
        Transform qulity = GetTrans(trans, "quality");
        Transform redPoint = GetTrans(trans, "RedPoint");
        Transform wearTrans = GetTrans(trans, "weared");

        SetSprite(ico, waItem.m_staticInfo.icon);
        SetActive(selectTrans, index == m_nowSelectWaIndex);
        SetQulity(qulity, waItem.m_staticInfo.quality);
        SetActive(redPoint, IsItemRed(waItem.m_id));
        SetGray(ico, !waItem.m_activeData.m_isOwn);
        SetGray(qulity, !waItem.m_activeData.m_isActivated);

        SetLabel(wearTrans, TextData.GetText(700095));

        SetActive(wearTrans, waItem.m_activeData.m_isWear);

        // Remembers the worn cell so the activation callback can later hide its marker.
        if (waItem.m_activeData.m_isWear)
        {
            m_lastWearItem = trans;
        }
    }

    /// <summary>
    /// Linear scan of the snapshot by id; a null snapshot means no red points.
    /// </summary>
    bool IsItemRed(int id)
    {
        if (m_redData == null)
        {
            return false;
        }
        for (int index = 0; index < m_redData.Count; index++)
        {
            if (m_redData[index].m_Id == id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Hides the role window parts in this window's own hierarchy and keeps the tab bar visible.
    /// </summary>
    void InitNoUseRoot()
    {
        SetActive(GetTrans("background_ui_root"), false);
        SetActive(GetTrans("PlayerControl"), false);
        SetActive(GetTrans("name_root"), false);
        SetActive(GetTrans("tab"), true);
        SetActive(GetTrans("tips"), false);
        SetActive(GetTrans("basic"), false);
    }

    void ClearData()
    {
        m_playerWeaponDic.Clear();
    }

    /// <summary>
    /// A negative index re-reads the current tab's rows; any other index re-reads that tab. Either
    /// way the wear map is fetched again, but only the current tab is sorted. So OnOwnWaChange,
    /// which calls this for tabs 1 to 6, re-sorts the current tab six times.
    /// </summary>
    void RefreshData(int index = -1)
    {
        if (index < 0)
        {
            for (int iIndex = 0; iIndex < m_nowWaItemList.Count; iIndex++)
            {
                m_nowWaItemList[iIndex].m_activeData = WeaponAvatarSys.Instance.GetWeaponAvatarDataById(m_nowWaItemList[iIndex].m_id);
            }
        }
        else
        {
            for (int iIndex = 0; iIndex < m_allWaDataDic[index].Count; iIndex++)
            {
                m_allWaDataDic[index][iIndex].m_activeData = WeaponAvatarSys.Instance.GetWeaponAvatarDataById(m_allWaDataDic[index][iIndex].m_id);
            }
        }
        m_wearIdDic = WeaponAvatarSys.Instance.GetWearDic();
        SortData(m_selectWeaponIndex);
    }

    void RefreshWearWaDic()
    {
        WeaponAvatarSys.Instance.GetWearDic();
    }

    /// <summary>
    /// Order: worn first, then activated, then higher id first. Example: none worn, ids 5 and 7
    /// activated, 9 not activated gives 7, 5, 9. Sorting can move rows while the stored row index
    /// stays the same, so after a re-sort the index may point at a different avatar.
    /// </summary>
    void SortData(int index)
    {
    	List<WeaponAvatarItem> waItems;
        if (m_allWaDataDic.TryGetValue(index, out waItems))
        {
            waItems.Sort((a, b) =>
            {
                if (a.m_activeData.m_isWear &&
                    !b.m_activeData.m_isWear)
                {
                    return -1;
                }
                if (!a.m_activeData.m_isWear &&
                    b.m_activeData.m_isWear)
                {
                    return 1;
                }
                if (a.m_activeData.m_isActivated &&
                    !b.m_activeData.m_isActivated)
                {
                    return -1;
                }
                if (!a.m_activeData.m_isActivated &&
                    b.m_activeData.m_isActivated)
                {
                    return 1;
                }
                return b.m_id - a.m_id;
            });
        }
    }

    void RefreshNowScrollView()
    {
        // Resets the cell count for the current tab, then reapplies that tab's remembered row.
        m_waScrollView.InitItemCount(m_nowWaItemList.Count, true);
        m_waScrollView.SelectIndex = m_nowSelectWaIndex;
    }

    void RefreshNowTab()
    {
        // Exactly one of the six tab buttons shows its select child; the rest show unSelect.
        for (int iIndex = 1; iIndex < 7; iIndex++)
        {
            if (iIndex != m_selectWeaponIndex)
            {
                Transform unSelect = GetTrans(GetTrans(GetTrans("right"), "TypeBtnRoot"), "Type_" + iIndex);
                SetActive(GetTrans(unSelect, "select"), false);
                SetActive(GetTrans(unSelect, "unSelect"), true);
            }
            else
            {
                Transform unSelect = GetTrans(GetTrans(GetTrans("right"), "TypeBtnRoot"), "Type_" + iIndex);
                SetActive(GetTrans(unSelect, "select"), true);
                SetActive(GetTrans(unSelect, "unSelect"), false);
            }
        }
    }

    void RefreshSelectItemAttr(Transform trans ,  int index)
    {
        
    }
  


    void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Runs only for a timed avatar (end time above 0). The negated interval to the end time is
    /// shown as remaining time. It writes to m_timeLimitTrans, which RefreshShowInfo sets.
    /// </summary>
    protected override void UpdatePerSecond()
    {
        if (m_nowSelectWaItem != null && m_nowSelectWaItem.m_activeData.m_endTime > 0)
        {
            long leftTime = -CTimeTools.GetTimeInterval(m_nowSelectWaItem.m_activeData.m_endTime);    //计算剩余时间
            SetLabel(m_timeLimitTrans, "[ff0e0e]" + CTimeTools.GetLeftTimeStr((int)leftTime));
        }
    }

    void RefreshShowInfo()
    {
        var waItem = m_nowSelectWaItem;
        if (waItem == null)
        {
            return;
        }

        Transform right = GetTrans("right");
        Transform titleTrans = GetTrans(right, "title");
        Transform scoreTrans = GetTrans(right, "zdl/value");
        Transform tipTrans = GetTrans(right, "tips");
        Transform attrTrans = GetTrans(right, "attrScroll");
        // Cached for UpdatePerSecond, which keeps writing the countdown label after this method
        // returns.
        m_timeLimitTrans = GetTrans(right, "time");

        SetLabel(titleTrans, GetqulityColor(waItem.m_staticInfo.quality) + waItem.m_staticInfo.name);
        SetLabel(scoreTrans, waItem.m_staticInfo.score);
        SetActive(tipTrans, false);
        // The attribute scroll is built once. Its fill callback reads m_nowSelectWaItem when it
        // runs, so later calls show the current selection and not the one at build time.
        if (m_attScroll == null)
        {
            var itemGo = ResourceMgr.InitAsset(RessType.RT_UIItem, "huanhua_att_item", RessStorgeType.RST_Never) as GameObject;
            m_attScroll = new TortaDorScollView(attrTrans, itemGo, new Vector2(5, 5),
                (ScrollViewDirection)(1), 1, (trans1, keyIndex, index) =>
                {
                    string strShow = "";
                    string buffRemarks = "";

                    // Buff remarks are gathered for each buff id that has a table entry, and the
                    // header line is added only if at least one remark was found.
                    for (int iIndex = 0; iIndex < m_nowSelectWaItem.m_staticInfo.buffid.Count; iIndex++)
                    {
                        zenrelin.ResBuff resBuff = ResourceSys.Instance.GetEntry<zenrelin.ResBuffList>
                            (m_nowSelectWaItem.m_staticInfo.buffid[iIndex]) as zenrelin.ResBuff;
                        if (resBuff != null)
                        {
                            buffRemarks = TortaDorTools.AssembleStr(buffRemarks, "[37c4ff]", resBuff.remark, "\n");
                        }
                    }

                    if (!string.IsNullOrEmpty(buffRemarks))
                    {
                        strShow = TortaDorTools.AssembleStr(strShow, "[f6b202]", TextData.GetText(2511), "\n");
                        strShow = TortaDorTools.AssembleStr(strShow, buffRemarks);
                    }

                    strShow = TortaDorTools.AssembleStr(strShow, "[f6b202]", TextData.GetText(2512), "\n");

                    // The seven stats from the avatar's table row are copied into a CBuffAttrTable
                    // so the shared stat formatter builds the text.
                    CBuffAttrCalculate.CBuffAttrTable tableData = new CBuffAttrCalculate.CBuffAttrTable();
                    tableData.m_maxHP = m_nowSelectWaItem.m_staticInfo.hp;
                    tableData.m_attack = m_nowSelectWaItem.m_staticInfo.attack;
                    tableData.m_defense = m_nowSelectWaItem.m_staticInfo.defense;
                    tableData.m_magicDefense = m_nowSelectWaItem.m_staticInfo.magicDefense;
                    tableData.m_crit = m_nowSelectWaItem.m_staticInfo.crit;
                    tableData.m_hit = m_nowSelectWaItem.m_staticInfo.hit;
                    tableData.m_dodge = m_nowSelectWaItem.m_staticInfo.dodge;

                    strShow = TortaDorTools.AssembleStr(strShow,
                        TortaDorUITools.GetBuffAttributeShowStr(tableData, true));
                    SetLabel(trans1, strShow);
                });
            m_attScroll.m_layerGetType = 3;
            m_attScroll.m_hasShowd = false;    //每次都要刷一遍
        }
        m_attScroll.GetScrollView(1);

        // The time label is visible only for activated avatars. An end time of -1 shows a fixed
        // text; any other value fills the countdown at once.
        SetActive(m_timeLimitTrans, waItem.m_activeData.m_isActivated);

        if (waItem.m_activeData.m_endTime == -1)
        {
            SetLabel(m_timeLimitTrans, "[f6b202]" + TextData.GetText(2514));
        }
        else
        {
            UpdatePerSecond();
        }
    }

    void RefreshButton()
    {
        var showWaItem = m_nowSelectWaItem;
        Transform right = GetTrans("right");
        Transform huanhuaTrans = GetTrans(right, "btn_huanhua");
        // The activate button is hidden when the selected avatar is already worn.
        SetActive(huanhuaTrans, !showWaItem.m_activeData.m_isWear);
        SetLabel(huanhuaTrans, TextData.GetText(2501));
    }

    void RefreshShowWa()
    {
        Transform common = GetTrans("common_window");
        Transform wpnTrans = GetTrans(common, "weapon");
        Transform ico = GetTrans(wpnTrans, "ico");
        Transform quality = GetTrans(wpnTrans, "quality");
        Transform label = GetTrans(GetTrans("common_window"), "Label");
        Transform lockTrans = GetTrans(wpnTrans, "lock");
        // With no worn avatar for this tab, the slot hides the icon, shows placeholder text and
        // quality 0, and shows the lock only while the weapon type is still locked.
        if (m_nowWearWaItem == null)
        {
            SetActive(ico, false);
            SetLabel(label, TextData.GetText(2509));
            SetQulity(quality, 0);
            SetActive(lockTrans, !EquipSys.Instance.CheckHasUnlockWeapon(m_selectWeaponIndex));
        }
        else
        {
            SetLabel(label, m_nowWearWaItem.m_staticInfo.used);
            SetActive(ico, true);
            SetSprite(ico, m_nowWearWaItem.m_staticInfo.icon);
            SetQulity(quality, m_nowWearWaItem.m_staticInfo.quality);
            SetActive(lockTrans, false);
        }
    }


    /// <summary>
    /// Hides every child of the named node under the player root. Children are collected first and
    /// then hidden, and the method returns quietly when the node is missing.
    /// </summary>
    void DisableWeaponModel(string nodeName)
    {
        Transform skinTrans = GetRoleBasePlayerRoot();
        Transform originalModelNode = GetTrans(skinTrans, nodeName);
        if (originalModelNode == null)
        {
            return;
        }

        List<Transform> originalWeaponTransList = new List<Transform>();

        for (int iIndex = 0; originalModelNode != null && iIndex < originalModelNode.childCount; iIndex++)
        {
            originalWeaponTransList.Add(originalModelNode.GetChild(iIndex));
        }

        for (int iIndex = 0; iIndex < originalWeaponTransList.Count; iIndex++)
        {
            SetActive(originalWeaponTransList[iIndex], false);
        }
    }

    void RefreshWeaponModel()
    {     
        // Both hand nodes are cleared first, so only the selected avatar's models stay visible.
        DisableWeaponModel("weaponNodeRight");
        DisableWeaponModel("weaponNodeLeft");

        // Models already built for this id are shown again instead of being created a second time.
        if (m_playerWeaponDic.ContainsKey(m_nowSelectWaItem.m_id))
        {
            for (int iIndex = 0; iIndex < m_playerWeaponDic[m_nowSelectWaItem.m_id].Length; iIndex++)
            {
                SetActive(m_playerWeaponDic[m_nowSelectWaItem.m_id][iIndex], true);
            }
            return;
        }
        Transform[] weaponList = ReloadWeaponModel(m_nowSelectWaItem.m_staticInfo);
        m_playerWeaponDic.Add(m_nowSelectWaItem.m_id, weaponList);
    }

    Transform GetRoleBasePlayerRoot()
    {
        Transform playerRoot = null;
        // Both lookups return null when the role base window is not available; callers check for
        // this.
        WindowRoot playerWindow = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.role_base_ui_window);
        if (playerWindow != null)
        {
            playerRoot = playerWindow.GetTrans("PlayerControl");
        }
        return playerRoot;
    }

    Transform GetRoleBasePlayerNameRoot()
    {
        Transform nameRoot = null;
        WindowRoot playerWindow = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.role_base_ui_window);
        if (playerWindow != null)
        {
            nameRoot = playerWindow.GetTrans("name_root");
        }
        return nameRoot;
    }

    /// <summary>
    /// Model entry 0 goes on the left node and entry 1 on the right; the right one is created
    /// first. Scales of both nodes are reset to 1 before the models are attached, and the stand
    /// animation is replayed afterwards.
    /// </summary>
    Transform[] ReloadWeaponModel(zenrelin.ResWeaponAvatar WaInfo)
    {
        Transform playerRoot = GetRoleBasePlayerRoot();
        if (playerRoot == null)
        {
            return null;
        }

        List<Transform> newModelList = new List<Transform>();

        Transform bundleNode_Left = GetTrans(playerRoot, "weaponNodeLeft");
        Transform bundleNode_Right = GetTrans(playerRoot, "weaponNodeRight");

        bundleNode_Left.localScale = new Vector3(1f, 1f, 1f);
        bundleNode_Right.localScale = new Vector3(1f, 1f, 1f);

        string leftWeaponModel = "";
        string rightWeaponModel = "";

        if (WaInfo != null)
        {
            if (WaInfo.model.Count > 0)
            {
                leftWeaponModel = WaInfo.model[0];
            }
            if (WaInfo.model.Count > 1)
            {
                rightWeaponModel = WaInfo.model[1];
            }
        }
        if (!rightWeaponModel.Equals(""))
        {
            GameObject winObj = InitWeaponObject(rightWeaponModel, GetTrans(playerRoot, "Player"), "weaponNodeRight", WaInfo.femaleModelScaleX, -1, false);
            if (winObj != null)
            {
                newModelList.Add(winObj.transform);
            }
        }

        if (!leftWeaponModel.Equals(""))
        {
            GameObject weaponObj = InitWeaponObject(leftWeaponModel, GetTrans(playerRoot, "Player"), "weaponNodeLeft", WaInfo.femaleModelScaleX, -1, false);
            if (weaponObj != null)
            {
                newModelList.Add(weaponObj.transform);
            }
        }

        CDragRotate drag = playerRoot.GetComponent<CDragRotate>();
        if (drag != null)
        {
            drag.PlayUIStand();
        }

        return newModelList.ToArray();
    }

    void ReloadPlayerModle(bool open)
    {
        var playerRoot = GetRoleBasePlayerRoot();
        var playerNameRoot = GetRoleBasePlayerNameRoot();
        // Does nothing unless both roots exist. Opening shifts x by the offsets; closing restores
        // the captured positions.
        if (playerRoot == null || playerNameRoot == null)
        {
            return;
        }
        if (open)
        {
            playerRoot.localPosition = new Vector3(m_initPlayerPos.x + m_playerOffset, m_initPlayerPos.y, m_initPlayerPos.z);
            playerNameRoot.localPosition = new Vector3(m_initNamePos.x + m_nameOffset, m_initNamePos.y, m_initNamePos.z);

        }
        else
        {
            playerRoot.localPosition = m_initPlayerPos;
            playerNameRoot.localPosition = m_initNamePos;
        }
    }

    void RefreshAttrInfo()
    {
        // Shows the combined stats of activated avatars in labels label0 to label6.
        var attrData = WeaponAvatarSys.Instance.GetActivateWaAttrInfo();
        Transform left = GetTrans("left");
        Transform valueTrans = GetTrans(left, "value");
        SetLabel(GetTrans(left, "title"), TextData.GetText(2502));
        List<Transform> attrLabelTrans = new List<Transform>();
        for (int iIndex = 0; iIndex < 7; iIndex++)
        {
            Transform labelTrans = GetTrans(left, "label" + iIndex);
            attrLabelTrans.Add(labelTrans);
        }
        SetLabel(valueTrans, attrData.m_score);
        SetLabel(attrLabelTrans[0], TextData.GetText(1703, "[19d42b] :" + attrData.m_maxHP));
        SetLabel(attrLabelTrans[1], TextData.GetText(1704, "[19d42b] :" + attrData.m_attack));
        SetLabel(attrLabelTrans[2], TextData.GetText(1725, "[19d42b] :" + attrData.m_defense));
        SetLabel(attrLabelTrans[3], TextData.GetText(1707, "[19d42b] :" + attrData.m_magicDefense));
        SetLabel(attrLabelTrans[4], TextData.GetText(1729, "[19d42b] :" + attrData.m_crit));
        SetLabel(attrLabelTrans[5], TextData.GetText(1708, "[19d42b] :" + attrData.m_hit));
        SetLabel(attrLabelTrans[6], TextData.GetText(1709, "[19d42b] :" + attrData.m_dodge));

        // For these locales every label is written a second time, with the text prefixed and the
        // value appended, in place of the formatted version above.
        if (LocalSys.Instance.IsArab || LocalSys.Instance.IsME)
        {
            SetLabel(attrLabelTrans[0], TextData.GetText(2306) + "[19d42b] :" + attrData.m_maxHP);
            SetLabel(attrLabelTrans[1], TextData.GetText(2307) + "[19d42b] :" + attrData.m_attack);
            SetLabel(attrLabelTrans[2], TextData.GetText(2309) + "[19d42b] :" + attrData.m_defense);
            SetLabel(attrLabelTrans[3], TextData.GetText(2310) + "[19d42b] :" + attrData.m_magicDefense);
            SetLabel(attrLabelTrans[4], TextData.GetText(2313) + "[19d42b] :" + attrData.m_crit);
            SetLabel(attrLabelTrans[5], TextData.GetText(2311) + "[19d42b] :" + attrData.m_hit);
            SetLabel(attrLabelTrans[6], TextData.GetText(2312) + "[19d42b] :" + attrData.m_dodge);
        }


    }

    void RefreshTabRedPoint()
    {
        m_isShowTopRedPoint = false;
        // A tab shows a red point when its type has an avatar that can be activated.
        for (int i = 1; i <= 6; ++i)
        {
            if (WeaponAvatarSys.Instance.CheckCanActivateByType(i))
            {
                m_isShowTopRedPoint = true;
                SetActive(m_redPointTransList[i], true);
            }
            else
            {
                SetActive(m_redPointTransList[i], false);
            }
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks blocked by CheckBtnCanClick skip the base handling too.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        if (gb == null)
        {
            return;
        }

        string widgetName = gb.name;
        // All cells share the "waItem" case; the cell name keeps the row index.
        if (widgetName.StartsWith("waItem_"))
        {
            widgetName = "waItem";
        }

        switch (widgetName)
        {
            case "Type_1":
            case "Type_2":
            case "Type_3":
            case "Type_4":
            case "Type_5":
            case "Type_6":
                OnTabClick(gb.transform.name);
                break;
            case "rightBtn":		//   右键
                {
                    int actIndex = 0;
                    // Cycles forward with wraparound: tab 6 goes to 1.
                    if (m_selectWeaponIndex + 1 <= 6)
                    {
                        actIndex = m_selectWeaponIndex + 1;
                    }
                    else
                    {
                        actIndex = 1;
                    }
                    ChangeSelectWeaponIndex(actIndex);
                    break;
                }
            case "leftBtn":	//   左键
                {
                    int actIndex = 0;
                    // Cycles back with wraparound: tab 1 goes to 6.
                    if (m_selectWeaponIndex - 1 >= 1)
                    {
                        actIndex = m_selectWeaponIndex - 1;

                    }
                    else
                    {
                        actIndex = 6;
                    }
                    ChangeSelectWeaponIndex(actIndex);
                    break;
                }
            case "waItem":
                OnItemClick(gb.transform.name);
                break;
            case "btn_huanhua":
                ActivateWeaponAvatar();
                break;
            case "btn_unload":
                // Unloads the avatar selected on the current tab.
                WeaponAvatarSys.Instance.UnloadWeaponAvatar(m_nowSelectWaItem.m_id);
                break;
            case "step1":
                {
                    //物品－装备
                    SwitchPlayerItemWindow(PlayerWindowSwitchType.Equip);
                }
                break;
            case "step2":
                {
                    //物品－时装
                    SwitchPlayerItemWindow(PlayerWindowSwitchType.Avatar);
                }
                break;
            case "step3":
                {
                    //物品－羽翼
                    SwitchPlayerItemWindow(PlayerWindowSwitchType.Wing);
                }
                break;
            case "step4":
                {
                    //物品－饰品
                    SwitchPlayerItemWindow(PlayerWindowSwitchType.Ornament);
                }
                break;
            case "step5":
                {
                    //物品－称号
                    SwitchPlayerItemWindow(PlayerWindowSwitchType.Title);
                }
                break;
        }
    }

    void OnTabClick(string newTabName)
    {
        int index = 0;
        // Only the last character is parsed, so "Type_4" gives 4; names that do not end in a digit
        // are ignored.
        if (!Int32.TryParse(newTabName.Substring(newTabName.Length - 1), out index))
        {
            return;
        }
        ChangeSelectWeaponIndex(index);
    }

    void ChangeSelectWeaponIndex(int newIndex)
    {
        // Same-tab clicks and values above 6 are ignored. The target tab keeps its own remembered
        // row.
        if (newIndex == m_selectWeaponIndex ||
            newIndex < 0 ||
            newIndex > 6)
        {
            return;
        }
        m_selectWeaponIndex = newIndex;
        RefreshNowTab();
        // The preview cache holds only this tab's models, so it is emptied before the new tab's
        // selection builds its own.
        m_playerWeaponDic.Clear();

        RefreshNowScrollView();
        RefreshShowWa();

        return;
    }

    void OnItemClick(string newItemName)
    {
        int index = 0;
        // Skips the 7-character "waItem_" prefix: "waItem_12" gives 12.
        if (!Int32.TryParse(newItemName.Substring(7), out index))
        {
            return;
        }
        ChangeSelectItemIndex(index);
    }

    void ChangeSelectItemIndex(int newIndex)
    {
        // Re-clicks and out-of-range rows are ignored. A valid row is stored and pushed to the
        // scroll view, which handles the selection from there.
        if (newIndex == m_nowSelectWaIndex)
        {
            return;
        }
        if (newIndex < 0 || newIndex >= m_nowWaItemList.Count)
        {
            return;
        }
        m_nowSelectWaIndex = newIndex;
        m_waScrollView.SelectIndex = m_nowSelectWaIndex;
        return;
    }

    /// <summary>
    /// Called by the scroll view on selection. It records the cell, then refreshes the info panel,
    /// the button and the preview model.
    /// </summary>
    void SelectWaItem(Transform trans, int index)
    {
        m_selectItem = trans;
        Transform selectTrans = GetTrans(trans, "select");
        SetActive(selectTrans, true);
        m_waScrollView.SelectIndex = index;
        RefreshShowInfo();
        RefreshButton();
        RefreshWeaponModel();
    }

    void UnSelectWaItem(Transform trans, int index)
    {
        Transform selectTrans = GetTrans(trans, "select");
        SetActive(selectTrans, false);
    }

    void ActivateWeaponAvatar()
    {
        // Activation is sent only when the weapon type is unlocked. The callback moves the worn
        // marker between cells directly instead of rebuilding the list.
        if (EquipSys.Instance.CheckHasUnlockWeapon(m_selectWeaponIndex))
        {
            WeaponAvatarSys.Instance.ActivateWeaponAvatar(m_nowSelectWaItem.m_id, () =>
            {
                RefreshButton();
                RefreshShowWa();
                if (m_lastWearItem != null)
                {
                    Transform weareTrans = GetTrans(m_lastWearItem, "weared");
                    SetActive(weareTrans, false);
                }
                if (m_selectItem != null)
                {                    
                    m_lastWearItem = m_selectItem;
                    Transform weareTrans = GetTrans(m_selectItem, "weared");
                    SetActive(weareTrans, true);
                    SetActive(GetTrans(m_selectItem, "RedPoint"), false);
                }
                RefreshTabRedPoint();
                EventSys.Instance.AddEvent(EEventType.UI_MSG_RoleRedPointUpdate, null);
            });
        }
        else
        {                
            // Copied to a local so the OK callback opens the unlock window for this type even if
            // the tab changes before it runs.
            int weaponType = m_selectWeaponIndex;
            HandleErrorWindow.m_yesTextID = 4213;
            HandleErrorWindow.m_contentID = 100006;
            HandleErrorWindow.m_okCallBack = (p1, p2) =>
            {
                WeaponUnlockUIWindow.SetData(weaponType);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_unlock_ui_window, true, 0);
            };
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
        }
    }

    void OnOwnWaChange()
    {
        // Ownership can change in any tab, so all six lists are re-read before the current view is
        // redrawn.
        for (int iIndex = 1; iIndex < 7; iIndex++)
        {
            RefreshData(iIndex);
        }
        RefreshNowScrollView();
        RefreshTabRedPoint();
    }

    void OnActivateWaChange(EEventType eventId, System.Object param1, System.Object param2)
    {
        if (!m_open)
        {
            return;
        }
        bool isNew;
        // A null param1 counts as a new activation.
        if (param1 == null)
        {
            isNew = true;
        }
        else
        {
            isNew = (bool)param1;
        }
        RefreshData(-1);
        RefreshNowScrollView();
        RefreshAttrInfo();
        RefreshTabRedPoint();
        if (isNew)
        {
            // Turning the tip off and then on makes it active again even if it is already showing.
            // A new activation returns here without refreshing the worn slot.
            SetActive(GetTrans("wa_activate_tips"), false);
            SetActive(GetTrans("wa_activate_tips"), true);
            return;
        }
        RefreshShowWa();
    }

    void OnWearWaChange()
    {
        // Re-reads and re-sorts the current tab, then redraws the list, the worn slot and the
        // total stats.
        RefreshData(-1);
        RefreshNowScrollView();
        RefreshShowWa();
        RefreshAttrInfo();
    }
}
