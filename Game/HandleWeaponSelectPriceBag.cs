/*
 * Lets the player pick one weapon from a selectable gift bag and claim either one or a batch of
 * it. OpenWeaponSelectPriceBagWin sets the static state (compose flag, available count, bag item
 * config) and then opens the window. InitWindow lists the bag's award entries and labels the batch
 * button from m_num. Clicking a cell toggles the selection in m_selectInd, and clicking a child
 * inside a cell opens equip tips. Both confirm buttons go through HandleSelectWeaponReq, which can
 * first send a compose request and then, in its callback, the gift use request from
 * DoSelectWeapon.
 */
using UnityEngine;
using zenrelin;
using tortador;
using System;

/// <summary>
/// 武器筛选礼包
/// </summary>
class HandleWeaponSelectPriceBag : WindowRoot {
	/// <summary>
	/// Shorthand for the shared EventSys instance.
	/// </summary>
	EventSys EventMgr { get { return EventSys.Instance; } }
	private Vector2 m_vec = new Vector2(353f, 134f);
	private TortaDorLimitScrollView m_scr;
	private string m_itemName = "clothes_show_item";
	private GameObject m_itemObject;
	private AwardItem m_giftBag;//礼包数据
	/// <summary>
	/// These statics are set by the static open method before the window exists, and every instance
	/// of this window reads them.
	/// </summary>
	private static ResItem m_selectItem;
						
	/// <summary>
	/// -1 means nothing is selected, and while it holds both confirm buttons are greyed.
	/// </summary>
	private int m_selectInd = -1;
	private static int m_num = 0;
	/// <summary>
	/// Indexed by an item's set value minus one, so set 1 uses the first text id and set 6 the
	/// last; the array length covers sets 1 to 6.
	/// </summary>
	private Array setStresID = new int[]{171230,171231,171232,171233,171234,171405};
	//数据是否需要预先装成武器包
	private static bool m_needCompose = false;

	public override void InitWindow(bool open=true, int state=0) {
		InitCamera(open,true);		
		base.InitWindow(open, state);       
		if (open) {
			// The selection is cleared on every open, so InitWindowDetail always starts with both
			// buttons greyed.
			m_selectInd = -1;
			InitWindowDetail();
        } else{
			CloseWindowDetail();
		}
    }

	protected override void CreateWindow() {
    	base.CreateWindow();      
    	m_resourceSys = GameRoot.GetGameSystem<ResourceSys>();
	}
    
    private void CloseWindowDetail() {
		m_selectInd = -1;
    }

    private void InitWindowDetail() {
    	if (null == m_scr) {
			m_scr = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(GetTrans("scrollRoot").gameObject);
        	GameObject item = ResourceMgr.InitAsset(RessType.RT_UIItem, m_itemName, RessStorgeType.RST_Never) as GameObject;
            // The list has one column of 353 by 134 entries and scrolls vertically.
            m_scr.Init(GetTrans("scrollRoot"), item, null, null, null,m_vec, new Vector2(1,4), LimitScrollViewDirection.SVD_Vertical, false);
        	m_scr.SetInitItemCall(SetItemDataToUI);
        }
		// The award config shares its id with the bag item, so m_selectItem must already have been
		// set by OpenWeaponSelectPriceBagWin.
		m_giftBag =  (AwardItem)(GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAwarditemList>(m_selectItem.ID));

		if(NullUtil.IsNull(m_giftBag)){
			InitWindow(false);
			return;
		}
		m_scr.InitItemCount(m_giftBag.item.Count, true);
		SetLabel(GetTrans("title"),m_giftBag.maintitle);//接口要求
		//根据剩余数量判断该显示什么按钮
		//num<10为一键选择n个,n>=10为一键选择10个
		if(m_num < 10){
			if (m_num >=2) {
				SetLabel(GetTrans("selectTenBtn/label"),TextData.GetText(510010, m_num.ToString()));//确认选择n个
			} else {
				SetLabel(GetTrans("selectTenBtn/label"),TextData.GetText(510010, "2"));
			}
			
		}
		else{
			SetLabel(GetTrans("selectTenBtn/label"),TextData.GetText(510012));//确认选择十个
		}

		SetLabel(GetTrans("selectReqBtn/label"),TextData.GetText(510011));//确认选择1个			
        if (m_selectInd < 0) {
			SetGray(GetTrans("selectReqBtn"),true);
			SetGray(GetTrans("selectTenBtn"),true);
        } else{
			SetGray(GetTrans("selectReqBtn"),false);
			SetGray(GetTrans("selectTenBtn"),false);
        }
    }

