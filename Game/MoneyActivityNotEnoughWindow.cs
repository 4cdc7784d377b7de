/*
 * Shows a "not enough resources" popup listing ways to get more of the resource named by the
 * opening state. State 100010 instead opens the diamond window in buy or cannot-buy mode,
 * depending on physical power, and returns without opening this window. For other states, the
 * state is stored, the header texts are chosen by state, and a horizontal scroll view is filled
 * from CMoneyNotEnoughSys.GetShowList, padded with gray placeholders to at least three slots.
 * Clicking an entry calls GoAhead with its completion type and parameters, then closes the window.
 */
using System.Collections.Generic;
using UnityEngine;
using zenrelin;
using tortador;

//物资不足界面
public class MoneyActivityNotEnoughWindow : WindowRoot
{
	/// <summary>
	/// Used both to load the item template and in the "index_prefabName" item names that the click
	/// handler matches back to list indices.
	/// </summary>
	string itemPrefabName = "money_notenough_item";
	TortaDorScollView m_ScrollView;

	 Vector2 scrollViewScale = new Vector2(192, 268);  
	GameObject gb;
	
	private int m_state;		//来自于哪里关闭该窗口
	private List<Currencyguide> itemList;		//物品列表
	
	//初始化界面
	public override void InitWindow(bool open = true, int state = 0)
	{
		// The diamond window opens in cannot-buy mode when getbyTime has reached getMaxByTime, and
		// in can-buy mode otherwise.
		if(open && 100010==state)
		{
			if(PhysicalPower.CreateInstance().getbyTime() >= PhysicalPower.CreateInstance().getMaxByTime()){
				BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_CantBuy,0,null,EnumUISounds.UI_Physical_Buy_1);
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window,true,0,"");
				return;
			}

			BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_CanBuy,0,null,EnumUISounds.UI_Physical_Buy_1);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window,true,0,"");
			return;
		}
		
		InitCamera(open, false, -1, false);
		base.InitWindow(open, state);
		if(open)
		{
			// m_state must be set before InitWindowDetial, which uses it to choose the texts and
			// the list.
			m_state = state;
			InitWindowDetial();
		}
	}
	
	protected override void CreateWindow ()
	{
		base.CreateWindow ();

		// The item template is loaded once and reused every time the scroll view is filled.
		gb =  (GameObject)ResourceMgr.InitAsset (RessType.RT_UIItem,itemPrefabName,RessStorgeType.RST_Never);
		
	}
	
	//初始化界面
	private void InitWindowDetial()
	{
		//针对文本数据
		switch(m_state)
		{
		case 100000:
			SetLabel(GetTrans("head"), TextData.GetText(400212));
			SetLabel(GetTrans(GetTrans("content"), "txt_num"), TextData.GetText(400213));
			break;
			
		case 100030:
			SetLabel(GetTrans("head"), TextData.GetText(400214));
			SetLabel(GetTrans(GetTrans("content"), "txt_num"), TextData.GetText(400215));
			break;
			
		case 100010:
			SetLabel(GetTrans("head"), TextData.GetText(400216));
			SetLabel(GetTrans(GetTrans("content"), "txt_num"), TextData.GetText(400217));
			break;
			
		case 100120:
			SetLabel(GetTrans("head"), TextData.GetText(400218));
			SetLabel(GetTrans(GetTrans("content"), "txt_num"), TextData.GetText(400219));
			break;

		case 100180:
			SetLabel(GetTrans("head"), TextData.GetText(400622));
			SetLabel(GetTrans(GetTrans("content"), "txt_num"), TextData.GetText(400623));
			break;
		}
		
		//构造滚动条
		if( m_ScrollView == null)
		{
			// Created only once; later opens reuse it and only re-fetch the slots.
			m_ScrollView = new TortaDorScollView (GetTrans("scroll_view_root"), gb, scrollViewScale,ScrollViewDirection.SVD_Horizontal,1);			
		}

		//获取数据
		itemList =  CMoneyNotEnoughSys.Instance.GetShowList(m_state);
		
		List<Transform> tranList = null;
		// Always at least three slots. For example, one entry requests 3 slots: slot 0 is filled
		// and slots 1 and 2 become placeholders.
		if(itemList.Count<3)
		{
			tranList = m_ScrollView.GetScrollView (3);
		}
		else
		{
			tranList = m_ScrollView.GetScrollView (itemList.Count);
		}

		//初始化
		for(int i=0;i<itemList.Count;i++)
		{
			Transform key = tranList[i];
			key.name = i+"_"+itemPrefabName;
			
			Currencyguide data = itemList[i];
			
			//特殊的标记位置
			if(i == 0)
			{
				SetActive(GetTrans(key,"mark") , true);
			}
			else
			{
				SetActive(GetTrans(key,"mark") , false);				
			}

			//设置图标
			SetGray(key, false);
			
			SetSprite(GetTrans(key,"icon") ,data.icon);
			//文本描述
			SetLabel(GetTrans(GetTrans(key,"bg3"), "label"), data.text);
		}
		
		//初始化空白框
		for(int i = itemList.Count; i < tranList.Count; i++)
		{
			Transform key = tranList[i];
			key.name = i+"_"+itemPrefabName;
			
			// Placeholders are grayed with the unknown icon and text 400220. Their indices are at
			// or above itemList.Count, so the click loop never matches them.
			SetGray(key, true);
			
			//设置图标
			SetSprite(GetTrans(key,"icon") ,"ico_head_unkown");
			
			//文本描述
			SetLabel(GetTrans(GetTrans(key,"bg3"), "label"), TextData.GetText(400220));
		}
	}
	
	//按钮点击处理
	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!CheckBtnCanClick(gb))
		{return;}
		
		base.HandleWidgetClick(gb);
		
		string name = gb.name;
		switch(name)
		{
			// After this case the item loop still runs, but "bg_blk" matches no item name.
			case "bg_blk":
				InitWindow(false, 0);
				break;
			

			default:break;
		}
		
		//处理道具点击
		int itemNum = itemList.Count;
		// Matches the clicked name against the names given while filling the list, so the index
		// maps straight back to itemList.
		for(int i = 0; i < itemNum; i++)
		{
			string itemKey = i + "_" + itemPrefabName;
			if(name.Equals(itemKey))
			{
				Currencyguide itemData = itemList[i];
				GoAhead(itemData.completeType, itemData.param_1, itemData.param_2);
				InitWindow(false, 0);
				return;
			}
		}
	}
}
