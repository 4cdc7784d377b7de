/*
 * Runs the player profile area. It covers push-notification toggles, renaming with a card or
 * diamonds, sending rename cards to friends or guild members, activation codes, audio and
 * resolution settings, and logout confirmation. Each Show*Window method first opens or closes a
 * window through TortaDorWindowMgr, then fetches that window's handler and either wires its
 * delegates to this class's callbacks or clears them. Button callbacks route into the Send*
 * methods, and their success callbacks close windows and refresh player state. Push state lives in
 * pushData and list, which ResetPushData rebuilds; list starts empty until the first rebuild.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class PortraitSys : ISystem
{
    /// <summary>
    /// Push toggles keyed by menu type. ResetPushData rebuilds this from scratch each time and
    /// removes entries for features the player's level has not yet unlocked.
    /// </summary>
    Dictionary<PushMenuType,PushItemData> pushData;
    String openID;
    String openKey;
    /// <summary>
    /// Holds the same PushItemData objects as pushData's values, in dictionary enumeration order,
    /// and serves as the settings window's row list. Because the objects are shared, flipping
    /// m_isOn through pushData also changes the row seen here.
    /// </summary>
    List<PushItemData> list = new List<PushItemData>();
    public static PortraitSys Instance;
    /// <summary>
    /// Cached by ShowPortraitRenameWindow so the rename page callbacks can reach the handler. It
    /// becomes null if the handler lookup fails.
    /// </summary>
    HandlePortraitRenameWindow renameWindow;


    public override void Init()
    {
        base.Init();
        Instance = this;

        GameRoot.GetGameSystem<EventSys>();
        // Rebuilding on every level-up lets the WorldBoss entry appear as soon as the player
        // reaches its unlock level.
        EventSys.Instance.AddHander(EEventType.PlayerLevelUp, new EventSysCallBack((EEventType eventId, System.Object p1, System.Object p2)=>{
            ResetPushData();
        }));
    }

    public override void Reset()
    {
        base.Reset();
    }


    /// <summary>
    /// Only acts on the ESP_MIRALIO_ios platform, and the pause flag itself is not read. With a
    /// live Instance it rebuilds push data, which also re-syncs tags; otherwise it only clears
    /// notifications.
    /// </summary>
    private void OnApplicationPause(bool pause)
    {
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MIRALIO_ios)
        {
            if (Instance != null)
            {

                ResetPushData();
            }
            else
            {
                XgPush.CleanNotification();
            }

        }
    }

    public void ResetPushData()
    {
        // Each entry's display text (m_name) doubles as its push tag name and as the key
        // OnScrollItemClicked uses to match rows. Entries start off and are then set from the
        // stored prefs below.
        pushData= new Dictionary<PushMenuType, PushItemData>();
        PushItemData luxury = new PushItemData(TextData.GetText(103008), false);
        pushData.Add(PushMenuType.Luxury, luxury);
        PushItemData yexiao = new PushItemData(TextData.GetText(103009), false);
        pushData.Add(PushMenuType.Yexiao, yexiao);
        PushItemData worldBoss = new PushItemData(TextData.GetText(103010), false);
        pushData.Add(PushMenuType.WorldBoss, worldBoss);


        // PlayerPrefs.GetString returns "" for a missing key. On first run, Luxury and WorldBoss
        // therefore come out on, and Yexiao and GuildBattle come out off.
        String luxuStr = PlayerPrefs.GetString("Luxury");
        String yexiaoStr = PlayerPrefs.GetString("Yexiao");
        String worldBossStr = PlayerPrefs.GetString("WorldBoss");
        String guildBattleStr = PlayerPrefs.GetString("GuildBattle");

        // For Luxury and WorldBoss an empty pref means on and any stored value
        // (OnScrollItemClicked writes "setOff") means off.
        if (luxuStr == null || luxuStr == "")
        {
            if (pushData.ContainsKey(PushMenuType.Luxury) == true)
            {
                pushData[PushMenuType.Luxury].m_isOn = true;

            }
        }
        else
        {
            if (pushData.ContainsKey(PushMenuType.Luxury) == true)
            {
                pushData[PushMenuType.Luxury].m_isOn = false;
            }
        }

        // For Yexiao and GuildBattle the encoding is the reverse: empty means off and a stored
        // value (OnScrollItemClicked writes "setOn") means on.
        if (yexiaoStr == null || yexiaoStr == "")
        {
            if (pushData.ContainsKey(PushMenuType.Yexiao) == true)
            {
                pushData[PushMenuType.Yexiao].m_isOn = false;
            }
        }
        else
        {
            if (pushData.ContainsKey(PushMenuType.Yexiao) == true)
            {
                pushData[PushMenuType.Yexiao].m_isOn = true;
            }
        }


        if (worldBossStr == null || worldBossStr == "")
        {
            if (pushData.ContainsKey(PushMenuType.WorldBoss) == true)
            {
                pushData[PushMenuType.WorldBoss].m_isOn = true;

            }
        }
        else
        {
            if (pushData.ContainsKey(PushMenuType.WorldBoss) == true)
            {
                pushData[PushMenuType.WorldBoss].m_isOn = false;
            }
        }

        if (guildBattleStr == null || guildBattleStr == "")
        {
            if (pushData.ContainsKey(PushMenuType.GuildBattle) == true)
            {
                pushData[PushMenuType.GuildBattle].m_isOn = false;

            }
        }
        else
        {
            if (pushData.ContainsKey(PushMenuType.GuildBattle) == true)
            {
                pushData[PushMenuType.GuildBattle].m_isOn = true;
            }
        }

        // Removes entries the player cannot use yet. For example, with an unlock level of 30 and
        // player level 25, WorldBoss is dropped, so SetPushTag neither sets nor deletes its tag
        // and the settings list has no row for it.
        int worldNeedlv = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.WorldBoss);
        if (CAccMgr.Instance.Level < worldNeedlv)
        {
            pushData.Remove(PushMenuType.WorldBoss);
        }

        int guildNeedLv = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.GongHuiSystem);
        if (CAccMgr.Instance.Level < guildNeedLv)
        {
            pushData.Remove(PushMenuType.GuildBattle);
        }


        // Tags are synced only after filtering, so they cover just the entries that remain.
        SetPushTag();


        // A fresh list is built on every rebuild, so a reference to the previous list keeps
        // pointing at the old objects.
        list = new List<PushItemData>();

        foreach (KeyValuePair<PushMenuType, PushItemData> pair in pushData)
        {
            list.Add(pair.Value);
        }


    }


    /// <summary>
    /// Pushes every entry's on/off state to the push service as a tag named by the entry's display
    /// text. On the ESP_MIRALIO_ios platform or when IsSMT is true, it first clears notifications
    /// and returns early if there is no account instance.
    /// </summary>
    void SetPushTag()
    {
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_MIRALIO_ios||LocalSys.Instance.IsSMT())
        {

            XgPush.CleanNotification();

            if (CAccMgr.Instance == null)
            {
                return;
            }
        }

        foreach (KeyValuePair<PushMenuType, PushItemData> pair in pushData)
        {
            if (NullUtil.IsNull(pair) == false)
            {
                if (pair.Value.m_isOn)
                {
                    CSDKData.SetXgPushTag(pair.Value.m_name);
                }
                else
                {
                    CSDKData.DeleteXgPushTag(pair.Value.m_name);
                }


            }

        }
    }

    /// <summary>
    /// Returns the shared list itself, not a copy, so callers see and change the same objects.
    /// </summary>
    List<PushItemData> GetPushItemList()
    {

        return list;
    }

    /// <summary>
    /// Blanking the four push keys makes the next ResetPushData fall back to first-run defaults
    /// (Luxury and WorldBoss on, the others off). The music and voice keys are blanked as well.
    /// </summary>
    void ResetPlayerPrefs()
    {
        PlayerPrefs.SetString("key_Music", "");
        PlayerPrefs.SetString("key_Voice", "");
        PlayerPrefs.SetString("Luxury", "");
        PlayerPrefs.SetString("Yexiao", "");
        PlayerPrefs.SetString("WorldBoss", "");
        PlayerPrefs.SetString("GuildBattle", "");
    }

    #region 改名
    //改名请求
    public void SendRenameInfo(string newName,bool isCard, NetMsgCallBack onSend = null)
    {

        // The request's isItem flag tells the server whether the rename spends a rename card
        // (true) or diamonds (false).
        CSPackageBody body = new CSPackageBody();
        body.RenameReq = new CSRenameReq();
        body.RenameReq.name = newName;
        body.RenameReq.isItem = isCard;

        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_RENAME, body, new NetMsgCallBack((msg)=>{
         
                 // On these four GV SDK platforms, a successful rename reports zone id, role id,
                 // level, new name and server name to SMT_GVSDKSys.
                 if(TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS||TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_IOS_MFP||TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_GP
                 ||TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_SMT_GV_android_MFP)
                    {

                        int mysid =GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid;
                        string myserverName = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().name;

                        SMT_GVSDKSys.GVShowCPZoneID(mysid.ToString(),CAccMgr.Instance.RID.ToString(),CAccMgr.Instance.Level.ToString(),newName,myserverName); 
                    }



                 // The old name must be read before onSend runs, because the callers' onSend sets
                 // CAccMgr.Instance.Name to the new name. GameUpdateName then reads that updated
                 // name as the current name and receives this value as oldName.
                 string oldName = CAccMgr.Instance.Name;
                    if (onSend != null)
                    {
                        onSend(msg);
                    }

                    GameUpdateName(oldName);
                }), OnSendRenameInfoFailed);
    }

    void OnSendRenameInfoFailed()
    {
        CDebug.LogError("send new nameinfo failed");
    }

    /// <summary>
    /// 发改名卡请求
    /// </summary>
    /// <param name="itemID"></param>
    /// <param name="ridNum"></param>
    /// <param name="onSend"></param>
    public void SendRenameCard(Int32 itemID,List<Int64> ridNum,NetMsgCallBack onSend = null)
    {
        // Builds a send-item request for itemID, copying each recipient role id into it. The
        // failure path only logs.
        CSPackageBody body = new CSPackageBody();
        body.bagSendItemReq = new CSBagSendItemReq();
        body.bagSendItemReq.id = itemID;
        for(int i =0;i < ridNum.Count;i++)
        {
            body.bagSendItemReq.rid.Add(ridNum[i]);
        }
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_BAG_SEND_ITEM,body,onSend,OnSendRenameCardFailed);
    }

    void OnSendRenameCardFailed(){
        CDebug.LogError("send rename card failed!");
    }
    #endregion


    #region 激活码
    //激活码请求
    public void SendActiveCode(string code,NetMsgCallBack onSend = null)
    {
        
        // Wraps the entered code in a change-code request. The response is handled by whatever
        // onSend the caller passes, here ExchangeActiveCode.
        CSPackageBody body = new CSPackageBody();
        body.ChangeCodeReq = new CSChangeCodeReq();
        body.ChangeCodeReq.code = code;
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_CHANGE_CODE,body,onSend,OnSendActiveCodeFailed);
    }

    void OnSendActiveCodeFailed(){
        CDebug.LogError("send active code failed!");
    }
    #endregion


    #region 显示提示窗口
    /// <summary>
    /// When showing, it first fills HandleErrorWindow's static text and OK/cancel callbacks, then
    /// opens error_ui_window with windowState. Hiding uses a different overload and leaves those
    /// statics as they were.
    /// </summary>
    public void ShowTipsWindow(bool show = true,string contentText = "",HandleErrorWindow.CallBack okCB = null,HandleErrorWindow.CallBack noCB = null, Int32 windowState = 1)
    {
        if(show)
        {
            HandleErrorWindow.m_contentStr = contentText;
            HandleErrorWindow.m_okCallBack = okCB;
            HandleErrorWindow.m_noCallBack = noCB;
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, windowState, "");
            
        }
        else
        {
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false, 0 ,"");
        }
    }
    #endregion

    #region 检查钻石是否足够
    bool CheckDiamondEnough(Int32 num)
    {
        // Compares with >=, so an exact balance counts as enough; for example, 100 diamonds
        // against num 100 returns true.
        return PackSys.CreateInstance().GetDiamond() >= num;
    }
    #endregion

    #region 更改角色名CP逻辑
    public static void GameUpdateName(string oldName)
    {
        // Only platforms for which UseMileraSDK is true report the rename. It gathers role id,
        // current name, level, zone, VIP level, diamond count and guild name.
        ENUM_SDK_PLATFORM enumSDKPlatform = TortadorVersion.Instance.GetCurrentSdkPlatform();
        if (TortadorVersion.Instance.UseMileraSDK(enumSDKPlatform))
        {
            //角色ID
            //角色名
            //角色等级
            //角色区服ID
            //角色区服名称
            //角色余额
            //角色VIP等级
            //role_guild_name
            //old_role_name
            Int64 myrid = CAccMgr.Instance.RID;
            string myrolename = CAccMgr.Instance.Name;
            Int32 mylevel = CAccMgr.Instance.Level;
            Int32 mysid = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().sid;
            string myserverName = GameRoot.GetGameSystem<CNetSys>().getCurZoneNode().name;
            PackSys.CreateInstance().GetDiamond();
            Int32 myVipLv = VipSys.Instance.GetVipLv();
            SCGuildInfoRsp guildInfo = GuildSys.Instance.getGuildInfo();    
            string myGuildname = "";
            // Players without guild info report text 400331 as their guild name.
            if(guildInfo == null)
            {
                myGuildname = TextData.GetText(400331);
            }
            else
            {
                myGuildname = guildInfo.name;
            }
            MileRaSDKSys.GameUpdateRoleName(mysid.ToString(), myserverName.ToString(), myrolename.ToString(), mylevel.ToString(), myrid.ToString(), myVipLv.ToString(), PackSys.CreateInstance().GetDiamond().ToString(),myGuildname.ToString(), oldName);
        }

    }

    #endregion 

    #region 显示激活码窗口
    public void ShowPortraitActiveCodeWindow(bool show = true)
    {
        // The window status changes before the handler lookup, so a failed lookup leaves the
        // window opened or closed with no delegates wired.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.code_tips_ui_window, show, 0, "");

        HandlePortraitActiveCodeWindow windowLogic = GetPortraitActiveCodeWindow();
        if(NullUtil.IsNull(windowLogic))
        {
            CDebug.LogError("Open PortraitActiveWindow Error!");
            return;
        }

        if(show)
        {
            windowLogic.m_onCloseBtnClicked = CloseWindow;
            windowLogic.m_onExchangeBtnClicked = ExchangeActiveCode;
        }
        else
        {
            windowLogic.ClearDelegate();
        }
    }

    private void CloseWindow()
    {
        ShowPortraitActiveCodeWindow(false);
    }

    private void ExchangeActiveCode(string code)
    {
        // Only the success path is handled here; the failure callback inside SendActiveCode just
        // logs.
        SendActiveCode(code,(msg)=>{
            tortador.SCPackageBody rspBody = msg.body;
            ExchangeSuccess(rspBody);
         });   
    }

    private void ExchangeSuccess(tortador.SCPackageBody rspBody)
    {
        // Scans the reward items with num >= 0 and looks each up as a ResItem, stopping at the
        // first one of type 11. Because priceBagItem keeps the last lookup when none matches, the
        // check below tests the type again. For example, items [type 3, type 11, type 5] stop at
        // the second item and open the price bag window with it.
        if(!NullUtil.IsNull(rspBody.changeCodeRsp.items))
        {
            zenrelin.ResItem priceBagItem = null;
            for( int i = 0; i < rspBody.changeCodeRsp.items.Count; i++ )
            {
                if(rspBody.changeCodeRsp.items[i].num >= 0)
                {
                    priceBagItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(rspBody.changeCodeRsp.items[i].id) as ResItem;
                    if(priceBagItem.type == 11)
                    {
                        break;
                    }
                }
            }

            //价值礼包，弹出 领取礼包界面
            if(priceBagItem != null && priceBagItem.type ==  11)
            {
                HandlePriceBagWindow.InitData(priceBagItem,null);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pricebag_ui_window, true, 0, "");
                // Returning here skips the generic result message and leaves the entered code in
                // place.
                return;
            }

        }
        // With no type-11 item, or no item list at all, it shows text 400566 and clears the input
        // field.
        string str = TextData.GetText(400566);
        ShowExchangeResultWindow(str);

        HandlePortraitActiveCodeWindow windowLogic = GetPortraitActiveCodeWindow();
        windowLogic.ClearInputCode();
    }

    private void ShowExchangeResultWindow(string desStr)
    {

        ShowTipsWindow(true, desStr, null, null,0);
        // The flag is set after ShowTipsWindow has opened the dialog.
        HandleErrorWindow.m_canClickCollider = true;
    }

    private HandlePortraitActiveCodeWindow GetPortraitActiveCodeWindow()
    {
        // Returns null, after logging, both when the window root is missing and when it is not a
        // HandlePortraitActiveCodeWindow.
        WindowRoot root = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.code_tips_ui_window, "");
        if (NullUtil.IsNull(root))
        {
            CDebug.LogError("Open PortraitActiveWindow Error!");
            return null;
        }

        HandlePortraitActiveCodeWindow windowLogic = root as HandlePortraitActiveCodeWindow;
        if (NullUtil.IsNull(windowLogic))
        {
            CDebug.LogError("Open PortraitActiveWindow Error!");
            return null;
        }

        return windowLogic;
    }

    #endregion


    #region 显示信息窗口
    public void ShowPortraitInfoWindow(bool show = true)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.myid_ui_window, show, 0, "");

        HandlePortraitInfoWindow windowLogic = GetPortraitInfoWindow();
        if(NullUtil.IsNull(windowLogic))
        {
            CDebug.LogError("Open PortraitInfoWindow Error!");
            return;
        }

        if(show)
        {
            // Wires all seven buttons, then refreshes so the window shows current player data.
            windowLogic.m_onRenameClicked = ChangeName;
            windowLogic.m_onSettingClicked = ViewSetting;
            windowLogic.m_onCloseClicked = ClosePortraitInfoWindow;
            windowLogic.m_onVipLevelClicked = OpenVipWindow;
            windowLogic.m_contact = OnContactBtnClicked;
            windowLogic.m_activeCodeClicked = OpenActiveCodeWindow;
            windowLogic.m_onExitClicked = ExitPortraitInfoWindow;

            windowLogic.RefreshPortraitWindow();
        }
        else
        {
            windowLogic.ClearDelegate();
        }
    }

    /// <summary>
    /// Used after a successful rename so the info window picks up the new name without being
    /// reopened.
    /// </summary>
    void OutRefreshPortraitWindow()
    {
        HandlePortraitInfoWindow windowLogic = GetPortraitInfoWindow();
        if(NullUtil.IsNull(windowLogic))
        {
            CDebug.LogError("Open PortraitInfoWindow Error!");
            return;
        }
        windowLogic.RefreshPortraitWindow();

    }

    private void ChangeName()
    {
        ShowPortraitRenameWindow(true);
    }

    private void ViewSetting()
    {
        ShowPortraitSettingWindow(true);
    }

    private void ClosePortraitInfoWindow()
    {
        ShowPortraitInfoWindow(false);
    }

    private void OpenVipWindow()
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.vip_ui_window, true, 0, "");
    }

    private void OnContactBtnClicked()
    {
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.notice_ui_window, RessType.RT_Window, true, 4, "");
    }

    private void OpenActiveCodeWindow()
    {
        ShowPortraitActiveCodeWindow(true);
    }

    private HandlePortraitInfoWindow GetPortraitInfoWindow()
    {
        WindowRoot root = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.myid_ui_window, "");
        if (NullUtil.IsNull(root))
        {
            CDebug.LogError("Open PortraitMainInfo Window Error!");
            return null;
        }

        HandlePortraitInfoWindow windowLogic = root as HandlePortraitInfoWindow;
        if (NullUtil.IsNull(windowLogic))
        {
            CDebug.LogError("Open PortraitMainInfo Window Error!");
            return null;
        }

        return windowLogic;
    }

    private void ExitPortraitInfoWindow()
    {
        String titleStr = TextData.GetText(EnumText.ET_Portrait1159);
        // The OK path closes the tips, settings and info windows before raising UI_Msg_LoginOut.
        // Cancel only closes the dialog. The settings window reuses this same handler for its exit
        // button.
        ShowTipsWindow(true, titleStr, (p1, p2) =>
        {
            ShowTipsWindow(false);
            ShowPortraitSettingWindow(false);
            ShowPortraitInfoWindow(false);
            EventSys.Instance.AddEvent(EEventType.UI_Msg_LoginOut, null, null);
        }, (p1, p2) => 
        {
            ShowTipsWindow(false);
        });
    }


    #endregion

    #region 显示改名窗口
    public void ShowPortraitRenameWindow(bool show = true)
    {
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.rename_ui_window, show, 0, "");

        // Stored in the field rather than a local so the page callbacks below act on this handler.
        renameWindow = GetPortraitRenameWindow();
        if (NullUtil.IsNull(renameWindow))
        {
            CDebug.LogError("Open PortraitRenameWindow Error!");
            return;
        }

        if(show)
        {
            renameWindow.m_onCloseBtnWindow1 = OnCloseRenameWindow1;
            renameWindow.m_onSendPage = OnSendPageClicked;
            renameWindow.m_onSureBtnWindow1 = OnSureBtnWindow1Clicked;
            renameWindow.m_onFriendMember = OnFriendBtnClicked;
            renameWindow.m_onGuildMember = OnGuildBtnClicked;
            renameWindow.m_onSendCard = OnSendCardBtnClicked;
            renameWindow.RefreshPortraitRenameWindow();
        }
        else
        {
            renameWindow.ClearDelegate();
        }
    }

    private void OnCloseRenameWindow1()
    {
        ShowPortraitRenameWindow(false);
    }

    /// <summary>
    /// Moving to the second page shows the friend list first; the friend and guild buttons switch
    /// between lists afterwards.
    /// </summary>
    private void OnSendPageClicked()
    {
        List<tortador.FriendInfo> friendList = FriendSys.getInstance().GetFriendList();
        //跳转到第二页
        renameWindow.FriendGuildPage();
        renameWindow.RefreshFriendWindow(friendList);
    }

    private void OnFriendBtnClicked()
    {
        renameWindow.GotoFriendMemberPage();
        List<tortador.FriendInfo> friendList = FriendSys.getInstance().GetFriendList();
        renameWindow.RefreshFriendWindow(friendList);
    }

    private void OnGuildBtnClicked()
    {
        // A null guild list shows the empty-members state. Otherwise the player's own role id is
        // filtered out, so only other members can be chosen.
        List<tortador.GuildMember> guildList = GuildSys.Instance.GetMyGuildMemberList();
        renameWindow.GotoGuildMemberPage();
        if (NullUtil.IsNull(guildList))
        {
            renameWindow.DisplayNoMember(true);
            return;
        }
        List<tortador.GuildMember> PlayerInGulid =new List<GuildMember>();
        for (int i = 0; i < guildList.Count; i++)
        {
            if(guildList[i].rid!=CAccMgr.Instance.RID)
            {
                PlayerInGulid.Add(guildList[i]);
            }
        }
        renameWindow.RefreshGuildWindow(PlayerInGulid);
    }

    private void OnSureBtnWindow1Clicked(string newName)
    {
        // Owning at least one of item 100150 selects the card confirmation and sends isCard true.
        // With none, the diamond confirmation is shown, and confirming it checks for at least 100
        // diamonds locally before sending isCard false.
        Int32 cardID = 100150;
        tortador.BagItem renameCardInfo = PackSys.CreateInstance().GetItemByID(cardID);
        int num = renameCardInfo.num;
        if(num >= 1)
        {
            //可以用改名卡改名
            string text = TextData.GetText(EnumText.ET_Portrait1150);
            this.ShowTipsWindow(true,text,(p1,p2)=>{

                this.SendRenameInfo(newName,true, (msg) =>
                {
                    ShowTipsWindow(false);
                    ShowPortraitRenameWindow(false);
                    // Both success paths close the dialogs, set the local name, ask the main
                    // window to refresh, and refresh the info window. SendRenameInfo captures the
                    // old name before this assignment runs.
                    CAccMgr.Instance.Name = newName;                    
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow, null, null);
                    OutRefreshPortraitWindow();
                });
            },(p1,p2)=>{
                
                this.ShowTipsWindow(false);
            });
            
        }
        else
        {
            string text = TextData.GetText(EnumText.ET_Portrait1151);
            ShowTipsWindow(true,text,(p1,p2)=>{

                if(this.CheckDiamondEnough(100))//钻石改名
                {
                    this.SendRenameInfo(newName,false, (msg) =>
                    {
                        ShowTipsWindow(false);
                        ShowPortraitRenameWindow(false);
                        CAccMgr.Instance.Name = newName;
                        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindow, null, null);
                        OutRefreshPortraitWindow();
                    });
                }
                else
                {
                    // When the local diamond check fails, no request is sent.
                    WindowRoot.HandleDiamondNotEngough();                    
                }
            },(p1,p2)=>{
                
                this.ShowTipsWindow(false);
            });
        }


        // Set after either confirmation dialog has been opened.
        HandleErrorWindow.m_canClickCollider = true;
    }

    private void OnSendCardBtnClicked(List<Int64> ridList)
    {
        Int32 cardID = 100150;
        tortador.BagItem renameCardInfo = PackSys.CreateInstance().GetItemByID(cardID);
        // Cost is the value of constant 310001 times the number of recipients; for example, 50 per
        // recipient and 3 role ids gives 150. Text 1157 is formatted with the recipient count and
        // this total.
        Int32 consumeDiamond = (Int32)ConstantsData.GetValue(310001)*ridList.Count;
        Int32 textID = 1157;
        string str = TextData.GetText((EnumText)textID,ridList.Count.ToString(),consumeDiamond.ToString());
        ShowTipsWindow(true,str,(p1,p2)=>{

            // The diamond check runs on confirm, not when the dialog opens, so the balance is read
            // at the moment the player accepts.
            if(this.CheckDiamondEnough(consumeDiamond))
            {
                Int32 id = cardID;
                List<Int64> ridNum = ridList;
                this.SendRenameCard(id,ridNum,(msg)=>{
                    ShowTipsWindow(false);
                    renameWindow.OnCloseBtn2();
                });
            }
            else
            {
                WindowRoot.HandleDiamondNotEngough();       
            }
        },(p1,p2)=>{
            
            this.ShowTipsWindow(false);
        });
        HandleErrorWindow.m_canClickCollider = true;
    }

    private HandlePortraitRenameWindow GetPortraitRenameWindow()
    {
        WindowRoot root = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.rename_ui_window, "");
        if (NullUtil.IsNull(root))
        {
            CDebug.LogError("Open PortraitRenameWindow Error!");
            return null;
        }

        HandlePortraitRenameWindow windowLogic = root as HandlePortraitRenameWindow;
        if (NullUtil.IsNull(windowLogic))
        {
            CDebug.LogError("Open PortraitRenameWindow Error!");
            return null;
        }

        return windowLogic;
    }
    #endregion

    #region 显示设置窗口
    public void ShowPortraitSettingWindow(bool show = true)
    {

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.set_ui_window, show, 0, "");

        HandlePortraitSettingWindow windowLogic = GetPortraitSettingWindow();
        if (NullUtil.IsNull(windowLogic))
        {
            CDebug.LogError("Open PortraitSettingWindow Error!");
            return;
        }
        if(show)
        {
            windowLogic.m_onCloseBtn = OnCloseBtnClicked;
            windowLogic.m_music = OnMusicBtnClicked;
            windowLogic.m_voice = OnVoiceBtnClicked;
            windowLogic.m_onExitClicked = ExitPortraitInfoWindow;
            windowLogic.m_onChangeResolution = OnSetResolution;
            windowLogic.m_onItemClicked = OnScrollItemClicked;
            // Rows come from the shared push list built by ResetPushData; before the first rebuild
            // that list is empty.
            windowLogic.RefreshPortraitSettingWindow(GetPushItemList());
        }
        else
        {
            windowLogic.ClearDelegate();
        }
    }

    private void OnCloseBtnClicked()
    {
        ShowPortraitSettingWindow(false);
    }

    /// <summary>
    /// Sets the static background-music flag and either starts main-city music or stops it.
    /// </summary>
    private void OnMusicBtnClicked(bool isPlay)
    {
        if(isPlay)
        {
            SoundManager.isPlayBG=true;
            SoundManager.instance.PlayBGMusic(EnumSceneType.EST_MainCity);
        }
        else
        {
            SoundManager.isPlayBG=false;
            SoundManager.instance.StopBGMusic();
        }
        
    }

    private void OnVoiceBtnClicked(bool isPlay)
    {
        // Only the static sound flag changes; nothing currently playing is stopped here.
        if(isPlay)
            SoundManager.isPlaySound=true;
        else
            SoundManager.isPlaySound=false;
    }

    private HandlePortraitSettingWindow GetPortraitSettingWindow()
    {
        WindowRoot root = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.set_ui_window, "");
        if (NullUtil.IsNull(root))
        {
            CDebug.LogError("Open PortraitSettingWindow Error!");
            return null;
        }

        HandlePortraitSettingWindow windowLogic = root as HandlePortraitSettingWindow;
        if (NullUtil.IsNull(windowLogic))
        {
            CDebug.LogError("Open PortraitSettingWindow Error");

            return null;
        }

        return windowLogic;
    }



    /// <summary>
    /// i is a row index into the push list. The matching pushData entry is found by display text,
    /// so this relies on the entry names being distinct. Since the row and the entry are the same
    /// object and the branches are if/else-if, only one flip happens per click.
    /// </summary>
    private void OnScrollItemClicked(int i)
    {
        List<PushItemData> list = GetPushItemList();
        foreach (KeyValuePair<PushMenuType, PushItemData> pair in pushData)
        {

            if (pair.Value.m_name == list[i].m_name)
            {
                // Turning an entry off writes the value that ResetPushData reads as off: "setOff"
                // for Luxury and WorldBoss, "" for Yexiao and GuildBattle. For example, tapping an
                // on WorldBoss row stores "setOff", switches it off and deletes its tag, and the
                // next rebuild reads it as off.
                if (list[i].m_isOn== true)
                {
                    if (list[i].m_name == TextData.GetText(103008))
                    {
                        PlayerPrefs.SetString("Luxury", "setOff");
                    }

                    if (list[i].m_name == TextData.GetText(103009))
                    {
                        PlayerPrefs.SetString("Yexiao", "");
                    }

                    if (list[i].m_name == TextData.GetText(103010))
                    {
                        PlayerPrefs.SetString("WorldBoss", "setOff");
                        
                    }

                    if (list[i].m_name == TextData.GetText(103011))
                    {
                        PlayerPrefs.SetString("GuildBattle", "");
                        
                    }
                    pair.Value.m_isOn =false;

                    CSDKData.DeleteXgPushTag(pair.Value.m_name);

                }
                else if (list[i].m_isOn == false)
                {
                    // Turning an entry on writes the opposite encodings, "" for Luxury and
                    // WorldBoss and "setOn" for the other two, then sets the tag.
                    if (list[i].m_name == TextData.GetText(103008))
                    {
                        PlayerPrefs.SetString("Luxury", "");
                    }

                    if (list[i].m_name == TextData.GetText(103009))
                    {
                        PlayerPrefs.SetString("Yexiao", "setOn");
                    }

                    if (list[i].m_name == TextData.GetText(103010))
                    {
                        PlayerPrefs.SetString("WorldBoss", "");
                    }

                    if (list[i].m_name == TextData.GetText(103011))
                    {
                        PlayerPrefs.SetString("GuildBattle", "setOn");

                    }
                    pair.Value.m_isOn = true;
                    CSDKData.SetXgPushTag(pair.Value.m_name);
                }


            }

        }

        {
            HandlePortraitSettingWindow windowLogic = GetPortraitSettingWindow();
            if (NullUtil.IsNull(windowLogic))
            {
                CDebug.LogError("Open PortraitSettingWindow Error!");
                return ;
            }
            // The refresh reuses the same list, which now carries the flipped state.
            windowLogic.RefreshPortraitSettingWindow(list);
        }

    }
    #endregion

    #region 分辨率
    void OnSetResolution(int type)
    {
        // Off Android, nothing is applied and no preference is saved.
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        switch ((EnumResolution)type)
        {

            case EnumResolution.mediuim:
                SetMediumResolution();
                break;
            case EnumResolution.hight:
                SetHightResolution();
                break;
            case EnumResolution.low:
                SetLowResolution();
                break;
        }

        // The raw type is saved even when it matches none of the three cases and no resolution was
        // applied.
        PlayerPrefs.SetInt("resolution", type);
    }

    void SetHightResolution()
    {
        // High uses the full screen size stored on GameRoot.
        Screen.SetResolution(GameRoot.screen_width, GameRoot.screen_height, true);
    }

    void SetMediumResolution()
    {
        // Scales width to keep the aspect ratio at a height of 600. For example, 1920x1080 gives
        // scale 1.8 and a width of 1066 after truncation.
        float scale = (float)GameRoot.screen_height / 600f;
        Screen.SetResolution((int)(GameRoot.screen_width / scale), 600, true);
    }

    void SetLowResolution()
    {
        // Same as medium but with a height of 480. For example, 1920x1080 gives scale 2.25 and a
        // width of 853.
        float scale = (float)GameRoot.screen_height / 480f;
        Screen.SetResolution((int)(GameRoot.screen_width / scale), 480, true);
    }

    #endregion
}
