/*
 * A pop-up action menu for another player's role, filled from a CWatchPeopleData entry taken out
 * of UITempDataPool each time it opens. Opening runs InitWindow(true), which starts a short click
 * lock and then InitWindowDetail. InitWindowDetail places the menu and fills in the role's name
 * and level. It also grays out buttons by unlock level and open state. Clicks then go through
 * HandleWidgetClick to view-info, send-flower, private-chat, add-friend, blacklist and challenge
 * actions, and most of these close the menu by calling InitWindow(false). m_data is loaded on open
 * and is read by every click handler and both network requests.
 */
using UnityEngine;
using System.Collections;
using tortador;

public class HandleWatchPeopleWindow : WindowRoot
{
    /// <summary>
    /// Holds the selected role and placement data for the current opening; the click handlers read
    /// m_selectRoleInfo from it, so they depend on InitWindowDetail having loaded it.
    /// </summary>
    private CWatchPeopleData m_data;
    /// <summary>
    /// Thresholds in window-local coordinates; if the anchor point is past them, the menu is
    /// flipped toward the other side of the anchor in InitWindowDetail.
    /// </summary>
    private float x_value;
    private float y_value;

    /// <summary>
    /// Runs the camera setup and base initialisation for both opening and closing; only opening
    /// also arms the click lock and builds the content.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);

        base.InitWindow(open, state);

