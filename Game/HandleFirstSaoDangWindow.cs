/*
 * Drives a confirmation window for two one-tap actions, tower or fishing, picked by the static
 * type read each time the window opens. On open it shows the matching panel, looks up that panel's
 * child transforms once per instance, then fills the labels and the cost. CheckNeedCouponShow sets
 * m_bUseCoupou while the cost is drawn, and DealFishST later reads that flag to decide whether to
 * check diamonds. The OK buttons dispatch on the same static type to either a tower request or a
 * chain of two fishing network requests.
 */
using UnityEngine;
using tortador;
using zenrelin;

public class HandleFirstSaoDangWindow : WindowRoot
{
    public enum WindowType
    {
        TYPE_NONE,
        TYPE_Tower,
        TYPE_Fish
    }

    /// <summary>
    /// Read by InitWindowDetail and by the OK-button handler. With TYPE_NONE no switch in this
    /// class matches, so neither panel is toggled or filled and OK does nothing.
    /// </summary>
    public static HandleFirstSaoDangWindow.WindowType type = HandleFirstSaoDangWindow.WindowType.TYPE_NONE;

    public override void InitWindow(bool open = true, int state = 0)
    {
        // Detail setup runs only when opening; closing just passes through the camera and base
        // handling.
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Runs after base.CreateWindow so GetTrans can find the window's children; the Btn_Type_*
        // transforms must be resolved before their ok/return children are looked up under them.
        InitTransform_Create();
        InitConstant_Create();
        InitVariable_Create();
        AddWindowEvent_Create();
    }

    private void InitTransform_Create()
    {
        this.title = base.GetTrans("title");
        this.Btn_Type_1 = base.GetTrans("BTN_TYPE_1");
        this.ok_type_1 = base.GetTrans(this.Btn_Type_1, "ok_type_1");
        this.Btn_Type_2 = base.GetTrans("BTN_TYPE_2");
        this.ok_type_2 = base.GetTrans(this.Btn_Type_2, "ok_type_2");
        this.return_type_2 = base.GetTrans(this.Btn_Type_2, "return_type_2");
        this.Type_Tower = base.GetTrans("TYPE_Tower");
        this.Type_Fish = base.GetTrans("TYPE_Fish");
    }

    private void InitConstant_Create()
    {
    }

    private void InitVariable_Create()
    {
    }

    private void AddWindowEvent_Create()
    {
        EventSys eventSys = EventSys.Instance;
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks rejected by the base check do nothing, not even the base click handling.
        if (!base.CheckBtnCanClick(gb, false))
        {
            return;
        }

        base.HandleWidgetClick(gb);
        string name = gb.name;
        switch (name)
        {
            case "bg_blk":
            case "close_btn":
            case "return_type_2":
                // return_type_2 only exists in the two-button layout, and it closes the window
                // like the background and close button.
                InitWindow(false, 0);
                break;
            case "ok_type_1":
            case "ok_type_2":
                OnClickOKBtn(type);
                break;
        }
    }

    private void InitWindowDetail()
    {
        // Order matters: InitWindowTypeTrans sets Tower_Init/Fish_Init before InitWindowInfo,
        // whose fill methods return early while the flag is still false.
        SetWindowByType(HandleFirstSaoDangWindow.type);
        InitWindowTypeTrans(HandleFirstSaoDangWindow.type);
        InitWindowInfo(HandleFirstSaoDangWindow.type);
    }

    private void SetWindowByType(HandleFirstSaoDangWindow.WindowType type)
    {
        switch (type)
        {
            case HandleFirstSaoDangWindow.WindowType.TYPE_Tower:
                SetActive(this.Type_Tower, true);
                SetActive(this.Type_Fish, false);
                break;
            case HandleFirstSaoDangWindow.WindowType.TYPE_Fish:
                SetActive(this.Type_Tower, false);
                SetActive(this.Type_Fish, true);
                break;
        }
    }

    private void InitWindowTypeTrans(HandleFirstSaoDangWindow.WindowType w_type)
    {
        // Child lookups for a panel run once per window instance; a later reopen with the same
        // type reuses the cached transforms.
        switch (w_type)
        {
            case HandleFirstSaoDangWindow.WindowType.TYPE_Tower:
                if (!this.Tower_Init)
                {
                    InitTowerTrans();
                    this.Tower_Init = true;
                }
                break;
            case HandleFirstSaoDangWindow.WindowType.TYPE_Fish:
                if (!this.Fish_Init)
                {
                    InitFishTrans();
                    this.Fish_Init = true;
                }
                break;
        }
    }

