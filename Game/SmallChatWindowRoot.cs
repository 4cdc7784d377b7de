/*
 * Base class for the small chat panels: it lays out chat rows in a vertical scroll view, recycles
 * up to chatItemNum row objects, and forwards press and release events to a ChatInputVoice
 * recorder that is updated every frame. addMsgItem does the main work: it builds the colored text,
 * measures its line count, places the row below the previous one using that row's line count,
 * sizes the sender name collider, then adds to the total height and scrolls the camera to show the
 * newest row. InitWindowDetail resets the layout fields m_lastItemPos, m_lastItemRowNum and
 * m_totalScrollViewHeight each time the window opens.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class SmallChatWindowRoot : WindowRoot
{
	//每行像素是20
	protected const int RowNumPixel = 20;
	
	/// <summary>
	/// Content height in pixels beyond which MoveScrollCamera starts scrolling.
	/// </summary>
	protected const int m_scrollViewMoveHeight = 95;
	
	protected GameObject m_chatContent_item1;	
	
	//聊天框容器的当前高度
	protected float m_totalScrollViewHeight = 0;
		
	/// <summary>
	/// Size of the recycled row pool; GetChatItemTrans reuses the oldest row once the pool holds
	/// this many.
	/// </summary>
	protected int chatItemNum = 5;
	
	/// <summary>
	/// Row heights by line count: one line is 25, and each extra line adds RowNumPixel (20), up to
	/// 85 for four lines.
	/// </summary>
	protected Vector2 m_infoScrollViewScale1 = new Vector2(0,25);
	protected Vector2 m_infoScrollViewScale2 = new Vector2(0,45);
	protected Vector2 m_infoScrollViewScale3 = new Vector2(0,65);
	protected Vector2 m_infoScrollViewScale4 = new Vector2(0,85);
	//消息的起始位置
	protected Vector3 m_startPos = new Vector3(0f,46,0);
	//上一条消息的位置
	protected Vector3 m_lastItemPos = new Vector3(0f,46,0);
	//上一条消息的行数
	protected int m_lastItemRowNum = 0;
	
	
	protected List<Transform> m_transList = new List<Transform>();
	
	protected List<CChatSys.ChatMessageItem> m_showChatDataList = new List<CChatSys.ChatMessageItem>();
	
	//改变bg的透明度   防止背景颜色重叠  导致聊天框背景颜色不一致
	private bool m_needChangeAlpha = true;
	
	protected List<CScrollConstruct> m_cscList = new List<CScrollConstruct>();
	
	protected TortaDorScollView m_scrollView;
	
	protected UIDraggableCamera m_draggableCamera;
	
	protected Vector3 m_dragCameraStartPos = Vector3.zero;
	
	private ChatInputVoice m_voice;
	//============================================================================
	// -------------------------------------------------------------------------
	public override void InitWindow(bool open=true, int state=0)
	{	
		base.InitWindow(open,state);
		if(open)
		{
			InitWindowDetail();
		}
		else
		{
			// Closing the window stops any recording in progress.
			m_voice.StopRecording ();
		}
	}
	
	// -------------------------------------------------------------------------
	protected override void CreateWindow()
	{		
		base.CreateWindow();
		InitTransformOrGameObject();
		InitVariable();
		
		m_voice = new ChatInputVoice();
	}
	// -------------------------------------------------------------------------
	private void InitTransformOrGameObject()
	{
		m_chatContent_item1 = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem,"show_chat_item1", RessStorgeType.RST_Never);   
	}
	// -------------------------------------------------------------------------
	private void InitVariable()
	{
		// One row template with type id 1 and the one-line size.
		CScrollConstruct csc = new CScrollConstruct(m_chatContent_item1,m_infoScrollViewScale1,1);
		m_cscList.Clear();
		m_cscList.Add(csc);
	}
	
	// -------------------------------------------------------------------------
	private void InitWindowDetail()
	{	
		// Resets the layout so that the next row starts at m_startPos and scrolling measures from
		// zero height.
		m_totalScrollViewHeight = 0;
		m_lastItemRowNum = 0;
		m_lastItemPos = m_startPos;

		if(LocalSys.Instance.IsMIRALIO || LocalSys.Instance.Language ==  EnumLocalLanguage.tw || LocalSys.Instance.Language ==  EnumLocalLanguage.jp)
		{
			SetActive(GetTrans("btn_world"),false);
			SetActive(GetTrans("btn_guild"),false);
		}

	}
	
	public void ResetWindowDetail()
	{
		InitWindowDetail();
	}
	
	//初始化聊天框容器
	protected void InitSmallChatWindowScrollView(Transform rootTrans)
	{
		// The scroll view is built once and reused on later opens, while its content request is
		// rebuilt on every call with a single type 0 entry and dragging turned off.
		if( m_scrollView == null)
		{
			m_scrollView = new TortaDorScollView(rootTrans,m_cscList,ScrollViewDirection.SVD_Vertical);
			m_scrollView.m_hasShowd = false;			
		}
		
		List<CScrollGet> ll_scrollGet = new List<CScrollGet>();
		ll_scrollGet.Clear();
		
		CScrollGet csg = new CScrollGet(0);
		
		ll_scrollGet.Add(csg);
		
		m_scrollView.SetCanDrag(false);
		
		m_scrollView.GetScrollView(ll_scrollGet);
		
		
		m_draggableCamera = m_scrollView.getDraggableCamera();
		
		// Start position of the draggable camera, recorded after the scroll view is rebuilt.
		m_dragCameraStartPos = m_draggableCamera.transform.localPosition;
	}
	
	// -------------------------------------------------------------------------
	protected override void HandleWidgetPressed(UIButtonMessage.PressObject pressObj)
	{
		if(!CheckBtnCanClick(pressObj.m_GameObject)) return;
		
		base.HandleWidgetPressed (pressObj);
		
		// Every press that passes the click check is passed to the voice input, which decides from
		// the transform whether to act.
		m_voice.ChatInputWidgetPressed (pressObj.m_GameObject.transform);
	}
	// -------------------------------------------------------------------------
	protected override void HandleWidgetRelease(UIButtonMessage.PressObject pressObj)
	{
		if(!CheckBtnCanClick(pressObj.m_GameObject)) return;
		
		base.HandleWidgetRelease (pressObj);
		
		m_voice.ChatInputWidgetRelease (pressObj.m_GameObject.transform);
	}

	public void Update()
	{
		if (m_voice != null)
			m_voice.ChatInputVoiceUpdate ();
	}
	
	protected void addMsgItem(int idx, CChatSys.ChatMessageItem item, Transform rootTrans, Transform txt_test)
	{
		// A horn icon appears only on system messages in world chat.
		bool showHorn = item.m_chatType == ChatMessageType.World && item.m_systemType != SystemMsgType.SystemMsg_None;
		
		string chat_msg = AssembleMsg(item);
		
		// Emoticons are replaced with spaces so the line count is measured on text with the same
		// width.
		string chat_msg_replaceEmotion = CChatSys.Instance.ReplaceEmotionBySpace(chat_msg,RowNumPixel);
		
		string str_box_colider = GetStrInBoxColider(item);
		
		//设置了文字之后，返回行数
		int num = CChatSys.Instance.computeMsgLabelNum(txt_test, chat_msg_replaceEmotion,RowNumPixel);
		
		Transform chatItemTrans = GetChatItemTrans(idx);
		
		// Uses the previous row's line count; this row's count is stored only afterwards, at the
		// m_lastItemRowNum assignment.
		SetTrans(rootTrans, chatItemTrans, m_lastItemRowNum);
		
		CChatSys.Instance.SetChatItemTransBG(item.m_chatType,chatItemTrans);
		
		SetActive(GetTrans(chatItemTrans,"horn"),showHorn);
		
		//---显示VIP级别
		if(item.m_systemType != SystemMsgType.SystemMsg_None)
		{
			SetActive(GetTrans(chatItemTrans,"vipfont1"),false);
			SetActive(GetTrans(chatItemTrans,"vipfont2"),false);
		}
		else
		{
			CChatSys.Instance.SetChatItemVIP(chatItemTrans,item.m_vipLv);
		}

		SetBoxColiderSize (chatItemTrans, str_box_colider, txt_test);
		
		if (item.m_type == (int)ChatMessageType.World)
		{
			SetActive(GetTrans(chatItemTrans,"record"),false);
		}
		else if (item.m_type == (int)ChatMessageType.Voice)
		{
			SetActive(GetTrans(chatItemTrans,"record"),true);
			SetLabel(GetTrans(GetTrans(chatItemTrans,"record"),"txt"),"[370f03]" + item.voice_time + "s");
		}
		
		//继续设置剩下的chat_msg,并且在设置的过程中完成emotionsprite设置
		CChatSys.Instance.ShowChatContent_ContainEmotion(chatItemTrans, chat_msg, chat_msg_replaceEmotion,RowNumPixel,EmotionType.PIXEL_20);
		
		m_lastItemRowNum = num;
		
		UpdateScrollViewHeight(num);
		
		MoveScrollCamera();
	}
	
	protected string AssembleMsg(CChatSys.ChatMessageItem item)
	{
		string str = "";
		
		// Leading spaces leave room for icons: 9 spaces without a VIP level or for system
		// messages, and 18 with a VIP level, plus extra padding for some locales.
		if(item.m_vipLv == 0 || item.m_systemType != SystemMsgType.SystemMsg_None)
		{
			str = "         ";
		}
		else
		{
			str = "                  ";
		}

		if(LocalSys.Instance.IsRussia())
		{
			str += "  ";
		}

		if(LocalSys.Instance.IsOverSeaEN(TortadorVersion.Instance.GetCurrentSdkPlatform()))
		{
			str += "  ";
		}
		
		if(LocalSys.Instance.IsMIRALIO)
		{
			str += "                ";
		}
		else if(MultilingualSys.Instance.GetLang() == LangEnum.TR)
		{
			str += "    ";
		}
		
		if (item.m_chatType == ChatMessageType.World)
		{
			if(item.m_systemType != SystemMsgType.SystemMsg_None)
			{
				// System world messages get 8 more spaces for the horn and are drawn entirely in
				// red.
				str = TortaDorTools.AssembleStr(str,"        ","[ff0e0e]","【" + item.m_senderName + "】","[-]","[ff0e0e]","：","[ff0e0e]",item.m_content);	
			}
			else
			{
				str = TortaDorTools.AssembleStr(str,"[ffe1ad]","【" + item.m_senderName + "】","[ffe1ad]","：","[ececec]",item.m_content);
			}
		}
		else if (item.m_chatType == ChatMessageType.Sociaty)
		{
			str = TortaDorTools.AssembleStr(str,"[37c4ff]","【" + item.m_senderName + "】","[37c4ff]","：","[37c4ff]",item.m_content);		
			
		}
		else if (item.m_chatType == ChatMessageType.Area)
		{		
			str = TortaDorTools.AssembleStr(str,"[be72ff]","【" + item.m_senderName + "】","[be72ff]","：","[be72ff]",item.m_content);		
		}
		else if (item.m_chatType == ChatMessageType.Private)
		{		
			str = TortaDorTools.AssembleStr(str,"[06ff00]","【" + item.m_senderName + "】","[06ff00]","：","[06ff00]",item.m_content);		
		}
		else if (item.m_chatType == ChatMessageType.PveTeam 
			|| item.m_chatType == ChatMessageType.RTPVP_3v3Team
			|| item.m_chatType == ChatMessageType.TeamFuenben
			|| item.m_chatType == ChatMessageType.TigerVsDragon)
		{
			// Team chat types use a single color prefix that covers both the name and the content.
			str = TortaDorTools.AssembleStr(str,"[f6b020]【" + item.m_senderName + "】：",item.m_content);
		}
		
		return str;
	}
	
	/// <summary>
	/// Builds the same padding and sender prefix as AssembleMsg, without color tags, so the
	/// measured width covers only the name area. The locale padding is appended in a different
	/// order, but it is only spaces, so the length matches. For team types, the content is included
	/// as well.
	/// </summary>
	protected string GetStrInBoxColider(CChatSys.ChatMessageItem item)
	{
		string str = "";
		
		if(item.m_vipLv == 0 || item.m_systemType != SystemMsgType.SystemMsg_None)
		{
			str = "         ";
		}
		else
		{
			str = "                  ";
		}

		if(LocalSys.Instance.IsRussia())
		{
			str += "  ";
		}

		if(LocalSys.Instance.IsMIRALIO)
		{
			str += "                ";
		}
		else if(MultilingualSys.Instance.GetLang() == LangEnum.TR)
		{
			str += "    ";
		}

		if(LocalSys.Instance.IsOverSeaEN(TortadorVersion.Instance.GetCurrentSdkPlatform()))
		{
			str += "  ";
		}
		
		if (item.m_chatType == ChatMessageType.World)
		{
			if(item.m_systemType != SystemMsgType.SystemMsg_None)
			{
				str += "        【" + item.m_senderName + "】：";
			}
			else
			{
				str += "【" + item.m_senderName + "】：";
			}
		}
		else if (item.m_chatType == ChatMessageType.Sociaty)
		{
			str += "【" + item.m_senderName + "】：";
			
		}
		else if (item.m_chatType == ChatMessageType.Area)
		{		
			str += "【" + item.m_senderName + "】：";
		}
		else if (item.m_chatType == ChatMessageType.Private)
		{		
			str += "【" + item.m_senderName + "】：";
		}
		else if (item.m_chatType == ChatMessageType.PveTeam 
			|| item.m_chatType == ChatMessageType.RTPVP_3v3Team
			|| item.m_chatType == ChatMessageType.TeamFuenben
			|| item.m_chatType == ChatMessageType.TigerVsDragon)
		{
			str = TortaDorTools.AssembleStr(str,"[f6b020]【" + item.m_senderName + "】：",item.m_content);
		}
		
		return str;
	}
	
	protected void SetBoxColiderSize(Transform trans,string str,Transform test)
	{
		// The test label is turned on only while the wrapped text is measured, then hidden again.
		SetActive(test, true);
		
		SetLabel(test,str);
		
		string outString;
		//要设定的样式String  如" "
		NGUIText.WrapText(str,out outString,true);
		
		Vector2 size = NGUIText.CalculatePrintedSize(outString);
		
		UIWidget widget = GetTrans(trans,"btn_sender_name").GetComponent<UIWidget>();

		SetActive(test,false);
		if (LocalSys.Instance.IsArab)
		{
			widget.pivot = UIWidget.Pivot.Right;
			widget.transform.localPosition = new Vector3(64.0f, widget.transform.localPosition.y, widget.transform.localPosition.z);
		}
		// The sender name widget width is the printed width of the prefix, so its collider spans
		// the name.
		widget.width = (int)size.x;
	}
	
	protected Transform GetChatItemTrans(int index)
	{
		Transform chatItemTrans = null;
		
		//如果说超过聊天框容器能存放的最大消息数量，那么就把头部消息移动到尾部 
		if (m_transList.Count > chatItemNum - 1)
		{
			chatItemTrans = m_transList[0];
			m_transList.RemoveAt(0);
			m_transList.Add(chatItemTrans);
		}
		else
		{
			if (index < m_transList.Count)
			{
				chatItemTrans = m_transList[index];
				chatItemTrans.name = "chat_content_item_x" + index;
			}
		}
		
		if (chatItemTrans == null)
		{
			GameObject go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem,"show_chat_item1", RessStorgeType.RST_Never, false, false);
			go.name = "chat_content_item_x" + index;
			
			chatItemTrans = go.transform;
			m_transList.Add(chatItemTrans);
		}
		
		return chatItemTrans;
	}
	
	protected void SetTrans(Transform rootTrans, Transform trans, int lastRowNum)
	{
		trans.parent = GetTrans(rootTrans,"scroll_view_root");
		trans.localScale = new Vector3(1,1,1);
		SetLayer(trans,trans.parent.gameObject.layer);
		
		Vector3 pos = new Vector3(0,0,0);
		
		// Each row moves down by the previous row's height: starting at y 46, a previous row of
		// two lines gives 46 - 45 = 1. A count of 0 or more than 4 leaves the position unchanged.
		if(lastRowNum != 0)
		{
			switch(lastRowNum)
			{
			case 1:
				m_lastItemPos.y -= m_infoScrollViewScale1.y;
				break;
			case 2:
				m_lastItemPos.y -= m_infoScrollViewScale2.y;
				break;
			case 3:
				m_lastItemPos.y -= m_infoScrollViewScale3.y;
				break;
			case 4:
				m_lastItemPos.y -= m_infoScrollViewScale4.y;
				break;
			}
		}
	
		pos.y = m_lastItemPos.y;
		
		trans.localPosition = pos;
		NGUITools.SetActive(trans.gameObject,true);
	}
	
	protected void UpdateScrollViewHeight(int curRowNum)
	{
		// Line counts above 4 add nothing to the total height.
		if(curRowNum == 1)
		{
			m_totalScrollViewHeight += m_infoScrollViewScale1.y;
		}
		
		if(curRowNum == 2)
		{
			m_totalScrollViewHeight += m_infoScrollViewScale2.y;
		}
		
		if(curRowNum == 3)
		{
			m_totalScrollViewHeight += m_infoScrollViewScale3.y;
		}
		
		if(curRowNum == 4)
		{
			m_totalScrollViewHeight += m_infoScrollViewScale4.y;
		}
		
	}
	
	protected void MoveScrollCamera()
	{
		// With a total of 120 the camera y becomes 95 - 120 = -25; the tween is started and the
		// position is also set at once.
		if(m_totalScrollViewHeight > m_scrollViewMoveHeight)
		{
			Vector3 cameraPos = m_draggableCamera.transform.localPosition;
			
			cameraPos.y = m_scrollViewMoveHeight - m_totalScrollViewHeight;
			TweenPosition.Begin(m_draggableCamera.transform.gameObject,0.1f,cameraPos);
			
			m_draggableCamera.transform.localPosition = cameraPos;
		}
	}
	
	protected void SetBGAlpha(Transform trans)
	{
		// Only the first call raises the alpha, because this class never sets the flag back to
		// true.
		if(m_needChangeAlpha)
		{
			UIWidget widget = trans.GetComponent<UIWidget>();
			widget.alpha = 1f;
			m_needChangeAlpha = false;
		}
	}
}
