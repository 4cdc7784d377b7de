/*
 * Drives the role screen: a tab bar of six step buttons, a name line with VIP badge and guild, and
 * a 3D player model with weapons and wing. CreateWindow caches transforms, registers event
 * handlers for weapon, wing, avatar and red-point changes, and fills the map from tab type to
 * sub-window. Each opening then lays out the tabs unlocked by level, refreshes name and red
 * points, builds the model and selects a tab. Clicking a tab opens its sub-window and closes the
 * others in the map, and closing this window closes all of them. The last avatar name and main
 * weapon are cached, so model and weapons are rebuilt only when they change.
 */
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

public class HandleRoleBaseWindow : TopBarRoot
{
    Transform m_vip;
    Transform m_name;
    TortaDorButtonGroup m_btnGroup;

    /// <summary>
    /// Compared in InitPlayer to skip rebuilding the model when the avatar name has not changed.
    /// </summary>
    string m_oldAvatarName = "";
    /// <summary>
    /// Filled in CreateWindow. SwitchPlayerItemWindow, SetOpenPlayerWindow and CloseAllWin act only
    /// on the windows listed here.
    /// </summary>
    Dictionary<PlayerWindowSwitchType, TortaDorWindowEnum> m_switchWinDic = new Dictionary<PlayerWindowSwitchType, TortaDorWindowEnum>();

