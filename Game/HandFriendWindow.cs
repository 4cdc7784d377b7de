/*
 * Drives a friend panel with a friends tab and a blacklist tab, plus a branch that opens the
 * flower-sending windows. Both tabs share one limited scroll view and one row prefab; each refresh
 * swaps in its own per-row callback and item count. CreateWindow registers event handlers that
 * re-render the panel when friend data changes, and InitWindow(true) renders the friends tab
 * through InitWindowDetail. Clicks go through HandleWidgetClick, which recovers a row's list index
 * from the row name "FriendItemN". lastName records the active tab, and the static
 * m_isShowFlowersWindow stops list refreshes while the flower record window is up.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using tortador;

public class HandFriendWindow : WindowRoot
{
    private Vector3 m_vec = new Vector3(0f, 106f, 0f);
    private string m_prefabName = "FriendItem";

    /// <summary>
    /// Row template loaded once in CreateWindow and passed to the scroll view's Init, so every row
    /// of both tabs is an instance of it.
    /// </summary>
    private GameObject m_friendItem;
    /// <summary>
    /// Created lazily by whichever of refreshWindow or RefreshBlackListWindow runs first, then
    /// reused by both tabs.
    /// </summary>
    private TortaDorLimitScrollView m_scrollView;
    /// <summary>
    /// Snapshot taken from FriendSys on each refreshWindow; row indices parsed in the click
    /// handlers index into it, so it must match the rows on screen.
    /// </summary>
    private List<FriendInfo> m_friendList;
    /// <summary>
    /// Snapshot taken from FriendSys on each RefreshBlackListWindow; the unban_btn click indexes
    /// into it.
    /// </summary>
    private List<FriendInfo> m_blackList;

    private Vector3 m_centPos = new Vector3( 714, -242 );
    private Vector3 m_rightPos = new Vector3( 850.8f, -242 ); 
    /// <summary>
    /// Index of the last clicked friend row; the flower reply in sendSaveSenfFlowerWindowInfoReq
    /// reads it when the reply arrives.
    /// </summary>
    private int m_chooseIndex = 0;

    /// <summary>
    /// Row transform of the last flower click, whose name label the flower reply rewrites with the
    /// returned level.
    /// </summary>
    Transform frientTempItem;

    /// <summary>
    /// Delete mode. It is toggled by DelFriend and DelFriend_done and forced off when the friend
    /// list is empty; while it is on, rows show del_btn instead of menuico.
    /// </summary>
    private bool m_DeleteStyle;
    /// <summary>
    /// Static, so it is shared by every instance. It is set true when the flower record window
    /// opens (btn_yeqian2 or ReachFlowerWindow) and false in BackWindow; while true, the refresh
    /// handlers do nothing.
    /// </summary>
    public static bool m_isShowFlowersWindow;
    private Transform m_yeqian1;
    private Transform m_yeqian3;
    private Transform bannum;

    /// <summary>
    /// InitCamera runs before the base call. On open, the friends tab is rendered before
    /// FriendSys.SendSaveSvrConfigData is sent; closing only passes through to the base.
    /// </summary>
    public override void InitWindow( bool open = true, int state = 0 )
    {
        InitCamera( open );
        base.InitWindow( open, state );
        if (open)
        {
            InitWindowDetail();
            FriendSys.instance.SendSaveSvrConfigData();
        }
    }

    /// <summary>
    /// Caches the tab transforms and the row prefab, then registers event handlers as closures over
    /// this instance.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetLabelForce("btn_yeqian3/btn_title", 500044);
        SetLabelVN("FriendLabel",500128);
        if (LocalSys.Instance.IsRussia() || LocalSys.Instance.IsTurkey)
            SetLabelForce("FriendLabel",500128);
        m_yeqian1 = GetTrans("btn_yeqian1");
        m_yeqian3 = GetTrans("btn_yeqian3");
        bannum = GetTrans("bannum");
        m_friendItem = (GameObject)ResourceMgr.InitAsset( RessType.RT_UIItem, m_prefabName, RessStorgeType.RST_Never );
        // Friend data changed: switch tracking back to the friends tab and rebuild it, unless the
        // flower view is showing.
        GameRoot.GetGameSystem<EventSys>().AddHander( EEventType.UI_Msg_RefreshFriendList, ( eventID, p1, p2 ) =>
        {
            if (m_isShowFlowersWindow == false)
            {
                lastName = "btn_yeqian1";
                refreshWindow();
            }
        } );
        // InitWindowDetail runs first because its refreshWindow turns on controls that
        // ReachFlowerWindow then hides to show the flower view.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_ReachFlowerWindow, (eventID, p1, p2) =>
        {
            InitWindowDetail();
            ReachFlowerWindow();
        });
        // Replays the first UITweener under move_root, only when the flower record window exists
        // and is active; it needs at least one tweener there.
        GameRoot.GetGameSystem<EventSys>().AddHander( EEventType.PlayHasFlower99FX, ( eventID, p1, p2 ) =>
        {
            if ( GameObject.Find( "sendflowers_record_ui_window" ) != null && GameObject.Find( "sendflowers_record_ui_window" ).activeSelf == true )
            {
                Transform templeflower = TortaDorUITools.GetTrans( GameObject.Find( "sendflowers_record_ui_window" ).transform, "move_root" );
                UITweener[] moveTween = templeflower.GetComponentsInChildren<UITweener>();
                moveTween[ 0 ].ResetToBeginning();
                moveTween[ 0 ].Play( true );
            }
        } );


        // Updates the red dot on ico_friends from FriendSys.CheckRedPoint.
        GameRoot.GetGameSystem<EventSys>().AddHander( EEventType.UI_Msg_RefreshFriendAddTips, ( eventID, p1, p2 ) =>
        {
            if ( m_isShowFlowersWindow == false )
            {
                SetActive( GetTrans( "ico_friends" ), FriendSys.instance.CheckRedPoint() );
            }
        } );


        // Blacklist data changed: rebuild the blacklist tab unless the flower view is showing.
        GameRoot.GetGameSystem<EventSys>().AddHander( EEventType.UI_Msg_RefreshBlackList, ( eventID, p1, p2 ) =>
        {
            if (m_isShowFlowersWindow == false)
            {
                lastName = "bte_yeqian3";
                RefreshBlackListWindow();
            }
        } );
        GameRoot.GetGameSystem<EventSys>().AddHander( EEventType.UI_MSG_REQUEST_PLAY_HAS_FLOWER99, ( eventID, p1, p2 ) =>
        {

        } );
      
    }

    /// <summary>
    /// Two switches run in turn, first on the parent's name and then on the object's own name, so
    /// one click can match a case in each. Nothing runs if CheckBtnCanClick rejects the click.
    /// </summary>
    protected override void HandleWidgetClick( GameObject gb )
    {
        if (!CheckBtnCanClick(gb, false)) return;
        base.HandleWidgetClick( gb );

        string parentName = gb.transform.parent.name;
        switch (parentName)
        {
            case "unban_btn":
                break;
            case "DelFriend":
                // Entering delete mode keeps the scroll position, so the visible rows stay put
                // while they switch to del_btn.
                m_DeleteStyle = (!m_DeleteStyle);
                refreshWindow(false);
                break;
            case "DelFriend_done":
                m_DeleteStyle = (!m_DeleteStyle);
                // Leaving delete mode uses the default, which resets the scroll position.
                refreshWindow();
                break;
            case "AddFriend":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.FriendAdd_ui_window, true);
                break;
        }

        string listName = gb.name;
        string parName = "";
        switch (listName)
        {
            case "bgBtn":
                break;
            case "btn_hide":
                InitWindow( false );
                break;
            // Clicking the tab that is already active is ignored, so the list is not rebuilt.
            case "btn_yeqian1":
                if ( listName.Equals( lastName ) )
                    break;
                lastName = listName;
                refreshWindow( );
                break;
            case "btn_yeqian2":
                // When the player's level reaches the SendFlower threshold, the friend-tab
                // controls are hidden and the flower record window opens. lastName becomes
                // btn_yeqian2, so a later click on either list tab rebuilds that tab.
                if(CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower))
                {
                    lastName = listName;
                    SetActive(GetTrans(GetTrans("yeqian"), "ico_flower"), false);
                    SetActive(bannum, false);
                    SetActive(GetTrans("DelFriend"), false);
                    SetActive(GetTrans("AddFriend"), false);
                    SetActive( GetTrans( "TipsLabel" ), false );
                    SetActive( GetTrans( "bg_remain_time" ), true );
                    SetActive(GetTrans("FriendNum"), false);
                    SetActive(GetTrans("line").Find("ScrollView"), false);
                    SetActive(GetTrans("DelFriend_done"),false);
                    SetActive(GetTrans(GetTrans("btn_yeqian1"), "btn_select"), false);
                    SetActive( GetTrans( "label_btn" ), false );
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sendflowers_record_ui_window,true,1);
                    m_isShowFlowersWindow = true;
                }
                else
                {
                    // Below the threshold, the tip text plus the required level goes into the
                    // static HandleErrTipsWindow.m_contentStr before the error window opens. The
                    // closing text is appended only on the China channel.
                    int _level = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower);
                    if(LocalSys.Instance.IsChinaChannel())
                        HandleErrTipsWindow.m_contentStr = TextData.GetText((int)EnumText.ET_FUNCTION_DONOT_REACH_LEVEL_TIPS) + _level.ToString()+TextData.GetText((int)EnumText.ET_FUNCTION_DONOT_REACH_LEVEL_TIPS_END);
                    else
                        HandleErrTipsWindow.m_contentStr = TextData.GetText((int)EnumText.ET_FUNCTION_DONOT_REACH_LEVEL_TIPS) + _level.ToString() ;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "", null);            
                }
                break;
            case "btn_yeqian3":
                if ( listName.Equals( lastName ) )
                    break;
                lastName = listName;
                RefreshBlackListWindow();
                break;
            case "unban_btn":
                // The item callback names rows "FriendItem" plus the index, and that prefix has 10
                // characters, so Substring(10) is the index: "FriendItem3" gives "3", which
                // selects m_blackList[3]. A bare "FriendItem" yields an empty suffix and is
                // skipped.
                parName = GetParTransName( gb, "FriendItem" );
                if ( String.IsNullOrEmpty( parName ) || String.IsNullOrEmpty( parName.Substring( 10 ) ) )
                    break;
                int num = int.Parse( parName.Substring( 10 ) );
                RemoveBlacklist( m_blackList[ num ].rid );
                break;
            case "del_btn":
                parName = GetParTransName( gb, "FriendItem" );
                if (String.IsNullOrEmpty(parName))
                    break;
                // On the server reply, the success tip is shown and the friend is removed in
                // FriendSys; the list is rebuilt, keeping the scroll position, only if DelFriend
                // returns true.
                CSPackageBody csBody = new CSPackageBody();
                csBody.friendsDel = new CSFriendsDel();
                // The chosen entry is kept in a local, so the response callback uses the clicked
                // row even if another row action happens before the reply arrives.
                m_chooseIndex = int.Parse( parName.Substring( 10 ) );
                FriendInfo delInfo = m_friendList[ m_chooseIndex ];
                csBody.friendsDel.rid = delInfo.rid;
                CNetSys.Instance.SendNetMsg( CS_CMD.CS_LOGIC_CMD_FRIENDS_DEL, csBody, ( msg ) =>
                {
                    ShowTips( TextData.GetText(EnumText.ET_DEL_FRIEND_SUCCESS,delInfo.name) );
                    if ( FriendSys.getInstance().DelFriend( delInfo.rid ) )
                    {
                        refreshWindow(false);
                    }
                } );
                break;
            case "checkout":
                parName = GetParTransName( gb, "FriendItem" );
                if (String.IsNullOrEmpty(parName))
                    break;
                // Opens the PVP info window for the chosen friend's rid.
                m_chooseIndex = int.Parse(parName.Substring(10));
                GameRoot.GetGameSystem<PVPSys>().OpenPvpInfoWin(7, m_friendList[m_chooseIndex].rid, 0);
                break;
            case "flower":
                parName = GetParTransName( gb, "FriendItem" );
                if (String.IsNullOrEmpty(parName))
                    break;
                m_chooseIndex = int.Parse(parName.Substring(10));
                // Walks up from the clicked button to the ancestor named parName, i.e. the row, so
                // the flower reply can update that row's label.
                frientTempItem = gb.transform;
                while ( frientTempItem != null && frientTempItem.name != parName )
                    frientTempItem = frientTempItem.parent;
                HandlePVPInfoWindow.m_id = m_friendList[m_chooseIndex].rid;
                CRoleInfo tempinfo = new CRoleInfo( m_friendList[ m_chooseIndex ].rid, m_friendList[ m_chooseIndex ].name, m_friendList[ m_chooseIndex ].level, m_friendList[ m_chooseIndex ].avatar, 1, m_friendList[ m_chooseIndex ].vip );
                // The current selected role must be set before sendSaveSenfFlowerWindowInfoReq,
                // which reads its role id for the request.
                CChatSys.Instance.setCurSelectRoleInfoFromOther( tempinfo );
                if(CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower))
                {
                    sendSaveSenfFlowerWindowInfoReq();
                }
                else
                {
                    int _level = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SendFlower);
                    // Unlike the btn_yeqian2 tab, this message always appends the closing text,
                    // with no channel check.
                    HandleErrTipsWindow.m_contentStr = TextData.GetText((int)EnumText.ET_FUNCTION_DONOT_REACH_LEVEL_TIPS) + _level.ToString()+TextData.GetText((int)EnumText.ET_FUNCTION_DONOT_REACH_LEVEL_TIPS_END);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true, 0, "", null);   
                }
                break;
            case "chat":
                parName = GetParTransName( gb, "FriendItem" );
                if ( String.IsNullOrEmpty( parName ) )
                    break;
                m_chooseIndex = int.Parse(parName.Substring(10));
                // The friend is added to the private chat roles, and its list index and role id go
                // into ChatMainWindow statics before the chat window opens, so that window can
                // preselect this conversation.
                HandlePVPInfoWindow.m_id = m_friendList[m_chooseIndex].rid;

                CRoleInfo info2 = new CRoleInfo( m_friendList[ m_chooseIndex ].rid, m_friendList[ m_chooseIndex ].name, m_friendList[ m_chooseIndex ].level, m_friendList[ m_chooseIndex ].avatar, 1, m_friendList[ m_chooseIndex ].vip );
                CChatSys.Instance.AddPrivateChatRole( info2 );
                ChatMainWindow.m_select_privateBtn_index = CChatSys.Instance.GetRoleIndexInList( info2.m_roleId );
                ChatMainWindow.m_select_privateChat_roleID = info2.m_roleId;
                CChatSys.Instance.setCurSelectRoleInfoFromOther( info2 );
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_ui_window, true, 1, "");
                break;
            case "pk":
                parName = GetParTransName( gb, "FriendItem" );
                if ( String.IsNullOrEmpty( parName ) )
                    break;
                m_chooseIndex = int.Parse( parName.Substring( 10 ) );
                // Sends a challenge invite to the chosen friend and closes this window when the
                // reply arrives.
                CSoloPvpSys.Instance.ReqSingleChallengeInvite( m_friendList[ m_chooseIndex ].rid, m_friendList[ m_chooseIndex ].name, 0, ( msg ) =>
                {
                    InitWindow( false );
                } );
                break;
            case "label_btn":
                // Mobile platforms call the SDK invite. Other platforms send a client Lua request
                // with cmd "invite_fk" and the body string "{count=1}", whose reply is ignored.
                if ( UnityEngine.Application.platform == RuntimePlatform.IPhonePlayer || UnityEngine.Application.platform == RuntimePlatform.Android )
                    VTCSDKSys.MIRALIOInviteFriends();
                else
                {
                    CSPackageBody request = new CSPackageBody();
                    request.clientLuaReq = new CSClientLuaReq();
                    request.clientLuaReq.cmd = "invite_fk";
                    request.clientLuaReq.body = "{count=" + 1 + "}";

                    CNetSys.Instance.SendNetMsg( CS_CMD.CS_CMD_CLIENT_LUA_REQ, request, ( msg ) =>
                    {
                    } );
                }
                break;
        }
    }
    
    /// <summary>
    /// Name of the active tab. The btn_yeqian1 and btn_yeqian3 clicks compare against it, and the
    /// refresh handlers and InitWindowDetail reset it.
    /// </summary>
    private string lastName = "btn_yeqian1";    
    private void InitWindowDetail()
    {
        // Requests blacklist online status, which the blacklist rows later read through
        // CheckBlackListRoleIsOnLine. It then resets to the friends tab, enables the flower FX
        // event and renders.
        FriendSys.instance.SendBlackListRoleIsOnLineReq();
        lastName = "btn_yeqian1";
        GameRoot.GetGameSystem<EventSys>().AddEvent( EEventType.PlayHasFlower99FX, true );
        SetActive( GetTrans( "TipsLabel" ), true );
        refreshWindow();
    }
    
    private void BackWindow()
    {
        // Un-touches the friend button on the main window's left bar, closes this window and the
        // Lua window for the flower record view, then clears the static flag so refreshes resume.
        Settouched(base.transform.parent.Find("main_ui_window").Find("left").Find("btn_friend_window"), false);
        InitWindow(false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, false, 0, "sendflowers_record_ui_window");
        m_isShowFlowersWindow = false;
    }

    private void refreshWindow(bool isResetScrollPosition = true)
    {
        // Shows the friends-tab controls first, then overrides some of them for delete mode, the
        // empty list and the tw locale, so the later SetActive calls take effect.
        SetTitle();
        SetActive( GetTrans( m_yeqian3, "btn_select" ), false );
        SetActive( GetTrans( m_yeqian1, "btn_select" ), true );
        SetActive( bannum, false );
        SetActive( GetTrans( "line" ).Find( "ScrollView" ), true );
        SetActive( GetTrans( "ScrollView" ), true );
        SetActive( GetTrans( "bg_remain_time" ), true );
        SetActive( GetTrans( "AddFriend" ), true );
        SetActive( GetTrans( "FriendNum" ), true );

        if ( m_DeleteStyle )
        {
            SetActive( GetTrans( "DelFriend" ), false );
            SetActive( GetTrans( "DelFriend_done" ), true );
            SetActive( GetTrans( "AddFriend" ), false );
            SetActive( GetTrans( "label_btn" ), false );
        }
        else
        {
            SetActive( GetTrans( "DelFriend" ), true );
            SetActive( GetTrans( "AddFriend" ), true );
            // The invite button only appears when LocalSys reports IsMIRALIO.
            SetActive( GetTrans( "label_btn" ), LocalSys.Instance.IsMIRALIO );
            SetActive( GetTrans( "DelFriend_done" ), false );
        }
     
        SetActive(GetTrans("ico_friends"), FriendSys.instance.CheckRedPoint());

        // The row callback below reads this field whenever a row is built, so it must be set
        // before InitItemCount.
        m_friendList = FriendSys.getInstance().GetFriendList();

        if ( m_scrollView == null )
        {
            m_scrollView = GetTrans( "ScrollView" ).gameObject.GetOrAddComponent<TortaDorLimitScrollView>();
            m_scrollView.Init( GetTrans( "ScrollView" ), m_friendItem, null, null, null, new Vector2( 788f, 114f ), new Vector2( 1, 5 ), LimitScrollViewDirection.SVD_Vertical, true );
        }
        // Runs for each row the scroll view builds, with index into m_friendList. Rows are reused,
        // so each toggled child is set explicitly each time.
        m_scrollView.SetInitItemCall( ( trans, index ) =>
        {
            trans.name = "FriendItem" + index;
            SetLabel( GetTrans( trans, "name" ), TortaDorTools.AssembleStr( "[ffda99]" + m_friendList[ index ].name, " [f6b202]LV." + m_friendList[ index ].level ) );
            SetLabel( GetTrans( trans, "Attark" ), TortaDorTools.AssembleStr( TextData.GetText( EnumText.ET_FightPower ), m_friendList[ index ].fight ) );
            SetActive( GetTrans( trans, "unban_btn" ), false );
            if ( m_DeleteStyle )
            {
                SetActive( GetTrans( trans, "menuico" ), false );
                SetActive( GetTrans( trans, "del_btn" ), true );
            }
            else
            {
                SetActive( GetTrans( trans, "menuico" ), true );
                SetActive( GetTrans( trans, "del_btn" ), false );
                // The flower mark shows when CSendFlowersSys reports a flower already sent to this
                // rid.
                SetActive( GetTrans( GetTrans( GetTrans( trans, "menuico" ), "flower" ), "mark" ), CSendFlowersSys.Instance.CheckIsSend( m_friendList[ index ].rid ) ? true : false );
                if (LocalSys.Instance.IsArab || LocalSys.Instance.IsRussia())
                    SetLabel(GetTrans(GetTrans(GetTrans(trans, "menuico"), "flower"), "mark"), "[ffe1ad]" + TextData.GetText(3733));
            }

            SetSprite( GetTrans( trans, "Ico" ), GetHeadByAvatar( m_friendList[ index ].avatar ) );
            // is_online 0 shows text 4011 and 1 shows text 4010; any other value leaves whatever
            // text the reused row last had.
            if ( m_friendList[ index ].is_online == 0 )
                SetLabel( GetTrans( trans, "online" ), TextData.GetText( 4011 ) );
            else if ( m_friendList[ index ].is_online == 1 )
                SetLabel( GetTrans( trans, "online" ), TextData.GetText( 4010 ) );
        } );
        // With no friends, the scroll view is hidden and the no-friends tip is shown. DelFriend is
        // hidden only for tw, and delete mode is forced off so the next refresh starts in normal
        // mode.
        if ( m_friendList.Count <= 0 )
        {
            SetActive( GetTrans( "ScrollView" ), false );
            SetActive( GetTrans( "TipsLabel" ), true );
            if(LocalSys.Instance.Language == EnumLocalLanguage.tw)
                SetActive(GetTrans("DelFriend"), false);
            else
                SetActive(GetTrans("DelFriend"), true);
            SetActive( GetTrans( "DelFriend_done" ), false );
            SetActive( GetTrans( "AddFriend" ), true );
            SetLabel(GetTrans("TipsLabel"), TextData.GetText(EnumText.ET_NOFRIENDTOADD));

            Vector3 vect = GetTrans( "AddFriend" ).localPosition;
            m_DeleteStyle = false;
        }
        else
        {
            Vector3 v = GetTrans("AddFriend").localPosition;
            if (LocalSys.Instance.Language == EnumLocalLanguage.tw)
                SetActive(GetTrans("AddFriend"), true);
            SetActive( GetTrans( "ScrollView" ), true );
            SetActive( GetTrans( "TipsLabel" ), false );
        }
        // Sets the row count, 0 when the list is empty, and rebuilds rows through the callback
        // above; the new-player guide runs after that.
        m_scrollView.InitItemCount( m_friendList.Count, isResetScrollPosition );
        TriggerNewPlayerGuideUIWindow();
    }

    /// <summary>
    /// 刷新黑名单界面
    /// </summary>
    private void RefreshBlackListWindow( bool isResetScrollPosition=true )
    {
        // Blacklist tab: shows bannum and the scroll view and hides every friend-tab control, then
        // loads the blacklist and installs a row callback that shows only unban_btn.
        SetActive( bannum, true );
        SetActive( GetTrans( m_yeqian1, "btn_select" ), false );
        SetActive( GetTrans( m_yeqian3, "btn_select" ), true );
        SetActive( GetTrans( "line" ).Find( "ScrollView" ), true );
        SetActive( GetTrans( "ScrollView" ), true );
        SetActive( GetTrans( "bg_remain_time" ), false );
        SetActive( GetTrans( "AddFriend" ), false );
        SetActive( GetTrans( "FriendNum" ), false );
        SetActive( GetTrans( "DelFriend" ), false );
        SetActive( GetTrans( "DelFriend_done" ), false );
        SetActive( GetTrans( "TipsLabel" ), false );
        SetActive( GetTrans( "label_btn" ), false );

        m_blackList = FriendSys.instance.GetBlackList();
        // Counter text is the blacklist count over GetMaxFriendNum; for example, 3 blocked roles
        // with a maximum of 50 reads "3/50".
        SetLabel(GetTrans(bannum, "FriendText"), "[f6b202]" + m_blackList.Count + "/" + FriendSys.instance.GetMaxFriendNum());

        if ( m_scrollView == null )
        {
            m_scrollView = GetTrans( "ScrollView" ).gameObject.GetOrAddComponent<TortaDorLimitScrollView>();
            m_scrollView.Init( GetTrans( "ScrollView" ), m_friendItem, null, null, null, new Vector2( 788f, 114f ), new Vector2( 1, 5 ), LimitScrollViewDirection.SVD_Vertical, true );
        }
        m_scrollView.SetInitItemCall( ( trans, index ) =>
        {
            // The same "FriendItem" plus index naming as the friends tab, so unban_btn can parse
            // the row back to m_blackList.
            trans.name = "FriendItem" + index;
            SetLabel( GetTrans( trans, "name" ), TortaDorTools.AssembleStr( "[ffda99]" + m_blackList[ index ].name, " [f6b202]LV." + m_blackList[ index ].level ) );
            SetLabel( GetTrans( trans, "Attark" ), TortaDorTools.AssembleStr( TextData.GetText( EnumText.ET_FightPower ), m_blackList[ index ].fight ) );
            SetActive( GetTrans( trans, "unban_btn" ), true );
            SetActive( GetTrans( trans, "del_btn" ), false );
            SetActive( GetTrans( trans, "menuico" ), false );

            SetSprite( GetTrans( trans, "Ico" ), GetHeadByAvatar( m_blackList[ index ].avatar ) );

            // Online text comes from FriendSys's blacklist online check, filled after the request
            // sent in InitWindowDetail.
            if ( FriendSys.instance.CheckBlackListRoleIsOnLine( m_blackList[ index ].rid ) == true )
                SetLabel( GetTrans( trans, "online" ), TextData.GetText( 4010 ) );
            else
                SetLabel( GetTrans( trans, "online" ), TextData.GetText( 4011 ) );
        } );
        // isResetScrollPosition is false after an unban, so the list keeps its place.
        m_scrollView.InitItemCount( m_blackList.Count, isResetScrollPosition);


    }

    private void SetTitle()
    {
        // Reads the count from FriendSys directly rather than m_friendList, since refreshWindow
        // calls this before reloading m_friendList.
        SetLabel(GetTrans("FriendNum"), TortaDorTools.AssembleStr("  [ffe1ad]" + TextData.GetText(EnumText.ET_FRIENDNUM), " [f6b202]" + FriendSys.getInstance().GetFriendList().Count + "/" + FriendSys.getInstance().GetMaxFriendNum()));
    }
        
    #region 送花
    private void ReachFlowerWindow()
    {
        // Hides the same friend-tab controls as the btn_yeqian2 click, but leaves bannum,
        // bg_remain_time and lastName untouched before opening the flower record window.
        SetActive(GetTrans(GetTrans("yeqian"), "ico_flower"), false);
        SetActive(GetTrans("DelFriend"), false);
        SetActive(GetTrans("AddFriend"), false);
        SetActive(GetTrans("TipsLabel"), false);
        SetActive(GetTrans("FriendNum"), false);
        SetActive(GetTrans("label_btn"), false);
        SetActive(GetTrans("line").Find("ScrollView"), false);
        SetActive(GetTrans("DelFriend_done"), false);
        SetActive(GetTrans(GetTrans("btn_yeqian1"), "btn_select"), false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sendflowers_record_ui_window, true, 1);
        m_isShowFlowersWindow = true;
    }

    private void sendSaveSenfFlowerWindowInfoReq()
    {
        CSPackageBody request = new CSPackageBody();
        CSSendflowersOppreceiveReq temp = new CSSendflowersOppreceiveReq();
        // The rid comes from the chat system's selected role, which the flower click sets just
        // before calling this.
        temp.rid = CChatSys.Instance.getCurSelectRoleInfoFromOther().m_roleId;
        request.sendflowersOppreceiveReq = temp;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FLOWER_SENDFLOWERS_OPPRECEIVE , request, ( msg ) =>
        {
            // The reply fills CSendFlowersSys, then writes the returned level into
            // m_friendList[m_chooseIndex] and the stored row label. Those are read when the reply
            // arrives, so a row click in the meantime redirects them.
            GameRoot.GetGameSystem<CSendFlowersSys>().setRetAvatarId( msg.body.sendflowersOppreceiveRsp.avatar );
            GameRoot.GetGameSystem<CSendFlowersSys>().setCharmValue( msg.body.sendflowersOppreceiveRsp.curcharm_value );
            GameRoot.GetGameSystem<CSendFlowersSys>().setSendName( msg.body.sendflowersOppreceiveRsp.name );
            GameRoot.GetGameSystem<CSendFlowersSys>().setSenderLevel( msg.body.sendflowersOppreceiveRsp.level );
            GameRoot.GetGameSystem<CSendFlowersSys>().setShowDataList( msg.body.sendflowersOppreceiveRsp.info );
            m_friendList[ m_chooseIndex ].level = msg.body.sendflowersOppreceiveRsp.level;
            SetLabel( GetTrans(frientTempItem,"name"), TortaDorTools.AssembleStr( "[ffda99]" + m_friendList[ m_chooseIndex ].name, " [f6b202]LV." + m_friendList[ m_chooseIndex ].level ) );
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sendflowers_ui_window, true, 1, "");
        },returnFunctionFail);

    }

    private void returnFunctionFail()
    {
        // A failed flower request is reported to CSendFlowersSys through setNetErr.
        GameRoot.GetGameSystem<CSendFlowersSys>().setNetErr();
    }
    #endregion


    /// <summary>
    /// 发送移除黑名单请求
    /// </summary>
    private void RemoveBlacklist( long rid )
    {
        // On the server reply, the rid is dropped from FriendSys's blacklist and the tab is
        // rebuilt without resetting the scroll position.
        CSPackageBody request = new CSPackageBody();
        CSFriendsUnblack csBlack = new CSFriendsUnblack();
        csBlack.rid = rid;
        request.friendsUnblack = csBlack;

        WindowRoot.SendNetRequest( CS_CMD.CS_LOGIC_CMD_FRIENDS_UNBLACK, request, msg =>
        {
            FriendSys.instance.RemoveBlackList( rid );
            RefreshBlackListWindow(false);
        } );
    }
}