    void SetItemDataToUI(Transform trans, int index) {		
        // The entry index is written into the name so that click handling can parse it back.
        trans.name = m_itemName+index;
        SetActive(GetTrans(trans,"time_countdown"),false);
        SetActive(GetTrans(trans,"bg_selected"),false);
		SetActive(GetTrans(trans,"txt_present"),false);
		SetActive(GetTrans(trans,"txt_weapon_kind"),true);//强制显示


		ResItem _itemInfo = (ResItem)(m_resourceSys.GetEntry<ResItemsList>(m_giftBag.item[index].id));
		SetSprite(GetTrans(trans, "ico"),_itemInfo.icon);
   		SetQulity(GetTrans(trans, "quality"), _itemInfo.quality);		
		SetLabel(GetTrans(trans,"name"),_itemInfo.name);	
		SetGemItemFx(trans,_itemInfo);
		// For example set 3 reads the third entry of setStresID; set 0 leaves the kind label
		// empty.
		if(_itemInfo.set > 0){
			SetLabel(GetTrans(trans,"txt_weapon_kind"),TextData.GetText((int)setStresID.GetValue(_itemInfo.set-1)));
		}else{
			SetLabel(GetTrans(trans,"txt_weapon_kind"),"");
		}

		Transform _numRoot = GetTrans(trans,"num");
		// The count badge is shown only when an entry grants more than one unit.
		if(m_giftBag.item[index].num > 1){
			SetActive(_numRoot,true);
			SetLabel(_numRoot,m_giftBag.item[index].num);	
		}
		else{
			SetActive(_numRoot,false);
		}
        SetActive(GetTrans(trans,"xianshi_clothes"),false);
    }

