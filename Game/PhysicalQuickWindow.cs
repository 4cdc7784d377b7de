/*
 * A confirmation popup for an extra purchase whose count is tracked by CLevelLeftSys: it shows
 * BUY_TIME against GetTotalTimes and offers either a single free "get" button or a cancel/buy pair
 * priced in diamonds. Opening the window fills the labels through SetWindowPara, which closes the
 * window at once if the count has reached the total. Clicking buy or get checks the diamonds held
 * in PackSys and then sends a CS_LOGIC_CMD_PWORLD_BUY_POWER request. Its response handler raises
 * BUY_TIME locally and runs SetWindowPara again, so the counter and cost refresh in place.
 */
using UnityEngine;
using tortador;
using LitJson;

public class PhysicalQuickWindow : WindowRoot {

    private Transform title;

    private Transform GET_label;

    private Transform SHOW_label;

    private Transform tips2;

    private Transform btn_type_1;
    private Transform btn_get;
    private Transform btn_type_2;

    private Transform btn_cancel;
    private Transform btn_buy;
    private Transform diamond_cost;


    /// <summary>
    /// InitCamera runs before the base call, and the details are refilled on every open, so the
    /// labels always reflect the current CLevelLeftSys values.
    /// </summary>
    public override void InitWindow (bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow (open, state);

        if (open)
        {
            InitWindowDetail();
        }
    }

    /// <summary>
    /// The transform lookups in InitTransform must run first because SetWindowPara reads every one
    /// of these fields.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();

        InitTransform();

        InitConstant();

        InitVariable();

        AddWindowEvent();
    }

    private void InitTransform () {
        title = GetTrans("title");

        GET_label = GetTrans("GET_label");
        SHOW_label = GetTrans("SHOW_label");

        tips2 = GetTrans("tips2");
        btn_type_1 = GetTrans("btn_type_1");
        // btn_get sits under btn_type_1, while btn_cancel and btn_buy sit under btn_type_2, so
        // toggling the two parents shows exactly one button group.
        btn_get = GetTrans(btn_type_1 , "btn_get");

        btn_type_2 = GetTrans("btn_type_2");
        btn_cancel = GetTrans(btn_type_2, "btn_cancel");

        btn_buy = GetTrans(btn_type_2, "btn_buy");
        // The cost label is the "cost" child of btn_buy inside btn_type_2.
        diamond_cost = GetTrans(GetTrans(btn_type_2, "btn_buy"), "cost");
    }

    private void InitConstant () {
    }

    private void InitVariable () {

    }

    private void AddWindowEvent () {
    }


    /// <summary>
    /// Buy and get share one handler: with a cost of 0 the diamond check in DealBuyBtn passes for
    /// any non-negative balance, so the free button goes straight to the request.
    /// </summary>
    protected override void HandleWidgetClick (GameObject gb)
    {
        if(!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick (gb);

        var s = gb.name;

        switch (s) {
            case "btn_cancel":
            case "bg_blk":
            case "close_btn":
                InitWindow (false);
                break;

            case "btn_buy":
            case "btn_get":
                DealBuyBtn();
                break;
        }
    }

    private void InitWindowDetail()
    {
        SetWindowPara();
    }

    private void SetWindowPara()
    {
        // Once every purchase is used (for example 5 of 5), the window closes and skips all label
        // setup.
        if(CLevelLeftSys.Instance.BUY_TIME == CLevelLeftSys.Instance.GetTotalTimes())
        {
            InitWindow(false);
            return;
        }

        SetLabel(title, TextData.GetText(183001));

        // The progress suffix is built from the two counters, for example "(2/5)" after two
        // purchases out of five.
        SetLabel(GET_label, TortaDorTools.AssembleStr(TextData.GetText(183002, new string[]{(ConstantsData.GetValue(807004)).ToString()}), "(" + CLevelLeftSys.Instance.BUY_TIME + "/" + CLevelLeftSys.Instance.GetTotalTimes() + ")"));
        SetLabel(SHOW_label, TextData.GetText(183008));

        SetLabel(tips2, TextData.GetText(183003));

        int cost = CLevelLeftSys.Instance.GetNeedDiamond();

        // A cost of 0 shows the one-button group; any other cost shows the two-button group with a
        // label such as "x50".
        if(cost == 0)
        {
            SetActive(btn_type_1, true);
            SetActive(btn_type_2, false);

            SetLabel(GetTrans(btn_get , "label"), TextData.GetText(183004));
        }
        else
        {
            SetActive(btn_type_1, false);
            SetActive(btn_type_2, true);

            SetLabel(diamond_cost, "x" + cost);

            SetLabel(GetTrans(btn_cancel, "label"), TextData.GetText(183005));
            SetLabel(GetTrans(btn_buy, "label"), TextData.GetText(183006));
        }
    }

    private void DealBuyBtn()
    {
        // The price is read again at click time rather than taken from the label, so it matches
        // the current BUY_TIME.
        if(PackSys.CreateInstance().GetDiamond() < CLevelLeftSys.Instance.GetNeedDiamond())
        {
            WindowRoot.HandleDiamondNotEngough();
            return;
        }

        SendBuyPowerReq();
    }

    private void SendBuyPowerReq()
    {
        CSPackageBody body = new CSPackageBody();
        CSPworldBuyPower req = new CSPworldBuyPower();
        req.is_fall = 1;
        body.pworldBuyPower = req;

        // On success the count is raised before SetWindowPara runs, so that call may close the
        // window when the last purchase has just been used.
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_PWORLD_BUY_POWER, body, (msg) => {
            WindowRoot.ShowTips(TextData.GetText(183007));

            CLevelLeftSys.Instance.BUY_TIME += 1;

            SetWindowPara();

            // Data_Eye 接口
            DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_FastUpLev);
        });
    }

}