    /// <summary>
    /// Snapshot of the main weapon shown on the model, compared in HandleChangeMainWeapon to decide
    /// whether the weapon objects must be rebuilt.
    /// </summary>
    EquipData m_oldMainWeapon;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, true, false, -1);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail(state);
            InitTopBar();
            // The new player guide trigger is deferred by three frames through the timer system
            // instead of running at once.
            TimerSys.Instance.AddFrameEvtByLeftFrame(() => { TriggerNewPlayerGuideUIWindow(); }, 3);
        }
        else
        {
            // Closing the role screen also closes every sub-window in the map.
            CloseAllWin();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
        SetEventHandler();
        // Must have run before any tab click, since an empty map would open and close nothing.
        InitSwitchWinDic();
    }

    void SetUIElement()
    {
        m_vip = GetTrans(GetTrans("name_root"), "bg");
        m_name = GetTrans("name");

        SetLabel(GetTrans(GetTrans("step5"), "Label"), TextData.GetText(188001));
        SetLabel(GetTrans(GetTrans("step6"), "Label"), TextData.GetText(2501));
        // The button group's last clicked button is later read by HandleHelpBtn to pick the help
        // text.
        m_btnGroup = new TortaDorButtonGroup(GetTrans("tab"), true, false);
    }

    void InitSwitchWinDic()
    {
        // Clearing first keeps Add from throwing on duplicate keys if this runs again.
        m_switchWinDic.Clear();
        m_switchWinDic.Add(PlayerWindowSwitchType.Equip, TortaDorWindowEnum.weapon_main_ui_window);
        m_switchWinDic.Add(PlayerWindowSwitchType.Title, TortaDorWindowEnum.title_enter_ui_window);
        m_switchWinDic.Add(PlayerWindowSwitchType.Avatar, TortaDorWindowEnum.clothes_main_ui_window);
        m_switchWinDic.Add(PlayerWindowSwitchType.Wing, TortaDorWindowEnum.swings_main_ui_window);
        m_switchWinDic.Add(PlayerWindowSwitchType.Ornament, TortaDorWindowEnum.ornament_main_ui_window);
        m_switchWinDic.Add(PlayerWindowSwitchType.WeaponAvatar, TortaDorWindowEnum.huanhua_main_ui_window);
    }

    bool CheckFunctionOpen(EnumFunctionID id)
    {
        // A function is open when the account level is at least its condition level. For example,
        // level 30 against a condition of 25 is open, but against 32 it is not.
        return CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(id);
    }

    void CheckOpenFunction()
    {
        // The layout relies on the dictionary returning entries in the order they were added:
        // step1, step5, step2, step3, step4, step6. step1 and step5 are always shown.
        Dictionary<Transform, bool> stepbtnDic = new Dictionary<Transform, bool>();
        stepbtnDic.Add(GetTrans("step1"), true);
        stepbtnDic.Add(GetTrans("step5"), true);
        stepbtnDic.Add(GetTrans("step2"), CheckFunctionOpen(EnumFunctionID.Clothes));
        stepbtnDic.Add(GetTrans("step3"), CheckFunctionOpen(EnumFunctionID.Wing));
        stepbtnDic.Add(GetTrans("step4"), CheckFunctionOpen(EnumFunctionID.EquipSystem));
        stepbtnDic.Add(GetTrans("step6"), CheckFunctionOpen(EnumFunctionID.WeaponAvatar));

        Vector3 firstPos = new Vector3(-380, 255.5f, 0);
        Vector3 stepPos = new Vector3(140, 0, 0);
        int index = 0;
        // Visible buttons are packed left to right, 140 units apart from x = -380. If Clothes is
        // locked but Wing is open, step1 sits at -380, step5 at -240 and step3 at -100, while
        // step2 is hidden and takes no slot.
        foreach (KeyValuePair<Transform, bool> pair in stepbtnDic)
        {
            SetActive(pair.Key, pair.Value);
            if (pair.Value)
            {
                pair.Key.localPosition = firstPos + stepPos*index;
                index++;
            }
        }
    }

    void SetEventHandler()
    {
        EventSys.Instance.AddHander(
            EEventType.UI_MSG_ChangeMainWeapon,
            (eventid, o1, o2) =>
            {
                // A null first argument means no forced refresh; otherwise it must be a boxed
                // bool.
                bool forceRefresh = false;
                if (o1 != null)
                {
                    forceRefresh = (bool) o1;
                }
				HandleChangeMainWeapon(forceRefresh);
            }
            );

        EventSys.Instance.AddHander(
            EEventType.UI_MSG_HideWing,
            (eventid, o1, o2) =>
            {
                HandleHideWing();
            }
            );

        EventSys.Instance.AddHander(
            EEventType.UI_MSG_SelectWing,
            (eventid, o1, o2) =>
            {
                // The first event argument is cast to ResWingItem and shown on the model.
                HandleSelectWing((ResWingItem)o1);
            }
            );

        EventSys.Instance.AddHander(
            EEventType.UI_MSG_RoleRedPointUpdate,
            (eventid, o1, o2) =>
            {
                SetPlayerWindowTabRedPoint();
            }
            );

        EventSys.Instance.AddHander(
            EEventType.UI_MSG_SelectAvatar,
            (eventid,o1,o2) =>
            {
                // The event argument is the avatar model name. Passing force false rebuilds the
                // model only if that name differs from the one shown.
                InitPlayer((string) o1, false);
			}
            );
    }

    void SetPlayerWindowTabRedPoint()
    {
        // Each tab's red point mirrors the check of the system behind that tab, and tabs hidden by
        // CheckOpenFunction still get theirs set.
        Transform grid = GetTrans("tab");
        SetActive(GetTrans(GetTrans(grid, "step1"), "redPoint"), EquipSys.Instance.CheckRedPoint());
        SetActive(GetTrans(GetTrans(grid, "step2"), "redPoint"), CClothesSys.Instance.CheckClothesTabRedPoint());
        SetActive(GetTrans(GetTrans(grid, "step3"), "redPoint"), CClothesSys.Instance.CheckWingAndSignRedPoint());
        SetActive(GetTrans(GetTrans(grid, "step4"), "redPoint"), WeaponSys.CreateInstance().CheckEquipCanBetter());
        SetActive(GetTrans(GetTrans(grid, "step5"), "redPoint"), CPlayerTitleSys.Instance.CheckAllTitleRedPoint());
        SetActive(GetTrans(GetTrans(grid, "step6"), "redPoint"), WeaponAvatarSys.Instance.CheckCanActivate());
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks rejected by CheckBtnCanClick are dropped before the base class sees them.
        if (!CheckBtnCanClick(gb))
            return;
        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            // All six tabs take the same path: select in the button group, open the tab's
            // sub-window, then refresh the model.
            case "step1":
                {
                    HandleBtnGroupClick(gb, false, true);
                }
                break;
            case "step2":
                {
                    HandleBtnGroupClick(gb, false, true);
                }
                break;
            case "step3":
                {
                    HandleBtnGroupClick(gb, false, true);
                }
                break;
            case "step4":
                {
                    HandleBtnGroupClick(gb, false, true);
                }
                break;
            case "step5":
                {
                    HandleBtnGroupClick(gb, false, true);
                }
                break;
            case "step6":
                {
                    HandleBtnGroupClick(gb, false, true);
                }
                break;
            case "helpBtn":
                {
                    HandleHelpBtn();
                }
                break;
        }
    }

    void HandleBtnGroupClick(GameObject gb, bool force, bool openWin)
    {
        // Nothing happens unless ClickButton returns true, and force is passed straight through to
        // it.
        if (m_btnGroup.ClickButton(gb.transform, force))
        {
            if (openWin)
            {
                PlayerWindowSwitchType type = GetWindowTypeByClickName(gb.name);
                if (type != PlayerWindowSwitchType.None)
                    SwitchPlayerItemWindow(type);
            }

            // Every tab except step3, the wing tab, resets the model to the current clothes model.
            if (gb.name != "step3")
            {
                InitPlayer(CClothesSys.Instance.getCurClothesModelName(), false);
            }
        }
    }

    /// <summary>
    /// step4 maps to Ornament and step5 to Title, so the button numbers do not follow the order of
    /// the window map.
    /// </summary>
    PlayerWindowSwitchType GetWindowTypeByClickName(string strName)
    {
        switch (strName)
        {
            case "step1":
                return PlayerWindowSwitchType.Equip;
            case "step2":
                return PlayerWindowSwitchType.Avatar;
            case "step3":
                return PlayerWindowSwitchType.Wing;
            case "step4":
                return PlayerWindowSwitchType.Ornament;
            case "step5":
                return PlayerWindowSwitchType.Title;
            case "step6":
                return PlayerWindowSwitchType.WeaponAvatar;
            default:
                return PlayerWindowSwitchType.None;
        }
    }

    void SwitchPlayerItemWindow(PlayerWindowSwitchType type)
    {
        // Opens the window of the chosen type and closes every other one in the map in one pass.
        foreach (KeyValuePair<PlayerWindowSwitchType, TortaDorWindowEnum> pair in m_switchWinDic)
        {
            if (pair.Key == type)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(pair.Value, true, 1, "");
            }
            else
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(pair.Value, false, 1, "");
            }
        }
    }

    /// <summary>
    /// Selects tab nState by a forced button group click and closes the other sub-windows. Unlike a
    /// user click, it neither opens the chosen sub-window nor rebuilds the model, and an nState
    /// with no step button, such as 7, returns early.
    /// </summary>
    public void SetOpenPlayerWindow(int nState)
    {
        Transform btnTrans = GetTrans("step" + nState.ToString());
        if (NullUtil.IsNull(btnTrans))
            return;

        PlayerWindowSwitchType type = GetWindowTypeByClickName(btnTrans.gameObject.name);
        if (type == PlayerWindowSwitchType.None)
            return;

        m_btnGroup.ClickButton(btnTrans, true);

        foreach (KeyValuePair<PlayerWindowSwitchType, TortaDorWindowEnum> pair in m_switchWinDic)
        {
            if (pair.Key != type)
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(pair.Value, false, 1, "");
            }
        }
    }

    void InitWindowDetail(int state)
    {
        CheckOpenFunction();
        RefreshNameInfo();
        SetPlayerWindowTabRedPoint();
        // force true rebuilds the model on every opening, even when the avatar name is unchanged.
        InitPlayer(CClothesSys.Instance.getCurClothesModelName(), true);
        InitTopBar();
        // States 1 to 6 select that tab without opening its sub-window, and any other state,
        // including 0, selects step1 and opens its window. For example, state 3 clicks step3 with
        // open false, while state 0 clicks step1 with open true.
        int realState = 1;
        bool open = true;
		switch (state)
		{
		    case 1:
		    case 2:
		    case 3:
		    case 4:
		    case 5:
		    case 6:
                realState = state;
				open = false;
				break;
		    default:
				realState = 1;
				break;
		}
        HandleBtnGroupClick(GetTrans("step" + realState.ToString()).gameObject, true, open);
    }

    void CloseAllWin()
    {
        foreach (KeyValuePair<PlayerWindowSwitchType, TortaDorWindowEnum> pair in m_switchWinDic)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(pair.Value, false, 1, "");
        }
    }

    void RefreshNameInfo()
    {
        // VIP level 0 hides the badge. Otherwise it shows V plus the level, such as V3, with the
        // current VIP head icon sprite.
        if (VipSys.Instance.GetVipLv() == 0)
        {
            SetActive(m_vip, false);
        }
        else
        {
            SetActive(m_vip, true);
            SetLabel(m_vip, TortaDorTools.AssembleStr("V", VipSys.Instance.GetVipLv()));
            VIP vip = VipSys.Instance.GetCurrentVip();
            SetSpriteFromSelfAtlas(m_vip, vip.headicon);
        }

        string strGuild = "";

        // The guild part is appended only for a non-empty guild name, in angle brackets after two
        // spaces.
        if (!GuildSys.Instance.GetGuildName().Equals(""))
        {
            strGuild = "  [37c4ff]<" + GuildSys.Instance.GetGuildName() + ">";
        }

        // The bracketed hex codes are NGUI colour tags, giving name, level and guild their own
        // colours. A level 20 player with no guild gets a line ending in LV.20.
        SetLabel(m_name, "[ffe1ad]" + CAccMgr.Instance.Name + "[f6b202] LV." + CAccMgr.Instance.Level + strGuild);

        // Must run after the label text is set, since the positions depend on the widgets' current
        // widths.
        SetNamePos();
    }

    void SetNamePos()
    {
        Transform trans_root = GetTrans("name_root");
        Transform r1 = GetTrans(trans_root, "r1");
        Transform anchor = GetTrans(trans_root, "anchor");
        Transform trans_name = GetTrans(r1, "name");
        Transform trans_bg = GetTrans(r1, "bg");

        UIWidget widget_vip = trans_bg.GetComponent<UIWidget>();
        UIWidget widget_name = trans_name.GetComponent<UIWidget>();

        // The badge is placed left of the anchor by half the combined width plus half its own
        // width, and the name one badge width to its right. With anchor x 0, badge width 60 and
        // name width 200, allwidth is 260, the badge x is 0 - 130 - 30 = -160 and the name x is
        // -100. Integer division drops the half unit for odd widths.
        int allwidth = widget_vip.width + widget_name.width;

        trans_bg.localPosition = new Vector3(anchor.localPosition.x - allwidth / 2 - widget_vip.width / 2, trans_bg.localPosition.y, trans_bg.localPosition.z);

        trans_name.localPosition = new Vector3(trans_bg.localPosition.x + widget_vip.width, trans_name.localPosition.y, trans_name.localPosition.z);
    }

    void InitPlayer(string avatarName, bool force)
    {
        // Only a forced call or a changed avatar name rebuilds the model and resets the weapon
        // snapshot, while the wing is reapplied on every call.
        if (force || m_oldAvatarName != avatarName)
        {
            m_oldAvatarName = avatarName;
            // Resetting the snapshot makes the next weapon-change event compare against the weapon
            // on the freshly built model.
            m_oldMainWeapon = new EquipData(EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal));
            ShowPeople(avatarName);
            CFuWenSys.Instance.CheckAndAddSelfFuWenDragBuffFx(GetTrans("PlayerControl"));
        }
        
        Transform playerTrans = GetTrans("PlayerControl");
        ShowMyWing(playerTrans);
    }

    void DestoryOldWeapon(string nodeName)
    {
        Transform weaponNodeTrans = GetTrans(GetTrans("PlayerControl"), nodeName);
        if (weaponNodeTrans == null)
            return;

        // The node's scale is reset to one before its children are removed.
        weaponNodeTrans.localScale = Vector3.one;

        // Children are collected into a list before any Destroy call, so the removal walks a fixed
        // set.
        List<GameObject> list = new List<GameObject>();
        for (int i = 0; weaponNodeTrans != null && i < weaponNodeTrans.childCount; i++)
        {
            list.Add(weaponNodeTrans.GetChild(i).gameObject);
        }
        for (int i = 0; i < list.Count; i++)
        {
            Destroy(list[i]);
        }
    }

    void HandleChangeMainWeapon(bool forceRefresh = false)
    {
        EquipData newEquip = EquipSys.Instance.GetMainWeapon(WeaponSwapType.Normal);
        // An unavailable main weapon falls back to a default equipment built from a fixed config
        // ID.
        if (!EquipSys.CheckEquipAvailable(newEquip))
        {
            newEquip = new EquipData(809000);
        }
        // Weapons are rebuilt when the cached weapon is unavailable, when the new one is available
        // and differs from it, or when forced. An unchanged weapon with no force keeps the
        // existing objects.
        if ((!EquipSys.CheckEquipAvailable(m_oldMainWeapon)) || (
             EquipSys.CheckEquipAvailable(newEquip) &&
             !EquipSys.CheckEquipEqual(m_oldMainWeapon, newEquip)) || forceRefresh)
        {
            m_oldMainWeapon = new EquipData(newEquip);
            DestoryOldWeapon("weaponNodeRight");
            DestoryOldWeapon("weaponNodeLeft");

            string model = "";
            string female_model = "";
            // Slot 1 of the model list fills female_model and slot 0 fills model. Each is taken
            // only when the list is long enough and the entry is non-empty.
            if (newEquip.m_tableData.model.Count > 1 && !newEquip.m_tableData.model[1].Equals(""))
            {
                female_model = newEquip.m_tableData.model[1];
            }

            if (newEquip.m_tableData.model.Count > 0 && !newEquip.m_tableData.model[0].Equals(""))
            {
                model = newEquip.m_tableData.model[0];
            }

            // check weapon avatar
            ResWeaponAvatar weaponAvatar = WeaponAvatarSys.Instance.GetMainWeaponAvatarInfo();
            // An equipped main weapon avatar overrides whichever slot it fills. Where its slot is
            // missing or empty, the equipment's entry stays.
            if (weaponAvatar != null)
            {
                if (weaponAvatar.model.Count > 0 && !string.IsNullOrEmpty(weaponAvatar.model[0]))
                {
                    model = weaponAvatar.model[0];
                }
                if (weaponAvatar.model.Count > 1 && !string.IsNullOrEmpty(weaponAvatar.model[1]))
                {
                    female_model = weaponAvatar.model[1];
                }
            }

            {
                // female_model goes under weaponNodeRight and model under weaponNodeLeft of the
                // Player node, each only when non-empty, and both use the config's
                // femaleModelScale.
                if (!female_model.Equals(""))
                {
                    InitWeaponObject(female_model, GetTrans(GetTrans("PlayerControl"), "Player"), "weaponNodeRight", newEquip.m_tableData.femaleModelScale);
                }
                if (!model.Equals(""))
                {
                    InitWeaponObject(model, GetTrans(GetTrans("PlayerControl"), "Player"), "weaponNodeLeft", newEquip.m_tableData.femaleModelScale);
                }
            }
            // If the model carries a CDragRotate, it returns to its UI stand animation after the
            // weapon swap.
            CDragRotate rotate = GetTrans("PlayerControl").GetComponent<CDragRotate>();
            if (rotate != null)
            {
                rotate.PlayUIStand();
            }
        }
    }

    void HandleHideWing()
    {
        HideWing(GetTrans("PlayerControl"));
    }

    void HandleSelectWing(ResWingItem showItem)
    {
        // Shows the chosen wing on the model at the scale CClothesSys gives for the player's sex.
        ShowWing(GetTrans("PlayerControl"), showItem, CClothesSys.Instance.GetOwnWingScaleForSex(), true);
    }

    void HandleHelpBtn()
    {
        int titleID = 0;
        int contentID = 0;
        // The help text follows the last clicked tab. With step3 selected, title and content come
        // from text IDs 106000 and 106001.
        switch (m_btnGroup.GetLastClick().name)
        {
            case "step1":
                titleID = 105004;
                contentID = 105005;
                break;
            case "step2":
                titleID = 107000;
                contentID = 107001;
                break;
            case "step3":
                titleID = 106000;
                contentID = 106001;
                break;
            case "step4":
                titleID = 108000;
                contentID = 108001;
                break;
            case "step5":
                titleID = 188062;
                contentID = 188063;
                break;
            case "step6":
                titleID = 2506;
                contentID = 2507;
                break;
        }

        // An unknown tab name leaves both IDs at 0, and no help window opens.
        if (titleID != 0 && contentID != 0)
        {
            // The help window reads its text and alignment from static fields, so they must be set
            // before it is opened.
            HandleHelpInfoWindow.m_title = TextData.GetText(titleID);
            HandleHelpInfoWindow.m_content = TextData.GetText(contentID);
            HandleHelpInfoWindow.m_align = HandleHelpInfoWindow.AlignType.Left;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.helpInfo_ui_window, true, 0, "");
        }
    }
}
