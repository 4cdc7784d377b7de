/*
 * Runs a two-tab friend window. The "look" tab lists search or random-recommendation results from
 * FriendSys, each with an add button. The "add" tab lists pending invitations, which can be
 * accepted or rejected one at a time or all together. HandleWidgetClick routes clicks by widget
 * name, and row handlers recover the list index from the row's GameObject name, which the views
 * set as prefix plus index. A view must therefore be built before its rows can be clicked. Each
 * server reply updates FriendSys, rebuilds the affected view, and raises refresh events so the
 * invite red dot and other friend UI stay in step.
 */
using tortador;
using System;
using System.Collections.Generic;
using UnityEngine;

public class HandFriendAddWindow : WindowRoot
{
    private const int MAX_COUNT = 10;
    private UILabel m_cmdLabel;
    private UIInput m_cmdInput;
    private GameObject m_Addprefab;
    private TortaDorLimitScrollView m_scrollView;
    private GameObject m_Searchprefab;
    private TortaDorScollView m_SearchscrollView;
    private List<SCFriendsInvite> m_friendInviteList;
    private List<FriendInfo> m_searchList;
    /// <summary>
    /// Item layout vectors handed to the two scroll views: m_vec3 to the invite list's Init,
    /// m_Searchvec3 to the search list's constructor.
    /// </summary>
    private Vector3 m_vec3 = new Vector3(630f, 125f, 0f);
    private Vector3 m_Searchvec3 = new Vector3(174f, 0f, 0f);
    /// <summary>
    /// Both prefab names also serve as row-name prefixes, and each is 13 characters long. The click
    /// handlers strip exactly that many characters to read the row index, so renaming a prefab
    /// changes the parsing.
    /// </summary>
    private string m_prefabName = "FriendAddItem";
    private string m_searchName = "FriendItemAdd";
    /// <summary>
    /// When non-null, this static value is written into the input label each time the add tab is
    /// built; otherwise the label text is cleared.
    /// </summary>
    private static string m_id;
    /// <summary>
    /// Set to true once a random-recommendation reply has filled the search list.
    /// </summary>
    private bool m_HasRequired;
    private TortaDorButtonGroup m_buttonGroup;
    private string maxTemp = "";
    /// <summary>
    /// Static reply handlers are created lazily on first use and then reused. The handlers store
    /// none of this window's fields, so sharing them across instances is possible.
    /// </summary>
    private static NetMsgCallBack m_friendsAddRspCallBack;
    private static NetMsgCallBack m_friendsSearchRspCallBack;


    /// <summary>
    /// Sends a friend request for a raw role id. Unlike AddOtherFriend, it applies no level or
    /// friend-count check. On errno 0 it shows text 4116, and any other reply produces no feedback
    /// here.
    /// </summary>
    public static void AddFriends(long id)
    {
       
        CSPackageBody cSPackage = new CSPackageBody
        {
            friendsAdd = new CSFriendsAdd()
            {
                rid = id
            }
        };
     CNetSys gameSystem = GameRoot.GetGameSystem<CNetSys>();
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_FRIENDS_ADD;
        CSPackageBody body = cSPackage;
        // The delegate is built only the first time, so later calls pass the same cached instance
        // to SendNetMsg.
        if (m_friendsAddRspCallBack == null) {
            m_friendsAddRspCallBack = delegate (SCPackage msg) {
                if (msg.head.errno == (ushort)0) {
                    WindowRoot.ShowTips(TextData.GetText(4116));
                }
            };
        }
        gameSystem.SendNetMsg(cmd, body, m_friendsAddRspCallBack, null, true, true, null, true, false, null);
    }