    private void InitTowerTrans()
    {
        floor = GetTrans(Type_Tower, "floor_root");
        floor_start = GetTrans(floor, "floor_start");
        to_label = GetTrans(floor, "to");
        floor_end = GetTrans(floor, "floor_end");
        cost = GetTrans(Type_Tower, "cost_root");
        saodang_cost = GetTrans(cost, "saodang_cost");
    }

    private void InitFishTrans()
    {
        fish_saodang_time = GetTrans(Type_Fish, "fish_saodang_time");
        fish_cost = GetTrans(Type_Fish, "fish_cost");
        fish_rod = GetTrans(Type_Fish, "fish_rod");
        rod = GetTrans(fish_rod, "rod");
        tip_label = GetTrans(Type_Fish, "tip_label");
    }

    private void InitWindowInfo(HandleFirstSaoDangWindow.WindowType type)
    {
        switch (type)
        {
            case HandleFirstSaoDangWindow.WindowType.TYPE_Tower:
                InitTowerWindowInfo();
                break;
            case HandleFirstSaoDangWindow.WindowType.TYPE_Fish:
                InitFishWindowInfo();
                break;
        }
    }

    /// <summary>
    /// 1 shows only the single-button row and 2 shows only the two-button row; any other value
    /// falls back to the layout for 1.
    /// </summary>
    private void SelectBottomBtnType(int state)
    {
        switch (state)
        {
            case 1:
                base.SetActive(this.Btn_Type_1, true);
                base.SetActive(this.Btn_Type_2, false);
                break;
            case 2:
                base.SetActive(this.Btn_Type_1, false);
                base.SetActive(this.Btn_Type_2, true);
                break;
            default:
                base.SetActive(this.Btn_Type_1, true);
                base.SetActive(this.Btn_Type_2, false);
                break;
        }
    }

    private void InitTowerWindowInfo()
    {
        if (!this.Tower_Init)
        {
            return;
        }

        base.SetLabel(this.title, TextData.GetText(170029));
        SelectBottomBtnType(1);
        base.SetLabel(base.GetTrans(this.ok_type_1, "label"), TextData.GetText(170034));
        base.SetLabel(base.GetTrans(this.floor, "floor_title"), TextData.GetText(170030));
        // The floor range runs from TowerSys's current level to its best level, each formatted
        // through text 170033.
        base.SetLabel(this.floor_start, TextData.GetText(170033, TowerSys.Instance.GetCurLevel().ToString()));
        base.SetLabel(this.to_label, TextData.GetText(170032));
        base.SetLabel(this.floor_end, TextData.GetText(170033, TowerSys.Instance.GetBestLevel().ToString()));
        base.SetLabel(base.GetTrans(this.cost, "cost_title"), TextData.GetText(170031));
        // The tower cost comes from TowerSys.TowerSaoDangCost. CheckNeedCouponShow may replace it
        // with one coupon 40066 and set m_bUseCoupou.
        CheckNeedCouponShow(this.cost, 40066, TowerSys.Instance.TowerSaoDangCost());
    }

    private void InitFishWindowInfo()
    {
        if (!this.Fish_Init)
        {
            return;
        }

        SCFishDataRsp fishData = SceneManager.Instance.GetFishData();
        Fishbonus entry = ResourceSys.Instance.GetEntry<ResFishbonusList>(fishData.target.rewardID) as Fishbonus;
        base.SetLabel(this.title, "[ffe1ad]" + TextData.GetText(69051));
        // A reward entry with itemlevel 5, or a target status of 1, gets the single-button layout
        // and tip 69053. Every other case gets the two-button layout with a return button and tip
        // 69052.
        if (entry.itemlevel == 5 || fishData.target.status == 1)
        {
            this.SelectBottomBtnType(1);
            base.SetLabel(base.GetTrans(this.ok_type_1, "label"), TextData.GetText(69057));
            base.SetLabel(this.tip_label, TextData.GetText(69053, "35"));
        }
        else
        {
            this.SelectBottomBtnType(2);
            base.SetLabel(base.GetTrans(this.ok_type_2, "label"), TextData.GetText(69057));
            base.SetLabel(base.GetTrans(this.return_type_2, "label"), TextData.GetText(69058));
            base.SetLabel(this.tip_label, TextData.GetText(69052));
        }
        base.SetLabel(this.fish_saodang_time, TextData.GetText(69054));
        // The remaining-times label sits under fish_saodang_time_root, which is looked up here on
        // each fill rather than cached by InitFishTrans.
        base.SetLabel(base.GetTrans(base.GetTrans("fish_saodang_time_root"), "times"), TextData.GetText(69059, fishData.surplus_times.ToString()));
        base.SetLabel(this.fish_cost, TextData.GetText(69055));
        // The diamond cost is the remaining times multiplied by constant 240017. For example, 3
        // remaining times and a constant of 10 give x30 unless a coupon 40065 is held.
        this.CheckNeedCouponShow(base.GetTrans("fish_cost_root"), 40065, fishData.surplus_times * (int)ConstantsData.GetValue(240017));
        SetFishRodInfo(SceneManager.Instance.SelectRod);
    }

