/*
 * Lets the player choose how many units of one random bag item to open, then sends the use
 * request. OpenRandomBagOpenWindow stores the item id in UITempDataPool and opens the window.
 * InitWindow reads that id back, looks up the item config and resets the chosen count to 1. The
 * plus, minus and max buttons change m_chooseNum, and RefreshChooseNum clamps it to the owned
 * count and redraws it. The OK button sends CS_LOGIC_CMD_BAG_GIFT_USE and closes the window. The
 * static response handler turns the returned items into reward data and opens the reward window.
 */
using UnityEngine;
using tortador;
using zenrelin;
using System.Collections.Generic;

public class HandleRandomBagOpenWindow : WindowRoot {
    private ResItem m_randomBagItem;
    private int m_chooseNum;
    public override void InitWindow(bool open=true, int state=0) {
        InitCamera(open);        
        base.InitWindow(open, state);
        if (open) {
            // Reads the id stored under the same key by OpenRandomBagOpenWindow.
            int itemId = (int)UITempDataPool.GetData(EnumUITempData.ETD_OpenRandomBagID);
            m_randomBagItem = (ResItem)(m_resourceSys.GetEntry<ResItemsList>(itemId));            
        	// The count starts again at 1 on every open.
        	m_chooseNum = 1;
        	InitWindowDetail();			
        }
    }
	protected override void CreateWindow() {
    	base.CreateWindow();
        m_resourceSys = GameRoot.GetGameSystem<ResourceSys>();
	}
    protected override void HandleWidgetClick(GameObject gb){
        base.HandleWidgetClick(gb);
        switch(gb.name){    
            case "btn_plus":
            {
            	// There is no bound check here because RefreshChooseNum clamps the value; with 3
            	// owned, pressing plus at 3 gives 4, which is clamped back to 3.
            	m_chooseNum ++;
            	RefreshChooseNum();
            }
            break; 
            case "btn_reduce":
            {
            	m_chooseNum --;
            	RefreshChooseNum();
            }
            break;
             case "btn_max":
            {
            	BagItem item = PackSys.CreateInstance().GetItemByID(m_randomBagItem.ID);
			    m_chooseNum = item.num;	
			    RefreshChooseNum();
            }
            break;
            case "okbtn":
            {
            	// The request is sent before the window closes, and the response handler is
            	// static, so it does not need this window to still be open.
            	OnOpenRandomBagReq();
            	InitWindow(false);
            }
            break;
            case "closebtn":
            {
            	InitWindow(false);
            }
            break;
        }
    }
    /// <summary>
    /// 初始化窗口
    /// </summary>
    private void InitWindowDetail() {
        // If there is no item config the window closes at once instead of drawing empty fields.
        if(NullUtil.IsNull(m_randomBagItem)){
			 InitWindow(false);
			 return;
		}	
        Transform _caseOpen = GetTrans("case_open");
		Transform _case=GetTrans(_caseOpen, "case");
		SetSprite(GetTrans(_case,"ico"),m_randomBagItem.icon);
    	SetQulity(GetTrans(_case, "quality"), m_randomBagItem.quality);		
		SetLabel(GetTrans(_case,"name"),"[ffe1ad]"+m_randomBagItem.name);	
		BagItem item = PackSys.CreateInstance().GetItemByID(m_randomBagItem.ID);
		SetLabel(GetTrans(_case,"num"),"[f6b202]"+TextData.GetText(3155,item.num.ToString()));	
		RefreshChooseNum();	
    }
    
    private void RefreshChooseNum(){
    	BagItem item = PackSys.CreateInstance().GetItemByID(m_randomBagItem.ID);
    	// The lower bound is applied before the upper one. With 0 owned the count becomes 1 and
    	// then 0, and OnOpenRandomBagReq then refuses to send.
    	if(m_chooseNum < 1)
			 m_chooseNum = 1;
		if(m_chooseNum > item.num)
			 m_chooseNum = item.num;		
		Transform _numRoot = GetTrans(GetTrans("case_open"),"choose_num");
		// Shows the chosen count over the owned count, for example "2/5".
		SetLabel(GetTrans(_numRoot,"num"),m_chooseNum+"/"+item.num);	
    }
    
    private void OnOpenRandomBagReq(){
    	BagItem item = PackSys.CreateInstance().GetItemByID(m_randomBagItem.ID);
    	// Checks the count again against the current owned count before building the request.
    	if(m_chooseNum > item.num || m_chooseNum <=0)
    		return;
    	CSPackageBody body = new CSPackageBody();
        CSBagGiftUseReq req = new CSBagGiftUseReq();
        req.id = m_randomBagItem.ID;
        req.num = m_chooseNum;
        body.bagGiftUseReq = req;
        CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_BAG_GIFT_USE;
        SendNetRequest(cmd, body, new NetMsgCallBack(OnOpenRandomBagRsp));
        
    }
    public static void OpenRandomBagOpenWindow(int itemId) {
        UITempDataPool.InsetData(EnumUITempData.ETD_OpenRandomBagID, itemId);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.secret_case_ui_window, true);
    }

    private static void OnOpenRandomBagRsp(SCPackage msg) {    
    	List<RewardItem> itemList = new List<RewardItem>();
        foreach (var item in msg.body.bagGiftUseRsp.items) {
            // Each returned id and count becomes one RewardItem, in the order the server sent
            // them.
            itemList.Add(new RewardItem(item.id, item.num, 0));
        }
         
        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData,new RewardData("",itemList));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true);
     }
}
