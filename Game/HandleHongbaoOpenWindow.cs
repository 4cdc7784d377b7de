/*
 * Shows a hongbao item and opens it. OpenHongbaoWindow stores the item ID in UITempDataPool and
 * opens the window. InitWindow reads that ID back, finds the item and shows the "open" state, or
 * closes the window if the item is not found. Pressing btn_use sends a request to use one of that
 * item. The response handler switches to the "opened" state and shows the first reward's icon and
 * amount, a random line of text and the number left. Clicks are ignored for one second after the
 * reward appears.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tortador;

public class HandleHongbaoOpenWindow : WindowRoot {
    //fields
    zenrelin.ResItem m_hongbao_item;
    /// <summary>
    /// Set to true by SetDisableClickFlag for one second; while it is true, HandleWidgetClick
    /// returns before handling anything.
    /// </summary>
    bool m_disableClick;
    int m_lastRandomTextID;
    //func
    public override void InitWindow(bool open = true, int state = 0) {
        //吧手机设置为宽屏后，场景单位摄像机根本不归位，导致显示错乱的问题
        //需要强制重置位置
        InitCamera(open);
        base.InitWindow(open, state);
        if (open) {
            // The ID comes from the temp pool written by OpenHongbaoWindow, so the window has to
            // be opened through that method.
            int id = (int)UITempDataPool.GetData(EnumUITempData.ETD_OpenHongbaoID);
            m_hongbao_item = (zenrelin.ResItem)m_resourceSys.GetEntry<zenrelin.ResItemsList>(id);
            if (m_hongbao_item == null) {
                InitWindow(false, 0);
                return;
            }
            InitWindowDetail();
        }
    }
    protected override void CreateWindow() {
        base.CreateWindow();
        m_resourceSys = GameRoot.GetGameSystem<ResourceSys>();
    }
    protected override void HandleWidgetClick(GameObject gb) {
        if (m_disableClick)
            return;
        base.HandleWidgetClick(gb);
        switch (gb.name) {
            case "btn_use":
                SendOpenHongbao();
                break;
            case "closebtn":
                InitWindow(false, 0);
                break;
        }
    }
    void InitWindowDetail() {
        if (NullUtil.IsNull(m_hongbao_item)) {
            InitWindow(false);
            return;
        }
        SetActive(GetTrans("open"), true);
        SetActive(GetTrans("opened"), false);
    }
    void SendOpenHongbao() {
        var item = PackSys.CreateInstance().GetItemByID(m_hongbao_item.ID);
        // Nothing is sent if the player has none of this item left.
        if (item.num <= 0)
            return;
        CSPackageBody body = new CSPackageBody();
        CSBagGiftUseReq req = new CSBagGiftUseReq();
        req.id = m_hongbao_item.ID;
        req.num = 1;
        body.bagGiftUseReq = req;
        SendNetRequest(CS_CMD.CS_LOGIC_CMD_BAG_GIFT_USE, body, (SCPackage msg) => {
            SetOpenedDetail(msg);
        }, null);
    }
    /// <summary>
    /// SCBagGiftUseRsp List
    /// </summary>
    void SetOpenedDetail(SCPackage msg) {
        if (msg == null || msg.body == null || msg.body.bagGiftUseRsp == null || msg.body.bagGiftUseRsp.items == null) {
            Debug.LogError("打开红包返回的是空！！！");
            InitWindow(false, 0);
            return;
        }
        // Starts the one-second click block so the reward cannot be skipped straight away.
        StartCoroutine(SetDisableClickFlag());
        PlayUISound(EnumUISounds.General_Fish_Perfect_1);
        //随机展示一个红包奖励
        if (msg.body.bagGiftUseRsp.items.Count > 1)
            Debug.LogError("红包只能配一种奖励！！！");
        SetActive(GetTrans("open"), false);
        SetActive(GetTrans("opened"), false);
        SetActive(GetTrans("opened"), true);
        //飞机 和 奖励的动画状态设定
        ResetAnimStatus();
        //奖励详情
        var rewardResItemList = msg.body.bagGiftUseRsp.items;
        // Only the first reward in the response is shown.
        var rewardItem = (zenrelin.ResItem)m_resourceSys.GetEntry<zenrelin.ResItemsList>(rewardResItemList[0].id);
        // Read after the response arrives, so the count reflects the item that was just used.
        var hongbaoValue = PackSys.CreateInstance().GetItemByID(m_hongbao_item.ID);
        var reward = GetTrans("reward");
        SetSprite(GetTrans(reward, "icon"), rewardItem.icon1);
        SetLabel(GetTrans(reward, "value"), rewardResItemList[0].num);
        //随机文本
        SetRandomWords();
        //显示
        var detail = GetTrans("detail_info");
        // While some are left, every detail child is shown along with the remaining-count text.
        // Otherwise only the random_words child is shown.
        if (hongbaoValue.num > 0) {
            SetAllActive(detail);
            var remain = GetTrans(detail, "remain_hongbao");
            SetLabel(remain, TextData.GetText(8251, hongbaoValue.num.ToString()));
        } else {
            ShowChild(detail, "random_words", true);
        }
    }
    IEnumerator SetDisableClickFlag() {
        m_disableClick = true;
        yield return new UnityEngine.WaitForSeconds(1f);
        m_disableClick = false;
    }
    void ResetAnimStatus() {
        // Detail panel alpha and reward scale are set to 0.01 and 0.1 each time the reward is
        // shown.
        var detail = GetTrans("detail_info");
        var panel = detail.GetComponent<UIPanel>();
        if (panel != null)
            panel.alpha = 0.01f;
        detail = GetTrans("reward");
        detail.localScale = new Vector3(0.1f, 0.1f, 0.1f);
    }
    void SetRandomWords() {
        int id = 0;
        zenrelin.ResText text = null;
        // Keeps picking IDs from 8231 to 8250 until one has a text entry; a picked ID that differs
        // from the previous one is stored as the new previous.
        while (text == null) {
            //8231 - 8250
            id = 8231 + UnityEngine.Random.Range(0, 20);
            text = (zenrelin.ResText)m_resourceSys.GetEntry<zenrelin.ResTextList>(id);
            if (id == m_lastRandomTextID || text == null)
                continue;
            m_lastRandomTextID = id;
        }
        SetLabel(GetTrans(GetTrans("detail_info"), "random_words"), text.text);
    }
    //static intreface
    public static void OpenHongbaoWindow(int itemId) {
        UITempDataPool.InsetData(EnumUITempData.ETD_OpenHongbaoID, itemId);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chunjie_hongbao_ui_window, true);
    }
}
