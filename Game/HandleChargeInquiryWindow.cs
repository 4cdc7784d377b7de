/*
 * Lets the player choose how many of each diamond pack to buy, within the money reported by
 * CIAPSys.GetLeftMoney, and submits the choice as a rebuy. Selection counts are kept in
 * m_selectIDToNumDic, keyed by diamond ID and first filled from CIAPSys.GetBestGroup. Each change
 * goes through InitDiamondItem, which redraws the item and updates the dictionary, and then
 * through CheckCanSubmit, which recomputes totals and enables or disables the submit button.
 * Submitting asks for confirmation, sends the rebuy, closes the window and requests fresh charge
 * info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using tortador;
using zenrelin;


public class HandleChargeInquiryWindow : WindowRoot {

    private const string m_chargeInquiryItemName = "chargeInquiryItem";

    private TortaDorScollView m_scrooView;
    private GameObject m_chargeInquiryItem;
    private Vector2 m_chargeInquiryitemScale = new Vector2(195f, 124f);
    /// <summary>
    /// Selected count per diamond ID; IDs set back to zero stay in the dictionary with a value of
    /// 0.
    /// </summary>
    private Dictionary<int, int> m_selectIDToNumDic = new Dictionary<int, int>();

    /// <summary>
    /// Filled by CheckCanSubmit through CIAPSys.CheckCanBuy, together with the two diamond totals
    /// below; HandleSelcetItem reads it for its money check.
    /// </summary>
    private int m_selectMoney;
    private int m_totalDiamonds;
    private int m_rewardDiamonds;



    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
            VipSys.Instance.WhenOpenAVipWindow(TortaDorWindowEnum.ChargeInquiry_ui_window);
        }
        else {
            VipSys.Instance.WhenCloseAVipWindow(TortaDorWindowEnum.ChargeInquiry_ui_window);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_chargeInquiryItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_chargeInquiryItemName);

        //文本
        SetLabel(GetTrans("label_note"), TextData.GetText(EnumText.ET_CI_Note));

        SetLabel(GetTrans("btn_select"), TextData.GetText(EnumText.ET_CI_AutoSelect));
        SetLabel(GetTrans("btn_ok"), TextData.GetText(EnumText.ET_CI_SumbitBtn));
        SetLabel(GetTrans("title"), TextData.GetText(EnumText.ET_CI_WinTitle));
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);

        string sName = gb.transform.name;
        // Item objects are named "<id>_chargeInquiryItem", so any such name is matched to the
        // single item case.
        if (sName.Contains(m_chargeInquiryItemName)) sName = m_chargeInquiryItemName;


        switch (sName) {
            case "closebtn":
                InitWindow(false);
                break;
            case "btn_ok":
                HandleSubmitBtn();
                break;
            default:
                if (sName == m_chargeInquiryItemName)
                    HandleSelcetItem(gb.transform);
                else if (sName == "minusBtn")
                    HandleMinusBtn(gb.transform);
                else if (sName == "btn_select")
                    HandleAutoSelect();

                break;
        }
    }

    /// <summary>
    /// The scroll view is created once. Each call clears the selection and rebuilds one item per
    /// diamond pack, preselecting the count GetBestGroup gives for its ID (0 if absent).
    /// </summary>
    private void InitWindowDetail() {
        if (m_scrooView == null) {
            m_scrooView = new TortaDorScollView(GetTrans("scroll_view_root"), m_chargeInquiryItem, m_chargeInquiryitemScale, ScrollViewDirection.SVD_Horizontal);
            m_scrooView.m_hasShowd = false;
            m_scrooView.m_noClickWhileDrag = false;
        }

        //initialize m_selectIDToNumDic
        m_selectIDToNumDic.Clear();

        List<Transform> trans_ls = m_scrooView.GetScrollView(CIAPSys.Instance.GetDiamondLs().Count);
        for (int i = 0; i < trans_ls.Count; i++) {
            int selectNum = 0;
            Transform trans = trans_ls[i];
            CIAPSys.CDiamond diamond = CIAPSys.Instance.GetDiamondByID(CIAPSys.Instance.GetDiamondLs()[i].ID);

            if (CIAPSys.Instance.GetBestGroup().ContainsKey(diamond.ID)) {
                selectNum = CIAPSys.Instance.GetBestGroup()[diamond.ID];
            }

            InitDiamondItem(trans, diamond, selectNum);
        }
        CheckCanSubmit();

        SetLabel(GetTrans("label_num"),
            TextData.GetText(EnumText.ET_CI_LeftMoney, CIAPSys.Instance.GetLeftMoney().ToString()));
    }

    private void InitDiamondItem(Transform trans, CIAPSys.CDiamond item, int selectNum) {

        // The ID prefix in the name is how the click handlers find the pack again.
        trans.name = item.ID + "_" + m_chargeInquiryItemName;

        //设置选择框
        if (selectNum == 0) {
            SetActive(GetTrans(trans, "select"), false);
            SetActive(GetTrans(trans, "unselect"), true);
            // A zero count only overwrites an existing entry; it does not add a new one.
            if (m_selectIDToNumDic.ContainsKey(item.ID)) {
                m_selectIDToNumDic[item.ID] = 0;
            }
        }
        else {
            SetActive(GetTrans(trans, "select"), true);
            SetActive(GetTrans(trans, "unselect"), false);
            SetLabel(GetTrans(trans, "value"), selectNum);

            if (m_selectIDToNumDic.ContainsKey(item.ID)) {
                m_selectIDToNumDic[item.ID] = selectNum;
            }
            else {
                m_selectIDToNumDic.Add(item.ID, selectNum);
            }
        }

        //设置月卡标识
        if (item.perDayGive == 0) {
            SetActive(GetTrans(trans, "yueka"), false);
            SetActive(GetTrans(trans, "diamond"), true);

            SetLabel(GetTrans(trans, "diamond"), item.diamond);
        }
        else {
            SetActive(GetTrans(trans, "yueka"), true);
            SetActive(GetTrans(trans, "diamond"), false);
        }

        SetLabel(GetTrans(trans, "price"), "(￥" + item.RMB + ")");
    }

    private void HandleSelcetItem(Transform trans)
    {
        string goName = trans.name;
        int id = int.Parse(goName.Split('_')[0]);
        CIAPSys.CDiamond item = CIAPSys.Instance.GetDiamondByID(id);
        // A click is ignored if it would exceed the remaining money. With 30 selected, 100 left
        // and a 98 pack, 30 + 98 = 128 > 100, so nothing changes.
        if (m_selectMoney + item.RMB > CIAPSys.Instance.GetLeftMoney())
        {
            return;
        }

        int selectNum = 0;
        if (m_selectIDToNumDic.ContainsKey(id))
        {
            selectNum = m_selectIDToNumDic[id];
            // Clicking a per-day pack that is already selected once shows a tip, but the count
            // still increases.
            if (item.perDayGive > 0 && selectNum == 1)
            {
                WindowRoot.ShowTips(TextData.GetText(EnumText.ET_CI_YueKaNote));
            }
        }
        selectNum++;
        
        InitDiamondItem(trans, item, selectNum);
        CheckCanSubmit();
    }

    private void HandleMinusBtn(Transform trans) {
        // The minus button sits two levels below its item, whose name carries the ID.
        string goName = trans.parent.parent.name;

        int id = int.Parse(goName.Split('_')[0]);
        CIAPSys.CDiamond item = CIAPSys.Instance.GetDiamondByID(id);

        int selectNum = 0;
        if (m_selectIDToNumDic.ContainsKey(id)) {
            selectNum = m_selectIDToNumDic[id];

            // The count never goes below zero; an ID not in the dictionary stays at zero.
            if (selectNum > 0) selectNum--;
        }

        InitDiamondItem(trans.parent.parent, item, selectNum);
        CheckCanSubmit();
    }

    /// <summary>
    /// Created once from OnVerify and reused for every rebuy request.
    /// </summary>
    private static NetMsgCallBack m_reBuyCB;
    private void CheckCanSubmit()
    {
        if (CIAPSys.Instance.CheckCanBuy(out m_selectMoney, out m_totalDiamonds, out m_rewardDiamonds, m_selectIDToNumDic))
        {
            SetGray(GetTrans("btn_ok"), false);
            SetClickable(GetTrans("btn_ok"), true);
        }
        else
        {
            SetGray(GetTrans("btn_ok"), true);
            SetClickable(GetTrans("btn_ok"), false);
        }

        SetLabel(GetTrans("label_total"), TextData.GetText(EnumText.ET_CI_CounyNote, m_selectMoney.ToString(), CIAPSys.Instance.GetLeftMoney().ToString(), m_totalDiamonds.ToString(), m_rewardDiamonds.ToString()));
    }

    /// <summary>
    /// Sets up the shared confirmation window's text and callback, then opens it. Only the OK
    /// callback sends the rebuy with the current selection. Its reply closes this window and
    /// requests the player's charge info, which OnVerify handles.
    /// </summary>
    private void HandleSubmitBtn() {
        HandleErrorWindow.m_contentStr = TextData.GetText(EnumText.ET_CI_CostDiamond, m_totalDiamonds.ToString());
        HandleErrorWindow.m_yesTextID = (int)EnumText.ET_CI_OverBuy;
        HandleErrorWindow.m_noTextID = (int)EnumText.ET_CI_GoCombat;
        HandleErrorWindow.m_okCallBack = delegate(System.Object p1, System.Object p2) {
            CIAPSys.Instance.ReBuyIAP(m_selectIDToNumDic, delegate(tortador.SCPackage msg) {
                InitWindow(false);

                if (m_reBuyCB == null) {
                    m_reBuyCB = OnVerify;
                }
                GameRoot.GetGameSystem<CNetSys>().SendNetMsg(tortador.CS_CMD.CS_CMD_PLAYER_RMB_INFO, null, m_reBuyCB, null);

            });
        };

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1, "", null);
    }

    /// <summary>
    /// Loads the new charge info into VipSys, and if the charge window is open, calls
    /// SetWindowStatus with open set to true again for it.
    /// </summary>
    private static void OnVerify(tortador.SCPackage tMsg)
    {
        VipSys.Instance.InitDiamondChargeInfo(tMsg);

        WindowRoot diamondChargeWindowRoot =
            TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.charge__ui_window);
        if (diamondChargeWindowRoot.m_open)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.charge__ui_window, true, 0, "");
        }
    }

    private void HandleAutoSelect()
    {
        // A true result rebuilds the whole list, so counts are read again from GetBestGroup.
        if (CIAPSys.Instance.AutoSelect()) {
            InitWindowDetail();
        }
    }
}
