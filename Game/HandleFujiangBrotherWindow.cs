/*
 * Lists every card relationship as a row in a vertical scroll view beside a summary pane, and lets
 * the player activate a relationship or raise its star level. Each row is named
 * fujiang_brother_item plus its position in m_sortCardRelationshipIdList, and that name is how a
 * button click finds its relationship id. A click sends a fetter activate request; the response
 * starts adjustScrollView, which plays star effects, updates CCardSys, refreshes the summary and
 * moves and renames rows when the sort order changes. m_isShowStarUpAnimal blocks activate clicks
 * while that coroutine runs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using zenrelin;
using tortador;
using System;


public class HandleFujiangBrotherWindow : WindowRoot
{
	/// <summary>
	/// Hero slots per row, hero_0 to hero_4; slots past a relationship's card count are hidden.
	/// </summary>
	private const int relationMaxCardNum = 5;
	private GameObject m_cardRelationItem;
	/// <summary>
	/// Row size for the scroll construct; its y of 170 is also the step adjustScrollView moves rows
	/// by when it reorders them.
	/// </summary>
	private Vector2 m_infoScrollViewScale = new Vector2(586, 170);
	private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
	
	/// <summary>
	/// Relationship id to its data, reloaded from CCardSys in refreshScrollView.
	/// </summary>
	public Dictionary<int, CCardSys.CCardRelationshipItem> m_CardRelationshipList = new Dictionary<int, CCardSys.CCardRelationshipItem>();
	/// <summary>
	/// The window's own sort order: the row at position i shows the id at index i.
	/// </summary>
	public List<int> m_sortCardRelationshipIdList = new List<int>();
	private UIDraggableCamera m_draggableCamera;
	
	
	
	/// <summary>
	/// Local position of the effect for star 1; star n is placed (n - 1) * starPosInteval further
	/// along x, so star 3 sits at x = -267.3 + 50 = -217.3.
	/// </summary>
	public Vector3 starAnimalInitPos = new Vector3(-267.3f, -62.2f , 0);
	public float starPosInteval = 25f;
	protected override void CreateWindow ()
	{
		base.CreateWindow ();
		m_cardRelationItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "fujiang_brother_item");
		
		// A single construct for the one row type, with itemShow as its fill callback.
		CScrollConstruct tmpCSC = new CScrollConstruct(m_cardRelationItem, m_infoScrollViewScale , 1 , itemShow);
		m_cscList.Clear();
		m_cscList.Add(tmpCSC);
	}
	
	/// <summary>
	/// 重复调用弹出窗口时，刷新窗口基础函数
	/// </summary>
	/// <param name="open">If set to <c>true</c> open.</param>
	/// <param name="state">If set to <c>true</c> state.</param>
	public override void InitWindow (bool open = true, int state = 0)
	{
		// Details and the guide cancel run only on open; closing reuses this method with open set
		// to false.
		InitCamera(open, true);
		
		base.InitWindow (open, state);
		
		if(open == true)
		{
			InitWindowDetail();
			NewPlayerGuideSys.Instance.CancelGuide(NewPlayerGuideModuleType.Module67);
		}
	}
	
	private int showItemIndex;
	private void InitWindowDetail()
	{
		// Reset on each open, so activate clicks are accepted whatever value the flag was left
		// with.
		m_isShowStarUpAnimal = false;
		//初始化左侧信息
		showCommonPara();
		//初始化右侧滚动条
		refreshScrollView();
		SetLabel(GetTrans("label_title") , TextData.GetText((int)TextSetFlag.TSF_Brother_RelationTitle));
	}
	
	public override void ClearEventHandler ()
	{
		base.ClearEventHandler ();
	}
	
	
	private TortaDorScollView m_scrollView;
	public void refreshScrollView()
	{
		m_CardRelationshipList = GameRoot.GetGameSystem<CCardSys>().getCardRelationshipList();
		m_sortCardRelationshipIdList.Clear();
		// Copied element by element so the window keeps its own order; adjustScrollView later
		// compares this copy with a fresh sort to find the row that moved.
		List<int> tmpList = GameRoot.GetGameSystem<CCardSys>().getSortCardRelationIdList();
		for(int i = 0; i < tmpList.Count ; i++)
		{
			m_sortCardRelationshipIdList.Add(tmpList[i]);
		}
		// Built once; later refreshes only reload its items.
		if(m_scrollView == null){
			
			m_scrollView = 
				new TortaDorScollView(GetTrans("scroll_view_root"), m_cscList, ScrollViewDirection.SVD_Vertical, GetTrans("scroll_bar" ),false);
			m_scrollView.m_noClickWhileDrag = false;
			m_scrollView.m_hasShowd = false;
			
		}
		List<CScrollGet> tmpCSGList = new List<CScrollGet>();
		tmpCSGList.Clear();
		showItemIndex = 0;
		// A single batch covering indices 0 to Count - 1; each index arrives in itemShow as
		// key_index and is looked up in the sorted id list.
		tmpCSGList.Add(new CScrollGet(0,m_CardRelationshipList.Count , delegate(Transform scrollViewTrans , int transIndex) {itemShow(scrollViewTrans, transIndex, 0);}));
		
		m_scrollView.InitScrollViewInBatch(tmpCSGList , 3 , true);
	}
	
	
	
	//显示左侧缘分数据
	public void showCommonPara()
	{
		// Left pane: active count over total, total relationship power, then two columns set line
		// by line, one of the seven attribute names and one of the bonus values.
		SetLabel(GetTrans("txt_left_title_name") , TextData.GetText((int)TextSetFlag.TSF_Brother_ActiveNum));
		SetLabel(GetTrans("txt_attr_name") , TextData.GetText((int)TextSetFlag.TSF_Brother_RelationEffect));
		SetLabel(GetTrans(GetTrans("txt_left_title_name") , "txt_num") , "[f6b202]" + GameRoot.GetGameSystem<CCardSys>().getActivedCardRelationNum()  + "/" +  GameRoot.GetGameSystem<CCardSys>().getCardRelationshipList().Count);
		
		SetLabel(GetTrans("txt_power") , TextData.GetText((int)TextSetFlag.TSF_Brother_FightValue, GameRoot.GetGameSystem<CCardSys>().getAllRelationAddPower().ToString()));
		
		//显示左边属性类型
		string attrTypeStr = TextData.GetText((int)TextSetFlag.TSF_Str) + "\n" + TextData.GetText((int)TextSetFlag.TSF_Int) + "\n" +TextData.GetText((int)TextSetFlag.TSF_Def) + "\n" + TextData.GetText((int)TextSetFlag.TSF_MagicDef)
			 + "\n" +TextData.GetText((int)TextSetFlag.TSF_AT) + "\n" + TextData.GetText((int)TextSetFlag.TSF_HP) + "\n" + TextData.GetText((int)TextSetFlag.TSF_ArmorBreak);
		SetLabel(GetTrans("txt_attr_root"), attrTypeStr);
		
		Dictionary<CardRelationProperty, int> typeValueDic = GameRoot.GetGameSystem<CCardSys>().getCurAllRelationAddRatioValue();
		Dictionary<CardRelationProperty, int> typeAttrDic = GameRoot.GetGameSystem<CCardSys>().getCurAllRelationAddAttrValue(typeValueDic);
		
		string attrValueStr = "";
		foreach(CardRelationProperty key in typeValueDic.Keys)
		{
			// Ratios are kept in tenths of a percent, so 25 becomes 2.5 and the line reads "+"
			// with the flat bonus, then "(2.5%)". Each key in typeValueDic must also be in
			// typeAttrDic.
			float tmpNum = typeValueDic[key] * 1.0f / 10.0f;
			attrValueStr += TortaDorTools.AssembleStr( new object[] { "[370f03]" + TortaDorTools.AssembleStr( new object[] {  "+", typeAttrDic[key]}), 
				"[0b7200](" + tmpNum + "%)" }) + "\n";
		}
		SetLabel(GetTrans("txt_ratio_root"), attrValueStr);
	}
	
	
	bool m_isShowStarUpAnimal;
	/// <summary>
	/// 武将结缘item展现
	/// </summary>
	/// <param name="trans">实例化物体的transform.</param>
	/// <param name="index">Index.</param>
	
	public void itemShow(Transform trans, int key_index, int index)
	{
		// Rows whose open level is above the account level get the locked layout. The row is then
		// renamed to its index, which HandleBtnActiveClick and adjustScrollView depend on.
		if(m_CardRelationshipList[m_sortCardRelationshipIdList[key_index]].m_openLevel <= GameRoot.GetGameSystem<CAccMgr>().Level)
		{
			showItemInfo(trans, m_sortCardRelationshipIdList[key_index]);
		}
		else
		{
			showNotOpen(trans, m_sortCardRelationshipIdList[key_index]);
		}
		trans.name = "fujiang_brother_item" + key_index;
	}
	
	public void showNotOpen(Transform trans, int relationId)
	{
		// Locked row: a greyed name, the required level in place of the card names, every star,
		// button and level widget hidden, and each used hero slot showing the unknown icon with
		// quality 0.
		SetLabel(GetTrans(trans, "txt_relation_name"), m_CardRelationshipList[relationId].m_name);
		SetGray(GetTrans(trans, "txt_relation_name"), true);
		SetLabel(GetTrans(trans, "txt_group_name"), "[00ff00](" + TextData.GetText((int)TextSetFlag.TSF_Brother_CanActiveNeedLevel,
		                                                                                       m_CardRelationshipList[relationId].m_openLevel.ToString()) + ")");
		
		SetActive(GetTrans(trans,"star_root") , false);
		SetActive(GetTrans(trans,"btn_active") , false);
		SetActive(GetTrans(trans,"bg_note") , false);
		SetActive(GetTrans(trans,"txt_next_level") , false);
		SetActive(GetTrans(trans,"ico_mark") , false);
		SetActive(GetTrans(trans,"txt_cur_level") , false);
		SetGray(trans, true);
		SetGray(GetTrans(trans ,"txt_relation_name"), true);
		
		for(int i = 0; i < m_CardRelationshipList[relationId].m_cardIdList.Count; i++)
		{
			Transform tmp_trans = GetTrans(trans , "hero_" + i);
			SetActive(tmp_trans ,true);
			SetActive(GetTrans(tmp_trans , "ico_head") , false);
			SetActive(GetTrans(tmp_trans , "ico_unknow") , true);
			SetQulity(GetTrans(tmp_trans , "ico_frame") , 0);
		}
		// Slots from the card count up to relationMaxCardNum are hidden.
		for(int i = m_CardRelationshipList[relationId].m_cardIdList.Count; i < relationMaxCardNum; i++)
		{
			SetActive(GetTrans(trans , "hero_" + i) ,false);
		}
	}
	
	public void showItemInfo(Transform trans, int relationId)
	{
		// Hides any star effect that an earlier adjustScrollView run left visible before the row
		// is redrawn.
		for (int _index=1; _index<=CCardSys.RELATIONSTARMAX; _index++)
		{
			SetActive(GetTrans(trans,  "fx_ui_qingyuan_xingxing" + _index), false);
		}
		
		SetLabel(GetTrans(trans, "txt_relation_name"), m_CardRelationshipList[relationId].m_name);
		SetGray(GetTrans(trans, "txt_relation_name"), false);
		// Unlocked rows show the relationship's card names where locked rows show the level
		// requirement.
		SetLabel(GetTrans(trans, "txt_group_name"), "[a1a1a1]" + GameRoot.GetGameSystem<CCardSys>().getRelationCardNameString(relationId));
		
		SetActive(GetTrans(trans,"star_root") , true);
		SetActive(GetTrans(trans,"btn_active") , true);
		SetActive(GetTrans(trans,"bg_note") , true);
		SetActive(GetTrans(trans,"txt_cur_level") , true);
		SetGray(trans ,false);
		SetGray(GetTrans(trans ,"txt_relation_name"), false);
		
		// While the current star level is not active, the text describes the lowest level from
		// findMinStarLevelOfRelation; otherwise it describes the current m_starLevel.
		int  curLevel = 1;
		if(m_CardRelationshipList[relationId].m_curStarLevelIsActived == 0)
		{
			curLevel = GameRoot.GetGameSystem<CCardSys>().findMinStarLevelOfRelation(relationId);
		}
		else
		{
			curLevel = m_CardRelationshipList[relationId].m_starLevel;
		}
		SetLabel(GetTrans(trans,"txt_cur_level") , GameRoot.GetGameSystem<CCardSys>().getRelationAddInfoByLevel(relationId, curLevel));
		
		showCard( trans , relationId);
		
		showBtnActive(trans , relationId);
		
		//遍历显示星星个数和星星图片
		string[] startTypeNameArr = new string[]{"s","ss","sss","ssss","sssss"};;
		
		// The star text is m_starLevel letters s, so 3 gives "sss". It is empty only for an
		// inactive level 1, and the five-entry array limits m_starLevel to 1..5.
		if(m_CardRelationshipList[relationId].m_starLevel == 1 && m_CardRelationshipList[relationId].m_curStarLevelIsActived == 0){
			SetLabel(GetTrans(GetTrans(trans, "star_root") , "txt_star_level") , "");
		}else{
			
			SetLabel(GetTrans(GetTrans(trans, "star_root") , "txt_star_level") , startTypeNameArr[m_CardRelationshipList[relationId].m_starLevel - 1]);
		}
	}
	
	/// <summary>
	/// 控制显示激活按钮或者激活标志icon是否显示, 满级则显示icon，非满级则显示按钮
	/// </summary>
	/// <param name="trans">Trans.</param>
	public void showBtnActive(Transform trans, int relationId)
	{
		
		// At or above RELATIONSTARMAX only the done mark shows. Otherwise the button reads
		// activate for an inactive level 1 and upgrade in every other case. Its grey state and
		// collider follow checkRelationIsActived, checked at the current level for an inactive
		// level 1 and at m_starLevel + 1 otherwise. Upgrades also show the next level's bonus.
		if(m_CardRelationshipList[relationId].m_starLevel >= CCardSys.RELATIONSTARMAX)
		{
			SetActive(GetTrans(trans , "ico_mark") , true);
			SetActive(GetTrans(trans,"btn_active") , false);
			SetActive(GetTrans(trans,"txt_next_level") , false);
		}
		else{
			SetActive(GetTrans(trans,"btn_active") , true);
			SetActive(GetTrans(trans , "ico_mark") , false);
			if(m_CardRelationshipList[relationId].m_curStarLevelIsActived == 1)
			{
				SetLabel(GetTrans(GetTrans(trans,"btn_active")  , "txt_btn_name") , TextData.GetText((int)TextSetFlag.TSF_UpgradeCap));
				SetActive(GetTrans(trans,"bg_note") , true);
				SetActive(GetTrans(trans,"txt_next_level") , true);
				SetLabel(GetTrans(trans,"txt_next_level") , "[a1a1a1]" + TortaDorTools.AssembleStr( new object[] { TextData.GetText((int)TextSetFlag.TSF_Brother_ActiveUpgradeNeedAttr), GameRoot.GetGameSystem<CCardSys>().getRelationAddInfoByLevel(relationId, m_CardRelationshipList[relationId].m_starLevel + 1)}));
				if(GameRoot.GetGameSystem<CCardSys>().checkRelationIsActived(relationId, m_CardRelationshipList[relationId].m_starLevel + 1))
				{
					SetGray(GetTrans(trans , "btn_active") , false);
					GetTrans(trans , "btn_active").GetComponent<BoxCollider>().enabled = true;
				}else{
					SetGray(GetTrans(trans , "btn_active") , true);
					GetTrans(trans , "btn_active").GetComponent<BoxCollider>().enabled = false;
				}
			}else
			{
				if(m_CardRelationshipList[relationId].m_starLevel == 1)
				{
					SetLabel(GetTrans(GetTrans(trans,"btn_active")  , "txt_btn_name") , TextData.GetText((int)TextSetFlag.TSF_Brother_ActiveRelation));
					SetActive(GetTrans(trans,"bg_note") , false);
					SetActive(GetTrans(trans,"txt_next_level") , false);
					if(GameRoot.GetGameSystem<CCardSys>().checkRelationIsActived(relationId, m_CardRelationshipList[relationId].m_starLevel))
					{
						SetGray(GetTrans(trans , "btn_active") , false);
						GetTrans(trans , "btn_active").GetComponent<BoxCollider>().enabled = true;
					}else{
						SetGray(GetTrans(trans , "btn_active") , true);
						GetTrans(trans , "btn_active").GetComponent<BoxCollider>().enabled = false;
					}
				}
				else{
					SetLabel(GetTrans(GetTrans(trans,"btn_active")  , "txt_btn_name") , TextData.GetText((int)TextSetFlag.TSF_UpgradeCap));
					SetActive(GetTrans(trans,"bg_note") , true);
					SetActive(GetTrans(trans,"txt_next_level") , true);
					SetLabel(GetTrans(trans,"txt_next_level") , TextData.GetText((int)TextSetFlag.TSF_Brother_ActiveUpgradeNeedAttr) + GameRoot.GetGameSystem<CCardSys>().getRelationAddInfoByLevel(relationId, m_CardRelationshipList[relationId].m_starLevel + 1));
					if(GameRoot.GetGameSystem<CCardSys>().checkRelationIsActived(relationId, m_CardRelationshipList[relationId].m_starLevel + 1))
					{
						SetGray(GetTrans(trans , "btn_active") , false);
						GetTrans(trans , "btn_active").GetComponent<BoxCollider>().enabled = true;
					}else{
						SetGray(GetTrans(trans , "btn_active") , true);
						GetTrans(trans , "btn_active").GetComponent<BoxCollider>().enabled = false;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// showCard显示武将icon图片，包括等级图片  已改为前五名武将都不以来情缘相关性
	/// </summary>
	public void showCard(Transform trans, int relationId)
	{
		// Cards the player holds (GetEnableCardByID not null) show their own icon, star letters
		// from m_starLevel and a frame for m_advLevel. The rest show the table icon greyed, with
		// no stars and quality 0.
		List<int> showCardList = m_CardRelationshipList[relationId].m_cardIdList;
		ResourceSys _resSys = GameRoot.GetGameSystem<ResourceSys>();
		string[] startTypeNameArr = new string[]{"s","ss","sss","ssss","sssss"};
		for(int i = 0; i < showCardList.Count; i++)
		{
			Transform tmp_trans = GetTrans(trans , "hero_" + i);
			SetActive(tmp_trans ,true);
			//已改为不依赖情缘相关性
			CCardSys.CCard tmp_card = CCardSys.Instance.GetEnableCardByID(showCardList[i]);
			SetActive(GetTrans(tmp_trans , "ico_head") , true);
			SetActive(GetTrans(tmp_trans , "ico_unknow") , false);
			if(tmp_card != null)
			{
				SetGray(GetTrans(tmp_trans , "ico_head") , false);
				SetSprite(GetTrans(tmp_trans , "ico_head") , tmp_card.m_icon);
				// m_starLevel indexes the five-entry array, so it must be 1..5.
				SetLabel(GetTrans(tmp_trans , "star_level") , startTypeNameArr[tmp_card.m_starLevel - 1]);
				SetQulity(GetTrans(tmp_trans , "ico_frame") , tmp_card.m_advLevel);
			}
			else{
				zenrelin.CardState tmpCard = (zenrelin.CardState)_resSys.GetEntry<zenrelin.ResCardStateList>(showCardList[i]);
				SetGray(GetTrans(tmp_trans , "ico_head") , true);
				SetLabel(GetTrans(tmp_trans , "star_level") , "");
				SetSprite(GetTrans(tmp_trans , "ico_head") , tmpCard.icon);
				SetQulity(GetTrans(tmp_trans , "ico_frame") ,0);
			}
		}
		for(int i = showCardList.Count; i < relationMaxCardNum; i++)
		{
			SetActive(GetTrans(trans , "hero_" + i) ,false);
		}
		
	}
	
	/// <summary>
	/// Handles the window click.
	/// 点击为准进行的内容事件
	/// </summary>
	/// <param name="gb">Gb.</param>
	protected override void HandleWidgetClick(GameObject gb)
	{
		if (!CheckBtnCanClick(gb))
			return;
		base.HandleWidgetClick(gb);
		string widgetName = gb.name;
		switch (widgetName)
		{
		case "btn_close":
			
			InitWindow(false);
			
			break;
			
		case "btn_active":
			// Ignored while the star animation runs, so a second request cannot start before the
			// rows are reordered.
			if(!m_isShowStarUpAnimal)
			{
				HandleBtnActiveClick(gb);
			}
			
			break;
		default:
			
			break;
		}
	}
	//点击按钮为情缘激活，此时需要刷新左侧总激活数据，右侧也需要刷新，主要提示属性是否提升 
	
	/// <summary>
	/// 点击按钮为情缘激活，此时需要刷新左侧总激活数据，右侧也需要刷新，主要提示属性是否提升 
	/// </summary>
	/// <param name="gb">Gb.</param>
	private void HandleBtnActiveClick(GameObject gb)
	{
		// The row is the button's parent, and its name suffix is its position:
		// fujiang_brother_item2 maps to m_sortCardRelationshipIdList[2].
		Transform tmp_trans = gb.transform.parent;
		for(int i = 0; i < m_CardRelationshipList.Count; i++)
		{
			string tmpStr = "fujiang_brother_item" + i;
			if(tmp_trans.gameObject.name == tmpStr)
			{
				// An inactive current level requests the lowest level from
				// findMinStarLevelOfRelation; an active one requests m_starLevel + 1.
				if(m_CardRelationshipList[m_sortCardRelationshipIdList[i]].m_curStarLevelIsActived == 0)
				{
					//此时要找出最小未激活状态的情缘
					int tmp_starLevel = GameRoot.GetGameSystem<CCardSys>().findMinStarLevelOfRelation(m_sortCardRelationshipIdList[i]);
					sendStartFightReq(m_sortCardRelationshipIdList[i], tmp_starLevel, tmp_trans);
				}
				else
				{
					sendStartFightReq(m_sortCardRelationshipIdList[i], m_CardRelationshipList[m_sortCardRelationshipIdList[i]].m_starLevel + 1, tmp_trans);
					
				}
			}
		}
	}
	
	Transform TouchItemTrans;
	int TouchItemId = -1;
	int wantStarLevel = 1;
	private void sendStartFightReq(int relationId, int starLevel, Transform trans)
	{
		
		// The request carries only the relationship id and the target star level.
		CSPackageBody packageBody = new CSPackageBody();
		CSFetterActiveReq fetterActiveReq = new CSFetterActiveReq();
		FetterInfo fetterInfo = new FetterInfo();
		fetterInfo.id = relationId;
		fetterInfo.star = starLevel;
		fetterActiveReq.active_fetter = fetterInfo ;
		packageBody.fetterActiveReq = fetterActiveReq;
		// The response callback stores the row, id and level in fields, because the coroutine
		// reads them from there and takes no arguments.
		SendNetRequest ( CS_CMD.CS_LOGIC_CMD_FETTER_ACTIVE, packageBody, delegate(SCPackage  msg)
		                {
							SetActive(GetTrans(trans,"btn_active") , false);
							
							DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_Fujiang_Ex);
							
							TouchItemTrans = trans;
							TouchItemId = relationId;
							wantStarLevel = starLevel;
							// Started by name, so renaming adjustScrollView would break this call.
							StartCoroutine("adjustScrollView");
						}
		                ,null , true);
	}
	
	private IEnumerator adjustScrollView()
	{
		// Set here and cleared at the very end, so activate clicks stay blocked for the whole
		// animation and reorder.
		m_isShowStarUpAnimal = true;
		CCardSys.CCardRelationshipItem refRelationItem = GameRoot.GetGameSystem<CCardSys>().getRelationInfo(TouchItemId);
		// Read before updateRelationLevel below, so this is the level before the activation.
		int oldStarLevel = refRelationItem.m_starLevel;
		
		int distance = wantStarLevel - oldStarLevel;
		// A jump of more than one level, or a first activation one level up, lights each star from
		// oldStarLevel to wantStarLevel 0.5 s apart: old 2 and want 4 light stars 2, 3 and 4. Any
		// other case lights only the target star.
		if(distance > 1 || (refRelationItem.m_curStarLevelIsActived == 0 && distance == 1))
		{	
			for(int i = 0; i <= distance ; i++)
			{
				PlayUISound(EnumCommonSounds.ES_StarFall);
				int starIndex = oldStarLevel + i;
				Transform tmpStar = GetTrans(TouchItemTrans, "fx_ui_qingyuan_xingxing" + starIndex);
				
				tmpStar.localPosition = starAnimalInitPos + new Vector3((starIndex - 1) * starPosInteval, 0f, 0f);
				SetActive(tmpStar, true );
				yield return new WaitForSeconds(0.5f);
			}
		}else{
			PlayUISound(EnumCommonSounds.ES_StarFall);
			Transform tmpStar = GetTrans(TouchItemTrans, "fx_ui_qingyuan_xingxing" + wantStarLevel);
			tmpStar.localPosition = starAnimalInitPos + new Vector3((wantStarLevel - 1) * starPosInteval, 0f, 0f);
			SetActive(tmpStar, true );
		}
		// Stores the new level in CCardSys, which is what lets the later sort reflect this
		// activation; the player data, combat value event and left pane then update from it.
		GameRoot.GetGameSystem<CCardSys>().updateRelationLevel(TouchItemId, wantStarLevel);
		
		CPlayer.updatePlayerData();
		GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_AttackCombatValueChange , null , null);
		
		
		showCommonPara();
		
		yield return new WaitForSeconds(0.70f);
		
		
		int adjustIndex = -1;
		Transform adjustTrans = null;
		List<int> tempSortIdList = GameRoot.GetGameSystem<CCardSys>().getSortCardRelationIdList();
		
		// Finds the first position where the old and new orders differ; the id at that position in
		// the old list is the one taken to have moved.
		for(int i = 0;i < m_sortCardRelationshipIdList.Count;i++){
			if(m_sortCardRelationshipIdList[i] != tempSortIdList[i])
			{
				adjustIndex = i;
				break;
			}
		}
		
		if(adjustIndex != -1)
		{
			int newIndex = -1;
			for(int i = 0; i < tempSortIdList.Count; i++)
			{
				if(tempSortIdList[i] == m_sortCardRelationshipIdList[adjustIndex])
				{
					newIndex = i;
					break;
				}
			}
			
			if(newIndex != -1)
			{
				// Only a move down the list is animated. The moved row drops 170 per step (index 1
				// to 3 moves it 340 down), and each row in between rises one step and takes the
				// name of the index above. The moved row is renamed last, because the first
				// shifted row briefly shares its old name.
				if(newIndex > adjustIndex)
				{
					//调整transItem名字和位置：
					adjustTrans = GetTrans("fujiang_brother_item" + adjustIndex, true);
					adjustTrans.localPosition = adjustTrans.localPosition + new Vector3(0f, m_infoScrollViewScale.y * (adjustIndex - newIndex), 0f);
					showItemInfo(adjustTrans, m_sortCardRelationshipIdList[adjustIndex]);
					//调整它下面的：
					for(int i = adjustIndex + 1; i <= newIndex ; i++)
					{
						Transform belowTrans = GetTrans("fujiang_brother_item" + i , true);
						if(belowTrans != null)
						{
							belowTrans.localPosition = belowTrans.localPosition + new Vector3(0f, m_infoScrollViewScale.y, 0f);
							belowTrans.name = "fujiang_brother_item" + (i - 1);
						}
						else
						{
							CDebug.LogError("Transform is null when move below");
							CDebug.LogError("adjustIndex: " + i + "/" + (m_sortCardRelationshipIdList.Count - 1));
						}
					}
					
					
					adjustTrans.name = "fujiang_brother_item" + newIndex;
				}
				else
				{
					// A move up the list is only logged; the order below is still replaced.
					CDebug.LogError("adjust index is error");
				}
				//调整排序数组
				m_sortCardRelationshipIdList.Clear();
				for(int i = 0;i < tempSortIdList.Count;i++){
					m_sortCardRelationshipIdList.Add(tempSortIdList[i]);
				}
			}
			
			
		}
		else{
			//排序不变
			if(TouchItemTrans != null && TouchItemId != -1)
			{
				//调整transItem：
				showItemInfo(TouchItemTrans, TouchItemId);
				TouchItemTrans = null;
				TouchItemId = -1;
			}
		}
		
		m_isShowStarUpAnimal = false;
	}
	
	
	protected void OnDestroy()
	{
		base.OnDestroy();
	}
	
	private void Update()
	{
		// Refreshes the scroll bar every frame once the scroll view exists.
		if(m_scrollView != null)
		{
			m_scrollView.UpdateProgressBar();
		}
	}
}