    private void SetFishRodInfo(int rodID)
    {
        base.SetLabel(this.fish_rod, TextData.GetText(69056));
        // Rod IDs 1 to 3 each set their own icon, quality frame and name. Any other ID updates
        // only the header label, leaving the previous rod's sprites and name in place.
        if (rodID == 1)
        {
            base.SetSpriteFromSelfAtlas(base.GetTrans(this.fish_rod, "rod_ico"), "ico_yugan_001");
            base.SetSpriteFromSelfAtlas(base.GetTrans(this.fish_rod, "square_quality"), "frame_common_level2");
            base.SetLabel(base.GetTrans(this.fish_rod, "rod_name"), TortaDorTools.AssembleStr(new object[]
            {
                TextData.GetText(69065),
                "(" + TextData.GetText(69039) + ")"
            }));
        }
        else if (rodID == 2)
        {
            base.SetSpriteFromSelfAtlas(base.GetTrans(this.fish_rod, "rod_ico"), "ico_yugan_002");
            base.SetSpriteFromSelfAtlas(base.GetTrans(this.fish_rod, "square_quality"), "frame_common_level3");
            base.SetLabel(base.GetTrans(this.fish_rod, "rod_name"), TortaDorTools.AssembleStr(new object[]
            {
                TextData.GetText(69066),
                "(" + TextData.GetText(69040) + ")"
            }));
        }
        else if (rodID == 3)
        {
            base.SetSpriteFromSelfAtlas(base.GetTrans(this.fish_rod, "rod_ico"), "ico_yugan_003");
            base.SetSpriteFromSelfAtlas(base.GetTrans(this.fish_rod, "square_quality"), "frame_common_level4");
            base.SetLabel(base.GetTrans(this.fish_rod, "rod_name"), TortaDorTools.AssembleStr(new object[]
            {
                TextData.GetText(69067),
                "(" + TextData.GetText(69041) + ")"
            }));
        }
    }

    private void OnClickOKBtn(HandleFirstSaoDangWindow.WindowType type)
    {
        switch (type)
        {
            case HandleFirstSaoDangWindow.WindowType.TYPE_Tower:
                DealTowerST();
                break;
            case HandleFirstSaoDangWindow.WindowType.TYPE_Fish:
                DealFishST();
                break;
        }
    }

    private void DealTowerST()
    {
        HandleErrorWindow.CallBack callBack = null;
        // A cost of 0 asks for confirmation first: the error window's static text and OK callback
        // are set before it is opened, and only its OK sends request 1 and closes this window.
        if (TowerSys.Instance.TowerSaoDangCost() == 0)
        {
            HandleErrorWindow.m_contentStr = TextData.GetText(170035);
            if (callBack == null)
            {
                callBack = delegate (object p1, object p2)
                {
                    TowerSys.Instance.SendTowerSaoDangReq(1);
                    this.InitWindow(false, 0);
                };
            }
            HandleErrorWindow.m_okCallBack = callBack;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1, "");
            return;
        }

