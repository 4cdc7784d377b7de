/*
 * Shows four quality checkboxes (white, green, blue, purple), each tied to one bit of an integer
 * mask that is used either for selling or for strengthening. InitWindow records the state, sets
 * the title and checks the boxes from a mask stored in EquipSys or CFuWenSys.
 * TogglesChosenInSaleQualityWindow reads the boxes back into a mask. On YesBtn, the strengthening
 * states publish that mask at once. Every other state goes through OnFirstConfirmClicked, which
 * counts and prices the selection and opens the error window with a callback that finishes the
 * sale and closes this window.
 */
using System;
using UnityEngine;
using tortador;
using zenrelin;

public class SaleQualityTipsUIWindow : WindowRoot {
    private const int SaleQualityType = 1;//装备回收状态

    /// <summary>
    /// Window state passed to InitWindow; compared with TortaDorState values to choose the title,
    /// the stored mask and the confirm path, and a value of 200 or more selects the pet equipment
    /// sale callback.
    /// </summary>
    private int m_state;

	private Transform m_titleTrans;
	
	public override void InitWindow(bool open = true, int state = 0) {
		// InitCamera runs before base.InitWindow; when open is false, this method stores the state
		// but changes neither the title nor the toggles.
		InitCamera(open);
        base.InitWindow(open, state);

        m_state = state;//状态为1表示装备回收状态，2表示锻造和装配状态，3表示符文锻造状态

        if (open)
        {
            // The four sale-like states all read EquipSys.m_sell_quality and differ only in title
            // text; a state matching no branch leaves the title and checkboxes as they were.
            if (m_state == (int)TortaDorState.equip_sale_quality_tips)
            {
                SetLabel(m_titleTrans, TextData.GetText(108101));

                RefreshToggle(EquipSys.Instance.m_sell_quality);
            }
            else if (m_state == (int)TortaDorState.equip_remelt_quality_tips)
            {
                SetLabel(m_titleTrans, TextData.GetText(108107));
                
                RefreshToggle(EquipSys.Instance.m_sell_quality);
            }
            else if (m_state == (int)TortaDorState.equip_decompose_quality_tips)
            {
                SetLabel(m_titleTrans, TextData.GetText(108108));

                RefreshToggle(EquipSys.Instance.m_sell_quality);
            }
            else if (m_state == (int)TortaDorState.equip_reconstruct_quality_tips)
            {
                SetLabel(m_titleTrans, TextData.GetText(108109));

                RefreshToggle(EquipSys.Instance.m_sell_quality);
            }
            else if (m_state == (int)TortaDorState.equip_strength_quality_tips)
            {
                SetLabel(m_titleTrans, TextData.GetText(108102));
                
                RefreshToggle(EquipSys.Instance.m_strength_quality);
            }
            else if (m_state == (int)TortaDorState.fuwen_strength_quality_tips)
            {
                SetLabel(m_titleTrans, TextData.GetText(108102));

                RefreshToggle(CFuWenSys.Instance.m_strength_quality);
            }
        }
	}

    private void RefreshToggle(int flag)
    {
        UIToggle checkbox_white = GetToggleScript(GetTrans("checkbox_white"));
        // Each box is checked when its bit is set; e.g. a mask of eQuality_White | eQuality_Blue
        // checks white and blue and unchecks green and purple.
        checkbox_white.value = (flag & (int)EEquipRageLevel.eQuality_White) == 0 ? false : true;
        UIToggle checkbox_green = GetToggleScript(GetTrans("checkbox_green"));
        checkbox_green.value = (flag & (int)EEquipRageLevel.eQuality_Green) == 0 ? false : true;
        UIToggle checkbox_blue = GetToggleScript(GetTrans("checkbox_blue"));
        checkbox_blue.value = (flag & (int)EEquipRageLevel.eQuality_Blue) == 0 ? false : true;
        UIToggle checkbox_purple = GetToggleScript(GetTrans("checkbox_purple"));
        checkbox_purple.value = (flag & (int)EEquipRageLevel.eQuality_Purple) == 0 ? false : true;
    }

	protected override void CreateWindow() {
        base.CreateWindow();

		m_titleTrans = GetTrans( "title" );

        // Only white is preset here; InitWindow later overwrites all four from the stored mask for
        // any recognised state.
        UIToggle checkbox_white = this.GetToggleScript(GetTrans("checkbox_white")) as UIToggle;
        checkbox_white.value = true;
	}
	
