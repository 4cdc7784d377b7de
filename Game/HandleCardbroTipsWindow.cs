/*
 * Shows one scrolling text label whose content depends on the state passed to InitWindow. State 0
 * lists the relationships of the card held in UITempDataPool under ETD_CardSelect, state 1 shows
 * the gemstone attribute text and state 2 the constellation text; any other state closes the
 * window. The state is kept so that the checkout button opens fujiang_bro_ui_window for state 0
 * and closes the window otherwise. The item prefab loaded in CreateWindow is handed to a scroll
 * view built on the first open and reused after that.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;
using tortador;

public class HandleCardbroTipsWindow : WindowRoot
{
	private string m_scrollViewItemName = "cardBroLabelItem";
	private TortaDorScollView m_scrollView;
	private GameObject m_scrollViewItem;
	
	private Vector2 m_scrollViewScale = new Vector2(0, 320);
	
	/// <summary>
	/// State from the last open, read by the checkout click: 0 opens the relationship window, any
	/// other value closes this one.
	/// </summary>
	private int m_state;
	public override void InitWindow(bool open = true, int state = 0)
	{
		// Details are filled only on open; every close path in this class also comes through here
		// with open set to false.
		InitCamera(open);
		base.InitWindow(open, state);
		if (open)
		{
			InitWindowDetail(state);
		}
	}
	
	protected override void CreateWindow()
	{
		base.CreateWindow();
		// Loaded once and passed to the scroll view constructor the first time InitWindowDetail
		// builds it.
		m_scrollViewItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_scrollViewItemName);
	}
	
	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!CheckBtnCanClick(gb))
			return;
		base.HandleWidgetClick(gb);
		string widgetName = gb.name;
		switch (widgetName)
		{
		case "closebtn":
			
			InitWindow(false);
			
			break;
		case "checkout":
			
			if(m_state == 0)
			{
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fujiang_bro_ui_window, true);
			}
			else
			{
				InitWindow(false);
			}
			break;
		default:
			
			break;
		}
	}
	
	private void InitWindowDetail(int state)
	{
		m_state = state;
		if(state == 0)
		{	
			// State 0 needs a card chosen elsewhere; with none stored, the window closes at once
			// instead of showing an empty label.
			object uiData = UITempDataPool.GetData(EnumUITempData.ETD_CardSelect);
			if (uiData == null)
			{
				InitWindow(false);
				return ;
			}
			CCardSys.CCard card = (CCardSys.CCard)uiData;
			// The static card entry, found by the card's id, supplies the list of relation ids
			// passed to getCardRelation.
			zenrelin.CardState tmpCard = (zenrelin.CardState)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResCardStateList>(card.m_id);
			// Built only on the first open and then reused for every state, so the prefab and size
			// given here apply to all three contents.
			if(m_scrollView == null)
			{
				m_scrollView = new TortaDorScollView(GetTrans("scrollViewRoot"), m_scrollViewItem, m_scrollViewScale);
				m_scrollView.m_hasShowd=false;
			}
			// Asks for a single item; index 0 is the only label written.
			List<Transform> scrollViewItemList = m_scrollView.GetScrollView(1 , true);
			
			SetLabel(scrollViewItemList[0] , getCardRelation(tmpCard.cardrelation));
			
			SetLabel(GetTrans(GetTrans("title"),"label"), TextData.GetText((int)TextSetFlag.TSF_Brother_RelationTitle));
			
			SetLabel(GetTrans(GetTrans("checkout"),"label"), TextData.GetText((int)TextSetFlag.TSF_Check));
		}
		else if(state == 1)
		{
			//宝石效果
			if(m_scrollView == null)
			{
				m_scrollView = new TortaDorScollView(GetTrans("scrollViewRoot"), m_scrollViewItem, m_scrollViewScale);
				m_scrollView.m_hasShowd=false;
			}
			List<Transform> scrollViewItemList = m_scrollView.GetScrollView(1 , true);
			
			SetLabel(scrollViewItemList[0] , GameRoot.GetGameSystem<CGemstoneSys>().getGemAttributeStr());
			
			SetLabel(GetTrans(GetTrans("title"),"label"), TextData.GetText((int)TextSetFlag.TSF_GemAttribute));
			
			SetLabel(GetTrans(GetTrans("checkout"),"label"), TextData.GetText((int)TextSetFlag.TSF_CheckMore));
		}
		else if(state == 2)
		{
			if(m_scrollView == null)
			{
				m_scrollView = new TortaDorScollView(GetTrans("scrollViewRoot"), m_scrollViewItem, m_scrollViewScale);
				m_scrollView.m_hasShowd=false;
			}
			List<Transform> scrollViewItemList = m_scrollView.GetScrollView(1 , true);
			
			SetLabel(scrollViewItemList[0] , ConstellationSys.Instance.getConstellationStr());
			
			SetLabel(GetTrans(GetTrans("title"),"label"), TextData.GetText((int)TextSetFlag.TSF_Constellation));
			
			SetLabel(GetTrans(GetTrans("checkout"),"label"), TextData.GetText((int)TextSetFlag.TSF_CheckMore));
		}
		else{
			InitWindow(false);
		}
	}
	
	/// <summary>
	/// Concatenates one block per relation id: the name and level text, a blank line, the card name
	/// string, then three newlines before the next block. Ids whose relation info is null are
	/// skipped, and an empty list returns an empty string. A relation whose current star level is
	/// not active gets a different colour tag on its name and a different flag for
	/// getRelationCardNameString.
	/// </summary>
	private string getCardRelation(List<int> cardRelationIdList)
	{
		string result = "";
		for(int i = 0; i < cardRelationIdList.Count; i++){
			CCardSys.CCardRelationshipItem relationship = GameRoot.GetGameSystem<CCardSys>().getRelationInfo(cardRelationIdList[i]);
			if(relationship != null)
			{
				string strLevel = GameRoot.GetGameSystem<CCardSys>().getRelationAddInfoByLevel(cardRelationIdList[i], relationship.m_starLevel);
				// Arabic layout puts the level text before the name, the reverse of the branch
				// below.
				if(LocalSys.Instance.IsArab)
				{
					if(relationship.m_curStarLevelIsActived == 1)
					{
						result = result +  "[0b7200]【" + strLevel + "】 [370f03]" + relationship.m_name +"\n\n" + "[711500]" + 
								GameRoot.GetGameSystem<CCardSys>().getRelationCardNameString(cardRelationIdList[i], false, true) + "\n\n\n";
					}
					else
					{
						result = result + strLevel + "[595858]【" + relationship.m_name +"】 \n\n" + "[711500]" +  
								GameRoot.GetGameSystem<CCardSys>().getRelationCardNameString(cardRelationIdList[i], true, true) + "\n\n\n";
					}
				}
				else
				{
					if(relationship.m_curStarLevelIsActived == 1)
					{
						result = result +  "[370f03]【" + relationship.m_name +"】 [0b7200]" + strLevel + "\n\n" + "[711500]" + 
								GameRoot.GetGameSystem<CCardSys>().getRelationCardNameString(cardRelationIdList[i], false, true) + "\n\n\n";
					}
					else
					{
						result = result + "[595858]【" + relationship.m_name +"】 " +  strLevel + "\n\n" + "[711500]" + 
								GameRoot.GetGameSystem<CCardSys>().getRelationCardNameString(cardRelationIdList[i], true, true) + "\n\n\n";
					}
				}
			}
		}
		return result;
	}
}
