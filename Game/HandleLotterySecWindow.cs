/*
 * Runs the lottery draw popup: opening with state 1 lays out gold draws (one and ten), and any
 * other state lays out diamond draws (one, ten-card and ten-equip). setCommonPara is the single
 * refresh path, called on open and by the refresh event. It places the button roots and fills
 * costs, icons, red points and free-draw timers from LotterySys. Clicks build a CMD_DRAW_DO
 * request from the current mode and LotterySys state; on success the response goes to LotterySys,
 * the request body goes into UITempDataPool, and the result window opens. Free-draw countdowns
 * tick once per second through InvokeRepeating and stop when a free draw is ready or the window
 * closes.
 */
using UnityEngine;
using tortador;


public class HandleLotterySecWindow : WindowRoot
{
    /// <summary>
    /// The state passed when the window opened. setCommonPara and the click handlers treat 1 as
    /// gold and anything else as diamond, while the diamond free-event handler acts only on exactly
    /// 2.
    /// </summary>
    int m_currentLotteryType;
    /// <summary>
    /// Gold mode shows two buttons, so the one-draw and ten-card roots sit left and right; diamond
    /// mode shifts them to left and centre to make room for the ten-equip root.
    /// </summary>
    Vector3 m_goldOncePos = new Vector3(-190.1f, -26.0F, 0.0F);
    Vector3 m_goldTenPos = new Vector3(194.6f, -26.0F, 0.0F);
    Vector3 m_diamondOncePos = new Vector3(-328.0f, -26.0F, 0.0F);
    Vector3 m_diamondTenPos = new Vector3(0.0f, -26.0F, 0.0F);

    /// <summary>
    /// Cached in CreateWindow; setCommonPara dereferences them directly, so they must be set before
    /// any refresh runs.
    /// </summary>
    Transform m_oneRootTrans;
    Transform m_tenCardRootTrans;
    Transform m_tenEquipRootTrans;

    public override void InitWindow(bool open = true, int state = 0)
    {
        // Camera and base window setup run before any content is filled, on both open and close.
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            // The layout uses the argument, so it is correct even though the field is assigned
            // after it; event handlers that fire later read the field instead.
            InitWindowDetail(state);
            m_currentLotteryType = state;
        }
        else
        {
            // The parameterless CancelInvoke cancels every pending Invoke on this component, which
            // stops whichever free-draw countdown was running.
            CancelInvoke();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // The free event is ignored unless the window is in gold mode and LotterySys confirms a
        // free draw; the button then switches to "free" and the gold countdown stops.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_LotteryGoldFree, delegate(EEventType eventID, object p1, object p2)
     {
         if (m_currentLotteryType == 1)
         {
             if (LotterySys.Instance.CheckGoldFree())
             {
                 HandleGoldFree();
             }
         }
     });

