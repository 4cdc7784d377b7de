/*
 * Confirmation dialog for sending one flower. On opening it builds a prompt from the chosen flower
 * id, its cost, the receiver's name and the charm it gives, and records whether the target role
 * was already sent to. The confirm button sends the send request. On success it updates the
 * counters and record list in CSendFlowersSys, deducts a remaining send only for a new target,
 * raises refresh events and shows a tip. The target is the role selected in chat, or the role
 * stored by SendFlowersRecordWindow when its flag in CSendFlowersSys is set.
 */
using UnityEngine;
using tortador;
/// <summary>
/// 送花确认界面
/// </summary>
public class SendFlowersSecWindow : WindowRoot
{
    /// <summary>
    /// While true, every click is ignored before any other check.
    /// </summary>
    bool isPlayFx = false;

    /// <summary>
    /// Set when the window opens and read in the send success callback to decide whether a
    /// remaining send is deducted.
    /// </summary>
    bool sameRoleID = false;

    //UI初始函数
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
        }
    }
    /// <summary>
    /// 创建UI
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
    
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (isPlayFx)   //播放特效时禁止点击
        {
            return;
        }
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string gbName = gb.name;
        switch (gbName)
        {
            case "confirm_btn":
                int flowerType = GameRoot.GetGameSystem<CSendFlowersSys>().getSendFlowerId();
                sendSendNetReq(flowerType);
                break;
            case "cancel_btn":
            case "bg_blk":
                InitWindow(false);
                break;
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
        //根据花的id设置信息
        int tmpFlowerValue = GameRoot.GetGameSystem<CSendFlowersSys>().getSendFlowerId();
        GameRoot.GetGameSystem<CSendFlowersSys>().getRemainTimes();
        // The target follows the same flag as SendFlowersRecordWindow: the chat selection when it
        // is false, the stored rid when it is true.
        long flowerToId = 0;
        if (!GameRoot.GetGameSystem<CSendFlowersSys>().getIsRetreat())
        {
            flowerToId = CChatSys.Instance.getCurSelectRoleInfoFromOther().m_roleId;
        }
        else
        {
            flowerToId = GameRoot.GetGameSystem<CSendFlowersSys>().getRetCurRoleId();
        }
        CSendFlowersSys.CFlowerItem tmpItem = GameRoot.GetGameSystem<CSendFlowersSys>().getFlowerMesById(tmpFlowerValue);
        sameRoleID = GameRoot.GetGameSystem<CSendFlowersSys>().CheckIsSend(flowerToId);

        // For flower 3, when the first-send check passes and the player's VIP level meets the
        // item's level, the prompt shows a cost of "0" and returns before the normal cost text is
        // set.
        if (tmpFlowerValue == 3 && CSendFlowersSys.Instance.IsSendNineNineFlowerFirst() && VipSys.Instance.GetVipLv() >= tmpItem.m_VipLevel)
        {
            SetLabel(GetTrans("head"), TextData.GetText(3734,"0",CSendFlowersSys.Instance.getSendName(),tmpItem.m_charmValue.ToString()));
            return;
        }
        // Flower 1 uses text 3735, and every other id uses text 3734, both with the item's cost.
        if(tmpFlowerValue == 1)
        {
            SetLabel(GetTrans("head"), TextData.GetText(3735, tmpItem.m_costNum.ToString(), CSendFlowersSys.Instance.getSendName(), tmpItem.m_charmValue.ToString()));
        }
        else
        {
            SetLabel(GetTrans("head"), TextData.GetText(3734, tmpItem.m_costNum.ToString(), CSendFlowersSys.Instance.getSendName(), tmpItem.m_charmValue.ToString()));
        }
        
    }
    //请求发送送花请求
    void sendSendNetReq(int type)
    {
        CSPackageBody _packageBody = new CSPackageBody();
        CSSendflowersSendReq _sendFlowersReq = new CSSendflowersSendReq();
        _sendFlowersReq.flower_id = type;
        long resId = 0;
        // The name is read before the request, so the success tip uses the value that was shown in
        // the prompt.
        string recieverName = GameRoot.GetGameSystem<CSendFlowersSys>().getSendName();
        if(!GameRoot.GetGameSystem<CSendFlowersSys>().getIsRetreat())
        {
            resId = CChatSys.Instance.getCurSelectRoleInfoFromOther().m_roleId;
        }
        else
        {
            resId = GameRoot.GetGameSystem<CSendFlowersSys>().getRetCurRoleId();
        }
        _sendFlowersReq.sender_rid = resId;
        _packageBody.sendflowersSendReq = _sendFlowersReq;

        // On success the dialog closes first, then the target's rid is added to the sent-to set
        // and the charm of the sent flower is added.
        SendNetRequest(CS_CMD.CS_CMD_SENDFLOWERS_SEND_REQ, _packageBody, (SCPackage msg) => {

            //处理信息
            InitWindow(false);
            GameRoot.GetGameSystem<CSendFlowersSys>().addRoleId(resId);
            GameRoot.GetGameSystem<CSendFlowersSys>().updateSingleFlowerByIndex(resId, 1);
            CSendFlowersSys.CFlowerItem tmpItem = GameRoot.GetGameSystem<CSendFlowersSys>().getFlowerMesById(type);
            GameRoot.GetGameSystem<CSendFlowersSys>().addCharmValue(tmpItem.m_charmValue);
            //新建一个送花对象添加到GameRoot.GetGameSystem<CSendFlowersSys>().m_recvFlowersRecordList之中

            OppFlowerRecvInfo recvList = new OppFlowerRecvInfo();
            // A local record is made with text 400276 as its name and the current time, then added
            // to the shown flowers list.
            recvList.flower_id = type;
            recvList.name = TextData.GetText(400276);
            recvList.time = TimerSys.Instance.GetCurrentDateTime();
            if (type == 3)
            {
                // Sends of flower 3 also add one to its own send counter.
                GameRoot.GetGameSystem<CSendFlowersSys>().addNineNineFlowerSendTimes(1);
            }
            GameRoot.GetGameSystem<CSendFlowersSys>().addShowFlowers(recvList);
            // Uses the sameRoleID value from the time the window opened: a target already sent to
            // does not use up a remaining send.
            if (!sameRoleID)//如果重复对象不扣除上限
            {
                GameRoot.GetGameSystem<CSendFlowersSys>().subRemainTimes(1);
            }

            // The record-refresh event, which SendFlowersRecordWindow handles, is raised only when
            // the send started from a record row.
            if (GameRoot.GetGameSystem<CSendFlowersSys>().getIsRetreat())
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshRecvSendFlowersMsg, null, null);
            }
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshMainWindowSendFlowersMsg, null, null);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendList, null, null);

            //获得赠花tips信息
            HandleErrTipsWindow.m_contentStr = TextData.GetText(3732, recieverName, tmpItem.m_charmValue.ToString());
            // The tip text 3732 is set before its window opens, with the receiver's name and the
            // charm value.
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
            NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module73, false);
            if (type == 3)                                                                           //如果是99朵玫瑰显示特效
            {
                // Flower 3 also opens the flower effect window.
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sendflowers_fx_ui_window, true);
            }

        }
        , delegate
        {
            {
                // On failure only the network-error state of CSendFlowersSys is set, and the
                // dialog stays open.
                GameRoot.GetGameSystem<CSendFlowersSys>().setNetErr();
            }
        }
        );
    }
}
