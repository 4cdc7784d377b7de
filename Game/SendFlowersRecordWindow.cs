/*
 * Shows the player's received-flower records in a vertical scroll list, with labels for remaining
 * sends, own charm and rank. CreateWindow loads the row prefab once and subscribes to a refresh
 * event; each opening then fills the labels and rows through setCommonPara, creating the scroll
 * view on the first opening only. Rows are drawn by itemShow from the sorted record list held by
 * CSendFlowersSys, and each row's name stores its list index. A click on a row button reads that
 * index back, stores the record's rid in CSendFlowersSys, requests that role's flower data and
 * opens the send-flowers window with the reply.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using System.Linq;
using zenrelin;
/// <summary>
/// 送花记录界面
/// </summary>
public class SendFlowersRecordWindow : WindowRoot
{
    //初始UI设置
    string m_flowersRecordItemName = "flowers_record_item";
    /// <summary>
    /// Row prefab, loaded once in CreateWindow and reused when the scroll view is built in
    /// setCommonPara.
    /// </summary>
    GameObject m_flowersRecordItem = null;
    /// <summary>
    /// Built on the first opening and kept afterwards, so later openings and refreshes only resize
    /// the same view.
    /// </summary>
    TortaDorScollView m_flowersRecordScrollView = null;
    /// <summary>
    /// Row size for the vertical list: width 0 and 110 units of height per record.
    /// </summary>
    Vector2 m_flowersRecordItemScale = new Vector2(0.0f, 110.0f);
    /// <summary>
    /// Cleared before the single construct is added, so a repeated CreateWindow still leaves
    /// exactly one entry.
    /// </summary>
    List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
    //UI初始函数
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();

            // The red-point event is raised only when CSendFlowersSys reports that the main city
            // needs it, passing the SendFlower function id and false.
            if (GameRoot.GetGameSystem<CSendFlowersSys>().checkNeedRedPoint())
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.SendFlower,false);
            }

            // Resets the not-seen flag in CSendFlowersSys once the records are on screen.
            GameRoot.GetGameSystem<CSendFlowersSys>().setNotSeeFlower(false);
        }
    }
    /// <summary>
    /// 创建UI
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_flowersRecordItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_flowersRecordItemName, RessStorgeType.RST_Never) as GameObject;
        CScrollConstruct csc = new CScrollConstruct(m_flowersRecordItem, m_flowersRecordItemScale,1,itemShow);
        m_cscList.Clear();
        m_cscList.Add(csc);

        // Registered once at creation; each refresh event re-sorts the records and redraws every
        // row through RefreshSendFlowersRecordMsg.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshRecvSendFlowersMsg, (EEventType eventId, object p1, object p2) =>
        {
            //刷新赠花记录
            RefreshSendFlowersRecordMsg();
        });

        SetLabelForce("btn_yeqian3/btn_title", 500044, true);

        if (LocalSys.Instance.IsTurkey || LocalSys.Instance.IsArab)
            SetLabelForce("btn_yeqian3/btn_title", 500044, true);

    }

    //设置每一条记录滑动条的属性
    // gameobject的名字 key和index
    public void itemShow(Transform trans, int key_index, int index)
    {

        int flowerCharmValue = 0;
        string flowerName = null;

        // The index is written into the row name, for example row 4 becomes
        // "4_flowers_record_item", and HandleClickItem parses it back from the button's parent to
        // find the record.
        trans.gameObject.name = key_index + "_" + m_flowersRecordItemName;
        // key_index must be within this list's count, because every field below is read from
        // tmpRecvInfoList[key_index].
        List<FlowerRecvInfo> tmpRecvInfoList = GameRoot.GetGameSystem<CSendFlowersSys>().getSortFlowerItemList();

        //获得赠花魅力值和对应等级赠花
        ResSendFlower tmpSendFlower = (ResSendFlower)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResSendFlowersList>(tmpRecvInfoList[key_index].flower_id);
        // The charm value comes from the ResSendFlowersList entry for the record's flower id.
        flowerCharmValue = tmpSendFlower.CharmValue;
        // Only flower ids 1, 2 and 3 get a name (texts 3706 to 3708); any other id leaves
        // flowerName null when text 3727 is formatted.
        if (tmpRecvInfoList[key_index].flower_id == 1)
            flowerName = TextData.GetText(3706);
        if (tmpRecvInfoList[key_index].flower_id == 2)
            flowerName = TextData.GetText(3707);
        if (tmpRecvInfoList[key_index].flower_id == 3)
            flowerName = TextData.GetText(3708);

        //获得送花者的头像
        SetSprite(GetTrans(trans, "ico_head"), GetHeadByAvatar(tmpRecvInfoList[key_index].avatar));

        //赠送的时间
        long currentTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTimeLong();
        // The elapsed-time text is built from the current time, cast to int, and the record's own
        // time.
        string usedTimeStr = CSendFlowersSys.Instance.calculateHasUsedTime((int)currentTime, tmpRecvInfoList[key_index].time);

        SetLabel(GetTrans(trans, "txt_sender_name"),TextData.GetText(3716,tmpRecvInfoList[key_index].name,usedTimeStr));
        SetLabel(GetTrans(trans, "txt_flower_info"), TextData.GetText(3727,flowerName,flowerCharmValue.ToString()));

        // This label is always overwritten by one of the two branches below.
        SetLabel(GetTrans(trans, "txt_btn_name"), TextData.GetText(3717));
        
        SetActive(GetTrans(trans, "btn_retreat"), true);
        // If the sender's rid is already in the sent-to set of CSendFlowersSys, or the record's
        // rebase equals 1, the button shows text 400279 with the blue icon; otherwise it shows
        // 400280 with the help icon.
        if(GameRoot.GetGameSystem<CSendFlowersSys>().CheckIsSend(tmpRecvInfoList[key_index].rid) 
           || tmpRecvInfoList[key_index].rebase == 1)
        {
            SetLabel(GetTrans(trans, "txt_btn_name"), TextData.GetText(400279));
            LoadIcon(GetTrans(trans, "btn_retreat"), "btn_common_level3_blue");
        }
        else
        {
            SetLabel(GetTrans(trans, "txt_btn_name"), TextData.GetText(400280));
            LoadIcon(GetTrans(trans, "btn_retreat"), "btn_hud_help");
        }

       
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // The click is dropped before the base handler runs when CheckBtnCanClick refuses the
        // button.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string gbName = gb.name;
        switch (gbName)
        {
            // The background and hide buttons close this window and also tell the window manager
            // to close the friend window.
            case "bgBtn":
            case "btn_hide":
                InitWindow(false);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Friend_ui_window, false);
                break;
            // The two tab buttons raise a refresh event for the friend list or the black list,
            // close this window and clear HandFriendWindow's flower-window flag.
            case "btn_yeqian1":
                EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshFriendList, 0 , 0);
                 InitWindow(false);                 
                 HandFriendWindow.m_isShowFlowersWindow = false;
                break;
            case "btn_yeqian3":
                EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshBlackList, 0, 0);
                InitWindow(false);
                HandFriendWindow.m_isShowFlowersWindow = false;
                break;
            case "btn_checkReward":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.charm_reward_ui_window, true,1);
                break;
            
            case "btn_retreat":
                // The button's parent is the row whose name carries the record index.
                Transform tmpTrans = gb.transform.parent;
                HandleClickItem(tmpTrans);
                break;

            case "btn_checkYuxiang":
                {
                    StoreSys.EnumStoreType nextStoreType = StoreSys.EnumStoreType.EST_Flower;
                    // If the flower store still needs its data, a shop update is requested with
                    // ispay_update false, and the store opens only when the reply has errno 0;
                    // with cached data the store opens at once.
                    if (StoreSys.Instance.CheckNeedInitData(nextStoreType))
                    {
                        CSPackageBody sendMsg = new CSPackageBody();
                        sendMsg.ShopPayUpdateReq = new CSShopPayUpdateReq();
                        sendMsg.ShopPayUpdateReq.shopid = StoreSys.Instance.GetStoreID(nextStoreType);
                        sendMsg.ShopPayUpdateReq.ispay_update = false;
                        SendNetRequest(CS_CMD.CS_CMD_SHOP_PAYUPDATE_REQ, sendMsg, (SCPackage msg) =>
                        {
                            if (msg.head.errno == 0)
                            {
                                StoreSys.Instance.InitData(nextStoreType, msg.body.ShopPayUpdateRsp.shop);
                                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, (int)nextStoreType);
                            }
                        }
                        );
                    }
                    else
                    {
                        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.store_ui_window, true, (int)nextStoreType);
                    }
                    break;
                }
            default:
                break;
        }
    }
    //初始化界面
    void InitWindowDetail()
    {
        setCommonPara();
    }

    void setCommonPara()
    {
        // move_root is put back at the origin on every opening.
        GetTrans("move_root").localPosition = new Vector3(0.0f, 0.0f, 0.0f);

        //显示滑动条
        SetActive(GetTrans("anchor_scroll_root"), true);
        // Text 3715 combines the remaining send count with ConstantsData value 110003.
        SetLabel(GetTrans("txt_remain_time"), TextData.GetText(3715,GameRoot.GetGameSystem<CSendFlowersSys>().getRemainTimes().ToString(),ConstantsData.GetValue(110003).ToString()));
        SetLabel(GetTrans("txt_charm"), GameRoot.GetGameSystem<CSendFlowersSys>().getMyCharm().ToString());
        // A rank of 0 shows text 3725 instead of a rank number.
        if (GameRoot.GetGameSystem<CSendFlowersSys>().getCurRank() == 0)
        {
            SetLabel(GetTrans("txt_rank"),TextData.GetText(3725));
        }
        else
        {
            SetLabel(GetTrans("txt_rank"), TextData.GetText(3713,GameRoot.GetGameSystem<CSendFlowersSys>().getCurRank().ToString()));
        }
        //初始化送花记录滑动条
        if(m_flowersRecordScrollView == null)
        {
            // Built from the prefab and row size loaded in CreateWindow, so CreateWindow has to
            // run before the first opening.
            m_flowersRecordScrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_flowersRecordItem, m_flowersRecordItemScale,
                                                            ScrollViewDirection.SVD_Vertical);
            m_flowersRecordScrollView.m_noClickWhileDrag = false;
            m_flowersRecordScrollView.m_hasShowd = false;
        }
        List<FlowerRecvInfo> tmpList = GameRoot.GetGameSystem<CSendFlowersSys>().getSortFlowerItemList();
        // The scroll view is resized to the record count, and the returned transforms are used by
        // the same index as tmpList.
        List<Transform> tmpTransList = m_flowersRecordScrollView.GetScrollView(tmpList.Count, true);
        // With no records, the empty-list label is shown with text 400281.
        if(tmpList.Count != 0)
        {
            SetActive(GetTrans("txt_no_flower"), false);
        }
        else
        {
            SetActive(GetTrans("txt_no_flower"), true);
            SetLabel(GetTrans("txt_no_flower"),TextData.GetText(400281));
        }
        for (int i = 0; i < tmpList.Count; i++)
        {
            Transform tmpTrans = tmpTransList[i];
            // The third argument is always 0 here, and itemShow does not read it.
            itemShow(tmpTrans, i, 0);
        }
    }
    //请求刷新界面
    public void RefreshSendFlowersRecordMsg()
    {
       // Sorting by time before reading the list keeps the row order, and the index stored in each
       // row name, in step with the list that HandleClickItem reads later.
       GameRoot.GetGameSystem<CSendFlowersSys>().sortFlowersItemListByTime();
       List<FlowerRecvInfo> tmpList = GameRoot.GetGameSystem<CSendFlowersSys>().getSortFlowerItemList();
        // Uses the scroll view built by setCommonPara and resizes it to the new count.
        List<Transform> tmpTransList = m_flowersRecordScrollView.GetScrollView(tmpList.Count, true);
       
        SetLabel(GetTrans("txt_remain_time"), TextData.GetText(3715, GameRoot.GetGameSystem<CSendFlowersSys>().getRemainTimes().ToString(), ConstantsData.GetValue(110003).ToString()));
      
        for (int i = 0; i < tmpList.Count; i++)
        {
            Transform tmpTrans = tmpTransList[i];
            itemShow(tmpTrans, i, 0);
        }            
    }
    /// <summary>
    /// 释放UI资源
    /// </summary>
    protected void OnDestroy()
    {
        base.OnDestroy();
    }

    //处理退赠点击
    public void HandleClickItem(Transform gb)
    {
        // Setting this flag makes sendSaveSenfFlowerWindowInfoReq and SendFlowersSecWindow target
        // the stored rid instead of the role selected in chat.
        GameRoot.GetGameSystem<CSendFlowersSys>().setIsRetreat(true);
        // Gets the row index back from a name such as "4_flowers_record_item".
        int itemIndex = GameRoot.GetGameSystem<GuildSys>().splitStr((gb.transform.name));
        List<FlowerRecvInfo> tmpRecvInfoList = GameRoot.GetGameSystem<CSendFlowersSys>().getSortFlowerItemList();
        GameRoot.GetGameSystem<CSendFlowersSys>().setRetCurRoleId(tmpRecvInfoList[itemIndex].rid);
        sendSaveSenfFlowerWindowInfoReq();
    }

    //保存当前SendFlowersWindow信息
    void sendSaveSenfFlowerWindowInfoReq()
    {
        // The request asks for the target role's flower data. Its rid comes from the chat
        // selection, or from the stored rid when the flag is set.
        CSPackageBody _packageBody = new CSPackageBody();
        CSSendflowersOppreceiveReq _sendFlowersReq = new CSSendflowersOppreceiveReq();
        if (!GameRoot.GetGameSystem<CSendFlowersSys>().getIsRetreat())
        {
            _sendFlowersReq.rid = CChatSys.Instance.getCurSelectRoleInfoFromOther().m_roleId;
        }
        else
        {
            _sendFlowersReq.rid = GameRoot.GetGameSystem<CSendFlowersSys>().getRetCurRoleId();
        }
        _packageBody.sendflowersOppreceiveReq = _sendFlowersReq;
        // On success the reply's avatar, charm, name, level and info list are stored in
        // CSendFlowersSys before the send-flowers window opens with state 1, so that window reads
        // the new data.
        SendNetRequest(CS_CMD.CS_CMD_SENDFLOWERS_OPPRECEIVE_REQ, _packageBody, (SCPackage msg) =>
        {
            GameRoot.GetGameSystem<CSendFlowersSys>().setRetAvatarId(msg.body.sendflowersOppreceiveRsp.avatar);
            GameRoot.GetGameSystem<CSendFlowersSys>().setCharmValue(msg.body.sendflowersOppreceiveRsp.curcharm_value);
            GameRoot.GetGameSystem<CSendFlowersSys>().setSendName(msg.body.sendflowersOppreceiveRsp.name);
            GameRoot.GetGameSystem<CSendFlowersSys>().setSenderLevel(msg.body.sendflowersOppreceiveRsp.level);
            GameRoot.GetGameSystem<CSendFlowersSys>().setShowDataList(msg.body.sendflowersOppreceiveRsp.info);
            
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sendflowers_ui_window, true, 1);
        }
        , delegate
        {
            {
                // On failure only the network-error state of CSendFlowersSys is set, and no window
                // opens.
                GameRoot.GetGameSystem<CSendFlowersSys>().setNetErr();
            }
        }
        );
    }
}