	//按钮统一处理方法
	protected override void HandleWidgetClick( GameObject gb ) 
	{
        if (!CheckBtnCanClick(gb)) return;
		
		base.HandleWidgetClick(gb);
		
		switch( gb.name ) {
			case "YesBtn":
                // Every state other than the two strengthening ones collapses to SaleQualityType,
                // so the sale branch handles all sale-like states.
                int type = m_state; 
                if (m_state != (int)TortaDorState.equip_strength_quality_tips && m_state != (int)TortaDorState.fuwen_strength_quality_tips) 
                    type = SaleQualityType;
                if (type == SaleQualityType)
                {
                    OnFirstConfirmClicked(TogglesChosenInSaleQualityWindow(), type);
                }
                else if (type == (int)TortaDorState.equip_strength_quality_tips || type == (int)TortaDorState.fuwen_strength_quality_tips)
                {
                    // Strengthening needs no confirmation: the mask and state go out as an event,
                    // and the window manager closes this window.
                    EventSys.Instance.AddEvent(EEventType.SelectQualityTips, TogglesChosenInSaleQualityWindow(), type); 
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sale_quality_tips_ui_window, false);
                }
				break;
			case "NoBtn":
            case "closebtn":
            case "bg_blk":
				// The closing paths publish nothing, so no mask is sent.
				InitWindow( false );//关闭UIWindow
				break;
		}
	}//end func: HandleWidgetClick

    UIToggle GetToggleScript(Transform trans)
    {
        // Each checkbox_* node must contain a note child that holds a checkbox child carrying the
        // UIToggle.
        Transform noteTf = GetTrans(trans, "note");
        Transform checkBoxTf = GetTrans(noteTf, "checkbox");

        return checkBoxTf.GetComponent<UIToggle>() as UIToggle;
    }

    private void OnFirstConfirmClicked(int flag, int state)
    {
        // Ignores the click once the window has been closed.
        if (m_open == false) return;
		
        EquipSys.CSelectedEquipsNumAndPrice saleInfo = new EquipSys.CSelectedEquipsNumAndPrice(flag, state);
        // The selection is built from the mask and state; an empty total, e.g. when nothing is
        // selected, shows a tip instead of the confirm dialog.
        if ((saleInfo.equipNum + saleInfo.itemNum + saleInfo.m_petEquuipNum) <= 0)
        {
            WindowRoot.ShowTips(TextData.GetText(191109));//请选择要出售的装备和物品
            return;
        }

        // The static content and callback of HandleErrorWindow are set before the error window
        // opens; the text shows the combined count and price of equipment, items and pet
        // equipment.
        HandleErrorWindow.m_contentStr = TextData.GetText(191108, (saleInfo.equipNum + saleInfo.itemNum + saleInfo.m_petEquuipNum).ToString(), (saleInfo.equipsTotalSalePrice + saleInfo.itemsTotalSalePrice + saleInfo.m_petEquipTotalSalePrice).ToString());
        // The choice depends on m_state, not on the state argument, which is always
        // SaleQualityType here; the lambda keeps this saleInfo for the later confirm click.
        if (m_state >= 200)//宠物装备出售回调 
            HandleErrorWindow.m_okCallBack = delegate(object o1, object o2) { HandlePetEquipSaleConfirm(saleInfo); };
        else HandleErrorWindow.m_okCallBack = OnSecondConfirmClicked;

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
    }

    private void HandlePetEquipSaleConfirm(EquipSys.CSelectedEquipsNumAndPrice saleInfo)
    {
        // Items take precedence: when any are selected, they are sold by network request and pet
        // equipment is not sent in this call; otherwise pet equipment ids go out in ascending
        // order through the batch-sale event.
        if (saleInfo.itemNum > 0)
        {
            WindowRoot.SendNetRequest((CS_CMD)20005, saleInfo.body, delegate(SCPackage msg)
            {
                // Runs when the reply arrives, after this window has already been closed below.
                WindowRoot.ShowTips(TextData.GetText(105003, saleInfo.itemNum.ToString(), saleInfo.itemsTotalSalePrice.ToString()));
                EventSys.Instance.AddEventNow(EEventType.PetSys_RefreshEquipBag);
            });
        }
        else if (saleInfo.m_petEquips.Count > 0)
        {
            saleInfo.m_petEquips.Sort((int a, int b) => a - b);
            EventSys.Instance.AddEvent(EEventType.PetSys_EquipBatchSale, saleInfo.m_petEquips);
        }

        // Closes the window whichever branch ran, without waiting for the network reply.
        InitWindow(false, 0);
    }

    /// <summary>
    /// The parameters match the HandleErrorWindow ok callback and are unused; the mask is read from
    /// the toggles again at this moment, and type is derived as in HandleWidgetClick.
    /// </summary>
    private void OnSecondConfirmClicked(object param1 = null, object param2 = null)
    {
        int type = m_state;
        if (m_state != (int)TortaDorState.equip_strength_quality_tips && m_state != (int)TortaDorState.fuwen_strength_quality_tips) 
            type = SaleQualityType;
        EventSys.Instance.AddEvent(EEventType.SelectQualityTips, TogglesChosenInSaleQualityWindow(), type);
        InitWindow(false, 0);
    }

    private int TogglesChosenInSaleQualityWindow()
    {
        // Starts empty, so with no box checked the result is 0; e.g. green and purple checked give
        // eQuality_Green | eQuality_Purple.
        int flag = 0;
        
        UIToggle checkbox_white = this.GetToggleScript(GetTrans("checkbox_white"));
        UIToggle checkbox_green = this.GetToggleScript(GetTrans("checkbox_green"));
        UIToggle checkbox_blue = this.GetToggleScript(GetTrans("checkbox_blue"));
        UIToggle checkbox_purple = this.GetToggleScript(GetTrans("checkbox_purple"));
        
        if (checkbox_white.value == true)
            flag = flag | (int)EEquipRageLevel.eQuality_White;
        if (checkbox_green.value == true)
            flag = flag | (int)EEquipRageLevel.eQuality_Green;
        if (checkbox_blue.value == true)
            flag = flag | (int)EEquipRageLevel.eQuality_Blue;
        if (checkbox_purple.value == true)
            flag = flag | (int)EEquipRageLevel.eQuality_Purple;
        
        return flag;
    }
}//end class
