/*
 * Drives the character equipment screen: ten slot widgets (eight armor slots and two weapon
 * switches), combat value, experience bar, and a tabbed bag list delegated to CWeaponBagItemView.
 * Opening the window, regaining focus, or receiving a refresh or reconnect event all go through
 * InitWindowDetail, which rebuilds every widget from EquipSys, the Lua magic-weapon system and the
 * award system. Clicks are routed by widget name to equip tips, weapon swap, attribute detail,
 * suit info or one-key sell. The static fields s_state and m_btnChooseIndex carry a pending
 * sub-window and the chosen bag tab across closing and reopening.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;
using System.Collections.Generic;
using zenrelin;
using tortador;

public class WeaponMainUIWindow : WindowRoot
{
    /// <summary>
    /// Sub-window to open automatically after the next full refresh; SetSecondWindow consumes it.
    /// </summary>
    public enum SecondWindowState
    {
        STATE_NONE,
        STATE_EQUIP_LOWSTRENGTHLv,
        STATE_TAOZHUANG_SECOND
    }
    /// <summary>
    /// Shared by all instances; SetSecondWindow resets it to STATE_NONE after each refresh, so a
    /// value placed here acts once.
    /// </summary>
    [HideInInspector]
    public static SecondWindowState s_state = SecondWindowState.STATE_NONE;
    /// <summary>
    /// Bag tab index kept while the window is closed. It is copied back into the bag view only when
    /// that view is first created.
    /// </summary>
    public static int m_btnChooseIndex = 1;
    /// <summary>
    /// Slot widgets indexed by position minus one: equip1..equip8 at indices 0..7, switch1 at 8 and
    /// switch2 at 9. Positions 9 and 10 therefore map to the two weapon switches.
    /// </summary>
    List<Transform> m_equipTrans;

    Transform m_vip;
    Transform m_name;

    Transform m_combatValue;
    Transform m_attackValue;
    Transform m_exp;
    Transform m_switchWeaponBtnTransSmall;

    GameObject m_scrollViewItem;

    /// <summary>
    /// Current bag contents handed to the scroll view. GetBagItems can replace the list object, not
    /// just its contents.
    /// </summary>
    List<WeaponBagItem> m_bagItems;

    CWeaponBagItemView m_weaponBagItemView;

    /// <summary>
    /// Callers should read this again after a refresh, because tabs 1 and 2 swap in a new list
    /// instead of refilling the old one.
    /// </summary>
    public List<WeaponBagItem> M_BagItems { get { return m_bagItems; } }
    // binding data
    public override void InitWindow(bool open = true, int state = 0)
    {
		// On close, the bag view's current tab is saved to the static index so the choice outlives
		// this close.
		CheckRoleBaseOpen(open, 1);
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
        else
        {
            if (m_weaponBagItemView != null)
            {
                m_btnChooseIndex = m_weaponBagItemView.m_btnChooseIndex;
            }
        }
    }

    /// <summary>
    /// Slot lookups and event subscriptions happen once here. The bag view is created lazily on the
    /// first open instead.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
        SetEventHandler();
    }
    #region SET
    /// <summary>
    /// Hides scene roots this screen does not show. The child paths are used exactly as named in
    /// the prefab.
    /// </summary>
    private void InitNoUseRoot()
    {
        //background_ui_root
        SetActive(GetTrans("background_ui_root"), false);
        //名字背景
        SetActive(GetTrans("playerroot"), false);
        SetActive(GetTrans("name_root"), false);
        SetActive(GetTrans("tab"), false);
        SetActive(GetTrans(GetTrans("animation_ui_roo"), "bg"), false);
        SetActive(GetTrans(GetTrans("animation_ui_roo"), "bg1"), false);
    }

    /// <summary>
    /// Order matters: the eight armor slots must come before switch1 and switch2 so that index =
    /// position - 1 holds for every slot.
    /// </summary>
    private void SetUIElement()
    {
        m_equipTrans = new List<Transform>();
        for (int i = 1; i <= 8; i++)
        {
            Transform t = GetTrans("" + "equip" + i);
            m_equipTrans.Add(t);
        }
        m_equipTrans.Add(GetTrans("switch1"));
        m_equipTrans.Add(GetTrans("switch2"));
        Transform t1 = GetTrans("zdl");
        m_combatValue = GetTrans(t1, "value");
        m_attackValue = GetTrans("zdl1");
        m_exp = GetTrans("slider");
        m_switchWeaponBtnTransSmall = GetTrans("switchWeaponBtn");
        InitNoUseRoot();
    }
    private void SetEventHandler()
    {
        // The reconnect event reuses the refresh handler. It arrives without a bool parameter, so
        // it never resets the bag camera.
        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshWeaponWindow, OnRefreshWeaponWindow);
        EventSys.Instance.AddHander(EEventType.SelectQualityTips, OnSelectQualityTips);
        EventSys.Instance.AddHander(EEventType.ReConnect_Equip, OnRefreshWeaponWindow);
    }


    #endregion
    #region event hander


    /// <summary>
    /// Skips the rebuild when the window is closed or its camera is disabled. param1, when given,
    /// must be a boxed bool that chooses whether the bag scroll position is reset; when null it
    /// defaults to false.
    /// </summary>
    private void OnRefreshWeaponWindow(EEventType eventid, object param1 = null, object param2 = null)
    {
        if (m_open && m_cameraStruct.m_camera.enabled == true)
        {
            bool iResetCameraPosition = false;//表示 戒指属性变了,摄像机也不动调整
            if (param1 != null)
            {
                iResetCameraPosition = (bool)param1;
            }
            InitWindowDetail(iResetCameraPosition);
        }
    }

    /// <summary>
    /// param1 is the selected quality and param2 the second quality value; both must be boxed ints.
    /// Equips and ordinary items are sold by two separate requests that may finish in either order.
    /// </summary>
    private void OnSelectQualityTips(EEventType eventId,object param1,object param2)
    {
        if (!m_open)
        {
            return;
        }
        int _selectQuality = (int)param1;
        int _saleBeforQuality = (int)param2;
        EquipSys.CSelectedEquipsNumAndPrice _selectedEquipsNumAndPrice = new EquipSys.CSelectedEquipsNumAndPrice(_selectQuality,_saleBeforQuality);
        // Each callback clears its own pending flag, and only the callback that finds both flags
        // cleared shows the combined tip. With 3 equips for 300 and 2 items for 100, that single
        // tip gets the arguments "5" and "400".
        if (_selectedEquipsNumAndPrice.equips.Count > 0)
        {
            EquipSys.Instance.ReqSell(_selectedEquipsNumAndPrice.equips, (msg) =>
            {
                _selectedEquipsNumAndPrice.hasEquip = false;
                // Refreshes with false so the bag keeps its scroll position after a sale.
                OnRefreshWeaponWindow(EEventType.EventTypeNull, false);
                if (!_selectedEquipsNumAndPrice.hasEquip && !_selectedEquipsNumAndPrice.hasItem && _selectedEquipsNumAndPrice.equipNum > 0)
                {
                    int desid = 105003;
                    string[] args = new string[] { (_selectedEquipsNumAndPrice.equipNum + _selectedEquipsNumAndPrice.itemNum).ToString(), (_selectedEquipsNumAndPrice.equipsTotalSalePrice + _selectedEquipsNumAndPrice.itemsTotalSalePrice).ToString() };
                    ShowTips(TextData.GetText(desid, args));
                    SoundManager.instance.PlaySounds(EnumUISounds.UI_Sell_1);
                }
            });
        }
        // Items go through a raw network command with a request body prepared by
        // CSelectedEquipsNumAndPrice. This path runs even when no equips were selected.
        if (_selectedEquipsNumAndPrice.itemNum > 0)
        {
            int cmd = 20005;
            CSPackageBody pbody = _selectedEquipsNumAndPrice.body;
            NetMsgCallBack pCallBack = (msg) =>
            {
                _selectedEquipsNumAndPrice.hasItem = false;
                OnRefreshWeaponWindow(EEventType.EventTypeNull, false);
                if (!_selectedEquipsNumAndPrice.hasEquip && !_selectedEquipsNumAndPrice.hasItem && _selectedEquipsNumAndPrice.itemNum > 0)
                {
                    int desid = 105003;
                    string[] args = new string[] { (_selectedEquipsNumAndPrice.equipNum + _selectedEquipsNumAndPrice.itemNum).ToString(), (_selectedEquipsNumAndPrice.equipsTotalSalePrice + _selectedEquipsNumAndPrice.itemsTotalSalePrice).ToString() };
                    ShowTips(TextData.GetText(desid, args));
                    SoundManager.instance.PlaySounds(EnumUISounds.UI_Sell_1);
                    // Only the item path raises the role red-point update after the summary tip.
                    EventSys.Instance.AddEventNow(EEventType.UI_MSG_RoleRedPointUpdate);
                }
            };
            SendNetRequest((CS_CMD)cmd, pbody, pCallBack);
        }
    }
    #endregion
    /// <summary>
    /// Widgets are matched by GameObject name. m_weaponBagItemView must already exist, so this
    /// relies on InitWindowDetail having run on open.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);

        switch (gb.name)
        {
            case "switch1":
                OnMainWeaponClicked();
                break;
            case "switch2":
                OnSecondaryWeaponClicked();
                break;
            case "switchWeaponBtn":
                OnSwitchWeaponClicked();
                break;
            case "btn":
                OnDetailClicked();
                break;
            case "btn1":
                OnOneKeySellClicked();
                break;
            case "taozhuang":
                ClickTaozhuangBtn();
                break;
            default:
                break;
        }
        // A tab click in the bag view rebuilds the tab red dots and the bag list for the newly
        // chosen tab.
        if (m_weaponBagItemView.IsClickBtnGroup(gb))
        {
            OnBtnGroupClicked();
        }

        // Slot clicks stop here so they are not also handled as bag item clicks.
        if (IsClickEquip(gb))
        {
            return;
        }
        m_weaponBagItemView.IsClickBagItem(gb);
    }

    /// <summary>
    /// Shows only the suit bonus information, with no single equip selected.
    /// </summary>
    private void ClickTaozhuangBtn()
    {
        EquipTipsUIWindow.SetTipsInfo(null, EquipSys.Instance.GetSelfEquipSuitBuffItem(), null);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true,2);
    }

    #region hander handle
    /// <summary>
    /// RefreshBtnGroup runs first so the view's chosen tab is current before RefreshBag reads it.
    /// </summary>
    private void OnBtnGroupClicked()
    {
        RefreshBtnGroup();
        RefreshBag();
    }

    /// <summary>
    /// Red dots per tab: tab 4 follows the compose check, tab 3 follows the physical-power check,
    /// and tab 2 is always hidden. The role red-point event is then raised so other screens update
    /// too.
    /// </summary>
    private void RefreshBtnGroup()
    {
        m_weaponBagItemView.RefreshBtnGroup();
        Transform _gemTabRedPointTrans = GetTrans(GetTrans(GetTrans("packtab"), "wbivtab_4"), "redPoint");
        SetActive(_gemTabRedPointTrans, EquipSys.Instance.CheckComposeRedPoint());

        _gemTabRedPointTrans = GetTrans(GetTrans(GetTrans("packtab"), "wbivtab_3"), "redPoint");
        SetActive(_gemTabRedPointTrans, EquipSys.Instance.CheckPhysicalPowerRedPoint());

        _gemTabRedPointTrans = GetTrans(GetTrans(GetTrans("packtab"), "wbivtab_2"), "redPoint");
        SetActive(_gemTabRedPointTrans, false);

        EventSys.Instance.AddEventNow(EEventType.UI_MSG_RoleRedPointUpdate);
    }

    /// <summary>
    /// Matches names longer than five characters that start with "equip". The rest must parse as an
    /// integer, e.g. "equip3" gives position 3.
    /// </summary>
    private bool IsClickEquip(GameObject go)
    {
        string name = go.name;
        if (name.Length > 5 && name.Substring(0, 5).Equals("equip"))
        {
            int pos = int.Parse(name.Substring(5));
            OnEquipClicked(pos);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 点击对应部位
    /// </summary>
    private void OnEquipClicked(int pos)
    {
        // Rejects positions past the second weapon switch, which is position 10.
        if (pos > 10)
        {
            CDebug.LogError("pos " + pos + "out of equip pos");
            return;
        }

		EquipData equip = EquipSys.Instance.GetEquipedEquip(pos);

        // Empty or unavailable slots show no tips.
        if (!EquipSys.CheckEquipAvailable(equip))
        {
            return;
        }

        // Wraps the worn equip in a bag item with type 80, then passes it to the tips window with
        // the suit bonus and the rune info for that slot.
        WeaponBagItem wbi = new WeaponBagItem();
        wbi.m_equip = equip;
		wbi.m_type = 80;
        EquipTipsUIWindow.SetTipsInfo(wbi, EquipSys.Instance.GetSelfEquipSuitBuffItem(),CFuWenSys.GetToolTipsFuWenItem((EquipPos)pos,equip,CFuWenSys.Instance.GetOwnHoleMap()));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true);
    }

    /// <summary>
    /// Position 9 is switch1, the slot at index 8 of m_equipTrans.
    /// </summary>
    private void OnMainWeaponClicked()
    {
        OnEquipClicked(9);
    }

    /// <summary>
    /// Position 10 is switch2, the slot at index 9.
    /// </summary>
    private void OnSecondaryWeaponClicked()
    {
        OnEquipClicked(10);
    }

    private void OnSwitchWeaponClicked()
    {
        // Ignored while the secondary weapon is not unlocked; the switch button is grayed in that
        // state by RefreshSwitchWeaponBtn.
        if (!EquipSys.CheckCanWearSecondaryWeapon())
        {
            return;
        }

        // Both the screen refresh and the WeaponChange event wait for the server reply.
        EquipSys.Instance.ReqSwapWeapon(WeaponSwapType.Normal,(msg) =>
        {
            OnRefreshWeaponWindow(EEventType.EventTypeNull, false);
            EventSys.Instance.AddEventNow(EEventType.WeaponChange);
        });
    }

    private void OnOneKeySellClicked()
    {
        // The tab index is passed as an offset from 100, e.g. tab 3 opens the sale tips window
        // with state 103.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sale_quality_tips_ui_window, true, 100 + m_weaponBagItemView.m_btnChooseIndex);
    }

    /// <summary>
    /// Sorts by m_item quality descending, then by ID descending; equal pairs return 0. Quality 5
    /// ranks before quality 3, and for equal quality ID 2002 ranks before 2001. Every entry present
    /// when this runs must have m_item.
    /// </summary>
    private void TidyBagItems()
    {
        int l = -1;
        int r = 1;
        int mid = 0;
        m_bagItems.Sort(
            (WeaponBagItem wbi1, WeaponBagItem wbi2) =>
                wbi1.m_item.quality <= wbi2.m_item.quality ?
                    (wbi1.m_item.quality >= wbi2.m_item.quality ?
                        (wbi1.m_item.ID <= wbi2.m_item.ID ?
                            (wbi1.m_item.ID >= wbi2.m_item.ID ? mid : r)
                            : l)
                        : r)
                    : l);
    }


    private void LogBagItems()
    {
        string str = "";
        foreach (WeaponBagItem wbi in m_bagItems)
        {
            if (wbi.m_equip != null)
            {
                str += wbi.m_equip.m_equipID.equip_id;
            }
            else if (wbi.m_item != null)
            {
                str += wbi.m_item.ID;
            }
            str += " ";
        }
        CDebug.LogError("bagitems " + str);
    }

    /// <summary>
    /// 详情，就是属性面板
    /// </summary>
    private void OnDetailClicked()
    {
        // Starts from the buff attribute table, then adds the player's total value for each stat.
        // AddSelfAttribute(false) is called before the totals are read.
        CBuffAttrCalculate.CBuffAttrTable attrTab = CBuffAttrCalculate.GetSelfBuffAttrTable();
        CAttributeDataMgr.AddSelfAttribute(false);
        CBaseAttribute ba;
        ba = CPlayer.GetSelf().m_maxHP;
        attrTab.m_maxHP += ba.m_totalValue;
        ba = CPlayer.GetSelf().m_physicalAttack;
        attrTab.m_attack += ba.m_totalValue;
        ba = CPlayer.GetSelf().m_physicalDefense;
        attrTab.m_defense += ba.m_totalValue;
        ba = CPlayer.GetSelf().m_magicDefense;
        attrTab.m_magicDefense += ba.m_totalValue;
        ba = CPlayer.GetSelf().m_dodge;
        attrTab.m_dodge += ba.m_totalValue;
        ba = CPlayer.GetSelf().m_crit;
        attrTab.m_crit += ba.m_totalValue;
        ba = CPlayer.GetSelf().m_hit;
        attrTab.m_hit += ba.m_totalValue;
        ba = CPlayer.GetSelf().m_avoidHurt;
        attrTab.m_avoidHurt += ba.m_totalValue;
        ba = CPlayer.GetSelf().m_easyHurt;
        attrTab.m_easyHurt += ba.m_totalValue;
        ba = CPlayer.GetSelf().m_parryNew;
        attrTab.m_parryNew += ba.m_totalValue;
        ba = CPlayer.GetSelf().m_breakUp;
        attrTab.m_breakUp += ba.m_totalValue;
        // The table and title are handed over through static fields of HandleAttributeWindow, set
        // before the window is opened.
        HandleAttributeWindow.m_attr = attrTab;
        HandleAttributeWindow.m_title = TextData.GetText(103049);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.attr_tips_ui_window, true);
    }
    #endregion

    #region Window Interface

    /// <summary>
    /// The view is built once and reused. It picks up the saved static tab index only at creation.
    /// </summary>
    private void InitWeaponBagItem()
    {
        if (m_weaponBagItemView == null)
        {
            m_weaponBagItemView = new CWeaponBagItemView(this, GetTrans("packRoot"));
            m_weaponBagItemView.m_btnChooseIndex = m_btnChooseIndex;
        }
    }

    /// <summary>
    /// The bag view must exist before RefreshBtnGroup and RefreshBag, which both use it. The
    /// pending sub-window is opened last, over the refreshed screen.
    /// </summary>
    private void InitWindowDetail(bool isResetCameraPosition = true)
    {
        InitWeaponBagItem();
        RefreshEquips();
        RefreshWeapon();
        RefreshCombatValueInfo();
        RefreshExp();
        RefreshBtnGroup();
        RefreshBag(isResetCameraPosition);
        SetSecondWindow(s_state);

        // Counts each full refresh of this screen in a static counter on EquipSys.
        EquipSys.m_clickedUpgrade = EquipSys.m_clickedUpgrade + 1;
    }

    /// <summary>
    /// 刷新从head到belt的按钮
    /// </summary>
    private void RefreshEquips()
    {
        // Covers positions 1..8 only; weapons are handled by RefreshWeapon. A slot with no equip
        // is left as it was.
        for (int i = 1; i <= 8; i++)
        {
            Transform t = m_equipTrans[i - 1];
            EquipData equip = EquipSys.Instance.GetEquipedEquip(i);
            if (equip != null)
            {
                Transform quality = GetTrans(t, "quality");
                Transform icon = GetTrans(t, "ico");
                Transform num = GetTrans(t, "num");
                Transform lvup = GetTrans(t, "lvup");
                Transform star = GetTrans(t, "label_star");
                Transform fxRoot = GetTrans(t, "fx_root");
                Transform awakeRedPointTR = GetTrans(t, "awakeRedPoint");
                Transform equipGradeTR = GetTrans(t, "equip_grade");
                // An unavailable equip hides every overlay on the slot.
                if (!EquipSys.CheckEquipAvailable(equip))
                {
                    SetActive(icon, false);
                    SetActive(num, false);
                    SetActive(lvup, false);
                    SetActive(quality, false);
                    SetActive(star, false);
                    SetActive(fxRoot, false);
                    SetActive(awakeRedPointTR, false);
                    SetActive(equipGradeTR, false);
                }
                else
                {
                    ResItem resItem = equip.m_tableData;
                    // With no table data the slot widgets are left unchanged.
                    if (resItem != null)
                    {
                        SetActive(icon, true);
                        LoadIcon(icon, resItem.icon);
                        // Strength level 5 shows as "+5"; level 0 hides the label.
                        if (equip.m_strengthLv > 0)
                        {
                            SetActive(num, true);
                            SetLabel(num, TortaDorTools.AssembleStr(new object[] { "+", equip.m_strengthLv }));
                        }
                        else
                        {
                            SetActive(num, false);
                        }
                        bool checkCanAwake = EquipSys.Instance.CheckCanAwake(equip);
                        bool bCanStrength = false;
                        // The awake red dot takes priority and hides the level-up marker.
                        if (checkCanAwake)
                        {
                            SetActive(awakeRedPointTR, true);
                            SetActive(lvup, false);
                        }
                        else if (bCanStrength)
                        {
                            SetActive(awakeRedPointTR, false);
                            SetActive(lvup, true);
                        }
                        else
                        {
                            SetActive(awakeRedPointTR, false);
                            SetActive(lvup, false);
                        }
                        SetActive(quality, true);
                        SetQulity(quality, resItem.quality);
                        SetActive(star, resItem.star > 0);
                        SetLabel(star, GetEquipStarText(resItem.star));

						// Adds slot effects from strength level and quality, passing an explicit
						// scale argument of 1.0f.
						AddFXForEquip(t, equip.m_strengthLv, equip.m_tableData.quality,1.0f);
                        
                        SetActive(equipGradeTR, true);                 
                        EquipWashSys.Instance.SetWashGradeIcon(this, equipGradeTR, equip.m_wash_Grade,true);
                    }
                }
            }
        }
    }


    private void RefreshWeapon()
    {
        RefreshMainWeapon();
        RefreshSecondaryWeapon();
        RefreshSwitchWeaponBtn();
    }

    /// <summary>
    /// Grays the switch button while the secondary weapon cannot be worn. WeaponChange is raised on
    /// every refresh, not only after a swap.
    /// </summary>
    private void RefreshSwitchWeaponBtn()
    {
        if (!EquipSys.CheckCanWearSecondaryWeapon())
        {
            SetGray(m_switchWeaponBtnTransSmall, true, false);
        }
        else
        {
            SetGray(m_switchWeaponBtnTransSmall, false, false);
        }


        EventSys.Instance.AddEventNow(EEventType.WeaponChange);
    }

    private void RefreshMainWeapon()
    {
        RefreshWeapon(EquipPos.MainWeapon);
    }

    private void RefreshSecondaryWeapon()
    {
        EquipPos specifiedPos = EquipPos.SecondaryWeapon;
        int pos = (int)specifiedPos;
        EquipSys.Instance.GetEquipedEquip(pos);
        // When unlocked, the lock overlay is hidden before the normal refresh. Otherwise the slot
        // shows the required unlock level.
        if (EquipSys.CheckCanWearSecondaryWeapon())
        {
            Transform t = m_equipTrans[pos - 1];
            Transform lockTrans = GetTrans(t, "lock");//已经解锁,就不显示了吧
            SetActive(lockTrans, false);
            RefreshWeapon(specifiedPos);
        }
        else
        {
            RefreshWeaponLocked(specifiedPos);
        }
    }

    /// <summary>
    /// Weapon slots use the child names "strongLevel" and "square_quality" instead of the "num" and
    /// "quality" used by armor slots. The strength label is updated before the availability check.
    /// </summary>
    private void RefreshWeapon(EquipPos type)
    {
        int pos = (int)type;
        EquipData equip = EquipSys.Instance.GetEquipedEquip(pos);
        Transform t = m_equipTrans[pos - 1];

        Transform num = GetTrans(t, "strongLevel");
        Transform quality = GetTrans(t, "square_quality");
        Transform icon = GetTrans(t, "ico");
        Transform star = GetTrans(t, "label_star");
        Transform lvup = GetTrans(t, "lvup");
        Transform fxRoot = GetTrans(t, "fx_root");
        Transform awakeRedPointTR = GetTrans(t, "awakeRedPoint");
        Transform equipGradeTR = GetTrans(t, "equip_grade");

        if (equip.m_strengthLv > 0)
        {
            SetActive(num, true);
            SetLabel(num, TortaDorTools.AssembleStr(new object[] { "+", equip.m_strengthLv }));
        }
        else
        {
            SetActive(num, false);
        }

        int curQuality = 0;
        if (!EquipSys.CheckEquipAvailable(equip))
        {
            SetActive(icon, false);
            SetActive(star, false);
            SetActive(quality, false);
            SetActive(lvup, false);
            SetActive(fxRoot, false);
            SetActive(awakeRedPointTR, false);
            SetActive(equipGradeTR, false);
        }
        else
        {
            ResItem resItem = equip.m_tableData;
            // Returning here leaves the strength label already updated but the other overlays
            // unchanged.
            if (resItem == null)
            {
                return;
            }
            curQuality = resItem.quality;
            SetActive(icon, true);
            LoadIcon(icon, resItem.icon);
            SetActive(star, equip.m_tableData.star > 0);
            SetLabel(star, GetEquipStarText(equip.m_tableData.star));
            SetActive(quality, true);
            SetQulity(quality, curQuality);
            bool checkCanAwake = EquipSys.Instance.CheckCanAwake(equip);
            bool bCanStrength = false;
            if (checkCanAwake)
            {
                SetActive(awakeRedPointTR, true);
                SetActive(lvup, false);
            }
            else if (bCanStrength)
            {
                SetActive(awakeRedPointTR, false);
                SetActive(lvup, true);
            }
            else
            {
                SetActive(awakeRedPointTR, false);
                SetActive(lvup, false);
            }

            AddFXForEquip(t,equip.m_strengthLv, equip.m_tableData.quality);

            SetActive(equipGradeTR, true);                      
            EquipWashSys.Instance.SetWashGradeIcon(this, equipGradeTR, equip.m_wash_Grade,true);
        }
    }

    /// <summary>
    /// Hides all equip overlays and shows the lock with the function's unlock level, e.g. "Lv.30".
    /// </summary>
    private void RefreshWeaponLocked(EquipPos type)
    {
		int pos = (int)type;
		Transform t = m_equipTrans[pos - 1];
        Transform num = GetTrans(t, "strongLevel");
        Transform icon = GetTrans(t, "ico");
        Transform lockTransform = GetTrans(t, "lock");
        Transform lockLevel = GetTrans(lockTransform, "lock_level");
        Transform star = GetTrans(t, "label_star");
        Transform quality = GetTrans(t, "square_quality");
        Transform lvup = GetTrans(t, "lvup");
        Transform fxRoot = GetTrans(t, "fx_root");
        Transform awakeRedPointTR = GetTrans(t, "awakeRedPoint");
        Transform equipGradeTR = GetTrans(t, "equip_grade");
        SetActive(num, false);
        SetActive(icon, false);
        SetActive(lockTransform, true);
		SetLabel(lockLevel, "Lv." + OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SecondWeapon));
        SetActive(star, false);
        SetActive(quality, false);
        SetActive(lvup, false);
        SetActive(fxRoot, false);
        SetActive(awakeRedPointTR, false);
        SetActive(equipGradeTR, false);
    }

    private void RefreshCombatValueInfo()
    {
        SetLabel(m_combatValue, CombatValue.GetCurrentTotalAttackCombat());
    }

    private void RefreshExp()
    {
        SetSlider(m_exp, CAccMgr.Instance.GetExpSliderFloat());
    }

    /// <summary>
    /// Collects the tab's entries, then moves any guide-requested equip to the front, then hands
    /// the list to the view.
    /// </summary>
    private void RefreshBag(bool isResetCameraPosition = true)
    {
        GetBagItems();
        AddSpecailSort();
        m_weaponBagItemView.InitScrollView(m_bagItems, isResetCameraPosition);
    }

    private void GetBagItems()
    {
        if (m_bagItems == null)
        {
            m_bagItems = new List<WeaponBagItem>();
        }
        // Clearing first means an unknown tab index leaves the bag empty.
        m_bagItems.Clear();
        List<WeaponBagItem> tempWeaponBagItems = new List<WeaponBagItem>();
        // Tab 1 lists equips first, then the sorted items and award items, then magic weapon
        // parts, then horse equips. Only the item part is sorted here, since the equips are added
        // after TidyBagItems runs.
        if (m_weaponBagItemView.m_btnChooseIndex == 1)
        {
            GetItemBagItems();
            GetAwardBagItems();
            TidyBagItems();

            tempWeaponBagItems = GetEquipBagItems();
            tempWeaponBagItems.AddRange(m_bagItems);
            m_bagItems = tempWeaponBagItems;
            m_bagItems.AddRange(GetMWPartItems());
			m_bagItems.AddRange( EquipSys.Instance.GetSortHorseEquipHorseBagItemLs());
        }//装备分页
        else if (m_weaponBagItemView.m_btnChooseIndex == 2)
        {
            m_bagItems = GetEquipBagItems();
			m_bagItems.AddRange( GetMWPartItems());
			m_bagItems.AddRange( EquipSys.Instance.GetSortHorseEquipHorseBagItemLs());
        }//装备升级
        else if (m_weaponBagItemView.m_btnChooseIndex == 3)
        {
            GetOtherBagItems();
            GetAwardBagItems();
            TidyBagItems();
        }//消耗品
        else if (m_weaponBagItemView.m_btnChooseIndex == 4)
        {
            GetDebrisItems();
            TidyBagItems();
        }//碎片
    }

    private List<WeaponBagItem> GetMWPartItems()
    {
        List<WeaponBagItem> bagItemLs = new List<WeaponBagItem>();
        LuaSystemRoot luaSystem =  GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
        // The Lua table uses 1-based string keys "1".."Count". Its numbers arrive as doubles and
        // are cast to int.
        Hashtable partLuaTable = luaSystem.GetLuaTableData("GetMWPartsForCS", 0, int.MaxValue, 1);
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        for (int index = 1; index <= partLuaTable.Count; index++)
        {
            Hashtable partLuaItem = (Hashtable)partLuaTable[index.ToString()];
            double uid = (double)partLuaItem["uid"];
            double mwPartID = (double)partLuaItem["id"];
            int mwPartUid = (int)uid;
            ResMagicWeaponPart mwPartItemRes = (ResMagicWeaponPart)resSys.GetEntry<ResMagicWeaponPartList>((int)mwPartID);
            WeaponBagItem wbi = new WeaponBagItem();
            wbi.m_mwPartItem = mwPartItemRes;
            wbi.m_mwUID = mwPartUid;
            // Each part is wrapped as a bag item of type 92 that carries the part's resource entry
            // and uid.
            wbi.m_type = 92;
            bagItemLs.Add(wbi);
        }
        return bagItemLs;
    }

    private List<WeaponBagItem> GetEquipBagItems()
    {
        // Copies EquipSys's sorted list into a new list, so later AddRange calls on the result do
        // not change EquipSys's own list. The item objects themselves are shared.
        EquipSys.Instance.ToSortWeaponBagItemLs();
        List<WeaponBagItem> sortWeaponBagItemLs = EquipSys.Instance.GetSortWeaponBagItemLs();

        WeaponBagItem[] equipBagItemLs = new WeaponBagItem[sortWeaponBagItemLs.Count];
        sortWeaponBagItemLs.CopyTo(equipBagItemLs);
        return new List<WeaponBagItem>(equipBagItemLs);
    }

    private void GetItemBagItems()
    {
        m_bagItems.AddRange(EquipSys.Instance.GetSortItemWeaponBagItemLs());
    }

    private void GetOtherBagItems()
    {
        m_bagItems.AddRange(EquipSys.Instance.GetSortOtherItemWeaponBagItemLs());
    }

    private void GetAwardBagItems()
    {
        // Appends into the current m_bagItems through the ref parameter.
        AwardItemSys.Instance.GetBagItems(ref m_bagItems);
    }

    private void GetDebrisItems()
    {
        m_bagItems.AddRange(EquipSys.Instance.GetSortDisWeaponBagItemLs());
    }

    /// <summary>
    /// Moves only the first equip whose id matches the guide's id to index 0. A match at index 4
    /// shifts entries 0..3 down by one; with no match the order is unchanged.
    /// </summary>
    private void AddSpecailSort()
    {
        int itemID = NewPlayerGuideSys.Instance.NeedSortEquipBag();
        for (var i = 0; i < m_bagItems.Count; i++)
        {
            if (m_bagItems[i].m_equip != null && m_bagItems[i].m_equip.m_equipID.equip_id == itemID)
            {
                WeaponBagItem wbi = m_bagItems[i];
                m_bagItems.RemoveAt(i);
                m_bagItems.Insert(0, wbi);
                break;
            }
        }
    }

    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);
        // The bag view's scroll view follows the window's drag setting.
        m_weaponBagItemView.SetCanDrag(canDrag);
    }

    protected override void OnFucus()
    {
        base.OnFucus();
        // Regaining focus rebuilds everything but keeps the bag scroll position.
        InitWindowDetail(false);
    }

    private void SetSecondWindow(SecondWindowState state)
    {
        // Only the suit state opens anything; the other states do nothing here.
        switch (state)
        {
            case SecondWindowState.STATE_TAOZHUANG_SECOND:
                ClickTaozhuangBtn();
                break;
            case SecondWindowState.STATE_NONE:
                break;
            case SecondWindowState.STATE_EQUIP_LOWSTRENGTHLv:
                break;
            default:
                break;
        }   
        s_state = SecondWindowState.STATE_NONE;
    }

    #endregion
}