	protected override void HandleWidgetClick(GameObject gb) {
		// Clicks that CheckBtnCanClick rejects are dropped before the base handler or any branch
		// runs.
		if(!CheckBtnCanClick(gb)) return;	
        base.HandleWidgetClick(gb);
        switch(gb.name)
        {   
        	//一个按钮
            case "selectReqBtn":{
          		HandleSelectWeaponReq(1);
            }break;
            case "closeBtn":
			case "bg":
			{
				InitWindow(false);
			}
            break;
           //多个按钮
            case "selectTenBtn":{
				HandleSelectWeaponReq(2);
            }break;            
         }    
                
 		// The parent name selects the branch: a parent of scrollRoot means a whole cell was
 		// clicked, and a parent named like a cell means a child inside a cell was clicked.
 		string name = gb.transform.parent.name;
		if(name == "scrollRoot"){
			//gray old
			Transform _old = GetTrans(gb.transform.parent, m_itemName+m_selectInd);
			if(null != _old)
				SetActive(GetTrans(_old,"bg_selected"),false);
			// Clicking the cell that is already selected clears the selection.
			if(gb.transform == _old)
				m_selectInd = -1;
			else	{
				SetActive(GetTrans(gb.transform, "bg_selected"), true);		
				m_selectInd = int.Parse(gb.name.Substring(m_itemName.Length,gb.name.Length - m_itemName.Length));
			}
			if (m_selectInd < 0) {
				SetGray(GetTrans("selectReqBtn"),true);
				SetGray(GetTrans("selectTenBtn"),true);
			} else{
				
				SetGray(GetTrans("selectReqBtn"),false);
				// The batch button is enabled only when more than one is available; otherwise it
				// keeps the grey state set earlier.
				if (m_num > 1) {
					SetGray(GetTrans("selectTenBtn"), false);
				}
			}
						
		}
				
		//显示tips;
		if(name.Contains(m_itemName)){
			// Recovers the entry index from the parent cell name, for example "clothes_show_item2"
			// gives 2.
			int index=int.Parse(name.Substring(m_itemName.Length,name.Length -m_itemName.Length));
			WeaponBagItem pdata = new WeaponBagItem();
			pdata.m_equip = new EquipData(m_giftBag.item[index].id);
			pdata.m_type = (int) ContainerType.CT_EQUIP;
			EquipTipsUIWindow.SetTipsInfo(pdata, null, null);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true,1);
			
		}
    }

    /// <summary>
    /// 点击回调
    /// </summary>
    private void HandleSelectWeaponReq(int flag) {
		if (m_needCompose) {
			//这是需要装进武器包
			CSPackageBody body = new CSPackageBody();
			body.bagComposeReq = new CSBagComposeReq();
			body.bagComposeReq.id = m_selectItem.ID;			
			// Records the selection at send time. The callback swaps it into m_selectInd for
			// DoSelectWeapon and then restores it, so a later click cannot change which weapon is
			// claimed.
			int composeInd = m_selectInd;
			CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_BAG_COMPOSE;		
			SendNetRequest(cmd, body,new NetMsgCallBack((msg) => {
				WindowRoot WeaponListWin = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.pack_ui_window);
				if (null != WeaponListWin && WeaponListWin.m_open) {
					// Reopens the pack window in its current state so that it redraws, but only if
					// it is already open.
					TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_ui_window, true, WeaponListWin.m_selfOpenState);
				}
				EventMgr.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow, null, null);
				int curInd = m_selectInd;
				m_selectInd = composeInd;
				DoSelectWeapon(flag);
				m_selectInd = curInd;
			}));					
			return;
		}
		DoSelectWeapon(flag);
	}

	//flag= 1 已经指定为一个选择,2 根据m_num为选择个数
	private void DoSelectWeapon(int flag) {
		// Copied into a local so the response callback reports the weapon that was requested.
		int slInd = m_selectInd;
		//发送请求		
		CSPackageBody body = new CSPackageBody();
		CSBagGiftUseReq giftReq = new CSBagGiftUseReq();
		giftReq.id = m_selectItem.ID;
		if (flag == 1) {
			giftReq.num = 1;	
		} else {
			// The batch size is capped at 10: m_num 25 sends 10 and m_num 4 sends 4.
			giftReq.num = m_num < 10 ? m_num : 10;
		}
		giftReq.weapon = m_giftBag.item[slInd].id;
		body.bagGiftUseReq = giftReq;
		CS_CMD cmd = CS_CMD.CS_LOGIC_CMD_BAG_GIFT_USE;
		SendNetRequest(cmd, body, new NetMsgCallBack((msg) => {
			ResItem iteminfo  = EquipSys.GetEquipConfig(m_giftBag.item[slInd].id);
			// The count shown is the batch size times the entry's count, for example 3 times 2
			// shows X6.
			ShowTips(TextData.GetText(1783) + GetqulityColor(m_selectItem.quality) + TortaDorTools.AssembleStr(iteminfo.name, " X", giftReq.num * m_giftBag.item[slInd].num));
			WindowRoot WeaponListWin = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.pack_ui_window);
			if (null != WeaponListWin && WeaponListWin.m_open) {
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_ui_window, true, WeaponListWin.m_selfOpenState);
			}
			EventMgr.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow, null, null);
			InitWindow(false);
		}));		
	}
    
    /// <summary>
    /// 打开武器筛选礼包
    /// </summary>
    /// <param name="id">id</param>
	public static void OpenWeaponSelectPriceBagWin(int id, bool needCompose, int num = 1) {
		m_needCompose = needCompose;
		m_num = num;
		// If the lookup fails the window is not opened, but m_needCompose and m_num have already
		// been overwritten.
		m_selectItem = (ResItem)(GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(id));
		if(NullUtil.IsNull(m_selectItem)){
			return;
		}
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.price_select_ui_window, true);
	}
	
	/// <summary>
	/// Resets a cell's gem decoration: it hides fx_root and light and turns the icon white. For
	/// items that have a gem config and type 9, it creates any missing fx_root or light node and
	/// then applies the level effects and the gem colour.
	/// </summary>
	private void SetGemItemFx(Transform transItemRoot,ResItem ItemInfo){
		Transform iconFrame = GetTrans(transItemRoot,"frame");
		if(iconFrame==null)
			return;
		Transform trans_fx_root = GetTrans(iconFrame,"fx_root");
		Transform trans_light = GetTrans(iconFrame,"light");

		if(trans_fx_root!=null){
			SetActive(trans_fx_root,false);
		}
		if(trans_light!=null){
			SetActive(trans_light,false);
		}
		Transform iconTexture = GetTrans(iconFrame,"ico");
		
		if(iconTexture!=null){
			// Resets the tint before any gem colour is applied, so a cell without a gem shows the
			// icon's plain colours.
			iconTexture.gameObject.GetComponent<UIWidget>().color = new Color(1f,1f,1f);
		}
		
		
		if(ItemInfo== null)
			return;
		ResGemsItem gemInfo = GameRoot.GetGameSystem<CGemstoneSys>().GetGemsItemByID(ItemInfo.ID);
		if(gemInfo!=null && ItemInfo.type ==9){
			//创建fxroot和light


			if(trans_fx_root==null){
				// The effect root is placed at the icon's position on the frame's layer so the
				// effects line up with the icon and render with it.
				GameObject obj = new GameObject();
				obj.name = "fx_root";
				trans_fx_root = obj.transform;
				trans_fx_root.parent = iconFrame;
				trans_fx_root.localPosition = iconTexture.localPosition;
				trans_fx_root.localScale = Vector3.one;
				NGUITools.SetLayer(obj,iconFrame.gameObject.layer);
			}
			//创建light
			if(trans_light==null){
				GameObject objlight = new GameObject();
				objlight.name = "light";
				trans_light = objlight.transform;
				trans_light.parent = iconTexture;
				trans_light.localPosition = Vector3.zero;
				trans_light.localScale = Vector3.one;
				UISprite sprlight = trans_light.gameObject.AddComponent<UISprite>();

				NGUITools.SetLayer(objlight,iconFrame.gameObject.layer);

				UISprite iconSprite = iconTexture.GetComponent<UISprite>();
				// The light sprite is drawn one depth above the icon and sized to match it.
				sprlight.depth = iconSprite.depth + 1;
				sprlight.SetDimensions((int)(iconSprite.localSize.x),(int)(iconSprite.localSize.y));
				sprlight.type = UISprite.Type.Sliced;
				
			}
			//获取
			Vector2 vect = iconTexture.GetComponent<UISprite>().localSize;
			// The icon width is passed in to scale the level effects.
			ShowGemFxByLevel(trans_fx_root,ItemInfo.gemlevel,vect.x,ItemInfo);
			SetGemColor(iconTexture,ItemInfo.color,ItemInfo);
			SetActive(trans_fx_root,true);
			SetActive(trans_light,true);

		}
		
	}


}