        // With a non-zero cost the request goes out at once with argument 2, and the window closes
        // without waiting for a reply.
        TowerSys.Instance.SendTowerSaoDangReq(2);
        InitWindow(false, 0);
    }

    private void DealFishST()
    {
        SCFishDataRsp fishData = SceneManager.Instance.GetFishData();
        // m_bUseCoupou reflects the coupon stock when the window was filled. Without a coupon, the
        // same remaining-times times constant 240017 product shown in the cost label must not
        // exceed the diamonds held.
        if (!m_bUseCoupou && PackSys.CreateInstance().GetDiamond() < fishData.surplus_times * (int)ConstantsData.GetValue(240017))
        {
            WindowRoot.HandleDiamondNotEngough();
            return;
        }

        CSPackageBody cSPackageBody = new CSPackageBody();
        CSFishSweepReq cSFishSweepReq = new CSFishSweepReq();
        cSFishSweepReq.rodID = SceneManager.Instance.SelectRod;
        cSPackageBody.fishSweepReq = cSFishSweepReq;
        // Nothing else happens until the sweep reply arrives; the window stays open until then.
        CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_FISH_SWEEP, cSPackageBody, new NetMsgCallBack(delegate (SCPackage msg_1)
        {
            // The returned fish IDs are stored on SceneManager before the follow-up data request.
            // The follow-up's reply only raises FishWindowEvent with argument 1.
            SceneManager.Instance.FishIDS = msg_1.body.fishSweepRsp.fishIDs;
            WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_FISH_SWEEPDATA, new CSPackageBody(), new NetMsgCallBack(delegate (SCPackage msg_2)
            {
                EventSys.Instance.AddEvent(EEventType.FishWindowEvent, 1, null);
                return;
            }), null, true, false, true);
            // The show window's static type is set before that window is opened so it comes up in
            // fishing mode.
            HandleSaoDangShowWindow.type = HandleSaoDangShowWindow.WindowType.TYPE_FISH;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.show_saodang_ui_window, true, 0, "");
            DataEyeSys.Instance.onEventClick(DataEyeEvent_click.DataEye_AKeyFish);
            InitWindow(false, 0);
            return;
        }), null, true, false, null, true, false, null);
    }

    private void CheckNeedCouponShow(Transform costRootTrans, int coupouId, int diamondNeedNum)
    {
        // The flag is reset on every call, so it always describes the most recently drawn cost.
        m_bUseCoupou = false;
        string atlasName = "";
        int costNum = 0;
        ResItem diamondItem = ResourceSys.Instance.GetEntry<ResItemsList>(100030) as ResItem;
        if (diamondItem != null)
        {
            atlasName = diamondItem.icon1;
        }
        // By default the item 100030 icon is shown with diamondNeedNum. Holding at least one
        // coupon switches to the coupon's icon and a count of 1. For example, a need of 30 shows
        // x30 with no coupon and x1 with two coupons.
        costNum = diamondNeedNum;
        if (PackSys.CreateInstance().GetItemByID(coupouId).num > 0)
        {
            ResItem couponItem = ResourceSys.Instance.GetEntry<ResItemsList>(coupouId) as ResItem;
            if (couponItem != null)
            {
                atlasName = couponItem.icon1;
            }
            costNum = 1;
            m_bUseCoupou = true;
        }

        base.SetSprite(base.GetTrans(costRootTrans, "ico_diamond"), atlasName);
        // The count label is looked up under costRootTrans by the fixed child name saodang_cost,
        // so the tower and fish cost roots both need that child.
        base.SetLabel(base.GetTrans(costRootTrans, "saodang_cost"), TortaDorTools.AssembleStr(new object[]
        {
            "x",
            costNum
            }));
    }

    private Transform title;

    private Transform Btn_Type_1;

    private Transform ok_type_1;

    private Transform Btn_Type_2;

    private Transform ok_type_2;

    private Transform return_type_2;

    /// <summary>
    /// Set once InitTowerTrans has run; the fish counterpart Fish_Init works the same way.
    /// </summary>
    private bool Tower_Init;

    private Transform Type_Tower;

    private Transform floor;

    private Transform floor_start;

    private Transform to_label;

    private Transform floor_end;

    private Transform cost;

    private Transform saodang_cost;

    private bool Fish_Init;

    private Transform Type_Fish;

    private Transform fish_saodang_time;

    private Transform fish_cost;

    private Transform fish_rod;

    private Transform rod;

    private Transform tip_label;

    /// <summary>
    /// Written only by CheckNeedCouponShow and read by DealFishST.
    /// </summary>
    private bool m_bUseCoupou = false;

    public static CallBack m_CallBack;
}
