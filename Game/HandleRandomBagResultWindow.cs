/*
 * Shows, in a scrolling grid, the items returned by a bag gift use response.
 * OpenRandomBagResultWindow stores the response in UITempDataPool and opens the window. InitWindow
 * reads the response back and closes the window if it is null. The scroll view is built on the
 * first open only, and SetItemDataToUI fills each cell by looking the item id up in the item, card
 * state and avatar tables. Clicking OK or the background closes the window.
 */
using UnityEngine;
using tortador;
using zenrelin;

class HandleRandomBagResultWindow : WindowRoot {
    const string m_itemPrefabName = "packItem";
    private Vector2 m_vec = new Vector2(80f, 80f);
    private TortaDorLimitScrollView m_scr;
    private SCBagGiftUseRsp m_result;
    public override void InitWindow(bool open=true, int state=0) {
        InitCamera(open,true);        
        base.InitWindow(open, state);       
        if (open) {        
        	m_result =  (SCBagGiftUseRsp)UITempDataPool.GetData(EnumUITempData.ETD_RandomBagRes);        
            if(m_result==null){
            	InitWindow(false);
            	return;
            }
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
            case "okbtn":
            case "bg":
            {
            	InitWindow(false);
            }
            break;
        }

        // Cells are direct children of scroll_view_root. The index is the suffix that
        // SetItemDataToUI put into the cell name, for example "packItem12" gives 12.
        string parentName=gb.transform.parent.name;
        if(parentName == "scroll_view_root"){
            CDebug.LogError("should show item detail info");
            int ind = int.Parse(gb.name.Substring(m_itemPrefabName.Length,gb.name.Length - m_itemPrefabName.Length));
        }
    }
    /// <summary>
    /// 初始化窗口
    /// </summary>
    private void InitWindowDetail() {
        // The scroll view and prefab are set up once and reused on later opens; only the item
        // count is reset each time.
        if (null == m_scr) {
            m_scr = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans("scroll_view_root").gameObject);
            GameObject item = ResourceMgr.InitAsset(RessType.RT_UIItem, m_itemPrefabName, RessStorgeType.RST_Never) as GameObject;
            int rowCount = 4;
			// The scroll view is set up with the 80 by 80 m_vec, the 4 by 5 vector and vertical
			// scrolling.
			m_scr.Init(GetTrans("scroll_view_root"), item, null, null, null, m_vec, new Vector2(rowCount,5), LimitScrollViewDirection.SVD_Vertical);
            m_scr.SetInitItemCall(SetItemDataToUI);
        }
        m_scr.InitItemCount(m_result.items.Count, true);
    }

    void SetItemDataToUI(Transform trans, int index) {
        // The index is written into the name so that HandleWidgetClick can parse it back.
        trans.name = m_itemPrefabName+index;
        // Hides the selection, upgrade and star markers, which this result view does not use.
        SetActive(GetTrans(trans,"chose"),false);   
        SetActive(GetTrans(trans,"canStrongAnim"),false);
        SetActive(GetTrans(trans,"label_star"),false);
        ResItem _itemInfo = (ResItem)(m_resourceSys.GetEntry<ResItemsList>(m_result.items[index].id));
        if(_itemInfo!=null){
			CheckGemIsCanShow(trans, _itemInfo, true, null);
        	SetSprite(trans.Find("icon"),_itemInfo.icon);
    		SetLabel(trans.Find("num"),m_result.items[index].num);
    		SetItemQulity(trans.Find("level"), _itemInfo);	
        }
		// The card lookup runs even when an item entry was found, so if an id matches both tables
		// the card icon, count and quality overwrite the item ones.
		CardState _cardInfo = (CardState)(m_resourceSys.GetEntry<ResCardStateList>(m_result.items[index].id));
		if(_cardInfo!=null){
			SetSprite(trans.Find("icon"),_cardInfo.icon);
    		SetLabel(trans.Find("num"),m_result.items[index].num);
    		SetQulity(trans.Find("level"), _cardInfo.quality);		
		} else
		{
			int gbRes = m_result.items[index].id;
			// Female avatar entries sit 1000 ids above the returned id, so id 5001 is looked up as
			// 6001.
			if(CAccMgr.Instance.Sex==ACC_SEX.Female)
				gbRes+=1000;
			ResAvatar _avatarInfo = (ResAvatar)(m_resourceSys.GetEntry<ResAvatarList>(gbRes));			
			if(_avatarInfo!=null){
    			SetSprite(trans.Find("icon"),_avatarInfo.icon);
	    		SetLabel(trans.Find("num"),m_result.items[index].num);
	    		SetQulity(trans.Find("level"), _avatarInfo.quality);			
			} else
			{
				// The avatar fallback runs whenever no card entry matches, whatever the item
				// lookup returned.
				CDebug.LogError(" not find the id in equip.xls item.xls cardState.xls avatar.xls");
			}
		}
    }

    /// <summary>
    /// 打开随机宝箱开启结果示意图
    /// </summary>
    /// <param name="res">res</param>
    public static void OpenRandomBagResultWindow(SCBagGiftUseRsp res) {
        UITempDataPool.InsetData(EnumUITempData.ETD_RandomBagRes, res);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.secret_case_get_ui_window, true);
    }
    
}
