/*
 * Builds a window that breaks the player's combat value down by game system and points to ways of
 * raising it. A left scroll list holds one button per system, each showing a grade icon or, if the
 * system is still locked, its required level. A right scroll list holds improvement entries for
 * the selected system. m_state is the 0-based index of the selected button, and the system number
 * used everywhere else is m_state + 1. Clicks on right-side entries route through per-system
 * helpers that pre-set shared or static state on other systems and windows, then open the matching
 * window or Lua view.
 */
using zenrelin;
using System;
using System.Collections.Generic;
using UnityEngine;

public class HandleNewCombatValueWindow : WindowRoot
{
    /// <summary>
    /// Top-level panels found once in InitTransform; SetTransActiveChangeWindow shows or hides all
    /// of them together.
    /// </summary>
    private UnityEngine.Transform tabs;
    private UnityEngine.Transform left;
    private UnityEngine.Transform right;
    private UnityEngine.Transform hint;
    private UnityEngine.Transform total_fight;
    private UnityEngine.Transform total_fight_label;
    private UnityEngine.Transform sys_fight_label;

    /// <summary>
    /// Rebuilt on every InitBtnGroup call, on top of the scroll view built in that same method.
    /// </summary>
    private TortaDorButtonGroup m_btnGroup;
    /// <summary>
    /// Created lazily on the first InitBtnGroup and then reused; its item callback is SetBtnShow.
    /// </summary>
    private TortaDorScollView m_btnGroupScrollview;
    /// <summary>
    /// Also the suffix of every left button's name, "&lt;index&gt;_newzdl_btn", which
    /// HandleWidgetClick matches with Contains and HandleBtnGroupClick parses back into an index.
    /// </summary>
    private const string m_btnGroupScrollItemName = "newzdl_btn";
    private GameObject m_btnGroupScrollItem;

    private TortaDorScollView m_itemScrollView;
    /// <summary>
    /// Template for right-side entries; SetRightSysItem renames each instance
    /// "&lt;index&gt;_strongitem" so RightItemClick can recover the index.
    /// </summary>
    private const string m_itemScrollItemName = "strongitem";
    private GameObject m_itemScrollItem;

    /// <summary>
    /// Camera of the right scroll view, kept with its starting local position so each refill of the
    /// list can scroll it back to the start.
    /// </summary>
    private UIDraggableCamera m_draggableCamera;
    private Vector3 m_dragCameraStartPos;

    /// <summary>
    /// Size of one left button; its y of 86 is the row height used to keep the selected button in
    /// view.
    /// </summary>
    private Vector2 m_btnGroupScrollScale = new Vector2(185, 86);
    private Vector2 m_itemScrollScale = new Vector2(582, 100);
    /// <summary>
    /// Visible height of the left list; InitBtnGroup compares it with (m_state + 1) * 86.
    /// </summary>
    private int m_btnGroupScrollViewHeight = 418;
    /// <summary>
    /// 0-based selected button. It is kept across closing and reopening, so reopening with state 0
    /// restores the last selection.
    /// </summary>
    private int m_state = 0;
    /// <summary>
    /// Name label offset when the system's icon is shown; position_2 is used when the icon is
    /// hidden for a locked system.
    /// </summary>
    private Vector3 position_1 = new Vector3(34, 0);
    private Vector3 position_2 = new Vector3(0, 0);
    /// <summary>
    /// Running counter for SetBtnShow: each callback fills the next button, so it must be reset to
    /// 0 before the list is requested again.
    /// </summary>
    private int showBtnIndex = 0;
    /// <summary>
    /// Number of systems reported by CMoneyNotEnoughSys at creation; bounds the button loop and
    /// SetSysFight.
    /// </summary>
    private int m_btnGroupCount;

    /// <summary>
    /// Entries for the selected system; index i matches the right list item named "i_strongitem".
    /// </summary>
    private List<GoStronger> sys_info;

