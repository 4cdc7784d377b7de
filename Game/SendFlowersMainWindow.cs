/*
 * Drives the flower-sending window: it shows up to three flower tiers gated by VIP level, each
 * with its cost and reward, and below them a scrolling log of flower records sent to the selected
 * role. Opening the window runs initStaticWindowPara, which fills the tiers, then initWindowPara
 * for the header, then showRecordFlowers to rebuild the log and scroll it to the bottom. Log rows
 * are pooled transforms in two heights (one or two text lines) that are recycled between rebuilds.
 * Each new row is placed just below the previous one using the previous row's height, which is
 * kept in m_lastItemPos and m_lastItemRowNum. Tier buttons go through handleSendFlowers to a
 * second confirmation window, and two EventSys events either append the newest record or refresh
 * the whole panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;
public class SendFlowersMainWindow : WindowRoot
{
	public override void InitWindow (bool open = true, int state = 0)
	{
		// The camera is set up before the base class opens or closes the window; the content is
		// filled only when opening.
		InitCamera(open);
		base.InitWindow (open, state);
		if(open){
			InitWindowDetail();
		}
	}
	
	protected override void CreateWindow()
	{
		base.CreateWindow();
		m_rootTrans = GetTrans("scroll_view_root");
		// Registered once, when the window is created; it appends only the newest record instead
		// of rebuilding the whole log.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshShowSendFlowersMsg, (EEventType eventId, object p1, object p2) => 
		{
			ProcessNewMsg();
		});
		// On reconnect the tiers, header, log and remaining-count label are all rebuilt.
		GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshMainWindowSendFlowersMsg, (EEventType eventId, object p1, object p2) => 
		{
			//重连刷新界面
			initStaticWindowPara();
			RefreshRewardTimeTrans();
		});	
			
		// The two row prefabs differ only in height: item1 fits one text line and item2 fits two,
		// matching m_infoScrollViewScale1 and m_infoScrollViewScale2.
		m_flowerContent_item1 = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "flower_content_item1",RessStorgeType.RST_Never);
		m_flowerContent_item2 = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "flower_content_item2",RessStorgeType.RST_Never);
		
		CScrollConstruct scc1 = new CScrollConstruct(
			this.m_flowerContent_item1,
			m_infoScrollViewScale1,
			1,
			null);
		
		CScrollConstruct scc2 = new CScrollConstruct(
			this.m_flowerContent_item2,
			m_infoScrollViewScale2,
			1,
			null);
		
		// The order matters: scc1 (one-row) comes first and scc2 (two-row) second, and
		// showRecordFlowers overwrites start positions 0 and 1 of the scroll view.
		m_cscList.Clear();
		m_cscList.Add(scc1);
		m_cscList.Add(scc2);
		// Label that shows the remaining send count, written by RefreshRewardTimeTrans.
		m_rewardTime = GetTrans(GetTrans("cishu"), "num");
		// 土耳其
		if (LocalSys.Instance.IsTurkey)
		{
			SetLabelForce("cishu", 500096, true);
		}
		else if(LocalSys.Instance.IsArab)
		{
			// 阿拉伯
			SetLabelForce("cishu", 500096, true);
		}

		if (LocalSys.Instance.IsMIRALIO)
		{
			SetLabelVN("cishu", 500096, true);
			// Under this locale the count is moved to a fixed local offset to fit the forced
			// label.
			GetTrans("cishu/num").localPosition = new Vector3 (-306, 236, 0);
		}
	}
	
	protected override void HandleWidgetClick (GameObject gb)
	{
		// Nothing happens if the base check rejects the click, including the base click handling.
		if (!CheckBtnCanClick(gb))
		{
			return;
		}
		base.HandleWidgetClick (gb);
		
		string wname  = gb.name;
		
		switch (wname)
		{
		case "btn_choose1":
			// Button suffixes 1 to 3 map directly to flower ids 1 to 3.
			handleSendFlowers(1);
			break;
		case "btn_choose2":
			handleSendFlowers(2);
			break;
		case "btn_choose3":
			handleSendFlowers(3);		
			break;
		case "btn_close":
			// The retreat flag is cleared on close, so the next opening takes its target from the
			// chat selection again.
			GameRoot.GetGameSystem<CSendFlowersSys>().setIsRetreat(false);
			InitWindow (false);
			break;
		}
	}
	
	private void InitWindowDetail ()
	{
		initStaticWindowPara();
		RefreshRewardTimeTrans ();
	}
	private void initStaticWindowPara()
	{
		// The number of rewarded sends left; the reward block is shown only while this is above
		// zero.
		int times = GameRoot.GetGameSystem<CSendFlowersSys>().getRemainTimes ();
		int vipLv = VipSys.Instance.GetVipLv (); // 前端vip



		// The target role comes from the chat's selected role, or from the stored role while the
		// retreat flag is set. If no role is selected it stays 0, and that 0 is passed to
		// CheckIsSend.
		long roleID = 0;
		if (!GameRoot.GetGameSystem<CSendFlowersSys>().getIsRetreat())
		{
			CRoleInfo curRoleInfo = CChatSys.Instance.getCurSelectRoleInfoFromOther();
			if (curRoleInfo != null)
			{
				roleID = curRoleInfo.m_roleId;
			}
		}	
		else
		{
			roleID = GameRoot.GetGameSystem<CSendFlowersSys>().getRetCurRoleId();
		}
		
		// True when flowers were already sent to this role; it decides whether the lower tiers are
		// grayed out.
		bool isSend = GameRoot.GetGameSystem<CSendFlowersSys>().CheckIsSend(roleID);
		Dictionary<int, CSendFlowersSys.CFlowerItem> flowerItemList = (GameRoot.GetGameSystem<CSendFlowersSys>().getDatalist());
		// 鲜花大厅内容

		Transform noThanks3 = GetTrans("label_free");
		Transform item3 = GetTrans("item3");
		// Tier 3 shows the free label in place of its cost when the first-send check passes and
		// the player meets tier 3's VIP level. Key 103 must exist in the dictionary.
		if (CSendFlowersSys.Instance.IsSendNineNineFlowerFirst() && VipSys.Instance.GetVipLv() >= flowerItemList[103].m_VipLevel)
		{
			//第一次发送
			SetActive(GetTrans(item3, "ico_money"), false);
			SetActive(noThanks3, true);
			SetActive(GetTrans(item3, "btn_choose3"), true);
			SetLabel(noThanks3,TextData.GetText(400266));
		}
		else
		{
			//发送费用 
			SetActive(GetTrans(item3, "ico_money"), true);
			SetActive(noThanks3, false);
		}

		// Tiers are read by key 100+i, so the dictionary must hold exactly the keys 101..100+Count
		// with no gaps. For example, with Count 3 the keys are 101, 102 and 103, and the UI nodes
		// are item1 to item3.
		for (int i = 1; i <= flowerItemList.Count; i++)
		{
			Transform trans = GetTrans("item" + i);
			int k = 100 + i;
			// Locked tier: the name gets a red VIP requirement suffix, the choose button is
			// hidden, and the icon is grayed with its effect turned off.
			if (vipLv < flowerItemList[k].m_VipLevel)
			{
				string sfn = TortaDorTools.AssembleStr(new object[] {
					TextData.GetText(3705+i), 
					"[ff0e0e](" + TextData.GetText(3711, flowerItemList[k].m_VipLevel.ToString()) + ")"});

				SetLabel(GetTrans(trans, "txt_flower_num"), sfn);
				SetActive(GetTrans(trans, "btn_choose" + i), false);
				SetLabel(GetTrans(GetTrans(trans, "ico_lock"), "txt_lock"), TextData.GetText(3711, flowerItemList[k].m_VipLevel.ToString()));
				SetGray(GetTrans(trans, "ico_flower"), true);
				SetActive(GetTrans(trans, "songhuaFx"), false);
			}
			else
			{
				SetLabel(GetTrans(trans, "txt_flower_num"), TextData.GetText(3705 + i));
				SetGray(GetTrans(trans, "ico_flower"), false);
				SetActive(GetTrans(trans, "btn_choose" + i), true);
				// Cost icon is the icon of the item whose id is the tier's cost id.
				zenrelin.ResItem moneyTypeItem = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(flowerItemList[k].m_costId);
				SetSprite(GetTrans(trans, "ico_money"), moneyTypeItem.icon1);
				SetLabel(GetTrans(trans, "txt_money_num"), flowerItemList[k].m_costNum);
				SetActive(GetTrans(trans, "songhuaFx"), true);
			}

			// Rewards are shown only while sends remain and this role has not yet received
			// flowers. Every tier must then hold at least two reward entries (power and vase).
			if (times > 0 && !isSend)
			{
				SetActive(GetTrans(trans, "txt_noreward"), false);
				SetActive(GetTrans(trans, "reward"), true);
				zenrelin.ResItem powerItem = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(flowerItemList[k].m_reward[0].id);
				zenrelin.ResItem flowerVaseItem = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(flowerItemList[k].m_reward[1].id);
				SetLabel(GetTrans(trans, "reward"), TextData.GetText(3710));
				SetSprite(GetTrans(trans, "ico_power"), powerItem.icon1);
				SetLabel(GetTrans(trans, "txt_power_num"), TortaDorTools.AssembleStr(new object[] {"X", flowerItemList[k].m_reward[0].num}));
				SetSprite(GetTrans(trans, "ico_huaban"), flowerVaseItem.icon1);
				SetLabel(GetTrans(trans, "txt_huaban_num"), TortaDorTools.AssembleStr(new object[] {"X", flowerItemList[k].m_reward[1].num}));
				// The last tier is never grayed here. This matches sendFlowersToOther, which lets
				// flower id 3 skip the already-sent check.
				if (i != flowerItemList.Count)
				{
					SetButton(GetTrans(trans, "btn_choose" + i), false);
				}
			}
			else
			{

				SetActive(GetTrans(trans, "reward"), false);
				SetActive(GetTrans(trans, "txt_noreward"), true);
				// Text 3733 is used when sends remain but this role was already sent to; text 3731
				// is used when no sends remain.
				if (times > 0)
				{
					SetLabel(GetTrans(trans, "txt_noreward"), TextData.GetText(3733));
				}
				else
				{
					SetLabel(GetTrans(trans, "txt_noreward"), TextData.GetText(3731));
				}
				if (i != flowerItemList.Count)
				{
					// With SetButton, true means gray and unclickable, so the lower tiers lock
					// only when this role was already sent to.
					SetButton(GetTrans(trans, "btn_choose" + i), isSend);
				}
			}
		}
		// Header and record log are rebuilt after the tiers, on every refresh.
		initWindowPara();
	}

	private void initWindowPara()
	{
		// Stored for addMsgItem, which puts this name into every log line as the receiver.
		recieverName = GameRoot.GetGameSystem<CSendFlowersSys>().getSendName ();
		string senderNameStr = "";
		int senderLevel = 0;
		int avatarId = GameRoot.GetGameSystem<CSendFlowersSys>().getRetAvatarId();
		int m_charmValue = GameRoot.GetGameSystem<CSendFlowersSys>().getCharmValue();
		senderNameStr = GameRoot.GetGameSystem<CSendFlowersSys>().getSendName();
		senderLevel = GameRoot.GetGameSystem<CSendFlowersSys>().getSenderLevel();
		Transform title = GetTrans("bg_title");
		Transform nametransform = GetTrans(title, "name");
		// Title reads "name Lv" plus the level, for example "Alex LvNN", with the parts joined by
		// AssembleStr.
		SetLabel(nametransform, TortaDorTools.AssembleStr(new object[] {
			senderNameStr,
			" ",
			"Lv" + senderLevel
		}));
		TextData.GetText(3705, new string[] {senderNameStr});
		SetSprite(GetTrans(title, "ico_head"), GetHeadByAvatar(avatarId));
		Transform floInfo = GetTrans("txt_floInfo");
		// Colour tags split the line into a gold caption followed by the green charm value.
		SetLabel(floInfo, TortaDorTools.AssembleStr(new object[] {
			"[f6b202]" + TextData.GetText(400267),
			"[05d300]" + m_charmValue.ToString()
		}));
		showRecordFlowers();
	}
	
	private void RefreshRewardTimeTrans()
	{
		// The denominator is fixed at 5, so the label reads, for example, "3/5".
		SetLabel(m_rewardTime,
		         CSendFlowersSys.Instance.getRemainTimes()+"/5");
	}
	private void showRecordFlowers()
	{

		//初始化滚动窗口
		if (m_scrollView == null)
		{
			m_scrollView = new TortaDorScollView(GetTrans("scroll_view_root"),
			                                  m_cscList,
			                                  m_direction);
			m_scrollView.m_hasShowd=false;
		}

		// Full list of records; each one becomes a row below.
		m_showDataList = GameRoot.GetGameSystem<CSendFlowersSys>().getShowFlowersInfo();
		if (m_showDataList.Count > 0)
		{
			SetActive (GetTrans ("txt_no_flower"), false);
		}
		else
		{
			SetActive (GetTrans ("txt_no_flower"), true);
			SetLabel (GetTrans ("txt_no_flower"), TextData.GetText(400268));
		}


		m_curShowItemNum = 0;
		List<CScrollGet> curdda = new List<CScrollGet>();
		List<CScrollGet> curlist = curdda;
		curlist.Clear();
		// A single placeholder entry lets the scroll view set up its camera; the real rows are
		// added by addMsgItem.
		curlist.Add(new CScrollGet(0, 0, null));
		m_scrollView.GetScrollView(curlist, true);
		m_draggableCamera = m_scrollView.getDraggableCamera();
		// The camera position at rest is stored as the top reference for ToBottom and for the drag
		// box.
		m_dragCameraStartPos = m_draggableCamera.transform.localPosition;

		//将鲜花窗口会滚动到底部
		Vector3 cameraPos = m_draggableCamera.transform.localPosition;
		// Total height must be reset before the rows are re-added, because updateScrollBarPara
		// accumulates into it.
		initScrollBarPara();
		// All rows in use go back to the pools, so the rows below reuse them instead of
		// instantiating new ones.
		Clear();
		m_itemStartPosList = m_scrollView.getItemStartPos();
		// Both one-row and two-row logs start at y 75; this needs getItemStartPos to return at
		// least two entries.
		m_itemStartPosList[0] = new Vector2(0, 75);
		m_itemStartPosList[1] = new Vector2(0, 75);
		m_lastItemPos = m_itemStartPosList[0];

		float totalRowNum = 0;
		for (int idx = 0; idx < m_showDataList.Count; idx++)
		{
			m_curShowItemNum++;
			// isAdd is false, so SetTrans steps down for every row except the first one counted by
			// m_curShowItemNum.
			addMsgItem (idx, false, m_showDataList.Count);
			Vector3 stepMove = new Vector3 (0,0,0);
			if (m_curItemRowNum == 2)
			{
				if (totalRowNum > m_scrollViewMoveHeight)
				{
					stepMove.y = stepMove.y + m_infoScrollViewScale2.y;
					cameraPos = cameraPos - stepMove;
				}
				totalRowNum = totalRowNum + m_infoScrollViewScale2.y;
			}
			else
			{
				if (totalRowNum > m_scrollViewMoveHeight)
				{
					stepMove.y = stepMove.y + m_infoScrollViewScale1.y;
					cameraPos = cameraPos - stepMove;
				}
				totalRowNum = totalRowNum + m_infoScrollViewScale1.y;
			}
		}
		// Runs after all rows are added, because it depends on the final m_totalScrollViewHeight.
		ToBottom();
	}

	/// <summary>
	/// Scrolls the camera so the newest rows show. For example, with a start y of 0 and a total
	/// height of 200, y becomes 0 - (200 - 140) = -60, and with the 24 offset the camera ends at
	/// -36. Logs no taller than 140 are left at the start position.
	/// </summary>
	private void ToBottom()
	{
		Vector3 toBottomPos;
		toBottomPos = m_dragCameraStartPos;

		if (m_totalScrollViewHeight > m_scrollViewMoveHeight)
		{
			float downHight;
			downHight = toBottomPos.y - (m_totalScrollViewHeight - m_scrollViewMoveHeight);
			toBottomPos.y = downHight;
			m_draggableCamera.transform.localPosition = toBottomPos+new Vector3(0,24,0);
		}

	}
	/// <summary>
	/// Every row in use is moved into its matching reusable pool and deactivated. Deactivated rows
	/// keep their parent and can be taken again by addMsgItem.
	/// </summary>
	public void Clear()
	{
		//将聊天行置为不可用
		List<Transform> useList_row2 = m_hasUsedTransListHash_row2;
		for (int i = 0; i < useList_row2.Count; i++)
		{
			m_canUseTransListHash_row2.Add(useList_row2[i]);
			NGUITools.SetActive(useList_row2[i].gameObject,false);
		}
		useList_row2.Clear();
		
		List<Transform> useList_row1 = m_hasUsedTransListHash_row1;
		for (int i = 0; i < useList_row1.Count; i++)
		{
			m_canUseTransListHash_row1.Add(useList_row1[i]);
			NGUITools.SetActive(useList_row1[i].gameObject,false);
		}
		useList_row1.Clear();		
	}
	private void ProcessNewMsg()
	{
		// The list is fetched again so the new record is at its end; addMsgItem with -1 picks that
		// last entry.
		m_showDataList = GameRoot.GetGameSystem<CSendFlowersSys>().getShowFlowersInfo();

		addMsgItem(-1, true, 1);
	}
	
	private void addMsgItem(int idx, bool isAdd, float speedNum)
	{
		// A negative index means the last record.
		if (idx < 0)
		{
			idx = m_showDataList.Count - 1;
		}
		// 自己发送数据
		if (isAdd)
		{
			// When appending, the drag camera is marked touched only if there are records.
			if (m_showDataList.Count > 0)
			{
				m_scrollView.setDragCameraTouched(true);
			}
			else
			{
				m_scrollView.setDragCameraTouched(false);
			}
		}		
		//设定该条消息相应的gameobj
		Transform itemTrans = null;
		// The age of a record is its time subtracted from now, in seconds, with the current time
		// cast to int. It is shown in the largest unit that fits, where a month counts as 28 days.
		// For example, a difference of 90000 gives 0 months and 0 weeks, then 90000 / 86400 = 1
		// day.
		long curTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTimeLong();
		int monthUint = 28 * 24 * 60 * 60;
		int weekUint = 7 * 24 * 60 * 60;
		int dayUint = 24 * 60 * 60;
		int hourUint = 60 *60;
		int minUint = 60;
		string curTimeForShow = "";
		int timeDiffInt =(int) curTime - m_showDataList[idx].time;

		if (timeDiffInt / monthUint >= 1)
		{
			int months = timeDiffInt / monthUint;
			curTimeForShow = months.ToString()+TextData.GetText(400269);
		}else if (timeDiffInt / weekUint >= 1)
		{
			int weeks = timeDiffInt / weekUint;
			curTimeForShow = weeks.ToString()+TextData.GetText(400270);
		}else if (timeDiffInt / dayUint >= 1)
		{
			int days = timeDiffInt / dayUint;
			curTimeForShow = days.ToString()+TextData.GetText(400271);
		}else if (timeDiffInt / hourUint >= 1)
		{
			int hours = timeDiffInt / hourUint;
			curTimeForShow = hours.ToString()+TextData.GetText(400272);
		}else if (timeDiffInt / minUint >= 1)
		{
			int minutes = timeDiffInt / minUint;
			curTimeForShow = minutes.ToString()+TextData.GetText(400273);
		}else if (timeDiffInt == 0)
		{
			curTimeForShow = TextData.GetText(400274);
		}else
		{
			curTimeForShow = timeDiffInt.ToString()+TextData.GetText(400275);
		}

		// The record's own name field is overwritten when the player is the sender, so the stored
		// list entry changes too.
		if (m_showDataList[idx].rid == CAccMgr.Instance.RID)
		{
			m_showDataList[idx].name = TextData.GetText(400276);
		}




		string showStr = TortaDorTools.AssembleStr(new object[] {
			"[711500]" + m_showDataList[idx].name,
			"[370f03]" + TextData.GetText(400277),
			"[711500]" + recieverName,
			"[370f03]" + TextData.GetText(400278),
			TextData.GetText(3705 + m_showDataList[idx].flower_id),
			"[370f03]   (" + curTimeForShow + ")"});
		// English and Turkish use a different word order, with the flower before the preposition
		// and the receiver.
		if (MultilingualSys.Instance.GetLang() == LangEnum.EN || MultilingualSys.Instance.GetLang() == LangEnum.TR)
		{
			showStr = "[711500]" + m_showDataList[idx].name + "[370f03] " + TextData.GetText(400278) + " " +
				TextData.GetText(3705 + m_showDataList[idx].flower_id) + "[370f03] " + TextData.GetText(400277) +
					"[711500] " + recieverName + "[370f03] (" + curTimeForShow + ")";
		}

		// A one-row transform is taken from its pool, or a new one is instantiated; it is swapped
		// out below if the text needs two lines.
		if (m_canUseTransListHash_row1.Count > 0)
		{
			itemTrans = m_canUseTransListHash_row1[0];
			itemTrans.name = "flower_content_item_x"+idx;
			m_canUseTransListHash_row1.RemoveAt(0);
		}
		else
		{
			GameObject gb = GameObject.Instantiate(m_flowerContent_item1) as GameObject;
			gb.name = "flower_content_item_x"+idx;
			itemTrans = gb.transform;
		}
		// The line count is measured on a temporary one-row instance that is destroyed right away,
		// so wrapping is judged at the one-row layout's width.
		GameObject gb_ = GameObject.Instantiate(m_flowerContent_item1) as GameObject;
		int itemRowNum = computeMsgLabelNum(gb_.transform, showStr);
		GameObject.Destroy(gb_);
		// Must be set before SetTrans, which uses it to choose the first row's start position.
		m_curItemRowNum = itemRowNum;
		
		if (itemRowNum == 2)
		{
			//放到临时可使用表格中
			m_canUseTransListHash_row1.Add(itemTrans);
			if (m_canUseTransListHash_row2.Count > 0)
			{
				itemTrans = m_canUseTransListHash_row2[0];
				m_canUseTransListHash_row2.RemoveAt(0);
			}
			else
			{
				GameObject gb = GameObject.Instantiate(m_flowerContent_item2) as GameObject;
				gb.name = "flower_content_item_x"+idx;
				itemTrans = gb.transform;
			}
			m_hasUsedTransListHash_row2.Add(itemTrans);
		}
		else
		{
			m_hasUsedTransListHash_row1.Add(itemTrans);
		}
		SetTrans(itemTrans,true, isAdd, idx);
		ShowItemContent(itemTrans, showStr);		
		// Updated only after SetTrans, so during placement it still holds the previous row's
		// height.
		m_lastItemRowNum = itemRowNum;
		updateScrollBarPara(idx, itemRowNum);
	}
	
	private void SetTrans (Transform trans, bool nextLine, bool isAdd, int idx)
	{
		// Rows are parented under a "scroll_view_root" child of m_rootTrans if there is one,
		// otherwise under m_currentTrans.
		Transform parentTrans = GetTrans(m_rootTrans,"scroll_view_root");
		if (parentTrans == null)
		{
			parentTrans = m_currentTrans;
		}
		//设置父节点
		trans.parent = parentTrans;
		//设置layer
		SetLayer (trans, trans.parent.gameObject.layer);
		//设置大小
		trans.localScale = Vector3.one; 
		//设置相对父位置
		Vector3 curPos = Vector3.zero;
		if (m_direction == ScrollViewDirection.SVD_Vertical)
		{
			// The first record resets the cursor to the start position for its row type.
			if (idx == 0)
			{
				if (m_curItemRowNum == 2)
				{
					m_lastItemPos = m_itemStartPosList[0];
				}
				else
				{
					m_lastItemPos = m_itemStartPosList[1];
				}
			}
			curPos.x = m_lastItemPos.x;
			if (nextLine)
			{
				// Each row after the first moves down by the previous row's height. For example, a
				// one-row item at y 75 puts the next row at 75 - 32.72 = 42.28.
				if (isAdd)
				{
					if (idx != 0)
					{				
						if (m_lastItemRowNum == 2)
						{
							m_lastItemPos.y -= (m_infoScrollViewScale2.y);
						}
						else
						{
							m_lastItemPos.y -= (m_infoScrollViewScale1.y);						
						}	
					}
				}	
				else
				{
					// During a full rebuild the first row is detected by the shown-item count, not
					// by the index.
					if (m_curShowItemNum != 1)
					{
						if (m_lastItemRowNum == 2)
						{
							m_lastItemPos.y -= (m_infoScrollViewScale2.y);
						}
						else
						{
							m_lastItemPos.y -= (m_infoScrollViewScale1.y);							
						}
					}	
				}
				
				
			}
			curPos.y = m_lastItemPos.y;
		}
		trans.localPosition = curPos;
		// Every row needs a UIDragCamera tied to the scroll camera, so dragging a row scrolls the
		// log; one is added only if none exists on the row or its children.
		UIDragCamera dragCamera = trans.GetComponent<UIDragCamera>();
		if (dragCamera == null)
		{
			dragCamera = trans.GetComponentInChildren<UIDragCamera>();
			if (dragCamera == null)
			{
				dragCamera = trans.gameObject.AddComponent<UIDragCamera>();
			}			
		} 
		dragCamera.draggableCamera = m_draggableCamera;
		NGUITools.SetActive(trans.gameObject, true);
		
	}
	
	private int computeMsgLabelNum(Transform trans, string msg)
	{
		string curShowStr = msg;
		//设置label内容
		int rowNum = 1;
		
		SetLabel(GetTrans(trans, "txt_content"), curShowStr);

		UILabel label = GetTrans(trans, "txt_content").GetComponent<UILabel>();
		
		// A label taller than 35 is treated as two lines; longer text still counts as 2.
		if (label.localSize.y > 35f)
		{
			rowNum = 2;
		}
		
		return rowNum;
	}
	
	private void ShowItemContent(Transform trans, string msg)
	{
		string curShowStr = msg;
		SetLabel(GetTrans(trans, "txt_content"), curShowStr);
		
	}
	
	private void initScrollBarPara()
	{
		m_totalScrollViewHeight = 0;
		
		// The camera's BoxCollider must exist; its size is the visible area used for the drag box.
		BoxCollider mBox = m_draggableCamera.transform.GetComponent<BoxCollider>();
		
		m_dragCameraVisibleSize = mBox.size;
	}
	
	private void updateScrollBarPara(int idx, int RowNum)
	{
		
		if (RowNum == 1)
		{
			// The height grows by 32.72 per one-row item and 61.5 per two-row item. For example,
			// two one-row items and one two-row item give 126.94.
			m_totalScrollViewHeight = m_totalScrollViewHeight + m_infoScrollViewScale1.y;	
		}
		else
		{
			m_totalScrollViewHeight = m_totalScrollViewHeight + m_infoScrollViewScale2.y;	
		}
		// The drag box starts at the camera's rest position, with a height equal to the content
		// beyond the visible area.
		m_dragBox = new Rect(m_dragCameraStartPos.x, 
		                     m_dragCameraStartPos.y, 
		                     -m_dragCameraVisibleSize.x, 
		                     m_totalScrollViewHeight - m_dragCameraVisibleSize.y);
		
	}

	public void handleSendFlowers(int type)
	{
		int vipLv = VipSys.Instance.GetVipLv ();
		long roleId = 0;
		// The flower type doubles as the id passed to getFlowerMesById.
		CSendFlowersSys.CFlowerItem item = GameRoot.GetGameSystem<CSendFlowersSys>().getFlowerMesById(type);

		// A VIP level below the tier's requirement opens the error window and sends nothing.
		if(vipLv<item.m_VipLevel)
		{
			HandleErrorWindow.m_contentStr = TextData.GetText(61020);
			
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window,true,1);
			
			return;
		}
		if (!GameRoot.GetGameSystem<CSendFlowersSys>().getIsRetreat())
		{

			// With no selected chat role and no retreat flag, the click does nothing.
			CRoleInfo curRoleInfo = CChatSys.Instance.getCurSelectRoleInfoFromOther();
			if (curRoleInfo == null)
			{
				return;
			}
			roleId = curRoleInfo.m_roleId;
		}	
		else
		{
			roleId = GameRoot.GetGameSystem<CSendFlowersSys>().getRetCurRoleId();
		}
		sendFlowersToOther(type, roleId);
	}

	public void sendFlowersToOther(int flowerId, long RoleId)
	{
		// Flowers other than id 3 are refused with a tip if this role was already sent to.
		if (GameRoot.GetGameSystem<CSendFlowersSys>().CheckIsSend(RoleId)&&flowerId != 3)
		{
			HandleErrTipsWindow.m_contentStr = TextData.GetText(3728);
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window,
			                                        RessType.RT_CommonWindow,true);
			return;
		}
		// The chosen flower id is stored in the system before the confirmation window opens.
		GameRoot.GetGameSystem<CSendFlowersSys>().setSendFlowerId(flowerId);
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sendflowers_sec_ui_window,true);
		
	}

	/// <summary>
	/// true grays the control and makes it unclickable; false does the reverse.
	/// </summary>
	public void SetButton (Transform trans, bool state)
	{
		SetGray(trans, state);
		SetClickable (trans, !state);
	}
	
	

	private BoxCollider m_dragCameraBoxColider;
	private int m_flowersItemCount;
	private int showFlowerItemIndex;
	private Transform m_rootTrans;
	private TortaDorScollView m_scrollView;
	private int m_curShowItemNum;
	private UIDraggableCamera m_draggableCamera;
	private bool m_hasOpened;
	private Transform m_rewardTime;
	private Rect m_dragBox;
	private Vector3 m_dragCameraStartPos;
	private float m_totalScrollViewHeight;
	private Vector3 m_dragCameraVisibleSize;

	private bool isTest = true;
	private string recieverName = "";
	private Vector3 m_lastItemPos = Vector3.zero;
	//每行高度
	private Vector2 m_infoScrollViewScale = new Vector2(0, 154f);
	private ScrollViewDirection m_direction = ScrollViewDirection.SVD_Vertical;
	
	private List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
	
	private List<Vector3> m_itemStartPosList = new List<Vector3>();

	//一行信息row1 row2
	private GameObject m_flowerContent_item1;
	
	private GameObject m_flowerContent_item2;
	
	/// <summary>
	/// Height of a one-line log row; it is the step between rows and the amount added to the total
	/// height.
	/// </summary>
	private Vector2 m_infoScrollViewScale1 = new Vector2(0, 32.72f);

	/// <summary>
	/// Height of a two-line log row.
	/// </summary>
	private Vector2 m_infoScrollViewScale2 = new Vector2(0f, 61.5f);
	
	private int m_curItemRowNum = 1;
	
	private int m_lastItemRowNum = 1;

	
	List<tortador.OppFlowerRecvInfo> m_showDataList = new List<tortador.OppFlowerRecvInfo>();
	
	/// <summary>
	/// Rows in use by type, and their reusable pools; Clear moves rows from the first list to the
	/// second, and addMsgItem takes them back.
	/// </summary>
	private List<Transform> m_hasUsedTransListHash_row1 = new List<Transform>();
	private List<Transform> m_canUseTransListHash_row1 = new List<Transform>();
	private List<Transform> m_hasUsedTransListHash_row2 = new List<Transform>();
	private List<Transform> m_canUseTransListHash_row2 = new List<Transform>();
	
	// 可滚动条上距离底部显示的像素值
	private int m_scrollViewMoveHeight = 140;

	

}