        if (open)
        {
            // The coroutine is started by its string name, so renaming DelayActiveBtn breaks this
            // call without a compile error. It is started before InitWindowDetail, so the lock is
            // set even if InitWindowDetail closes the window at once.
            StartCoroutine("DelayActiveBtn");
            InitWindowDetail();
        }
        else
        {
            base.InitWindow(open, state);
        }
    }

	/// <summary>
	/// Sets the btn_pvp label once when the window is created; InitWindowDetail writes that label
	/// again on every opening.
	/// </summary>
	protected override  void CreateWindow()
	{
        base.CreateWindow();
		
		// 多语言
		SetLabelVN("btn_pvp", 500095);
	}
    /// <summary>
    /// Starts as true, so every click is ignored until DelayActiveBtn has run at least once.
    /// </summary>
    private bool m_disableClick = true;
    /// <summary>
    /// Drops any click that comes within 0.1 s of opening, such as the same tap that opened the
    /// menu landing on a button.
    /// </summary>
    IEnumerator DelayActiveBtn()
    {
        m_disableClick = true;
        yield return new WaitForSeconds(0.10f);
        m_disableClick = false;
    }
    /// <summary>
    /// The checks run in order: the timed lock, then CheckBtnCanClick, then the base handler, then
    /// a switch on the GameObject name. The case strings must match the names in the prefab
    /// hierarchy exactly.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (m_disableClick)
        {
            return;
        }

        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string widgetName = gb.name;

        switch (widgetName)
        {
            // Opens the matching PVP info page for the role's watch type, then closes this menu.
            case "btn_watch":
                showRoleInfo();
                InitWindow(false);
                break;

            case "btn_send_flower":
                // Both the player's own level and the target's level must reach the SendFlower
                // unlock level. For example, with an unlock level of 20, self at 25 and target at
                // 15, the else branch shows text 400040. With self at 18, it shows 400041 + "20" +
                // 400042.
                if(CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower)
                    && m_data.m_selectRoleInfo.m_roleLevel >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower))
                {
                    // The role id is compared with the player's own RID cast to int; picking
                    // yourself shows text 3722 in the error window.
                    if (m_data.m_selectRoleInfo.m_roleId == (int)GameRoot.GetGameSystem<CAccMgr>().RID)
                    {
                        HandleErrorWindow.m_contentStr = TextData.GetText(3722);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
                    }
                    else
                    {
                        // The target is stored in the chat system before the request goes out. The
                        // flower window opens later, from the response callback.
                        CChatSys.Instance.setCurSelectRoleInfoFromOther(m_data.m_selectRoleInfo);
                        sendSaveSenfFlowerWindowInfoReq();
                    }
                }
                else
                {
                    if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower))
                    {
                        int NeedLevel = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower);
                        HandleErrTipsWindow.m_contentStr = TextData.GetText(400041) + NeedLevel.ToString() + TextData.GetText(400042);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow);
                    }
                    else
                    {
                        HandleErrTipsWindow.m_contentStr = TextData.GetText(400040);
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow);
                    }
                }
                // The menu closes whatever the outcome; the flower window may open afterwards when
                // the network reply comes in.
                InitWindow(false);
                break;

            case "btn_private_chat":
                // Private chat is gated only on the player's own level, not the target's.
                if(CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem))
                {
                    if (m_data.m_selectRoleInfo.m_roleId == CAccMgr.Instance.RID)
                    {
                        WindowRoot.ShowTips(TextData.GetText(1192026));
                    }
                    else
                    {
                        // The role is added to the chat list first, so that GetRoleIndexInList can
                        // find its index. Both ChatMainWindow statics are set before the chat
                        // window is opened, so they are already in place when it opens.
                        CChatSys.Instance.AddPrivateChatRole(m_data.m_selectRoleInfo);
                        ChatMainWindow.m_select_privateBtn_index = CChatSys.Instance.GetRoleIndexInList(m_data.m_selectRoleInfo.m_roleId);
                        ChatMainWindow.m_select_privateChat_roleID = m_data.m_selectRoleInfo.m_roleId;
                        CChatSys.Instance.setCurSelectRoleInfoFromOther(m_data.m_selectRoleInfo);

                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_ui_window, true, 1);
                    }
                }
                else
                {
                    int NeedLevel = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem);
                    HandleErrTipsWindow.m_contentStr = TextData.GetText(400043) + NeedLevel.ToString() + TextData.GetText(400042);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow);
                }
                InitWindow(false);
                break;

            case "btn_add_friend":
                // Only the player's own level is checked here; any further friend rules are left
                // to AddFriends.
                if(CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.FriendSystem))
                {
                    HandFriendAddWindow.AddFriends(m_data.m_selectRoleInfo.m_roleId);
                }
                else
                {
                    int NeedLevel = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.FriendSystem);
                    // Unlike the other level tips, text 3729 takes the required level as an
                    // argument instead of being joined from two text pieces.
                    WindowRoot.ShowTips(TextData.GetText(3729, NeedLevel.ToString()));
                }
                InitWindow(false);

                break;

            case "btn_blacklist":
                int NeedLevel2 = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem);
                // The checks go in order: own level against the chat unlock level, then the
                // blacklist size against GetMaxFriendNum (tip 5170), then whether the role is
                // already listed (tip 5168), then whether it is the player's own role (tip 5169).
                // Only when all of them pass is the request sent.
                if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem))
                {
                    if (FriendSys.instance.GetBlackListCount() <= FriendSys.instance.GetMaxFriendNum())
                    {
                        if (!FriendSys.instance.InBlackList(m_data.m_selectRoleInfo.m_roleId))
                        {
                            if(m_data.m_selectRoleInfo.m_roleId == (int)CAccMgr.Instance.RID)
                            {
                                WindowRoot.ShowTips(TextData.GetText(5169));
                            }
                            else
                            {
                                AddBlackList(m_data.m_selectRoleInfo.m_roleId);
                            }
                        }
                        else
                        {
                            WindowRoot.ShowTips(TextData.GetText(5168));
                        }
                    }
                    else
                    {
                        WindowRoot.ShowTips(TextData.GetText(5170));
                    }
                }
                else
                {
                    HandleErrTipsWindow.m_contentStr = TextData.GetText(400043) + NeedLevel2.ToString() + TextData.GetText(400042);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow);
                }
                
                InitWindow(false);
                break;

            // A tap on the background simply closes the menu.
            case "windowBG":
                InitWindow(false);
                break;
            // This is the only action button that does not close the menu here; it is closed in
            // the callback of the challenge request.
            case "btn_pvp":
                OnPvpClicked();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Maps the watch type to a PVP info page. Types 0, 1 and 3 open the archenemy page for the
    /// role id, and 2 opens top3 with no role. Type 4 opens field, while 5 and 6 open cross_enemy
    /// with both role id and zone id. Any other value opens nothing.
    /// </summary>
    void showRoleInfo()
    {
        switch (m_data.m_selectRoleInfo.m_watchType)
        {
            case 0:
                GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(PVPSys.infoType.archenemy, m_data.m_selectRoleInfo.m_roleId);
                break;
            case 1:
            case 3:
                GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(PVPSys.infoType.archenemy, m_data.m_selectRoleInfo.m_roleId);
                break;
            case 2:
                GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(PVPSys.infoType.top3);
                break;
            case 4:
                GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(PVPSys.infoType.field);
                break;
            case 5:
                GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(PVPSys.infoType.cross_enemy, m_data.m_selectRoleInfo.m_roleId, m_data.m_selectRoleInfo.m_zid);
                break;
            case 6:
                GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(PVPSys.infoType.cross_enemy, m_data.m_selectRoleInfo.m_roleId, m_data.m_selectRoleInfo.m_zid);
                break;
        }
    }

    void InitWindowDetail()
    {
        // The data entry is fetched on every opening; if it is missing or of another type, the
        // window closes and nothing else is set up.
        m_data = UITempDataPool.GetData(EnumUITempData.ETD_WatchPeople) as CWatchPeopleData;
        if (m_data == null)
        {
            InitWindow(false);
            return;
        }

        float scale = Constants.SCREEN_HEIGHT / Screen.height;
        float curScreenWidth = Screen.width;

        // m_type picks the placement mode: 0 anchors to a touched UI transform, 1 uses m_3dPos as
        // a world position, and 2 treats m_3dPos as screen coordinates.
        Transform tranWindowRoot = GetTrans("window_root");
        // 0为界面内，1为3d，2为2d，公用窗口 为1
        if (m_data.m_type == 0)
        {
            if (m_data.m_touchTrans == null)
            {
                // Returning here also skips the name, level, button graying and label setup below.
                return;
            }
            tranWindowRoot.position = m_data.m_touchTrans.position;   

            Vector2 localSize = tranWindowRoot.GetComponent<UISprite>().localSize;
            Vector3 windowLocalPos = tranWindowRoot.localPosition;  
            if (m_data.m_dragCameraTrans != null)   // 如果此窗口在滚动窗口内，需添加一个窗口的偏移
            {
                // Inside a scrolled view, the drag camera's local x is removed from x. For y, both
                // its parent's local y and its own local y are removed.
                windowLocalPos = new Vector3(windowLocalPos.x - m_data.m_dragCameraTrans.localPosition.x, windowLocalPos.y - (m_data.m_dragCameraTrans.parent.localPosition.y + m_data.m_dragCameraTrans.localPosition.y), 0);
            }
            float offsetX = 0;
            float offsetY = 0;
            // Shifts the menu by half its sprite size toward the thresholds. For example, with a
            // 200x120 sprite, an anchor at (150, -40) and both thresholds at 0, the offsets are
            // (-100, +60) and the menu centre lands at (50, 20).
            if (windowLocalPos.x > x_value) 
            {
                offsetX = -localSize.x / 2;
            }
            else
            {
                offsetX = localSize.x / 2;
            }

            if (windowLocalPos.y > y_value)
            {
                offsetY = -localSize.y / 2;
            }
            else
            {
                offsetY = localSize.y / 2; 
            }

            tranWindowRoot.localPosition = new Vector3(windowLocalPos.x + offsetX, windowLocalPos.y + offsetY, 0);
        }
        else if (m_data.m_type == 1)
        {
            tranWindowRoot.position = m_data.m_3dPos;

        }
        else if (m_data.m_type == 2)
        {
            // Uses this window's own camera to turn the screen position into a world position.
            tranWindowRoot.position = m_cameraStruct.m_camera.ScreenToWorldPoint(m_data.m_3dPos);
        }
        if (m_data.m_selectRoleInfo != null)
        {
            // The level background is hidden for cross-server watch types 5 and 6, and also when
            // the open state is NO_LEVEL.
            if (m_data.m_selectRoleInfo.m_watchType == 5
                || m_data.m_selectRoleInfo.m_watchType == 6)       // 跨服战相关灰色等级
            {
                SetActive(GetTrans("bg_level"), false);
            }
            else if (m_selfOpenState == (int)EnumWatchPeopleWindowBtnState.NO_LEVEL)
            {
                SetActive(GetTrans("bg_level"), false);

            }
            else
            {
                SetActive(GetTrans("bg_level"), true);
            }
            SetLabel(GetTrans("txt_name"), m_data.m_selectRoleInfo.m_roleName);
            SetLabel(GetTrans("txt_level"), "Lv." + m_data.m_selectRoleInfo.m_roleLevel);
        }
        // Graying is only visual; the click handlers still check the levels themselves.
        SetSomeBtnIsGray();

        //根据是否开放切磋开关，切换窗口根节点是withoutQiecuo，还是withQiecuo
        if(FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.QieCuo))
        {
            SetActive(GetTrans("window_root_witoutQiecuo"), false);
            SetActive(GetTrans("withQiecuo"), true);
        }
        else
        {
            SetActive(GetTrans("window_root_witoutQiecuo"), true);
            SetActive(GetTrans("withQiecuo"), false);
        }

        SetLabel(GetTrans("btn_watch"), TextData.GetText(300708));
        SetLabel(GetTrans("btn_send_flower"), TextData.GetText(301269));
        SetLabel(GetTrans("btn_private_chat"), TextData.GetText(300843));//私聊
        SetLabel(GetTrans("btn_add_friend"), TextData.GetText(300362)); //加好友
        // Under IsSMT, btn_pvp gets text 500095 through SetLabelForce; otherwise it gets text
        // 301939 through SetLabel.
        if(LocalSys.Instance.IsSMT())
        {
            SetLabelForce(GetTrans("btn_pvp"), TextData.GetText(500095));
        }
        else
        {
            SetLabel(GetTrans("btn_pvp"), TextData.GetText(301939));
        }
        //加黑名单
        SetLabel(GetTrans("btn_blacklist"), TextData.GetText(301428));

        // 设置static文本
        SetLabel(GetTrans("btn_watch"), TextData.GetText(600001));
        SetLabel(GetTrans("btn_send_flower"), TextData.GetText(600002));
        SetLabel(GetTrans("btn_private_chat"), TextData.GetText(600003));
        SetLabel(GetTrans("btn_add_friend"), TextData.GetText(600004));
        SetLabel(GetTrans("btn_pvp"), TextData.GetText(600005));
        SetLabel(GetTrans("btn_blacklist"), TextData.GetText(600006));
    }

    /// <summary>
    /// Asks the server for the target's flower data. On success, the avatar, charm value, name,
    /// level and info list are stored in CSendFlowersSys before the flower window is opened. On
    /// failure, only setNetErr is called.
    /// </summary>
    private void sendSaveSenfFlowerWindowInfoReq()
    {
        if (m_data == null)
        {
            return;
        }

        CSPackageBody package = new CSPackageBody();
        CSSendflowersOppreceiveReq req = new CSSendflowersOppreceiveReq();
        req.rid = m_data.m_selectRoleInfo.m_roleId;
        package.sendflowersOppreceiveReq = req;
        WindowRoot.SendNetRequest(CS_CMD.CMD_SENDFLOWERSOPPRECEIVE_REQ, package, msg =>
        {
            GameRoot.GetGameSystem<CSendFlowersSys>().setRetAvatarId(msg.body.sendflowersOppreceiveRsp.avatar);
            GameRoot.GetGameSystem<CSendFlowersSys>().setCharmValue(msg.body.sendflowersOppreceiveRsp.curcharm_value);
            GameRoot.GetGameSystem<CSendFlowersSys>().setSendName(msg.body.sendflowersOppreceiveRsp.name);
            GameRoot.GetGameSystem<CSendFlowersSys>().setSenderLevel(msg.body.sendflowersOppreceiveRsp.level);
            GameRoot.GetGameSystem<CSendFlowersSys>().setShowDataList(msg.body.sendflowersOppreceiveRsp.info);

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sendflowers_ui_window, true, 1);
        }, () => {
            GameRoot.GetGameSystem<CSendFlowersSys>().setNetErr();
        }, true);
    }
    
    /// <summary>
    /// Friend, flower and chat buttons are grayed when the player's level is below that function's
    /// unlock level, or when the open state is INACTIVED. Blacklist is grayed only by the INACTIVED
    /// state. PVP is grayed only while CheckIsInWaitScene is true.
    /// </summary>
    private void SetSomeBtnIsGray()
    {
        int curLevel = CAccMgr.Instance.Level;
        if (curLevel < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.FriendSystem) || m_selfOpenState == (int)EnumWatchPeopleWindowBtnState.INACTIVED)
        {
            SetGray(GetTrans("btn_add_friend"), true, true);
        }
        else
        {
            SetGray(GetTrans("btn_add_friend"), false, true);
        }

        if (curLevel < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower) || m_selfOpenState == (int)EnumWatchPeopleWindowBtnState.INACTIVED)
        {
            SetGray(GetTrans("btn_send_flower"), true, true);
        }
        else
        {
            SetGray(GetTrans("btn_send_flower"), false, true);
        }

        if (curLevel < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem) || m_selfOpenState == (int)EnumWatchPeopleWindowBtnState.INACTIVED)
        {
            SetGray(GetTrans("btn_private_chat"), true, true);
        }
        else
        {
            SetGray(GetTrans("btn_private_chat"), false, true);
        }
        if (m_selfOpenState == (int)EnumWatchPeopleWindowBtnState.INACTIVED)
        {
            SetGray(GetTrans("btn_blacklist"), true, true);
        }
        else
        {
            SetGray(GetTrans("btn_blacklist"), false, true);
        }

        if(CTigerVsDragonSys.Instance.CheckIsInWaitScene())
        {
            SetGray(GetTrans("btn_pvp"), true, true);
        }
        else
        {
            SetGray(GetTrans("btn_pvp"), false, true);
        }

        
    }

    /// <summary>
    /// Sends a challenge invite with the target's id, name and zone id; the menu closes only when
    /// the request's callback runs.
    /// </summary>
    private void OnPvpClicked()
    {
        CSoloPvpSys.Instance.ReqSingleChallengeInvite(m_data.m_selectRoleInfo.m_roleId, m_data.m_selectRoleInfo.m_roleName,
            m_data.m_selectRoleInfo.m_zid,
        msg => { InitWindow(false); });
    }

    /// <summary>
    /// Sends the blacklist request for the given role id; the success callback is empty and no
    /// failure callback is passed, so nothing on this side changes after the reply.
    /// </summary>
    private void AddBlackList(long rid)
    {
        CSPackageBody package = new CSPackageBody();
        CSFriendsBlack req = new CSFriendsBlack();
        req.rid = rid;
        package.friendsBlack = req;
		WindowRoot.SendNetRequest(CS_CMD.CMD_FRIENDSBLACK_REQ, package, msg =>
        {

        }, null, true);
    }
}