    /// <summary>
    /// Opens or closes the window. A nonzero state selects button state-1+1, that is m_state =
    /// state; 0 keeps the previous selection.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        // The camera is set up before the base class handles the open or close.
        InitCamera(open, false);
        base.InitWindow(open, state);
        if (open)
        {
            if (state != 0)
            {
                m_state = state;
            }
            InitWindowDetail();
        }
    }
    /// <summary>
    /// Builds the window once: it caches panels, loads item templates, registers events, then sets
    /// the title and tab texts with per-locale styling.
    /// </summary>
    protected override void CreateWindow()
    {
        //---UI---
        base.CreateWindow();
        InitTransform();
        InitVariable();
        AddWindowEvent();

        SetLabel("bg_title/label_title", TextData.GetText(500078));
        SetLabel("tabs/zhanli/label", TextData.GetText(500002));
        SetLabel("tabs/ziyuan/label", TextData.GetText(500003));
        // Locale styling. The IsMIRALIO block runs after this one and rewrites the same two
        // labels, so its style wins whenever both apply.
        if (!LocalSys.Instance.IsTurkey)
        {
            WrapSys.Instance.LocalSys_SetLabelStyle(GetTrans("tabs/zhanli/label"), 26, 2, 39, 121);
            WrapSys.Instance.LocalSys_SetLabelStyle(GetTrans("tabs/ziyuan/label"), 26, 0, 121, 121);
        }
        if (LocalSys.Instance.IsMIRALIO)
        {
            SetLabelVN("bg_title/label_title", 500078, true);
            SetLabelVN("tabs/zhanli/label", 500002, true);
            SetLabelVN("tabs/ziyuan/label", 500003, true);
            WrapSys.Instance.LocalSys_SetLabelStyle(GetTrans("tabs/zhanli/label"), 26, 1, 39, 121);
            WrapSys.Instance.LocalSys_SetLabelStyle(GetTrans("tabs/ziyuan/label"), 26, 1, 39, 121);
        }
    }

    /// <summary>
    /// Caches the top-level panels. total_fight_label sits under "zdl", while sys_fight_label is
    /// the per-system value text at "label_title".
    /// </summary>
    void InitTransform()
    {
        tabs = GetTrans("tabs");
        left = GetTrans("left");
        right = GetTrans("right");
        hint = GetTrans("hint");

        total_fight = GetTrans("zdl");
        total_fight_label = GetTrans(total_fight, "label_zdl");

        sys_fight_label = GetTrans("label_title");
    }

    /// <summary>
    /// Loads both scroll item templates with the RST_Never storage type and reads how many system
    /// buttons to create.
    /// </summary>
    void InitVariable()
    {
        m_btnGroupScrollItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_btnGroupScrollItemName, RessStorgeType.RST_Never);
        m_itemScrollItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_itemScrollItemName, RessStorgeType.RST_Never);
        m_btnGroupCount = CMoneyNotEnoughSys.Instance.GetSysNum();
    }

    /// <summary>
    /// Registers the two handlers. The resource-to-combat event marks the strong window state as 1
    /// and shows this window's panels again with the hint hidden.
    /// </summary>
    void AddWindowEvent()
    {

        EventSys.Instance.AddHander(EEventType.UI_Msg_ResourceToNewCombatValue, (eventid, p1, p2) => {
            CMoneyNotEnoughSys.Instance.SetStrongWindowState(1);
            SetTransActiveChangeWindow(true);
            SetActive(hint, false);
        });
        EventSys.Instance.AddHander(EEventType.UI_Msg_RefreshNewCombatValueWindow, m_OnEventHandleRefreshWindow);
    }

    /// <summary>
    /// Refreshes the total, the selected system's value label and the grade icon of the selected
    /// button, found by its "&lt;m_state&gt;_newzdl_btn" name.
    /// </summary>
    void m_OnEventHandleRefreshWindow(EEventType eventid, object p1, object p2)
    {
        SetTotalFight();
        SetSysFight(m_state + 1);
        SetSysCombatGrade(GetTrans(left, m_state + "_newzdl_btn"), m_state + 1);

    }

    /// <summary>
    /// Routes clicks by object name. Buttons named like "3_newzdl_btn" are reduced to the shared
    /// constant so that a single case handles every left button.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false)) return;
        base.HandleWidgetClick(gb);
        string btnName = gb.name;
        if (btnName.Contains(m_btnGroupScrollItemName)) btnName = m_btnGroupScrollItemName;
        switch (btnName)
        {
            case "btn_close":
                {
                    InitWindow(false);
                    break;
                }
            // Resource tab: state 2 is stored before this window hides its panels and opens the
            // resource guide, and InitWindowDetail checks it on the next open.
            case "ziyuan":
                {
                    CMoneyNotEnoughSys.Instance.SetStrongWindowState(2);
                    SetTransActiveChangeWindow(false);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.ResourceGuide_ui_window, true);
                    break;
                }
            // The clicked button's parent is a right-side entry named "<index>_strongitem", and
            // that name carries the entry index.
            case "itembtn":
                {
                    RightItemClick(gb.transform.parent.name);
                    break;
                }
            case m_btnGroupScrollItemName:
                {
                    HandleBtnGroupClick(gb);
                    break;
                }

        }
    }

    /// <summary>
    /// Order matters. Panels are shown, the total is set, the buttons are built and the selected
    /// system is filled; only then, if the stored strong window state is 2, the panels are hidden
    /// again and the resource guide reopens.
    /// </summary>
    void InitWindowDetail()
    {
        SetTransActiveChangeWindow(true);
        SetTotalFight();
        InitBtnGroup();
        HandleBtnGroupClick(m_state);
        if (CMoneyNotEnoughSys.Instance.GetStrongWindowState() == 2)
        {
            SetTransActiveChangeWindow(false);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.ResourceGuide_ui_window, true);
        }

        if (MultilingualSys.Instance.IsSMT)
        {
            SetActive("ui_root/zdl/label", false);
        }
    }

    private void WindowFxManager(int id)
    { }

    private void WindowSoundManager(int id)
    { }

    private void WindowAnimManager(int id)
    { }

    /// <summary>
    /// Shows or hides the whole combat-value view at once; used when switching to and from the
    /// resource guide.
    /// </summary>
    private void SetTransActiveChangeWindow(bool state)
    {
        SetActive(tabs, state);
        SetActive(total_fight, state);
        SetActive(left, state);
        SetActive(right, state);
        SetActive(sys_fight_label, state);
        SetActive(hint, state);
    }

    /// <summary>
    /// Builds or refills the left button list and scrolls it so the selected button is visible.
    /// </summary>
    void InitBtnGroup()
    {
        List<CScrollConstruct> temp = new List<CScrollConstruct>();
        //设置左侧按钮列表
        if (m_btnGroupScrollview == null)
        {
            CScrollConstruct tempInit;
            tempInit = new CScrollConstruct(m_btnGroupScrollItem, m_btnGroupScrollScale, 1, SetBtnShow);
            temp.Clear();
            temp.Add(tempInit);
            m_btnGroupScrollview = new TortaDorScollView(GetTrans(left, "BtnScrollView"), temp);
        }

        // Must be reset here because GetScrollView below calls SetBtnShow once per button, and
        // each call takes the next index.
        showBtnIndex = 0;
        List<CScrollGet> temp2 = new List<CScrollGet>();
        temp2.Clear();
        // Asks for m_btnGroupCount items built from template slot 0.
        temp2.Add(new CScrollGet(0, m_btnGroupCount, null));
        m_btnGroupScrollview.GetScrollView(temp2);

        m_btnGroup = new TortaDorButtonGroup(GetTrans(GetTrans("BtnScrollView"), "BtnScrollView"));
        UIDraggableCamera temp3 = m_btnGroupScrollview.getDraggableCamera();
        Vector3 temp4 = temp3.transform.localPosition;
        Vector3 temp5 = Vector3.zero;

        // Moves the camera when the selected button lies below the visible height. Example:
        // m_state 5 gives 6 * 86 = 516 > 418, so y = 418 - 516 = -98. With m_state 3, 344 ≤ 418
        // and the camera stays where it is.
        if ((m_state + 1) * m_btnGroupScrollScale.y > m_btnGroupScrollViewHeight)
        {
            temp5.y = m_btnGroupScrollViewHeight - (m_state + 1) * m_btnGroupScrollScale.y;
            temp3.transform.localPosition = temp5;
        }
        if (LocalSys.Instance.IsSMT())
        {
            Transform zhanliBtn = GetTrans(GetTrans("zhanli"), "label");
            SetLabel(zhanliBtn, TextData.GetText(500002));
            Transform ziyuanBtn = GetTrans(GetTrans("ziyuan"), "label");
            SetLabel(ziyuanBtn, TextData.GetText(500003));
        }
    }

    /// <summary>
    /// Highlights the button matching m_state (the state argument is not read) and fills the right
    /// side for system m_state + 1.
    /// </summary>
    void HandleBtnGroupClick(int state)
    {
        for (int i = 0; i < m_btnGroupCount; i++)
        {
            SetActive(GetTrans(GetTrans(i + "_newzdl_btn"), "selected"), i == m_state);
        }
        InitRightScrollView(m_state + 1);
    }

    /// <summary>
    /// Parses the index from the name prefix, for example "3_newzdl_btn" gives 3. Clicking the
    /// selected button again does nothing; otherwise the old highlight moves to the new one before
    /// the right list is refilled.
    /// </summary>
    void HandleBtnGroupClick(GameObject gb)
    {
        string btnName = gb.name;
        int index = int.Parse(btnName.Split('_')[0]);
        if (index == m_state) return;
        SetActive(GetTrans(GetTrans(m_state + "_newzdl_btn"), "selected"), false);
        SetActive(GetTrans(GetTrans(index + "_newzdl_btn"), "selected"), true);
        m_state = index;
        InitRightScrollView(m_state + 1);
    }

    /// <summary>
    /// Fills the right side for 1-based system number state. A system with no open-level id (0), or
    /// a player level at or above the required level, gets its entries; otherwise the entries are
    /// hidden and the hint shows the required level.
    /// </summary>
    void InitRightScrollView(int state)
    {
        int id = CMoneyNotEnoughSys.Instance.GetSysOpenLevelID(state);//关联id
        int needLevel = OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(id);
        List<Transform> tempList;
        if (id == 0 || CAccMgr.Instance.Level >= needLevel)
        {
            SetActive(right, true);
            SetActive(hint, false);
            SetSysFight(state);

            // The scroll view is created once; its camera start position is captured only here,
            // before any scrolling.
            if (m_itemScrollView == null)
            {
                m_itemScrollView = new TortaDorScollView(GetTrans(right, "ItemScrollView"), m_itemScrollItem, m_itemScrollScale, ScrollViewDirection.SVD_Vertical, 1, 0);
                m_itemScrollView.m_hasShowd = false;
                m_draggableCamera = m_itemScrollView.getDraggableCamera();
                m_dragCameraStartPos = m_draggableCamera.transform.localPosition;
            }

            if (m_draggableCamera != null)
            {
                // Scrolls back to the start so a newly chosen system's list is not shown at the
                // previous system's offset.
                m_draggableCamera.transform.localPosition = m_dragCameraStartPos;
            }
            sys_info = CMoneyNotEnoughSys.Instance.GetSysList(state);
            // GetScrollView returns the item transforms for the requested count, and each one is
            // paired with sys_info at the same index.
            tempList = m_itemScrollView.GetScrollView(sys_info.Count);
            for (int i = 0; i < tempList.Count; i++)
            {
                SetRightSysItem(tempList[i], sys_info[i], i);
            }
        }
        else
        {
            SetActive(right, false);
            SetActive(hint, true);
            // Locked system: the value label shows the system name with "0" instead of a computed
            // value.
            SetLabel(sys_fight_label, TextData.GetText(171401, CMoneyNotEnoughSys.Instance.GetSysName(m_state + 1), "0"));
            SetLabel(hint, TextData.GetText(171402, needLevel.ToString()));
        }
    }

    /// <summary>
    /// Scroll item callback for the left list. It ignores its own index arguments and uses
    /// showBtnIndex, naming the item "&lt;n&gt;_newzdl_btn" and showing system n + 1. Extra
    /// callbacks past m_btnGroupCount are ignored.
    /// </summary>
    void SetBtnShow(Transform trans, int key_index, int index)
    {

        if (showBtnIndex < m_btnGroupCount)
        {
            trans.gameObject.name = showBtnIndex + "_newzdl_btn";
            int id = CMoneyNotEnoughSys.Instance.GetSysOpenLevelID(showBtnIndex + 1);//关联id
            int level = CAccMgr.Instance.Level;
            int needLevel = OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(id);
            // Unlocked: the icon and grade are shown and the name is offset to position_1. Locked:
            // both are hidden and the name shows text 171404 with the system name, centered at
            // position_2.
            if (id == 0 || level >= needLevel)
            {
                SetActive(GetTrans(trans, "bg_ico"), true);
                SetSysCombatGrade(trans, showBtnIndex + 1);
                SetLabel(GetTrans(trans, "name"), CMoneyNotEnoughSys.Instance.GetSysName(showBtnIndex + 1));
                GetTrans(trans, "name").localPosition = position_1;
            }
            else
            {
                SetActive(GetTrans(trans, "bg_ico"), false);
                SetSysCombatGradeIconActive(trans);
                SetLabel(GetTrans(trans, "name"), TextData.GetText(171404, CMoneyNotEnoughSys.Instance.GetSysName(showBtnIndex + 1)));
                GetTrans(trans, "name").localPosition = position_2;
            }
            showBtnIndex++;
        }
    }

    /// <summary>
    /// Shows the grade badge for 1-based system index. Values of 15 and above return at once, and a
    /// value with no matching case leaves the badge unchanged.
    /// </summary>
    void SetSysCombatGrade(Transform trans, int index)
    {
        if (index >= 15) return;
        switch (index)
        {
            case (int)CMoneyNotEnoughSys.SystemType.EquipSys:
                SetScore(trans, CombatValue.GetNewEquipCombatGrade());
                break;
            case (int)CMoneyNotEnoughSys.SystemType.SkillSys:
                SetScore(trans, CombatValue.GetSkillGrade());
                break;
            case (int)CMoneyNotEnoughSys.SystemType.CardSys:
                SetScore(trans, CombatValue.GetCardCombatGrade());
                break;
            case (int)CMoneyNotEnoughSys.SystemType.ClothesSys:
                SetScore(trans, CombatValue.GetClothesCombatGrade());
                break;
            case (int)CMoneyNotEnoughSys.SystemType.WingSys:
                SetScore(trans, CombatValue.GetWingCombatGrade());
                break;
            case (int)CMoneyNotEnoughSys.SystemType.HolyMonster:
                SetScore(trans, CombatValue.GetHolyMonsterCombatGrade());
                break;
            case (int)CMoneyNotEnoughSys.SystemType.PhalanxSys:
                SetScore(trans, CombatValue.GetPhalanxCombatGrade());
                break;
            case (int)CMoneyNotEnoughSys.SystemType.OrnamentSys:
                SetScore(trans, CombatValue.GetEquipmentsCombatGrade());
                break;
            case (int)CMoneyNotEnoughSys.SystemType.GemSys:
                SetScore(trans, CombatValue.GetGemCombatGrade());
                break;
            case (int)CMoneyNotEnoughSys.SystemType.PetSys:
                SetScore(trans, CombatValue.GetPetCombatGrade());
                break;
            case (int)CMoneyNotEnoughSys.SystemType.FuWenSys:
                SetScore(trans, CombatValue.GetFuWenCombatGrade());
                break;
            case (int)CMoneyNotEnoughSys.SystemType.MountSys:
                SetScore(trans, CombatValue.GetRideCombatGrade());
                break;
            case (int)CMoneyNotEnoughSys.SystemType.MagicWeaponSys:
                SetScore(trans, CombatValue.GetMagicWeaponCombatGrade());
                break;
            case (int)CMoneyNotEnoughSys.SystemType.WeaponAvatarSys:
                SetScore(trans, CombatValue.GetWeaponAvatarCombatGrade());
                break;
        }
    }

    /// <summary>
    /// Writes text 171401 with the system name and its combat value to sys_fight_label. It does
    /// nothing past m_btnGroupCount or at 15 and above.
    /// </summary>
    void SetSysFight(int state)
    {
        if (state <= m_btnGroupCount)
        {
            if (state >= 15) return;
            switch (state)
            {
                case (int)CMoneyNotEnoughSys.SystemType.EquipSys:
                    SetLabel(sys_fight_label, TextData.GetText(171401, CMoneyNotEnoughSys.Instance.GetSysName(state), CombatValue.GetTotalNewEquipCombat().ToString()));
                    break;
                case (int)CMoneyNotEnoughSys.SystemType.SkillSys:
                    SetLabel(sys_fight_label, TextData.GetText(171401, CMoneyNotEnoughSys.Instance.GetSysName(state), CombatValue.GetSkillCombatValue(CombatValue.CombatValueType.AttackCombat).ToString()));
                    break;
                case (int)CMoneyNotEnoughSys.SystemType.CardSys:
                    SetLabel(sys_fight_label, TextData.GetText(171401, CMoneyNotEnoughSys.Instance.GetSysName(state), CombatValue.GetCurrentUseCardTeamCombat(CombatValue.CombatValueType.AttackCombat).ToString()));
                    break;
                case (int)CMoneyNotEnoughSys.SystemType.ClothesSys:
                    SetLabel(sys_fight_label, TextData.GetText(171401, CMoneyNotEnoughSys.Instance.GetSysName(state), CombatValue.GetClothesCombat().ToString()));
                    break;
                case (int)CMoneyNotEnoughSys.SystemType.WingSys:
                    SetLabel(sys_fight_label, TextData.GetText(171401, CMoneyNotEnoughSys.Instance.GetSysName(state), CombatValue.GetWingCombat().ToString()));
                    break;
                case (int)CMoneyNotEnoughSys.SystemType.HolyMonster:
                    SetLabel(sys_fight_label, TextData.GetText(171401, CMoneyNotEnoughSys.Instance.GetSysName(state), CombatValue.GetConstellationCombatValue().ToString()));
                    break;
                case (int)CMoneyNotEnoughSys.SystemType.PhalanxSys:
                    SetLabel(sys_fight_label, TextData.GetText(171401, CMoneyNotEnoughSys.Instance.GetSysName(state), CombatValue.GetTotalPhalanxCombat().ToString()));
                    break;
                case (int)CMoneyNotEnoughSys.SystemType.OrnamentSys:
                    SetLabel(sys_fight_label, TextData.GetText(171401, CMoneyNotEnoughSys.Instance.GetSysName(state), CombatValue.GetTotalEquipCombat().ToString()));
                    break;
                case (int)CMoneyNotEnoughSys.SystemType.GemSys:
                    SetLabel(sys_fight_label, TextData.GetText(171401, CMoneyNotEnoughSys.Instance.GetSysName(state), CombatValue.GetTotalGemCombat().ToString()));
                    break;
                case (int)CMoneyNotEnoughSys.SystemType.PetSys:
                    SetLabel(sys_fight_label, TextData.GetText(171401, CMoneyNotEnoughSys.Instance.GetSysName(state), CombatValue.GetTotalPetCombat().ToString()));
                    break;
                case (int)CMoneyNotEnoughSys.SystemType.FuWenSys:
                    SetLabel(sys_fight_label, TextData.GetText(171401, CMoneyNotEnoughSys.Instance.GetSysName(state), CombatValue.GetTotalFuWenCombat().ToString()));
                    break;
                case (int)CMoneyNotEnoughSys.SystemType.MountSys:
                    SetLabel(sys_fight_label, TextData.GetText(171401, CMoneyNotEnoughSys.Instance.GetSysName(state), CombatValue.GetTotalRideCombat().ToString()));
                    break;
                case (int)CMoneyNotEnoughSys.SystemType.MagicWeaponSys:
                    SetLabel(sys_fight_label, TextData.GetText(171401, CMoneyNotEnoughSys.Instance.GetSysName(state), CombatValue.GetTotalMagicWeaponCombat().ToString()));
                    break;
                case (int)CMoneyNotEnoughSys.SystemType.WeaponAvatarSys:
                    SetLabel(sys_fight_label, TextData.GetText(171401, CMoneyNotEnoughSys.Instance.GetSysName(state), CombatValue.GetTotalWeaponAvatarCombatValue().ToString()));
                    break;
            }
        }
    }

    /// <summary>
    /// Fills one right-side entry. Renaming it "&lt;index&gt;_strongitem" is what lets
    /// RightItemClick map a click back to sys_info[index].
    /// </summary>
    void SetRightSysItem(Transform trans, GoStronger data, int index)
    {
        trans.gameObject.name = index + "_strongitem";
        SetSprite(GetTrans(trans, "ico"), data.icon);
        SetLabel(GetTrans(trans, "tittle"), data.title);
        SetLabel(GetTrans(trans, "describe"), data.describe);

        SetLabelVN(GetTrans(trans, "itembtn/label"), TextData.GetText(189028));

        int needLevel = OpenFunctionAdvanceSys.Instance.GetConditionLevelByID(data.openLevelID);

        // An entry whose own open level is not reached shows a tips text with the required level
        // instead of its button.
        if (CAccMgr.Instance.Level >= needLevel)
        {
            SetActive(GetTrans(trans, "itembtn"), true);
            SetActive(GetTrans(trans, "tips"), false);
        }
        else
        {
            SetActive(GetTrans(trans, "itembtn"), false);
            SetActive(GetTrans(trans, "tips"), true);
            SetLabel(GetTrans(trans, "tips"), TextData.GetText(171403, needLevel.ToString()));
        }
        SetLabel(GetTrans(GetTrans(trans, "itembtn"), "label"), TextData.GetText(189028));
    }

    /// <summary>
    /// Shows the player's current total attack combat value in the "zdl" block.
    /// </summary>
    void SetTotalFight()
    {
        SetLabel(total_fight_label, CombatValue.GetCurrentTotalAttackCombat());
    }

    /// <summary>
    /// Hides both badge icons first, so a previous grade never stays visible. SSS uses the separate
    /// ico_2 object; S, A, B and C load their sprite into ico_1. Any other grade leaves both
    /// hidden.
    /// </summary>
    void SetScore(Transform trans, CombatValue.EnumCombatGrade enumGrade)
    {
        Transform trans_1 = GetTrans(trans, "ico_1");
        Transform trans_2 = GetTrans(trans, "ico_2");
        SetSysCombatGradeIconActive(trans);
        switch (enumGrade)
        {
            case CombatValue.EnumCombatGrade.ECG_SSS:
                SetActive(trans_2, true);
                break;
            case CombatValue.EnumCombatGrade.ECG_S:
                SetActive(trans_1, true);
                LoadIcon(trans_1, "ico_zd_S");
                break;
            case CombatValue.EnumCombatGrade.ECG_A:
                SetActive(trans_1, true);
                LoadIcon(trans_1, "ico_zd_A");
                break;
            case CombatValue.EnumCombatGrade.ECG_B:
                SetActive(trans_1, true);
                LoadIcon(trans_1, "ico_zd_B");
                break;
            case CombatValue.EnumCombatGrade.ECG_C:
                SetActive(trans_1, true);
                LoadIcon(trans_1, "ico_zd_C");
                break;
        }
    }

    /// <summary>
    /// With the default false, this hides both grade icons; it is used for locked buttons and
    /// before each SetScore.
    /// </summary>
    void SetSysCombatGradeIconActive(Transform trans, bool state = false)
    {
        SetActive(GetTrans(trans, "ico_1"), state);
        SetActive(GetTrans(trans, "ico_2"), state);
    }

    /// <summary>
    /// Handles a click on entry index of the selected system. Helpers get index + 1 as a 1-based
    /// type, so entry 0 is type 1. Some systems pass the raw index as a window parameter instead.
    /// </summary>
    void RightItemClick(string name)
    {
        int index = int.Parse(name.Split('_')[0]);
        if (m_state + 1 >= 15) return;
        switch ((CMoneyNotEnoughSys.SystemType)(m_state + 1))
        {
            case CMoneyNotEnoughSys.SystemType.EquipSys:
                EquipItem(index + 1);
                break;
            case CMoneyNotEnoughSys.SystemType.SkillSys:
                SkillItem(index + 1);
                break;
            case CMoneyNotEnoughSys.SystemType.CardSys:
                CardItem(index + 1);
                break;
            case CMoneyNotEnoughSys.SystemType.ClothesSys:
                //时装
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.clothes_main_ui_window, true, index * 10);
                break;
            case CMoneyNotEnoughSys.SystemType.WingSys:
                // Wings: entry 2 passes 2 and every other entry passes 0.
                index = index == 2 ? 2 : 0;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.swings_main_ui_window, true, index);
                break;
            case CMoneyNotEnoughSys.SystemType.HolyMonster:
                //星阵
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.constellation_main_ui_window, true, 0);
                break;
            case CMoneyNotEnoughSys.SystemType.PhalanxSys:
                //方阵
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.phalanx_ui_window, true, 0);
                break;
            case CMoneyNotEnoughSys.SystemType.OrnamentSys:
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.ornament_main_ui_window, true, 0);
                break;
            case CMoneyNotEnoughSys.SystemType.GemSys:
                //宝石最强
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.gem_main_ui_window, true, 0);
                break;
            case CMoneyNotEnoughSys.SystemType.PetSys:
                PetItem(index + 1);
                break;
            case CMoneyNotEnoughSys.SystemType.FuWenSys:
                FuWenItem(index + 1);
                break;
            case CMoneyNotEnoughSys.SystemType.MountSys:
                MountItem(index + 1);
                break;
            case CMoneyNotEnoughSys.SystemType.MagicWeaponSys:
                MagicWeaponItem(index + 1);
                break;
        }
    }

    /// <summary>
    /// Handles entries 1–6 of the equipment system. Most branches fall back to the weapon main
    /// window with a tip when no equipment is worn or no candidate qualifies.
    /// </summary>
    void EquipItem(int type)
    {
        switch (type)
        {
            case 1:
                if (!EquipSys.Instance.DoesPlayerWearEquips())
                {
                    RemindPlayerHeWearsNoEquip();
                    break;
                }
                EquipData lowlv_equip = EquipSys.Instance.GetLowLvEquip();
                // Strengthening threshold is twice the player level. At level 40 the limit is 80:
                // a lowest item at 75 opens the strengthen window, and one at 80 shows tip 171407.
                if (lowlv_equip.m_strengthLv < CAccMgr.Instance.Level * 2)
                {
                    TurnToQiangHuaWindow(lowlv_equip, 1);
                    break;
                }
                else
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, true, 1);
                    ShowTips(TextData.GetText(171407));
                }
                break;
            case 2:
                if (!EquipSys.Instance.DoesPlayerWearEquips())
                {
                    RemindPlayerHeWearsNoEquip();
                    break;
                }
                // Awakening first tries one candidate query, then a second one after opening the
                // weapon main window; only when both return null does the weapon window alone
                // remain.
                EquipData canAwakeLowEquip = EquipSys.Instance.GetCanAwakeLowScoreEquipData();
                if (canAwakeLowEquip == null)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, true, 1);
                    canAwakeLowEquip = EquipSys.Instance.GetEquipCanAwakeLowScoreEquipData();
                    if (canAwakeLowEquip == null)
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, true, 1);
                        break;
                    }
                    else
                    {
                        TurnToQiangHuaWindow(canAwakeLowEquip, 2);
                    }
                }
                else
                {
                    TurnToQiangHuaWindow(canAwakeLowEquip, 2);
                }
                break;
            case 3:
                // Static selector set before the weapon window opens; case 4 likewise sets its
                // static second-window state first.
                WeaponMainUIWindow.m_btnChooseIndex = 4;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, true, 1);
                break;
            case 4:
                WeaponMainUIWindow.s_state = WeaponMainUIWindow.SecondWindowState.STATE_TAOZHUANG_SECOND;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, true, 1);
                break;
            case 5:
                if (!EquipSys.Instance.DoesPlayerWearEquips())
                {
                    RemindPlayerHeWearsNoEquip();
                    break;
                }
                EquipData canWashLowestEquip = EquipSys.Instance.GetCanWashLowestGradeEquip();
                if (!EquipSys.CheckEquipAvailable(canWashLowestEquip))
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, true, 1);
                    ShowTips(TextData.GetText(171411));
                    break;
                }
                // The lowest wash-grade item is selected and the wash map updated before the
                // minimum star level is read and compared with constant 810816. When they are
                // equal, tip 171408 shows instead of the wash window.
                EquipWashSys.Instance.SetSelectItem(canWashLowestEquip);
                EquipWashSys.Instance.UpdateEquipWashMap();
                if (EquipWashSys.Instance.GetMinStarLevel() != (int)ConstantsData.GetValue(810816))
                {
                    TurnToQiangHuaWindow(canWashLowestEquip, 4);
                    break;
                }
                else
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, true, 1);
                    ShowTips(TextData.GetText(171408));
                }
                break;
            case 6:
                ResOpenNewFunctionAdvance checkLayer = (ResOpenNewFunctionAdvance)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResOpenNewFunctionAdvanceList>(57);
                if (!EquipSys.Instance.DoesPlayerWearEquips())
                {
                    RemindPlayerHeWearsNoEquip();
                    break;
                }
                EquipData canRefineLowestEquip = EquipSys.Instance.GetCanRefineLowestLvEquip();
                if (!EquipSys.CheckEquipAvailable(canRefineLowestEquip))
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, true, 1);
                    ShowTips(TextData.GetText(171410));
                    break;
                }
                // Refining continues only while the item's refine level is below constant 810304;
                // otherwise tip 171409 shows.
                if (canRefineLowestEquip.m_refine_level < ConstantsData.GetValue(810304))
                {
                    TurnToQiangHuaWindow(canRefineLowestEquip, 3);
                    break;
                }
                else
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, true, 1);
                    ShowTips(TextData.GetText(171409));
                }
                break;
        }
    }

    /// <summary>
    /// Fallback for equipment entries when nothing is worn: the weapon main window opens with tip
    /// 171406.
    /// </summary>
    void RemindPlayerHeWearsNoEquip()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_main_ui_window, true, 1);
        ShowTips(TextData.GetText(171406));
    }

    /// <summary>
    /// Wraps the equipment as an equipment-type bag item in the strengthen window's static m_item,
    /// then opens that window on tab type. The EquipItem branches pass 1, 2, 3 and 4.
    /// </summary>
    void TurnToQiangHuaWindow(EquipData equip, int type)
    {
        WeaponBagItem _backpackItem = new WeaponBagItem();
        _backpackItem.m_equip = equip;
        _backpackItem.m_type = (int)PackEnum.EENT_Equip;
        QiangHuaNewUIWindow.m_item = _backpackItem;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qianghua_new_ui_window, true, type);
    }

    /// <summary>
    /// Card entries 2–4 pick a card, put it in the temp data pool under ETD_CardSelect for the next
    /// window, and open it. Without a card they open the card system window and return.
    /// </summary>
    void CardItem(int type)
    {
        switch (type)
        {
            case 1:
                CCardSys.Instance.OpenCardSysWindow();
                break;
            case 2:
                CCardSys.CCard carddata = CCardSys.Instance.GetHightFightAndCanCall();
                if (carddata == null)
                {
                    CCardSys.Instance.OpenCardSysWindow();
                    return;
                }
                UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, carddata);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardInfo_ui_window, true);
                break;
            case 3:
                //战灵
                CCardSys.CCard WakeCard = CCardSys.Instance.GetTheMostPowerfulCardFromCards(2);
                if (WakeCard == null)
                {
                    CCardSys.Instance.OpenCardSysWindow();
                    return;
                }
                UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, WakeCard);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardwake_ui_window, true);
                break;
            case 4:
                //碎片洗练
                CCardSys.CCard trainingcard = CCardSys.Instance.GetTheMostPowerfulCardFromCards(1);
                if (trainingcard == null)
                {
                    CCardSys.Instance.OpenCardSysWindow();
                    return;
                }
                UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, trainingcard);
                // The chosen card's soul type is passed as the parameter of the window it opens.
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lianhun_ui_window, true, trainingcard.m_soulType);
                break;
        }
    }

    /// <summary>
    /// Entry 1 compares skill combat for the two weapon flags; entry 2 looks up the skill trees of
    /// the main and the current secondary weapon set.
    /// </summary>
    void SkillItem(int type)
    {
        switch (type)
        {
            case 1:
                SkillFightTurnTo(CombatValue.GetTotalSkillCobatByWeapon(CombatValue.CombatValueType.AttackCombat, true),
                    CombatValue.GetTotalSkillCobatByWeapon(CombatValue.CombatValueType.AttackCombat, false));
                break;
            case 2:
                SkillAdvUpTurnTo(PSkillSys.Instance.GetPSkillTreeByID(EquipSys.Instance.GetMainWeaponSet()),
                    PSkillSys.Instance.GetPSkillTreeByID(EquipSys.Instance.GetCurSecondaryWeaponSet()));
                break;
        }
    }

    /// <summary>
    /// The main weapon's tree wins whenever it has a skill that can advance; the secondary is used
    /// only when the main has none. If neither has one, the first skill window opens.
    /// </summary>
    void SkillAdvUpTurnTo(PSkillSys.PSkillTree main, PSkillSys.PSkillTree secondary)
    {
        bool temp_main = PSkillSys.Instance.IsWeaponHasSkillCanAdvUp(main);
        bool temp_secondary = PSkillSys.Instance.IsWeaponHasSkillCanAdvUp(secondary);
        if (!temp_main && !temp_secondary)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.first_skill_ui_window, true);
            return;
        }
        else if (!temp_main && temp_secondary)
        {
            TurnToSkillSecondWindow(secondary);
        }
        else if (temp_main)
        {
            TurnToSkillSecondWindow(main);
        }
    }

    /// <summary>
    /// Opens the skill tree of the weapon with the lower value. A secondary value of 0 goes to the
    /// main weapon. For example, main 500 and secondary 800 pick the main; 900 and 800 pick the
    /// secondary.
    /// </summary>
    void SkillFightTurnTo(int main, int secondary)
    {
        if (secondary == 0)
        {
            TurnToSkillSecondWindow(EquipSys.Instance.GetMainWeaponSet());
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.second_skill_ui_window, true);
            return;
        }
        if (main <= secondary)
        {
            TurnToSkillSecondWindow(EquipSys.Instance.GetMainWeaponSet());
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.second_skill_ui_window, true);
        }
        else
        {
            TurnToSkillSecondWindow(EquipSys.Instance.GetCurSecondaryWeaponSet());
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.second_skill_ui_window, true);
        }
    }

    /// <summary>
    /// The shared current tree is assigned before the second skill window opens; the int overload
    /// looks the tree up by id first.
    /// </summary>
    void TurnToSkillSecondWindow(PSkillSys.PSkillTree skill)
    {
        PSkillSys.Instance.m_currentTree = skill;
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.second_skill_ui_window, true);
    }

    void TurnToSkillSecondWindow(int id)
    {
        PSkillSys.Instance.m_currentTree = PSkillSys.Instance.GetPSkillTreeByID(id);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.second_skill_ui_window, true);
    }

    /// <summary>
    /// Reads the highest-scoring pet id from the Lua pet system. Id 0 opens the pet main window;
    /// otherwise that pet becomes current before the entry's window opens.
    /// </summary>
    void PetItem(int type)
    {
        LuaSystemRoot lsrPetSys = GameRoot.Instance.GetLuaSystem("PetSys");
        double getid = lsrPetSys.GetLuaDoubleData("GetMaxScorePetID");
        int id = (int)getid;
        if (id == 0)
        {
            WindowBaseLua.m_luaMgr.CallLuaFunction("PetSys.OpenPetUIWindow");
            return;
        }
        WindowBaseLua.m_luaMgr.CallLuaFunction("PetSys.SetCurShowPet", id);
        // Entries 1 and 3 set feed window state 1 or 2 and open the feed view with parameter
        // -1003. Entries 2 and 4 open the wash view with parameter 0 or 2.
        switch (type)
        {
            case 1:
                WindowBaseLua.m_luaMgr.CallLuaFunction("PetSys.SetFeedWinState", 1);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, -1003, "pet_feed_ui_window");
                break;
            case 2:
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, 0, "pet_wash_skill_ui_window");
                break;
            case 3:
                WindowBaseLua.m_luaMgr.CallLuaFunction("PetSys.SetFeedWinState", 2);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, -1003, "pet_feed_ui_window");
                break;
            case 4:
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, 2, "pet_wash_skill_ui_window");
                break;
        }
    }

    /// <summary>
    /// Sets the rune window's static second-window state before opening it. Entry 1 depends on
    /// whether a low strong-level hole exists; entry 2 depends on whether the returned EquipPos is
    /// nonzero.
    /// </summary>
    void FuWenItem(int type)
    {
        switch (type)
        {
            case 1:
                CFuWenSys.CHoleData data = CFuWenSys.Instance.GetLowStrongLvFuWen();
                if (data == null)
                {
                    HandleFuWenMainWindow.s_state = HandleFuWenMainWindow.SecondWindowState.STATE_NONE;
                }
                else
                {
                    HandleFuWenMainWindow.s_state = HandleFuWenMainWindow.SecondWindowState.STATE_LOWSTRONGLV;
                }
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.rune_main_ui_window, true);
                break;
            case 2:
                EquipPos pos = CFuWenSys.Instance.GetTabReachThisCondition();
                if (pos == 0)
                {
                    HandleFuWenMainWindow.s_state = HandleFuWenMainWindow.SecondWindowState.STATE_NONE;
                }
                else
                {
                    HandleFuWenMainWindow.s_state = HandleFuWenMainWindow.SecondWindowState.STATE_TURNSWITCHTAB;
                }
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.rune_main_ui_window, true);
                break;
        }
    }

    /// <summary>
    /// Passes the 1-based entry type to the Lua ride system's "CSharpCall" function, which is asked
    /// to run "OpenTrainWindow".
    /// </summary>
    void MountItem(int type)
    {
        LuaSystemRoot lsrRideSys = GameRoot.Instance.GetLuaSystem("RideSys");
        lsrRideSys.CallLuaFunc("CSharpCall", "OpenTrainWindow", type);
    }

    /// <summary>
    /// Every entry of this system makes the same Lua call to open the magic weapon main window.
    /// </summary>
    void MagicWeaponItem(int type)
    {
        LuaSystemRoot lsrMagicWeaponSys = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
        lsrMagicWeaponSys.CallLuaFunc("OpenMagicWeaponMainWindow");
    }
}