    /// <summary>
    /// The camera is set up before the base init. Only an opening call builds content, and it
    /// always starts on the look tab.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true, -1, true);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail(true);
        }
    }

    /// <summary>
    /// Caches the input widgets and loads both row prefabs once. It subscribes to the invite-tips
    /// event so the red dot refreshes whenever another part of the game raises it, and wraps the
    /// "yeqian" tabs in a button group.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_cmdLabel = GetTrans("input_cmd").Find("cmd_label").GetComponent<UILabel>();
        m_cmdInput = GetTrans("input_cmd").GetComponent<UIInput>();
        AddInputChangeSetLable(m_cmdInput.transform);
        m_Addprefab = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_prefabName, RessStorgeType.RST_Never);
        m_Searchprefab = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_searchName, RessStorgeType.RST_Never);
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshFriendAddTips, delegate (EEventType eventID, object p1, object p2)
        {
            reFreshFriendIco();
        });
        m_buttonGroup = new TortaDorButtonGroup(GetTrans("yeqian"), true, false);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks rejected by CheckBtnCanClick stop here, before the base handler runs.
        if (!this.CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string widgetName = gb.name;
        // For row buttons, the parent is the row object whose name encodes the list index, e.g.
        // "FriendAddItem4".
        string parentname = gb.transform.parent.name;
        string clickedName = widgetName;
        // "Search" is tested first, with the negation sending every other name down the chain.
        // Names matching none of these fall through with no action.
        if (clickedName != null)
        {
            if (!(clickedName == "Search"))
            {
                if (clickedName == "AddFriend")
                {
                    this.AddFriend(parentname);
                    return;
                }
                if (clickedName == "DelFriend")
                {
                    this.DeleteFriend(parentname);
                    return;
                }
                if (clickedName == "AddAllFriend")
                {
                    this.AddAllInvite();
                    return;
                }
                if (clickedName == "DelAllFriend")
                {
                    this.DeleteAllInvite();
                    return;
                }
                if (clickedName == "add_btn")
                {
                    this.AddOtherFriend(gb);
                    return;
                }
                if (clickedName == "btn_yeqian1")
                {
                    this.refreshLookFriendView();
                    return;
                }
                if (clickedName == "btn_yeqian2")
                {
                    this.InitWindowDetail(false);
                    return;
                }
                if (clickedName == "Backup")
                {
                    InitWindow(false, 0);
                    return;
                }
            }
            else
            {
                this.SearchClick();
            }
        }
    }

    /// <summary>
    /// Sends a friend request for a search result. The row is named m_searchName + index, so
    /// "FriendItemAdd3" gives index 3 after the 13-character prefix. The suffix must be digits
    /// because int.Parse is used here.
    /// </summary>
    private void AddOtherFriend(GameObject gb)
    {
        if (gb.transform.parent.name.Contains("FriendItemAdd"))
        {
            int index = int.Parse(gb.transform.parent.name.Substring(13));
            // An index past the current search list is ignored, for example after the list has
            // shrunk under a stale row.
            if (index < this.m_searchList.Count)
            {
                // Players below the friend-system unlock level cannot be added; tip 4012 is shown
                // and nothing is sent.
                if (m_searchList[index].level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.FriendSystem))
                {
                    WindowRoot.ShowTips(4012);
                }
                else
                {
                    CSPackageBody aBody = new CSPackageBody();
                    aBody.friendsAdd = new CSFriendsAdd();
                    aBody.friendsAdd.rid = this.m_searchList[index].rid;
                    long add_btnId = aBody.friendsAdd.rid;
                    // On success the rid leaves FriendSys's search list and the look view is
                    // rebuilt. If that empties the list, InitLookFriendView fetches a new random
                    // batch.
                    GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_FRIENDS_ADD, aBody, delegate (SCPackage msg)
                    {
                       if (msg.head.errno == 0)
                        {
                            WindowRoot.ShowTips(TextData.GetText(EnumText.ET_SENDADDFRIEND));
                            FriendSys.getInstance().RemoveFromeSearchList(add_btnId);
                            this.InitLookFriendView();
                        }
                    }, null, true, false, null, true, false, null);
                }
            }
        }
    }

    /// <summary>
    /// Rejects one invitation (respond 0). The row name "FriendAddItem5" yields index 5. A suffix
    /// that fails TryParse ends the call silently.
    /// </summary>
    private void DeleteFriend(string parentname)
    {
        int result = 0;
        if (!int.TryParse(parentname.Substring(this.m_prefabName.Length), out result))
        {
            return;
        }
        CSPackageBody gb = new CSPackageBody();
        gb.friendsRespond = new CSFriendsInviteRespond();
        gb.friendsRespond.rids.Add(this.m_friendInviteList[result].rid);
        gb.friendsRespond.respond = 0;
        long deleteId = this.m_friendInviteList[result].rid;
        // The reply handler drops the invite locally, raises the tips event, refreshes the red
        // dot, and rebuilds the add view without resetting its scroll position.
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FRIENDS_RESPOND, gb, delegate (SCPackage msg)
        {
            FriendSys.getInstance().RemoveFromInvitedList(deleteId);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendAddTips, null);
            this.reFreshFriendIco();
            this.InitAddFriendView(false);
        }, null, true, false, true);
    }
    /// <summary>
    /// Accepts one invitation (respond 1). Out-of-range indexes and a full friend list both return
    /// before any request is sent.
    /// </summary>
    private void AddFriend(string parentname)
    {
        int result = 0;
        if (!int.TryParse(parentname.Substring(this.m_prefabName.Length), out result))
        {
            return;
        }
        CSPackageBody sDR_Gb = new CSPackageBody();
        sDR_Gb.friendsRespond = new CSFriendsInviteRespond();
        if (result >= this.m_friendInviteList.Count)
        {
            return;
        }
        sDR_Gb.friendsRespond.rids.Add(this.m_friendInviteList[result].rid);
        sDR_Gb.friendsRespond.respond = 1;
        long addFriendId = this.m_friendInviteList[result].rid;
        // This capacity test runs after the body is built but before sending. When the friend
        // count is at or above the maximum, text 66104 is shown.
        if (FriendSys.getInstance().GetFriendList().Count >= FriendSys.instance.GetMaxFriendNum())
        {
            WindowRoot.ShowTips(TextData.GetText(66104));
            return;
        }
        // The success and failure handlers do identical cleanup, so the invite row disappears and
        // friend views refresh whichever way the server answers.
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FRIENDS_RESPOND, sDR_Gb, delegate (SCPackage msg)
        {
            FriendSys.getInstance().RemoveFromeSearchList(addFriendId);
            FriendSys.getInstance().RemoveFromInvitedList(addFriendId);
            this.reFreshFriendIco();
            this.InitAddFriendView(false);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendList, null);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendAddTips, null);
        }, delegate
        {
            FriendSys.getInstance().RemoveFromeSearchList(addFriendId);
            FriendSys.getInstance().RemoveFromInvitedList(addFriendId);
            this.reFreshFriendIco();
            this.InitAddFriendView(false);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendList, null);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendAddTips, null);
        }, true, false, true);
    }

    /// <summary>
    /// Searches players by the text in the input label and shows the results in
    /// friend_sec_ui_window.
    /// </summary>
    private void SearchClick()
    {
        // A full friend list only shows the tip here; the search still goes ahead because there is
        // no return.
        if (FriendSys.getInstance().GetFriendList().Count >= FriendSys.instance.GetMaxFriendNum())
        {
            WindowRoot.ShowTips(TextData.GetText(66104));
        }

        // Input longer than 11 characters is rejected and the field cleared. For example, 12
        // characters fail and 11 pass.
        if (this.m_cmdLabel.text.Length > 11)
        {
            WindowRoot.ShowTips(TextData.GetText(EnumText.ET_IDERROREMPTY));
            this.SetLabel(this.m_cmdLabel, "");
            this.m_cmdInput.value = "";
            return;
        }

        if ((null == m_cmdLabel) || string.IsNullOrEmpty(m_cmdLabel.text))
        {
            WindowRoot.ShowTips(TextData.GetText(EnumText.ET_IDERROREMPTY));
            this.SetLabel(this.m_cmdLabel, "");
            this.m_cmdInput.value = "";
            return;
        }

        CSPackageBody cSPackage = new CSPackageBody
        {
            friendsSearch = new CSFriendsSearch()
            {
                name = this.m_cmdLabel.text
            }
        };
        CNetSys gameSystem = GameRoot.GetGameSystem<CNetSys>();
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_FRIENDS_SEARCH;
        CSPackageBody body = cSPackage;
        if (m_friendsSearchRspCallBack == null) {
            // Success requires errno 0 and at least one result. Anything else shows text 400090
            // and closes the secondary window.
            m_friendsSearchRspCallBack = delegate (SCPackage msg) {
                if (msg.head.errno == (ushort)0 && msg.body.friendsSearch.result.Count > 0) {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.friend_sec_ui_window, true, 0, "");
                    HandleFriendInfoWindow.RefreshData(msg.body.friendsSearch);
                    return;
                }
                WindowRoot.ShowTips(TextData.GetText(400090));
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.friend_sec_ui_window, false, 0, "");
            };
        }
        // A new fail handler is built per call because it captures this window to clear its input.
        // It shows the server's errno as a text id and closes the secondary window.
        NetMsgSpecialFailCallBack failSpecialCall = delegate (SCPackage msg)
        {
            WindowRoot.ShowTips(TextData.GetText((int)msg.head.errno));
            SetLabel(this.m_cmdLabel, "");
            this.m_cmdInput.value = "";
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.friend_sec_ui_window, false, 0, "");
        };
        gameSystem.SendNetMsg(cmd, body, m_friendsSearchRspCallBack, true, failSpecialCall, false, false, null, false, false, null);
    }

    /// <summary>
    /// Accepts every listed invitation in one respond request. The capacity gate compares only the
    /// current friend count with the maximum.
    /// </summary>
    private void AddAllInvite()
    {
        if ((this.m_friendInviteList != null) && (this.m_friendInviteList.Count != 0))
        {
            if (FriendSys.getInstance().GetFriendList().Count >= FriendSys.instance.GetMaxFriendNum())
            {
                WindowRoot.ShowTips(TextData.GetText(66104));

                return;
            }

            CSPackageBody cSPackage = new CSPackageBody();
            cSPackage.friendsRespond = new CSFriendsInviteRespond();

            for (int i = 0; i < this.m_friendInviteList.Count; i++)
            {
                cSPackage.friendsRespond.rids.Add(this.m_friendInviteList[i].rid);
                // Each invited rid is also dropped from this window's search list so the look tab
                // does not offer already-accepted players.
                RemoveFromeSearchList(m_friendInviteList[i].rid);
            }

            cSPackage.friendsRespond.respond = 1;
            // On success both tabs' views are rebuilt and the friend-list and tips events raised.
            WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FRIENDS_RESPOND, cSPackage, delegate (SCPackage msg)
            {
                CDebug.Log("recv OK");
                this.reFreshFriendIco();
                this.InitAddFriendView(false);
                this.InitLookFriendView();
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendList, null);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendAddTips, null);
            }, null, true, false, true);
        }
    }
    /// <summary>
    /// Rejects every listed invitation in one request. An empty or null list sends nothing.
    /// </summary>
    private void DeleteAllInvite()
    {
        if ((this.m_friendInviteList != null) && (this.m_friendInviteList.Count != 0))
        {
            CSPackageBody gb = new CSPackageBody();
            gb.friendsRespond = new CSFriendsInviteRespond();

            for (int i = 0; i < this.m_friendInviteList.Count; i++)
            {
                gb.friendsRespond.rids.Add(this.m_friendInviteList[i].rid);
            }

            gb.friendsRespond.respond = 0;
            WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FRIENDS_RESPOND, gb, delegate (SCPackage msg)
            {
                // The shared invite list is cleared directly, and then the add tab is re-rendered
                // with its scroll position reset.
                FriendSys.getInstance().GetInviteList().Clear();
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendAddTips, null);
                this.InitWindowDetail(false);
            }, null, true, false, true);
        }
    }

    /// <summary>
    /// Removes the first entry with the given rid from m_searchList only, and stops there. A null
    /// list is a no-op.
    /// </summary>
    private void RemoveFromeSearchList(long rid)
    {
        if (m_searchList == null)
        {
            return;
        }

        for (int i = 0; i < m_searchList.Count; ++i)
        {
            if (m_searchList[i].rid == rid)
            {
                m_searchList.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// true opens the look tab (fetching recommendations if needed); false opens the add tab and
    /// resets its scroll position.
    /// </summary>
    private void InitWindowDetail(bool AddOrLook = true)
    {
        this.reFreshFriendIco();
        if (AddOrLook)
        {
            this.InitLookFriendView();
        }
        else
        {
            this.InitAddFriendView(true);
        }
    }

    /// <summary>
    /// Shows the invite icon exactly when FriendSys reports a red point.
    /// </summary>
    private void reFreshFriendIco()
    {
        SetActive(this.GetTrans("FriendInvite_Ico"), FriendSys.instance.CheckRedPoint());
    }

    /// <summary>
    /// Switches to the look tab and renders the current FriendSys search results. The horizontal
    /// scroll view is created on first use and reused afterwards.
    /// </summary>
    private void refreshLookFriendView()
    {
        m_buttonGroup.ClickButton(GetTrans("btn_yeqian1"), false);
        this.SetActive(this.GetTrans("FriendAdd"), false);
        this.SetActive(this.GetTrans("FriendLook"), true);
        m_searchList = FriendSys.getInstance().friendSearchResult();

        if (this.m_SearchscrollView == null)
        {
            this.m_SearchscrollView = new TortaDorScollView(this.GetTrans("ScrollViewLook"), this.m_Searchprefab, this.m_Searchvec3, ScrollViewDirection.SVD_Horizontal, 1, this.GetTrans("FriendLook").Find("scroll_bar"));
        }
        // GetScrollView returns one transform per entry to fill, and each row is named
        // m_searchName + i so AddOtherFriend and GetAddBtnForGuide can locate it by index.
        var tfList = this.m_SearchscrollView.GetScrollView(this.m_searchList.Count, true, 0);

        for (int i = 0; i < tfList.Count; i++)
        {
            var item = tfList[i];
            item.name = m_searchName + i;
            this.SetLabel(this.GetTrans(item, "name"), "[ffe1ad]" + this.m_searchList[i].name);
            this.SetLabel(this.GetTrans(item, "level"), this.m_searchList[i].level.ToString());
            // The fight label is assembled from the fight-power caption and the player's fight
            // value.
            object[] fightObj = new object[2]
            {
                TextData.GetText(EnumText.ET_FightPower),
                m_searchList[i].fight
            };
            this.SetLabel(this.GetTrans(item, "Attark"), TortaDorTools.AssembleStr(fightObj));
            this.SetSprite(this.GetTrans(item, "Ico"), this.GetHeadByAvatar(this.m_searchList[i].avatar));
        }
        SetTitle();
        // The new-player guide is triggered after the rows exist, so GetAddBtnForGuide can find
        // their buttons.
        TriggerNewPlayerGuideUIWindow();
    }

    /// <summary>
    /// An empty search result triggers a random-recommendation request with no body. The reply is
    /// stored in FriendSys before rendering, so later visits reuse it until it empties.
    /// </summary>
    private void InitLookFriendView()
    {
        if (FriendSys.getInstance().friendSearchResult().Count == 0)
        {
            WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FRIENDS_RANDOM, null, delegate (SCPackage msg)
            {
                FriendSys.getInstance().SetSearchList(msg.body.friendsRandom.result);
                this.m_HasRequired = true;
                this.refreshLookFriendView();
            }, null, true, false, true);
        }
        else
        {
            this.refreshLookFriendView();
        }
    }

    /// <summary>
    /// Builds the invitation tab. isRefreshPosition goes to InitItemCount. Single accept and reject
    /// pass false to keep the scroll where it was, while tab switches pass true.
    /// </summary>
    private void InitAddFriendView(bool isRefreshPosition = true)
    {
        this.SetTitle();
        if (m_id != null)
        {
            this.SetLabel(this.m_cmdLabel, m_id);
        }
        else
        {
            this.m_cmdLabel.text = null;
        }

        // Invite records are reloaded and the tips event raised before rows are bound, so the list
        // read below is the freshly loaded one.
        FriendSys.instance.ReadInviteRecords();
        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendAddTips, null);
        m_buttonGroup.ClickButton(GetTrans("btn_yeqian2"), false);
        SetActive(GetTrans("FriendAdd"), true);
        SetActive(GetTrans("FriendLook"), false);
        // Reject-all is placed 150 units left of accept-all's position, which is then hidden.
        // Because the offset is taken from the other button rather than itself, repeated calls do
        // not drift.
        GetTrans("DelAllFriend").localPosition = this.GetTrans("AddAllFriend").localPosition - new Vector3(150f, 0f, 0f);
        SetActive(GetTrans("AddAllFriend"), false);

        if (this.m_scrollView == null)
        {
            // The limit scroll view component is added and initialised only once. Later calls just
            // reset the row binder and item count.
            this.m_scrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans("ScrollViewAdd").gameObject);
            this.m_scrollView.Init(GetTrans("ScrollViewAdd"), this.m_Addprefab, null, null, null, this.m_vec3, new Vector2(1f, 4f), LimitScrollViewDirection.SVD_Vertical, true, null);
        }
        this.m_friendInviteList = FriendSys.getInstance().GetInviteList();
        // With no invitations, the scroll view and bar are hidden and the empty-list tip is shown
        // instead.
        if (this.m_friendInviteList.Count == 0)
        {
            this.SetActive(this.GetTrans("scroll_bar"), false);
            this.SetActive(this.GetTrans("TipsLabel"), true);
            this.SetActive(this.GetTrans("ScrollViewAdd"), false);
            this.SetLabel(this.GetTrans("TipsLabel"), TextData.GetText(EnumText.ET_NOFRIENDADD));
        }
        else
        {
            this.SetActive(this.GetTrans("scroll_bar"), true);
            this.SetActive(this.GetTrans("TipsLabel"), false);
            this.SetActive(this.GetTrans("ScrollViewAdd"), true);
            // The binder names each row m_prefabName + index, which DeleteFriend and AddFriend
            // parse back. It reads m_friendInviteList at bind time, so it always uses the latest
            // list.
            this.m_scrollView.SetInitItemCall(delegate (Transform trans, int index)
            {
                trans.name = this.m_prefabName + index;
                this.SetLabel(this.GetTrans(trans, "name"), "[ffe1ad]" + this.m_friendInviteList[index].name);
                object[] fightObj = new object[2]
                {
                    TextData.GetText(EnumText.ET_FightPower),
                    this.m_friendInviteList[index].fight
                };
                this.SetLabel(this.GetTrans(trans, "label_fight"), TortaDorTools.AssembleStr(fightObj));
                this.SetLabel(this.GetTrans(trans, "level"), this.m_friendInviteList[index].level.ToString());
                this.SetSprite(this.GetTrans(trans, "headico"), this.GetHeadByAvatar(this.m_friendInviteList[index].avatar));
            });

            this.m_scrollView.InitScrollBar(GetTrans("FriendAdd").Find("scroll_bar").GetComponent<UIScrollBar>());
            this.m_scrollView.InitItemCount(this.m_friendInviteList.Count, isRefreshPosition);
        }
    }

    /// <summary>
    /// Fills the FriendNum label with caption 400091 followed by the player's own RID, cast to int.
    /// </summary>
    private void SetTitle()
    {
        Transform friendNumTrans = GetTrans("FriendNum");
        object[] titleParts = new object[2]
                        {
                "[ffe1ad]"+TextData.GetText(400091),
                            "[f6b202] "+ (int)GameRoot.GetGameSystem<CAccMgr>().RID
                        };
        SetLabel(friendNumTrans, TortaDorTools.AssembleStr(titleParts));
    }

    /// <summary>
    /// The search scroll view's progress bar is updated every frame once that view exists.
    /// </summary>
    private void Update()
    {
        base.Update();

        if (this.m_SearchscrollView != null)
        {
            this.m_SearchscrollView.UpdateProgressBar();
        }
    }

    /// <summary>
    /// The drag setting is forwarded to the invite scroll view as well, once it has been created.
    /// </summary>
    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);
        if (this.m_scrollView != null)
        {
            this.m_scrollView.SetCanDrag(canDrag);
        }
    }
    /// <summary>
    /// Returns the add button on search row index for the new-player guide, or null when the list,
    /// row or button is missing.
    /// </summary>
    public Transform GetAddBtnForGuide(int index)
    {
        // The range check uses the search list, and the row name is looked up using the search-row
        // prefix.
        if (m_searchList == null || index >= m_searchList.Count)
        {
            return null;
        }
        // For example, index 2 looks up "FriendItemAdd2", the name refreshLookFriendView gave that
        // row.
        string itemName = m_searchName + index;
        Transform tab = GetTrans(itemName);

        if (tab == null)
        {
            return null;
        }
        Transform addBtn = GetTrans(tab, "add_btn");
        if (addBtn == null)
        {
            return null;
        }
        return addBtn;
    }
}