        // Diamond counterpart; it requires the stored mode to be exactly 2 rather than "not 1".
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_LotteryDiamondFree, delegate(EEventType eventId, object p1, object p2)
        {
            if (m_currentLotteryType == 2)
            {
                if (LotterySys.Instance.CheckDiamondFree())
                {
                    HandleDiamondFree();
                }
            }
        });

        // Rebuilds the whole layout for the stored mode, re-reading prices, ticket counts and free
        // state.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshLottery, delegate(EEventType eventId, object p1, object p2)
        {
            setCommonPara(m_currentLotteryType);
        });

        // Roots of the single-draw button and the two ten-draw groups; the positions and child
        // lookups below are relative to them.
        m_oneRootTrans = GetTrans("onece");
        m_tenCardRootTrans = GetTrans("tentimes_card");
        m_tenEquipRootTrans = GetTrans("tentimes_equip");

        SetLabel(GetTrans("skiptxt_tips"), TextData.GetText(EnumText.ET_commomskiptext));
        SetLabel(GetTrans(GetTrans("cost_one"), "label"), TextData.GetText(EnumText.ET_LotteryDrawOne));
        SetLabel(GetTrans(GetTrans("tentimes_card"), "draw_ten"), TextData.GetText(EnumText.ET_LotteryDrawTen));
        SetLabel(GetTrans(GetTrans("tentimes_equip"), "draw_ten"), TextData.GetText(EnumText.ET_LotteryDrawTen));

        SetLabel(GetTrans("draw_one"), TextData.GetText(EnumText.ET_LotteryDrawOne));
        SetLabel(GetTrans(GetTrans("tentimes_equip"), "label"), TextData.GetText(EnumText.ET_LotteryDrawEquip));

        if (LocalSys.Instance.IsArab || LocalSys.Instance.IsChinaChannel())
        {
            SetLabelForce("skiptxt_tips1", 500079);
            SetLabelForce("EquipDescBtn", 500080);
            SetLabelForce("CardDescBtn", 500080);
        }
        else
        {
            SetLabelForce("skiptxt_tips1", 500079);
            SetLabelForce("CardDescBtn", 500080);
            SetLabelForce("EquipDescBtn", 500080);
        }
    }

    /// <summary>
    /// Clicks are routed by object name, but any child of the two ten-draw roots is renamed to its
    /// parent, so the whole group acts as one button. Example: "draw_ten" under "tentimes_equip"
    /// sets the notebook flag (it contains "draw_") and then sends a Diamond_ten_equip request.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        // A rejected click returns before the base handler, so no base click handling happens
        // either.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string name = gb.name;
        if (name.Contains("draw_"))
        {
            UITempDataPool.InsetData(EnumUITempData.ETD_IsFromNoteBook, true.ToString());//后续需要这个判断，记录点击是来自于记事本功能
        }
        if (gb.transform.parent.name.Equals("tentimes_card"))
        {
            name = "tentimes_card";
        }
        else if (gb.transform.parent.name.Equals("tentimes_equip"))
        {
            name = "tentimes_equip";
        }
        switch (name)
        {
            case "draw_one":
                HandleClickDraw();
                break;
            case "tentimes_card":
                HandleClickDrawTen();
                break;
            case "tentimes_equip":
                HandleClickDiamondDrawTen(DrawTypeEnum.Diamond_ten_equip);
                break;
            case "CardDescBtn":
                HandleCardDescBtn();
                break;
            case "EquipDescBtn":
                HandleEquipDescBtn();
                break;
            case "bg":
                // The background closes the window through the same path as a normal close, which
                // also cancels the countdowns.
                InitWindow(false, 0);
                break;
        }
    }

    void InitWindowDetail(int state)
    {
        setCommonPara(state);
    }

    void setCommonPara(int state)
    {
        // Shown first for both modes; the diamond path hides it again through HandleDiamondFree
        // when a free draw is ready.
        SetActive(GetTrans("oneFreeSec"), true);
        if (state == 1)
        {
            ShowGoldDrawPara();
        }
        else
        {
            ShowDiamondDrawPara();
        }
    }

    void ShowGoldDrawPara()
    {
        // Gold mode has no description buttons and no equip draw, so both are hidden along with
        // the equip root.
        SetActive(GetTrans("CardDescBtn"), false);
        SetActive(GetTrans("EquipDescBtn"), false);
        SetActive(m_tenEquipRootTrans, false);
        m_oneRootTrans.localPosition = m_goldOncePos;
        m_tenCardRootTrans.localPosition = m_goldTenPos;
        ShowOneToolFunction(m_oneRootTrans, DrawTypeEnum.Gold_one);
        ShowTenToolFunction(m_tenCardRootTrans, DrawTypeEnum.Gold_ten);
    }

    void ShowDiamondDrawPara()
    {
        // Diamond mode shows all three draw groups and both description buttons.
        SetActive(GetTrans("CardDescBtn"), true);
        SetActive(GetTrans("EquipDescBtn"), true);
        SetActive(m_tenEquipRootTrans, true);
        m_oneRootTrans.localPosition = m_diamondOncePos;
        m_tenCardRootTrans.localPosition = m_diamondTenPos;
        ShowOneToolFunction(m_oneRootTrans, DrawTypeEnum.Diamond_one);
        ShowTenToolFunction(m_tenCardRootTrans, DrawTypeEnum.Diamond_ten_card);
        ShowTenToolFunction(m_tenEquipRootTrans, DrawTypeEnum.Diamond_ten_equip);
    }

    void ShowOneToolFunction(Transform rootTrans, DrawTypeEnum type)
    {
        // Only the type argument picks the routine; both routines work on m_oneRootTrans and the
        // named labels directly.
        switch (type)
        {
            case DrawTypeEnum.Gold_one:
                SetGoldOneDrawShow();
                break;
            case DrawTypeEnum.Diamond_one:
                SetDiamondOneDrawShow();
                break;

        }
    }

    /// <summary>
    /// Gold ten sets its fixed cost and hides tip, fx and red point right away. The diamond types
    /// only fill tipStr and set canShowSaleOff, and the shared block after the switch applies them.
    /// Sale text is then adjusted by region and language.
    /// </summary>
    void ShowTenToolFunction(Transform rootTrans, DrawTypeEnum type)
    {
        string tipStr = "";
        bool canShowSaleOff = false;
        Transform costTrans = null;
        switch (type)
        {
            case DrawTypeEnum.Gold_ten:
                {
                    canShowSaleOff = false;
                    costTrans = GetTrans(m_tenCardRootTrans, "cost_ten");
                    SetLabel(GetTrans(costTrans, "label"), TextData.GetText(EnumText.ET_LotteryGoldDrawTen));
                    SetActive(GetTrans(m_tenCardRootTrans, "label_titletips_one"), false);
                    SetActive(GetTrans(costTrans, "fx"), false);
                    SetActive(GetTrans(m_tenCardRootTrans, "redpoint"), false);
                    SetSprite(GetTrans(costTrans, "ico_cost_ten"), "ico_hud_money");
                    SetLabel(GetTrans(costTrans, "cost_value_ten"), LotterySys.Instance.GetGoldDrawTenPrice());
                }
                break;
            case DrawTypeEnum.Diamond_ten_card:
                // The bracketed hex prefix is the label colour markup, the same one used by the
                // single-draw tips.
                tipStr = "[05d300]" + TextData.GetText(EnumText.ET_LotteryGetCrystal);
                SetLabel(GetTrans(GetTrans(rootTrans, "cost_ten"), "label"), TextData.GetText(EnumText.ET_LotteryDiamondDrawTen));
                if (LocalSys.Instance.IsMIRALIO)
                {
                    // Discount label for the IsMIRALIO case only. The regional blocks further down may
                    // overwrite the same "sale/num" label afterwards.
                    SetLabel(GetTrans(GetTrans(rootTrans, "sale"), "num"), "-10%");
                }
                canShowSaleOff = true;
                break;
            case DrawTypeEnum.Diamond_ten_equip:
                tipStr = "[05d300]" + TextData.GetText(EnumText.ET_LotteryGetEquip);
                if (LocalSys.Instance.IsMIRALIO)
                {
                    SetLabel(GetTrans(GetTrans(rootTrans, "sale"), "num"), "-10%");
                }
                canShowSaleOff = true;
                break;
        }
        // Shared diamond ten display. With a YinPiao ticket the cost becomes count over one with
        // the ticket icon and a red point, e.g. getYinPiaoCount 3 gives "3/1"; without one it
        // shows the diamond price and no red point.
        if (canShowSaleOff)
        {
            costTrans = GetTrans(rootTrans, "cost_ten");
            SetActive(GetTrans(rootTrans, "label_titletips_one"), true);
            SetLabel(GetTrans(rootTrans, "label_titletips_one"), tipStr);
            SetActive(GetTrans(costTrans, "fx"), true);
            if (LotterySys.Instance.CheckHasYinPiao())
            {
                SetSprite(GetTrans(costTrans, "ico_cost_ten"), "ico_common_yinpiao");
                SetActive(GetTrans(rootTrans, "redpoint"), true);
                SetLabel(GetTrans(costTrans, "cost_value_ten"), LotterySys.Instance.getYinPiaoCount().ToString() + "/1");
            }
            else
            {
                SetSprite(GetTrans(costTrans, "ico_cost_ten"), "ico_hud_diamond");
                SetActive(GetTrans(rootTrans, "redpoint"), false);
                SetLabel(GetTrans(costTrans, "cost_value_ten"), LotterySys.Instance.GetDiamondDrawTenPrice());
            }
        }

        // Runs for every type, gold included, and replaces any IsMIRALIO value set in the switch:
        // "9" under ZN, "-10%" for every other language.
        if (LocalSys.Instance.IsSMT() || LocalSys.Instance.IsOverSea() || LocalSys.Instance.IsHuaWeiOverSea())
             SetLabel(GetTrans(GetTrans(rootTrans, "sale"), "num"), MultilingualSys.Instance.GetLang() == LangEnum.ZN ?
                 "9" : "-10%");

        // This block and the IsSMT one below write the same choice again, but only for ZN, EN and
        // TH; other languages keep the value set just above.
        if (LocalSys.Instance.IsSMT() || LocalSys.Instance.IsOverSea() || LocalSys.Instance.IsHuaWeiOverSea())
        {
            Transform saleTrans = GetTrans(rootTrans, "sale");
            LangEnum lang = MultilingualSys.Instance.GetLang();
            if (lang == LangEnum.ZN)
                SetLabel(GetTrans(saleTrans, "num"), "9");
            else if (lang == LangEnum.EN || lang == LangEnum.TH)
                SetLabel(GetTrans(saleTrans, "num"), "-10%");
        }

        if (LocalSys.Instance.IsSMT())
        {
            Transform saleTrans = GetTrans(rootTrans, "sale");
            LangEnum lang = MultilingualSys.Instance.GetLang();
            if (lang == LangEnum.ZN)
                SetLabel(GetTrans(saleTrans, "num"), "9");
            else if (lang == LangEnum.EN || lang == LangEnum.TH)
                SetLabel(GetTrans(saleTrans, "num"), "-10%");
        }


    }

    /// <summary>
    /// The tip depends on CheckGetGiftNeedTime: -1 shows the average-value text, 1 the fly text,
    /// and any other value is formatted into the free text, e.g. 5 becomes ET_LotteryGetFree with
    /// "5". A free draw then overrides the cost label. Otherwise the cost is a Tongbao count or the
    /// diamond price, and the countdown starts.
    /// </summary>
    void SetDiamondOneDrawShow()
    {
        Transform costTrans = GetTrans(m_oneRootTrans, "cost_one");
        SetActive(GetTrans(GetTrans("cost_one"), "fx"), true);
        int freeTime = LotterySys.Instance.CheckGetGiftNeedTime();
        Transform labelTrans = GetTrans(GetTrans(m_oneRootTrans, "label_titletips_one"), "num");
        // The tip's "num" child stays hidden in all three tip cases.
        SetActive(labelTrans, false);
        if (freeTime == -1)
        {
            SetActive(GetTrans(m_oneRootTrans, "label_titletips_one"), true);
            SetLabel(GetTrans(m_oneRootTrans, "label_titletips_one"), "[05d300]" + TextData.GetText(EnumText.ET_LotteryGetMeritAverangeValue));
        }
        else if (freeTime == 1)
        {
            SetActive(GetTrans(m_oneRootTrans, "label_titletips_one"), true);
            SetLabel(GetTrans(m_oneRootTrans, "label_titletips_one"), "[05d300]" + TextData.GetText(EnumText.ET_LotteryGetFly));
        }
        else
        {
            SetActive(GetTrans(m_oneRootTrans, "label_titletips_one"), true);
            SetLabel(GetTrans(m_oneRootTrans, "label_titletips_one"), "[05d300]" + TextData.GetText(EnumText.ET_LotteryGetFree, freeTime.ToString()));
        }
        if (LotterySys.Instance.CheckDiamondFree())
        {
            HandleDiamondFree();
            SetSprite(GetTrans(costTrans, "ico_cost_one"), "ico_hud_diamond");
        }
        else
        {
            // A Tongbao ticket takes precedence over diamonds, matching the isQuan flag
            // HandleClickDiamondDraw sends.
            if (LotterySys.Instance.CheckHasTongbao())
            {
                SetActive(GetTrans(GetTrans("onece"), "redpoint"), true);
                SetLabel(GetTrans(costTrans, "cost_value_one"), LotterySys.Instance.getTongBaoCount().ToString() + "/1");
                SetSprite(GetTrans(costTrans, "ico_cost_one"), "ico_common_tongbao");
            }
            else
            {
                SetLabel(GetTrans(costTrans, "cost_value_one"), LotterySys.Instance.GetDiamondDrawPrice());
                // Without a ticket, the red point appears only while CheckFirstDiamondDraw reports
                // true.
                if (LotterySys.Instance.CheckFirstDiamondDraw())
                {
                    SetActive(GetTrans(GetTrans("onece"), "redpoint"), true);
                }
                else
                {
                    SetActive(GetTrans(GetTrans("onece"), "redpoint"), false);
                }
                SetSprite(GetTrans(costTrans, "ico_cost_one"), "ico_hud_diamond");
            }
            // A zero delay makes the label update at once and then every second, until
            // HandleDiamondFree or a close cancels it.
            InvokeRepeating("UpdateDiamondFreeSec", 0.0f, 1.0f);
        }
    }

    /// <summary>
    /// A free draw turns the button free. With zero free draws left, the no-free text and the price
    /// are shown and no countdown starts; otherwise the price is shown and the countdown runs. The
    /// money icon is set in every case.
    /// </summary>
    void SetGoldOneDrawShow()
    {
        Transform costTrans = GetTrans(m_oneRootTrans, "cost_one");
        SetActive(GetTrans(m_oneRootTrans, "oneFreeSec"), true);
        // Gold single draws show no tip text and no fx.
        SetActive(GetTrans(m_oneRootTrans, "label_titletips_one"), false);
        SetActive(GetTrans(GetTrans("cost_one"), "fx"), false);
        
        if (LotterySys.Instance.CheckGoldFree())
        {
            HandleGoldFree();
        }
        else
        {
            if (LotterySys.Instance.GetGoldFreeNums() == 0)
            {
                SetLabel(GetTrans("oneFreeSec"), TextData.GetText(EnumText.ET_LotteryNoGoldFreeNumbers));
                // goldDrawValue gets the gold price only when no free draws remain.
                SetLabel(GetTrans("goldDrawValue"), LotterySys.Instance.GetGoldDrawPrice());
                SetLabel(GetTrans("cost_value_one"), LotterySys.Instance.GetGoldDrawPrice());
                SetActive(GetTrans(GetTrans("onece"), "redpoint"), false);
            }
            else
            {
                SetLabel(GetTrans("cost_value_one"), LotterySys.Instance.GetGoldDrawPrice());
                SetActive(GetTrans(GetTrans("onece"), "redpoint"), false);
                InvokeRepeating("UpdateGoldFreeSec", 0.0f, 1.0f);
            }
        }

        SetSprite(GetTrans(costTrans, "ico_cost_one"), "ico_hud_money");
    }
    #region handle btn click event
    void HandleClickDraw()
    {
        // The stored mode, not the button, decides gold versus diamond; the ten-equip button
        // bypasses this and always sends a diamond request.
        if (m_currentLotteryType == 1)
        {
            HandleClickGoldDraw();
        }
        else
        {
            HandleClickDiamondDraw();
        }
    }

    void HandleClickDrawTen()
    {
        if (m_currentLotteryType == 1)
        {
            HandleClickGoldDrawTen();
        }
        else
        {
            HandleClickDiamondDrawTen(DrawTypeEnum.Diamond_ten_card);
        }
    }

    /// <summary>
    /// isFree is decided at click time from CheckGoldFree, and the success callback passes that
    /// same flag back so LotterySys knows whether the draw was free. The request body, captured by
    /// the closure, is stored for the result window. A failed request only sets m_hasNetError.
    /// </summary>
    void HandleClickGoldDraw()
    {
        CSPackageBody msgBody = new CSPackageBody();
        msgBody.drawDo = new CSDrawDoReq();
        msgBody.drawDo.type = (int)DrawType.Gold;
        msgBody.drawDo.isFree = LotterySys.Instance.CheckGoldFree() ? 1 : 0;
        msgBody.drawDo.isBatch = 0;
        SendNetRequest(CS_CMD.CMD_DRAW_DO, msgBody, delegate (SCPackage msg)
        {
            LotterySys.Instance.HandleGoldLottery(msg.body.drawDo, msgBody.drawDo.isFree == 1);
            UITempDataPool.InsetData(EnumUITempData.ETD_LotteryData, msgBody);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lotteryResult_ui_window, true);

            if (AppsFlyerMgr.CheckNeedAppFlyer())
                AppsFlyerMgr.AFEvent(AppsFlyerMgr.AppsFlyerEvent.EVENT_NAME_LOTTERY, "1");
        }, delegate
        {
            LotterySys.Instance.m_hasNetError = true;
        });
    }

    void HandleClickGoldDrawTen()
    {
        CSPackageBody msgBody = new CSPackageBody();
        msgBody.drawDo = new CSDrawDoReq();
        msgBody.drawDo.type = (int)DrawType.Gold;
        // A gold ten draw is always paid and batched, so the free flag is fixed at zero.
        msgBody.drawDo.isFree = 0;
        msgBody.drawDo.isBatch = 1;
        SendNetRequest(CS_CMD.CMD_DRAW_DO, msgBody, delegate (SCPackage msg)
        {
            LotterySys.Instance.HandleGoldLottery(msg.body.drawDo, false);
            UITempDataPool.InsetData(EnumUITempData.ETD_LotteryData, msgBody);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lotteryResult_ui_window, true);

            if (AppsFlyerMgr.CheckNeedAppFlyer())
                AppsFlyerMgr.AFEvent(AppsFlyerMgr.AppsFlyerEvent.EVENT_NAME_LOTTERY, "1");
        }, delegate
        {
            LotterySys.Instance.m_hasNetError = true;
        });
    }

    /// <summary>
    /// isFree and isQuan are computed independently, so both can be 1 in the same request when a
    /// free draw and a Tongbao ticket are available together.
    /// </summary>
    void HandleClickDiamondDraw()
    {
        CSPackageBody msgBody = new CSPackageBody();
        msgBody.drawDo = new CSDrawDoReq();
        msgBody.drawDo.type = (int)DrawType.Diamond;
        msgBody.drawDo.isFree = LotterySys.Instance.CheckDiamondFree() ? 1 : 0;
        msgBody.drawDo.isBatch = 0;
        msgBody.drawDo.isQuan = LotterySys.Instance.CheckHasTongbao() ? 1 : 0;
        SendNetRequest(CS_CMD.CMD_DRAW_DO, msgBody, delegate (SCPackage msg)
        {
            LotterySys.Instance.HandleDiamondLottery(msg.body.drawDo, msgBody.drawDo.isFree == 1);
            UITempDataPool.InsetData(EnumUITempData.ETD_LotteryData, msgBody);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lotteryResult_ui_window, true);

            if (AppsFlyerMgr.CheckNeedAppFlyer())
                AppsFlyerMgr.AFEvent(AppsFlyerMgr.AppsFlyerEvent.EVENT_NAME_LOTTERY_CRYSTAL, "1");
        }, delegate
        {
            LotterySys.Instance.m_hasNetError = true;
        });
    }

    /// <summary>
    /// Maps the UI type to the server draw type, with any unexpected value falling back to the
    /// equip draw. The analytics tag is "so10" for the card draw and "bu10" for anything else.
    /// </summary>
    void HandleClickDiamondDrawTen(DrawTypeEnum type)
    {
        CSPackageBody msgBody = new CSPackageBody();
        msgBody.drawDo = new CSDrawDoReq();
        switch (type)
        {
            case DrawTypeEnum.Diamond_ten_card:
                msgBody.drawDo.type = (int)DrawType.DiamondBut10CardInfo;
                break;
            case DrawTypeEnum.Diamond_ten_equip:
                msgBody.drawDo.type = (int)DrawType.DiamondBut10Equip;
                break;
            default:
                msgBody.drawDo.type = (int)DrawType.DiamondBut10Equip;
                break;
        }
        //抽卡不需要选择是否要免费
        msgBody.drawDo.isFree = 0;
        msgBody.drawDo.isBatch = 1;
        // Uses the YinPiao ticket when one is held, matching the cost ShowTenToolFunction displays
        // for the ten draws.
        msgBody.drawDo.isQuan = LotterySys.Instance.CheckHasYinPiao() ? (1) : (0);
        SendNetRequest(CS_CMD.CMD_DRAW_DO, msgBody, delegate (SCPackage msg)
        {
            LotterySys.Instance.HandleDiamondLottery(msg.body.drawDo, false);
            UITempDataPool.InsetData(EnumUITempData.ETD_LotteryData, msgBody);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lotteryResult_ui_window, true);

            if (AppsFlyerMgr.CheckNeedAppFlyer())
            {
                string eventStr = "bu10";
                if (type == DrawTypeEnum.Diamond_ten_card)
                    eventStr = "so10";
                AppsFlyerMgr.AFEvent(AppsFlyerMgr.AppsFlyerEvent.EVENT_NAME_LOTTERY_CRYSTAL, eventStr);
            }
        }, delegate
        {
            LotterySys.Instance.m_hasNetError = true;
        });
    }
    #endregion
    #region handle free gold draw
    /// <summary>
    /// The label shows remaining and total free draws, e.g. 2 and 5 formatted into
    /// ET_GoldFreeDrawNums. Only the gold countdown is cancelled, since it would otherwise
    /// overwrite this label within a second.
    /// </summary>
    void HandleGoldFree()
    {
        SetLabel(GetTrans("oneFreeSec"), TextData.GetText(EnumText.ET_GoldFreeDrawNums, LotterySys.Instance.GetGoldFreeNums().ToString(), LotterySys.Instance.GetGoldTotalNums().ToString()));
        SetLabel(GetTrans("cost_value_one"), TextData.GetText(EnumText.ET_LotteryFree));
        SetActive(GetTrans(GetTrans("onece"), "redpoint"), true);
        CancelInvoke("UpdateGoldFreeSec");
    }

    /// <summary>
    /// Hides the countdown label instead of rewriting it, then stops the diamond countdown that
    /// writes to it.
    /// </summary>
    void HandleDiamondFree()
    {
        SetActive(GetTrans("oneFreeSec"), false);
        SetLabel(GetTrans("cost_value_one"), TextData.GetText(EnumText.ET_LotteryFree));
        SetActive(GetTrans(GetTrans("onece"), "redpoint"), true);
        CancelInvoke("UpdateDiamondFreeSec");
    }

    /// <summary>
    /// GetGoldFreeSec is used as a target time in the same unit as GetCurrentDateTime, and the
    /// difference is clamped at zero. E.g. 1000 minus 940 gives 60, which GetSecToStr formats; once
    /// the target passes, the label stays at 0 until a free event or a refresh changes it.
    /// </summary>
    void UpdateGoldFreeSec()
    {
        int leftFreeSec = LotterySys.Instance.GetGoldFreeSec() - TimerSys.Instance.GetCurrentDateTime();
        leftFreeSec = leftFreeSec < 0 ? 0 : leftFreeSec;
        SetLabel(GetTrans("oneFreeSec"), TextData.GetText(EnumText.ET_LeftFreeDrawSec, TortaDorTools.GetSecToStr(leftFreeSec)));
    }

    /// <summary>
    /// Writes the same oneFreeSec label as the gold countdown; only one mode's layout is shown at a
    /// time.
    /// </summary>
    void UpdateDiamondFreeSec()
    {
        int leftFreeSec = LotterySys.Instance.GetDiamondFreeSec() - TimerSys.Instance.GetCurrentDateTime();
        leftFreeSec = leftFreeSec < 0 ? 0 : leftFreeSec;
        SetLabel(GetTrans("oneFreeSec"), TextData.GetText(EnumText.ET_LeftFreeDrawSec, TortaDorTools.GetSecToStr(leftFreeSec)));

    }

    #endregion

    #region handle player desc btn
    /// <summary>
    /// 处理卡片信息描述提示按钮
    /// </summary>
    void HandleCardDescBtn()
    {
        // Title and content are placed in the pool before the info window is opened.
        UITempDataPool.InsetData(EnumUITempData.ETD_PopWindowTitle, TextData.GetText(EnumText.ET_CardDescBtnTitle));
        UITempDataPool.InsetData(EnumUITempData.ETD_PopWindowContent, TextData.GetText(EnumText.ET_CardDescBtnContent));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pop_info_ui_window, true);
    }

    void HandleEquipDescBtn()
    {
        // Same flow as the card description, with the equipment texts.
        UITempDataPool.InsetData(EnumUITempData.ETD_PopWindowTitle, TextData.GetText(EnumText.ET_EquipDescBtnTitle));
        UITempDataPool.InsetData(EnumUITempData.ETD_PopWindowContent, TextData.GetText(EnumText.ET_EquipDescBtnContent));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pop_info_ui_window, true);
    }
    #endregion
}
