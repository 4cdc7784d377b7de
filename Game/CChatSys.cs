/*
 * Keeps the client's chat state. Network chat pushes become ChatMessageItem objects, which go into
 * capped lists per channel, per area and per private partner, plus a five-item small-window list,
 * and each one is announced through EventSys. Private messages are also stored in a protobuf file
 * per account and reloaded at Init, optionally passing through SMTTranslateSys; a counter that a
 * coroutine polls decides when the refresh event fires. System and GM announcements are queued and
 * replayed on an interval by UpdateGMMessage, which saveNetData starts with InvokeRepeating. Voice
 * chat records the microphone at 8000 Hz, Speex-encodes and GZip-compresses the clip, and reverses
 * those steps for playback, with SysUpdate timing both recording and playback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using NSpeex;
using ICSharpCode.SharpZipLib.GZip;
using ProtoBuf;

using tortador;
using zenrelin;

/// <summary>
/// The legacy `audio` shortcut used by the recording and playback methods resolves to this required
/// AudioSource on the same GameObject.
/// </summary>
[RequireComponent(typeof(AudioSource))]	
public class CChatSys : ISystem
{
	/// <summary>
	/// Assigned in Init from the GameRoot system registry, so it stays null until Init has run;
	/// AddFuncMsgItem and the send handlers reach their state through it.
	/// </summary>
	public static CChatSys Instance;

	#region 聊天系统的数据

	/// <summary>
	/// Filled by initEmotionList with the pCode of every emotion table row. GetEmotionIDs and
	/// ReplaceEmotionBySpace accept only codes found in this list.
	/// </summary>
	public List<String> m_emotionIDList = new List<string>();//聊天表情库
	 
	 /// <summary>
	 /// Emotion rows grouped by ID.page, so a picker can show one page at a time; built alongside
	 /// m_emotionIDList in initEmotionList.
	 /// </summary>
	 private Dictionary<int, List<ResEmotionItem>> emotionDic = new Dictionary<int, List<ResEmotionItem>>();//表情数据

	 private string[] emotionIdArray = new string[]{"/e03", "/e05", "/e07", "/e09", "/e11", "/e13", "/e15", 
	 "/e17", "/e27", "/e28", "/e29", "/e30", "/e31", "/e32", "/e33", "/e34", "/e43", "/e44", "/e45", 
	 "/e46", "/e47", "/e48", "/e49", "/e60", "/e62", "/e64", "/e66", "/e68"};


	//===============================================================//
	private const int MAINWINDOWCHATITEMLIMIT = 20;			//限制聊天内容数，世界聊天，公会聊天，巨献专用，存储20个，不做私聊
	/// <summary>
	/// Caps the number of private partners at 10. SetChatItemVIP also uses this value as its
	/// base-ten digit split, and GetTimeStr uses it as the threshold for a leading zero.
	/// </summary>
	private const int PRIVATECHATPERSONLIMIT = 10;			//私聊人数上限
	/// <summary>
	/// AddSmallWindowDataToList drops the oldest entry once the count passes 5, so
	/// m_showChatDataList never holds more than five messages.
	/// </summary>
	private const int SMALLWINDOWCHATITEMLIMIT = 5;			//小窗口聊天内容上限，自动换页聊天

	/// <summary>
	/// One list per channel, each capped at 20 by AddChatData, which removes index 0, so the oldest
	/// message sits first. Most handlers add the same item both to its own channel and to World,
	/// which makes the World list a mixed feed.
	/// </summary>
	private Dictionary<ChatMessageType, List<ChatMessageItem>> data_chat = new Dictionary<ChatMessageType, List<ChatMessageItem>>();//各类型聊天消息组
	/// <summary>
	/// Keyed by the other party's role id. Messages in both directions of a conversation land under
	/// that one key: incoming ones by sender, outgoing ones by m_sendToRole.
	/// </summary>
	private Dictionary<long, List<ChatMessageItem>> data_chat_private = new Dictionary<long, List<ChatMessageItem>>();	//私聊聊天消息组
	/// <summary>
	/// Keyed by area. An incoming area message is filed under whatever area type is current when it
	/// arrives, not under the area it was sent in.
	/// </summary>
	private Dictionary<AreaChatType, List<ChatMessageItem>> data_chat_area = new Dictionary<AreaChatType, List<ChatMessageItem>>();//各类型聊天消息组

	/// <summary>
	/// Protobuf record of private messages. AddSaveFileData appends to it, keeps at most 200
	/// entries and rewrites the whole file on every append.
	/// </summary>
	private tortador.PrivateChatSave all_private_record;	//所有私聊记录

	/// <summary>
	/// Partners ordered by recent activity, newest at index 0. When the partner cap is reached,
	/// eviction removes index PRIVATECHATPERSONLIMIT - 1, the least recently active partner.
	/// </summary>
	private List<CRoleInfo> private_chat_role = new List<CRoleInfo>();//聊天列表中的角色
	/// <summary>
	/// The same partner ids as private_chat_role but in insertion order, because new ids are
	/// appended rather than inserted at the head. Eviction removes the id from both lists together.
	/// </summary>
	private List<long> private_chat_role_list = new List<long>();
	private List<long> role_is_online_list = new List<long>();
	private List<ChatMessageItem> m_showChatDataList = new List<ChatMessageItem>();//小窗口聊天内容显示列表 
	/// <summary>
	/// Scrolling system messages, newest at index 0, because every path inserts at the front.
	/// </summary>
	private List<CSystemChatInoItem> m_systemMsgList = new List<CSystemChatInoItem>();//系统弹出框滚动条
	/// <summary>
	/// GM announcements waiting to be replayed. UpdateGMMessage schedules them and removes each one
	/// once its time_end has passed.
	/// </summary>
	private List<CGMMessageItem> m_gmSystemMsgLisg = new List<CGMMessageItem>();//GM聊天信息

	//=========================处理聊天记录时是否有新的必要通知的私聊==========================//
	public bool saveNetDataHasPrivate_Main = false;//是否判断主界面拉取聊天记录中需要新增角色到本地缓存通知上层私聊
	public bool saveNetDataHasPrivate_JuXian = false;//是否判断巨献状态拉取聊天记录中需要新增角色到本地缓存通知上层私聊
	/// <summary>
	/// Also raised by AddPrivateNewMsgItem on every incoming private message, so the private window
	/// can tell that something new arrived.
	/// </summary>
	public bool saveNetDatahasPirvate_MainWindow = false;//是否判断私聊状态聊天记录中需要新增角色到本地缓存通知上层私聊
	//===========================处理聊天记录时是否有新的必要通知的私聊========================//

	//=========================私聊状态下当前选择的人===========================//
	private int m_curSelectRoleIdx = 0;
	private ChatMessageType m_curSelectRoleType = ChatMessageType.World;
	/// <summary>
	/// cur_area_type and last_area_type form a one-step history. SetLastAreaChatType swaps them, so
	/// calling it twice returns to the starting area.
	/// </summary>
	private AreaChatType cur_area_type = AreaChatType.MAIN_CITY;
	private AreaChatType last_area_type = AreaChatType.MAIN_CITY;
	//===========================私聊状态下当前选择的人=========================//
	//=======================跨服战/飞升战/巨献==================================//

	private int privateRecordCount = 0;
	/// <summary>
	/// Backing field written only by CheckRecordTranslateFinish.
	/// </summary>
	private bool _chatWorldRecordTransFinish = false;
	/// <summary>
	/// Returns true outside SMT builds, whatever the field holds. The private setter discards its
	/// value, so only the coroutine changes this state.
	/// </summary>
	public bool chatWorldRecordTransFinish{
		get{
			if (!LocalSys.Instance.IsSMT())
				return true;
			return _chatWorldRecordTransFinish;
		}

		private set{}
	}
    
	/// <summary>
	/// Polls once per frame until the pending counts for World, Sociaty and Private in
	/// messageCountDic all reach zero, then sets the flag and raises UI_Msg_RefreshOldMsgs for
	/// World. All three keys must already be in messageCountDic, because the dictionary indexer
	/// throws on a missing key.
	/// </summary>
	private IEnumerator CheckRecordTranslateFinish()
	{	
		if (!LocalSys.Instance.IsSMT ()) {
			_chatWorldRecordTransFinish = true;
			yield break;
		}
		_chatWorldRecordTransFinish = false;
		while (messageCountDic[ChatMessageType.World] != 0 || messageCountDic[ChatMessageType.Sociaty] != 0 
			|| messageCountDic[ChatMessageType.Private] != 0)
		{
			// Waiting for one frame's deltaTime gives roughly one check per frame without blocking
			// the main thread.
			yield return new WaitForSeconds(Time.deltaTime);
		}
		_chatWorldRecordTransFinish = true;

		Debug.Log ("CheckRecordTranslateFinish = true");
		TortaDorTools.LogCampTime ("DoTranslate chatrecord");
		EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshOldMsgs,ChatMessageType.World );

	}

	/// <summary>
	/// Started at the end of InitPrivateChat. It waits until privateRecordCount falls to zero,
	/// which happens as each saved record's cache hit or translation callback decrements it, then
	/// saves the translation cache and asks the UI to redraw private history. Outside SMT it
	/// returns at once and raises no event.
	/// </summary>
	private IEnumerator CheckPrivateRecordTranslateFinish()
	{	
		if (!LocalSys.Instance.IsSMT ()) {
			yield break;
		}
		// The loop ends only after every record counted at the start has been decremented by its
		// cache hit or its translation callback.
		while (privateRecordCount > 0)
		{
			yield return new WaitForSeconds(Time.deltaTime);
		}

		Debug.Log ("CheckPrivateRecordTranslateFinish = true");
		SMTTranslateSys.Instance.SavePrivateCache ();
		EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshOldMsgs,ChatMessageType.Private );

	}
	//=======================跨服战/飞升战/巨献==================================//

	//=========================私聊状态下当前选择的人===========================//

	private List<string> xingStr = new List<string>();

	/// <summary>
	/// Banned chat words loaded from the resource table by CreateBanStringList. They are read in
	/// table order by both replaceDisableString and HaveBannnedWord.
	/// </summary>
	private List<string> ReChatStrList = new List<string>();

	/// <summary>
	/// Copies the content of every ResBannedChatWordsItem row into ReChatStrList.
	/// productXingStrLisg calls it after building the asterisk masks.
	/// </summary>
	private void CreateBanStringList()
	{
		var res = GameRoot.GetGameSystem<ResourceSys>();
		var t = res.GetTable<ResBannedChatWordsList>();
        foreach (var entry in t)
        {
			var l = entry.Value as ResBannedChatWordsItem;
			ReChatStrList.Add(l.content);
        }
	}

	/// <summary>
	/// Masks every non-empty banned word with asterisks of the same length, taken from the prebuilt
	/// xingStr table; for example "abc" has length 3 and is replaced by xingStr[2], "***". Words
	/// are applied in table order, so an earlier replacement can break up a later, longer word
	/// before it is matched. A banned word longer than 500 characters would index past the end of
	/// xingStr.
	/// </summary>
	public string replaceDisableString(string msg)
	{
		int iCount = ReChatStrList.Count;
		for (int i = 0; i < iCount; i++)
		{
			if (string.IsNullOrEmpty(ReChatStrList[i])) continue;
			msg = msg.Replace(ReChatStrList[i] ,xingStr[ReChatStrList[i].Length - 1]);
		}
		return msg;
	}

	
	/// <summary>
	/// Reports whether any non-empty banned word occurs anywhere in msg as a substring, stopping at
	/// the first hit. Matching is case-sensitive and ignores word boundaries.
	/// </summary>
	public bool HaveBannnedWord(string msg)
	{
		bool isSensitive = false;
		
		int iCount = ReChatStrList.Count;
		for (int i=0;i<iCount;i++)
		{
			// string.Contains returns true for an empty argument, so the emptiness test is what
			// keeps blank table rows from flagging every message.
			if(msg.Contains(ReChatStrList[i]) && !string.IsNullOrEmpty(ReChatStrList[i]))
			{
				isSensitive = true;				
				break;
			}
		}
		
		return isSensitive;
	}

	/// <summary>
	/// Pending translation counts per channel, read by CheckRecordTranslateFinish to decide when
	/// world history is ready.
	/// </summary>
	private Dictionary<ChatMessageType,int> messageCountDic = new Dictionary<ChatMessageType, int>();

	/// <summary>
	/// Checks a proposed name in two steps. For en_us and oscn, any whitespace rejects the name; in
	/// other languages, whitespace rejects it only when the name is nothing but whitespace. The
	/// name is then checked against the banned-name table. For example, "Li Ming" under en_us
	/// returns true at the first step.
	/// </summary>
	public bool NameHaveBannedWord(string name)
    {
		if (Regex.IsMatch(name, @"\s"))
		{
			if (LocalSys.Instance.Language == EnumLocalLanguage.en_us || LocalSys.Instance.Language == EnumLocalLanguage.oscn)
			{
				return true;
			}
			else
			{
				string name_after_trim = name.Trim();
				if (string.IsNullOrEmpty(name_after_trim)) return true;
			}
		}

		var res = ResourceSys.Instance;

		var t = res.GetTable<ResBannedNamedWordsList>();
        foreach (var entry in t)
        {
			var l = entry.Value as ResBannedNamedWordsItem;
			if(name.Contains(l.content) && !string.IsNullOrEmpty(l.content))
			{
				// Overseas builds skip table entries that themselves contain whitespace, so only
				// space-free banned fragments reject a name there; other builds reject on any
				// match.
				if (!LocalSys.Instance.IsOverSea() || !Regex.IsMatch(l.content, @"\s"))
				{
					return true;
				}
			}
        }	

		return false;
	}


	/// <summary>
	/// Builds xingStr so that index i holds i + 1 asterisks, 500 entries in all, for a maximum mask
	/// length of 500. It then loads the banned chat words, so both tables are ready before any
	/// filtering runs.
	/// </summary>
	public void productXingStrLisg()
	{ 
		string xingxingStr = "";
		for (int i=0; i<500 ; i++)
		{
			xingxingStr += "*";	
			xingStr.Add(xingxingStr);
		}

		CreateBanStringList();

	}
	//=========================私聊状态下当前选择的人==========================//
	#endregion
	#region 消息传入
	public override void Init ()
	{
		// Instance is set first so that every later init step, and any callback those steps
		// register, can already reach this system through it.
		Instance = GameRoot.GetGameSystem<CChatSys>();
		base.Init ();
		productXingStrLisg();
		// Hooks up the push handlers. Before this runs, no server chat reaches this class.
		RegisterNewMsg();
		initEmotionList();

		InitChatVoice ();

		// This loads all_private_record. AddSaveFileData appends to that record, and it starts empty
		// when the file read throws.
		InitPrivateChat ();
		InitAreaChatType ();
		InitTeamChatType ();
	}

	/// <summary>
	/// Rebuilds data_chat_private from the saved records. On SMT builds a cached translation is
	/// used synchronously; otherwise a translation is requested and the record is filed in the
	/// callback. Other builds file records directly. A record with a receiver is one of the
	/// player's own outgoing messages and is filed under the receiver's id; the rest are filed
	/// under the sender's id.
	/// </summary>
	private void InitPrivateChat ()
	{
		// Any read error is only logged. all_private_record then starts empty and the saved history
		// is skipped.
		PrivateChatReadFile ();
		if (all_private_record == null)
			return;

		if (LocalSys.Instance.IsSMT ()) {
			SMTTranslateSys.Instance.LoadPrivateCache ();
		}
		LangEnum lang = MultilingualSys.Instance.GetLang ();
		// Set to the full record count before the loop. Each SMT path decrements it once per
		// record, so CheckPrivateRecordTranslateFinish can tell when every record has been filed.
		privateRecordCount = all_private_record.record_private.Count;
		for(int i = 0; i < all_private_record.record_private.Count; i++)
		{
			tortador.ChatMessageClient record = all_private_record.record_private[i];
			if (LocalSys.Instance.IsSMT ()) {
				String cache_str = SMTTranslateSys.Instance.HitPrivateTranslateCache (record.msg);
				if (String.IsNullOrEmpty (cache_str)) {
					// The item is filed only when the callback runs, so translated records join
					// data_chat_private in callback order rather than file order.
					SMTTranslateSys.Instance.DoTranslate (lang, record.msg, (string res, bool suc) => {
						ChatMessageItem chatItem = new ChatMessageItem (record, ChatMessageType.Private);
						if (suc)
							chatItem.m_hasSMTTranslate = res;
						--privateRecordCount;
						if (suc) {
							SMTTranslateSys.Instance.AddPrivateCache (record.msg, res);
						}
						if(record.receiver != null)
						{
							AddPrivateChatData(chatItem, record.receiver.rid);
						}
						else
						{
							AddPrivateChatData(chatItem, record.sender.rid);						
						}
					});
				} else {
					ChatMessageItem chatItem = new ChatMessageItem (record, ChatMessageType.Private);
					// On a cache hit the cached text overwrites m_content itself instead of
					// filling m_hasSMTTranslate.
					chatItem.m_content = cache_str;
					--privateRecordCount;
					if (record.receiver != null)
					{
						AddPrivateChatData(chatItem, record.receiver.rid);
					}
					else
					{
						AddPrivateChatData(chatItem, record.sender.rid);						
					}
				} 
			} else {
				ChatMessageItem chatItem = new ChatMessageItem(all_private_record.record_private[i], ChatMessageType.Private);
				if(all_private_record.record_private[i].receiver != null)
				{
					AddPrivateChatData(new ChatMessageItem(all_private_record.record_private[i], ChatMessageType.Private), all_private_record.record_private[i].receiver.rid);
				}
				else
				{
					AddPrivateChatData(new ChatMessageItem(all_private_record.record_private[i], ChatMessageType.Private), all_private_record.record_private[i].sender.rid);					
				}
			}
		}
		// Started after the loop, so it sees the counter already set and waits for any
		// translations still in flight.
		StartCoroutine (CheckPrivateRecordTranslateFinish ());
	}

	/// <summary>
	/// Clears the message lists, the partner lists and the selection. data_chat_area,
	/// all_private_record, m_lstNewShowTopMsg and the repeating UpdateGMMessage call are left
	/// untouched.
	/// </summary>
	public override void Reset ()
	{
		base.Reset ();
		data_chat.Clear ();
		data_chat_private.Clear ();
		private_chat_role.Clear ();
		private_chat_role_list.Clear ();
		m_showChatDataList.Clear ();
		m_systemMsgList.Clear ();
		m_gmSystemMsgLisg.Clear ();
		m_curSelectRoleIdx = 0;
		m_curSelectRoleType = ChatMessageType.World;
	}

	/// <summary>
	/// Reads the emotion table once. It fills the flat code list used for parsing and, in the same
	/// pass, the per-page groups used for display.
	/// </summary>
	private void initEmotionList()
	{
		 var res = GameRoot.GetGameSystem<ResourceSys>();
		 var t = res.GetTable<ResEmotionList>();
		 foreach(var entry in t)
		 {
			var l = entry.Value as ResEmotionItem;
			 m_emotionIDList.Add(l.pCode);
			 // A page's list is created when the first row of that page appears; later rows of the
			 // same page are appended to it.
			 if(emotionDic.ContainsKey(l.ID.page)) emotionDic[l.ID.page].Add(l);
			 else
			 {
				 var list = new List<ResEmotionItem>();
				 list.Add(l);
				 emotionDic.Add(l.ID.page,list);
			 }
		 }
	}

	/// <summary>
	/// Routes each chat push command to its handler. SC_LOGIC_CMD_CHAT_TALK_PUSH is shared by
	/// several modes and is split further by AddChatTalkMsg.
	/// </summary>
	private void RegisterNewMsg()
	{
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_CHAT_WORLD_PUSH, this.AddWorldNewMsgItem);
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_CHAT_SOCIATY_PUSH, this.AddSociatyNewMsgItem);
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_CHAT_VIEW_PUSH, this.AddAreaNewMsgItem);
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_CHAT_PRIVATE_PUSH, this.AddPrivateNewMsgItem);
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_CHAT_SYSTEM_PUSH, this.AddSystemNewMsgItem);
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.SC_LOGIC_CMD_CHAT_TALK_PUSH, this.AddChatTalkMsg);
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_CHAT_TEAM_PUSH, this.AddPveTeamNewMsgItem);
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_TWORLD_CHAT_VIOCE_PUSH, this.AddTeamFubenChatContent);
	}
	//init下的方法

	private void AddWorldNewMsgItem(SCPackage msg)
	{
		// Files a world push. A non-empty func_msg hands the message to FuncMsgMgr, and it is not
		// stored here. On SMT builds, messages from other players are translated first and filed
		// in the callback; anything else is filed at once. A voice message (m_type 2) plays
		// automatically only when world auto-play is on and no recording or playback is running.
		ChatMessageItem newMsg = new ChatMessageItem (msg.body.chatWorld);
		// m_funcStr comes straight from the push, so this check needs func_msg to be non-null.
		if (newMsg.m_funcStr.Length > 0) {
			FuncMsgMgr.ReceiveFuncMsg (newMsg);
			return;
		}
		if (MultilingualSys.Instance.IsSMT && newMsg.m_roleId != CAccMgr.Instance.RID) {
			SMTTranslateSys.Instance.DoTranslate (MultilingualSys.Instance.GetLang(), newMsg.m_content, (string result, bool suc) => {
				if (suc)
					newMsg.m_hasSMTTranslate = result;
				AddChatData (ChatMessageType.World, newMsg);
				AddSmallWindowDataToList (newMsg);
				SendEventToChatWindow (newMsg);
				if (newMsg.m_type == 2 && auto_play_world && !isPlaying && !IsRecording)
				{		
					PlayClipData (newMsg.m_voice,newMsg.voice_length,newMsg.voice_time);
				}
			});
		} else {
			AddChatData (ChatMessageType.World, newMsg);
			AddSmallWindowDataToList (newMsg);
			SendEventToChatWindow (newMsg);
			if (newMsg.m_type == 2 && auto_play_world && !isPlaying && !IsRecording)
			{
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_ChatBubbleMsg, newMsg.m_roleId, newMsg.m_content);	
				PlayClipData (newMsg.m_voice,newMsg.voice_length,newMsg.voice_time);
			}
		} 
	}

	//非常特殊的客户端信息
	public void AddWorldOtherSysMsgItem(SystemMsgType systemType, Action action, params string[] strs)
	{
		// Adds a client-made system line to the World feed. For TeamFuben, rtPvp and Func the strs
		// layout is: [0] text argument, [1] role id, [2] sender name, [3] level, [4] VIP level,
		// plus [5] text id for Func only. Guild passes all of strs as format arguments. Any other
		// SystemMsgType is ignored.
		switch (systemType)
		{
			case SystemMsgType.SystemMsg_Guild:
				string content1 = TextData.GetText (EnumText.ET_Guild362, strs);
				var newMsg1 = new ChatMessageItem (content1, systemType, action);
				{
					AddChatData(ChatMessageType.World, newMsg1);
					AddSmallWindowDataToList(newMsg1);
					SendEventToChatWindow(newMsg1);
				}
				break;
			case SystemMsgType.SystemMsg_TeamFuben:
				string content2 = TextData.GetText (5124, strs [0]);
				var newMsg2 = new ChatMessageItem (content2, systemType, action);
				{
					long roleid = 0;
					// TryParse leaves 0 when the string is not a number, so a malformed id or
					// level shows as 0 instead of throwing.
					long.TryParse(strs [1], out roleid);
					int rolelevel = 0;
					int.TryParse(strs [3], out rolelevel);
					int vipLevel = 0;
					int.TryParse (strs [4], out vipLevel);
					newMsg2.m_roleId = roleid;
					newMsg2.m_senderName = strs [2];
					newMsg2.m_roleLevel = rolelevel;
					newMsg2.m_vipLv = vipLevel;
					AddChatData(ChatMessageType.World, newMsg2);
					AddSmallWindowDataToList(newMsg2);
					SendEventToChatWindow(newMsg2);
				}
				break;
			case SystemMsgType.SystemMsg_rtPvp:
				string content3 = TextData.GetText (182079, strs [0]);
				var newMsg3 = new ChatMessageItem (content3, systemType, action);
				{
					long roleid = 0;
					long.TryParse(strs [1], out roleid);
					int rolelevel = 0;
					int.TryParse(strs [3], out rolelevel);
					int vipLevel = 0;
					int.TryParse (strs [4], out vipLevel);
					newMsg3.m_roleId = roleid;
					newMsg3.m_senderName = strs [2];
					newMsg3.m_roleLevel = rolelevel;
					newMsg3.m_vipLv = vipLevel;
					AddChatData(ChatMessageType.World, newMsg3);
					AddSmallWindowDataToList(newMsg3);
					SendEventToChatWindow(newMsg3);
				}
				break;
			case SystemMsgType.SystemMsg_Func:
				int textid = 0;
				// The Func case takes its text id from strs[5], so callers must pass six strings;
				// the other two role cases read only five.
				int.TryParse (strs [5], out textid);
				string content4 = TextData.GetText (textid, strs [0]);
				var newMsg4 = new ChatMessageItem (content4, systemType, action);
				{
					long roleid = 0;
					long.TryParse(strs [1], out roleid);
					int rolelevel = 0;
					int.TryParse(strs [3], out rolelevel);
					int vipLevel = 0;
					int.TryParse (strs [4], out vipLevel);
					newMsg4.m_roleId = roleid;
					newMsg4.m_senderName = strs [2];
					newMsg4.m_roleLevel = rolelevel;
					newMsg4.m_vipLv = vipLevel;
					AddChatData(ChatMessageType.World, newMsg4);
					AddSmallWindowDataToList(newMsg4);
					SendEventToChatWindow(newMsg4);
				}
				break;
		}
	}


	/// <summary>
	/// Files the message under its own m_chatType, not under a fixed channel as the push handlers
	/// do.
	/// </summary>
	public void AddFuncMsgItem(ChatMessageItem msg)
	{
		Instance.AddChatData (msg.m_chatType, msg);
		AddSmallWindowDataToList (msg);
		SendEventToChatWindow (msg);
	}

	/// <summary>
	/// Guild push. The item goes into both Sociaty and World, so the same object appears in two
	/// lists and shares its shown flags. The translation and auto-play rules are the same as for
	/// world messages, but with the guild auto-play switch.
	/// </summary>
	private void AddSociatyNewMsgItem(SCPackage msg)
	{
		ChatMessageItem newMsg = new ChatMessageItem (msg.body.chatSocial);
		if (newMsg.m_funcStr.Length > 0) {
			FuncMsgMgr.ReceiveFuncMsg (newMsg);
			return;
		}
		if (LocalSys.Instance.IsSMT () && newMsg.m_roleId != CAccMgr.Instance.RID) {
			SMTTranslateSys.Instance.DoTranslate (MultilingualSys.Instance.GetLang(), newMsg.m_content, (string result, bool suc) => {
				if (suc)
					newMsg.m_hasSMTTranslate = result;
				AddChatData (ChatMessageType.Sociaty, newMsg);
				AddChatData (ChatMessageType.World, newMsg);
				AddSmallWindowDataToList (newMsg);
				SendEventToChatWindow (newMsg);
				if (newMsg.m_type == 2 && auto_play_guild && !isPlaying && !IsRecording)
				{				
					PlayClipData (newMsg.m_voice,newMsg.voice_length,newMsg.voice_time);
				}
			});
		} else {
			AddChatData (ChatMessageType.Sociaty, newMsg);
			AddChatData (ChatMessageType.World, newMsg);
			AddSmallWindowDataToList (newMsg);
			SendEventToChatWindow (newMsg);
			if (newMsg.m_type == 2 && auto_play_guild && !isPlaying && !IsRecording)
			{				
				PlayClipData (newMsg.m_voice,newMsg.voice_length,newMsg.voice_time);
			}
		} 
	}

	/// <summary>
	/// Team dungeon-group push. It is filed under PveTeam and World with no translation step, and
	/// voice auto-play uses the shared team switch.
	/// </summary>
	private void AddPveTeamNewMsgItem(SCPackage msg)
	{
		ChatMessageItem newMsg = new ChatMessageItem (msg.body.chatTeam);
		if (newMsg.m_funcStr.Length > 0) {
			FuncMsgMgr.ReceiveFuncMsg (newMsg);
			return;
		}
		AddChatData (ChatMessageType.PveTeam, newMsg);
		AddChatData (ChatMessageType.World, newMsg);
		AddSmallWindowDataToList (newMsg);
		SendEventToChatWindow (newMsg);
		if (newMsg.m_type == 2 && auto_play_team && !isPlaying && !IsRecording)
		{		
			PlayClipData (newMsg.m_voice,newMsg.voice_length,newMsg.voice_time);
		}
	}

	/// <summary>
	/// Area push. It goes into World and into the list of the current area, but not into
	/// data_chat[Area].
	/// </summary>
	private void AddAreaNewMsgItem(SCPackage msg)
	{
		ChatMessageItem newMsg = new ChatMessageItem (msg.body.chatView);
		if (newMsg.m_funcStr.Length > 0) {
			FuncMsgMgr.ReceiveFuncMsg (newMsg);
			return;
		}
		AddChatData (ChatMessageType.World, newMsg);
		AddAreaChatData (GetCurAreaChatType (), newMsg);
		AddSmallWindowDataToList (newMsg);
		SendEventToChatWindow (newMsg);
		if (newMsg.m_type == 2 && auto_play_area && !isPlaying && !IsRecording)
		{		
			PlayClipData (newMsg.m_voice,newMsg.voice_length,newMsg.voice_time);
		}
	}

	/// <summary>
	/// Reached through AddChatTalkMsg for target 7. Unlike a view push, it goes into
	/// data_chat[Area] instead of World, plus the current area list.
	/// </summary>
	private void AddISGWNewMsgItem(SCPackage msg)
	{
		ChatMessageItem newMsg = new ChatMessageItem(msg.body.chatTalkPush);
		if (newMsg.m_funcStr.Length > 0) {
			FuncMsgMgr.ReceiveFuncMsg (newMsg);
			return;
		}
		AddChatData(ChatMessageType.Area, newMsg);
		AddAreaChatData(GetCurAreaChatType(), newMsg);
		AddSmallWindowDataToList(newMsg);
		SendEventToChatWindow(newMsg);
		if (newMsg.m_type == 2 && auto_play_area && !isPlaying && !IsRecording)
		{		
			PlayClipData (newMsg.m_voice,newMsg.voice_length,newMsg.voice_time);
		}
	}

	/// <summary>
	/// Private push. On SMT builds the record is saved before translation, so the file keeps the
	/// text as it was received; otherwise it is saved after filing. In both paths,
	/// UpdatePrivateRoleInfo runs before AddPrivateChatData.
	/// </summary>
	private void AddPrivateNewMsgItem(SCPackage msg)
	{
		ChatMessageItem newMsg = new ChatMessageItem (msg.body.chatPrivate);
		if (newMsg.m_funcStr.Length > 0) {
			FuncMsgMgr.ReceiveFuncMsg (newMsg);
			return;
		}
		if (LocalSys.Instance.IsSMT () && newMsg.m_roleId != CAccMgr.Instance.RID) {
			AddSaveFileData (ChatMessageItemToClient (newMsg));
			SMTTranslateSys.Instance.DoTranslate (MultilingualSys.Instance.GetLang(), newMsg.m_content, (string result, bool suc) => {
				if (suc)
					newMsg.m_hasSMTTranslate = result;
				saveNetDatahasPirvate_MainWindow = true;
				AddChatData (ChatMessageType.World, newMsg);
				// Refreshes an already listed partner's icon, name, level and VIP level from this
				// message, before AddPrivateChatData moves that partner to the head.
				UpdatePrivateRoleInfo (newMsg);
				AddPrivateChatData (newMsg, newMsg.m_roleId);
				AddSmallWindowDataToList (newMsg);
				SendEventToChatWindow (newMsg);
			});
		} else {
			saveNetDatahasPirvate_MainWindow = true;
			AddChatData (ChatMessageType.World, newMsg);
			UpdatePrivateRoleInfo (newMsg);
			AddPrivateChatData (newMsg, newMsg.m_roleId);
			AddSmallWindowDataToList (newMsg);
			SendEventToChatWindow (newMsg);
			AddSaveFileData (ChatMessageItemToClient (newMsg));
			if (newMsg.m_type == 2 && auto_play_private && !isPlaying && !IsRecording)
			{		
				PlayClipData (newMsg.m_voice,newMsg.voice_length,newMsg.voice_time);
			}
		} 
	}

	/// <summary>
	/// Copies the sender's display data onto the matching partner entry. If the partner is not
	/// listed yet it does nothing, and AddPrivateChatData then creates the entry from the same
	/// message.
	/// </summary>
	private void UpdatePrivateRoleInfo(ChatMessageItem newMsg)
	{
		for (int i = 0; i < private_chat_role.Count; ++i) {
			if (private_chat_role [i].m_roleId == newMsg.m_roleId) {
				var roleinfo = private_chat_role [i];
				roleinfo.m_roleIco = newMsg.m_icon;
				roleinfo.m_roleName = newMsg.m_senderName;
				roleinfo.m_roleLevel = newMsg.m_roleLevel;
				roleinfo.m_vipLevel = newMsg.m_vipLv;
				private_chat_role [i] = roleinfo;
				break;
			}
		}
	}

	/// <summary>
	/// Dispatches the shared talk push on msg.target: 6 goes to the PVP room, 7 to the area handler
	/// and 12 to the TigerVsDragon team. Any other target is dropped.
	/// </summary>
	private void AddChatTalkMsg(SCPackage msg)
	{
		if (msg.body.chatTalkPush.msg.target == 6) {
			AddRTPVPRoomMsgChatItem (msg);
		}
		else if (msg.body.chatTalkPush.msg.target == 7){
			AddISGWNewMsgItem(msg);
		}
		else if (msg.body.chatTalkPush.msg.target == 12){
			AddTigerVsDragonTeamMsgChatItem(msg);
		}
	}

	/// <summary>
	/// Files a message the player sent themselves. It is filed under m_sendToRole.m_roleId, so the
	/// item must be built with a recipient.
	/// </summary>
	public void AddPrivateOwnMsgChatItem(ChatMessageItem item)
	{
		if (LocalSys.Instance.IsSMT () && item.m_roleId != CAccMgr.Instance.RID) {
			AddSaveFileData (ChatMessageItemToClient (item));
			SMTTranslateSys.Instance.DoTranslate (MultilingualSys.Instance.GetLang(), item.m_content, (string result, bool suc) => {
				if (suc)
					item.m_hasSMTTranslate = result;
				AddChatData (ChatMessageType.World, item);
				AddPrivateChatData (item, item.m_sendToRole.m_roleId);
				AddSmallWindowDataToList (item);
				SendEventToChatWindow (item);
				AddSaveFileData (ChatMessageItemToClient (item));
			});
		} else {
			AddChatData (ChatMessageType.World, item);
			AddPrivateChatData (item, item.m_sendToRole.m_roleId);
			AddSmallWindowDataToList (item);
			SendEventToChatWindow (item);
			AddSaveFileData (ChatMessageItemToClient (item));
		} 
	}

	/// <summary>
	/// Room chat stays in the RTPVPRoom list only; it skips World and the small window, so it
	/// appears only in the room view.
	/// </summary>
	private void AddRTPVPRoomMsgChatItem(SCPackage msg)
	{
		ChatMessageItem newMsg = new ChatMessageItem(msg.body.chatTalkPush.msg, ChatMessageType.RTPVPRoom);
		if (newMsg.m_funcStr.Length > 0) {
			FuncMsgMgr.ReceiveFuncMsg (newMsg);
			return;
		}
		AddChatData(ChatMessageType.RTPVPRoom, newMsg);
		SendEventToChatWindow(newMsg);
	}

	/// <summary>
	/// Filed under both World and TigerVsDragon and shown in the small window, with no voice
	/// auto-play.
	/// </summary>
	private void AddTigerVsDragonTeamMsgChatItem(SCPackage msg)
	{
		ChatMessageItem newMsg = new ChatMessageItem(msg.body.chatTalkPush.msg, ChatMessageType.TigerVsDragon);
		if (newMsg.m_funcStr.Length > 0) {
			FuncMsgMgr.ReceiveFuncMsg (newMsg);
			return;
		}

		AddChatData(ChatMessageType.World, newMsg);
		AddChatData(ChatMessageType.TigerVsDragon, newMsg);

		AddSmallWindowDataToList(newMsg);
		SendEventToChatWindow(newMsg);
	}

	private void AddTigerVsDragonMsgChatItem(SCPackage msg)
	{
		ChatMessageItem newMsg = new ChatMessageItem(msg.body.chatTalkPush.msg, ChatMessageType.RTPVPRoom);
		if (newMsg.m_funcStr.Length > 0) {
			FuncMsgMgr.ReceiveFuncMsg (newMsg);
			return;
		}

		AddChatData(ChatMessageType.RTPVPRoom, newMsg);
		SendEventToChatWindow(newMsg);
	}

	/// <summary>
	/// Public entry for battle-area chat. It fills data_chat[Area] and the current area list, just
	/// as the target-7 path does.
	/// </summary>
	public void AddRTPVPBattleAreaChatItem(SCPackage msg)
    {
		ChatMessageItem newMsg = new ChatMessageItem(msg.body.chatTalkPush.msg, ChatMessageType.Area);
		if (newMsg.m_funcStr.Length > 0) {
			FuncMsgMgr.ReceiveFuncMsg (newMsg);
			return;
		}

		AddChatData(ChatMessageType.Area, newMsg);
		AddAreaChatData(GetCurAreaChatType(), newMsg);
		AddSmallWindowDataToList(newMsg);
		SendEventToChatWindow(newMsg);

		if (newMsg.m_type == 2 && auto_play_area && !isPlaying && !IsRecording)
		{		
			PlayClipData (newMsg.m_voice, newMsg.voice_length, newMsg.voice_time);
		}
	}

	/// <summary>
	/// 3v3 team chat goes into its own list and into World, and voice uses the shared team
	/// auto-play switch.
	/// </summary>
	public void AddRTPVPBattleTeamChatItem(SCPackage msg)
	{
		ChatMessageItem newMsg = new ChatMessageItem(msg.body.chatTalkPush.msg, ChatMessageType.RTPVP_3v3Team);
		if (newMsg.m_funcStr.Length > 0) {
			FuncMsgMgr.ReceiveFuncMsg (newMsg);
			return;
		}

		AddChatData(ChatMessageType.RTPVP_3v3Team, newMsg);
		AddChatData(ChatMessageType.World, newMsg);
		AddSmallWindowDataToList(newMsg);
		SendEventToChatWindow(newMsg);

		if (newMsg.m_type == 2 && auto_play_team && !isPlaying && !IsRecording)
		{		
			PlayClipData (newMsg.m_voice,newMsg.voice_length,newMsg.voice_time);
		}
	}

	/// <summary>
	/// Builds a room notice for a player joining or leaving: isIn chooses between the two text ids,
	/// and the player's name is the format argument.
	/// </summary>
	public void AddRTPVPRoomNewPlayInOrOut(string playerName, bool isIn)
	{
		int textid = 182029;
		if (isIn) textid = 182028;
		string content = TextData.GetText (textid, playerName);
		// This constructor sets only content and channel, so sender name, plain-text type and
		// receive time are filled in here before filing.
		var newMsg = new ChatMessageItem(content, ChatMessageType.RTPVPRoom);
		newMsg.m_senderName = TextData.GetText (182142);
		newMsg.m_type = 1;
		newMsg.m_recTime = TimerSys.Instance.GetCurrentDate ();

		AddPVPRoomOwnMsgChatItem(newMsg);
	}

	public void AddPVPRoomOwnMsgChatItem(ChatMessageItem item)
	{
		AddChatData(ChatMessageType.RTPVPRoom, item);
		SendEventToChatWindow(item);

	}

	public void AddTeamFubenChatContent(SCPackage msg)
	{
		// The push is dropped unless the team chat type, the current game type and the root state
		// all point to an active team dungeon, so it never reaches the lists outside that mode.
		if (Instance.GetCurTeamChatType () != TeamChatType.TeamFuenben || GameState.m_currentGameType != GameType.TYPE_TeamFuBen || GameRoot.Instance.GetCurStateType() != EGameStateType.GameState) return;
		ChatMessageItem newMsg = new ChatMessageItem(msg.body.chatTalkPush.msg, ChatMessageType.TeamFuenben);
		if (newMsg.m_funcStr.Length > 0) {
			FuncMsgMgr.ReceiveFuncMsg (newMsg);
			return;
		}
		AddChatData(ChatMessageType.TeamFuenben, newMsg);
		AddChatData(ChatMessageType.World, newMsg);
		AddSmallWindowDataToList(newMsg);
		SendEventToChatWindow(newMsg);
		if (newMsg.m_type == 2 && auto_play_team && !isPlaying && !IsRecording)
		{		
			PlayClipData (newMsg.m_voice,newMsg.voice_length,newMsg.voice_time);
		}
	}

	/// <summary>
	/// Wraps the server push in a CSystemChatInoItem; the type-based routing happens in
	/// AddSystemMsgBase.
	/// </summary>
	private void AddSystemNewMsgItem(SCPackage msg)
	{
		var newMsg = new CSystemChatInoItem(msg.body.chatSystem);
		AddSystemMsgBase(newMsg);
	}
	
	//让客户端自己产生系统消息
	public void AddSystemMsgItemSelf(int type, int msgID, List<string> param)
	{
		// new List copies param, so later changes to the caller's list do not reach the stored
		// message. A null param throws here.
		var newMsg = new CSystemChatInoItem();
		newMsg.m_type = type;
		newMsg.m_msgId = msgID;
		newMsg.m_para = new List<string>(param) ;
		
		AddSystemMsgBase(newMsg);
	}
	
	/// <summary>
	/// Routes a system message by m_type. Type 1 with a msgId other than 3 goes to the scrolling
	/// list, unless it is deferred. Type 1 with msgId 3 is turned into a timed GM announcement.
	/// Type 2 is queued as a GM announcement only if it has not expired. Any other type is dropped.
	/// </summary>
	private void AddSystemMsgBase(CSystemChatInoItem newMsg)
	{
		if (newMsg.m_type == 1)
		{
			if (newMsg.m_msgId != 3)
			{
				string showTopMessage = UITempDataPool.GetData (EnumUITempData.ETD_SaveMyNoticeMessage) as string;
				// true.ToString() is "True", so the saved flag must equal exactly that. Messages
				// 36, 37 and 42 take this path even without the flag.
				if ((!NullUtil.IsNull (showTopMessage) && showTopMessage.Equals (true.ToString())) || 
					(newMsg.m_msgId == 36
						|| newMsg.m_msgId == 37 
						|| newMsg.m_msgId == 42)) {
					// When the first parameter contains the player's own name, the message is
					// deferred to m_lstNewShowTopMsg instead of being shown now, and
					// InsertToSystemMsgList releases it later.
					if (newMsg.m_para.Count > 0 && newMsg.m_para[0].Contains(CAccMgr.Instance.Name)) {
						saveShowTopMessage(newMsg);
						return;
					}
				}
				
				m_systemMsgList.Insert(0, newMsg);
				EventSys.Instance.AddEvent(EEventType.UI_Msg_SystemBroadNewMsg,(int)BroadCastMessageOpType.ADD_AND_SHOW);
			}
			else
			{
				//公告模板
				newMsg.m_gmMsg = new tortador.GMMessage();
				
				var entry = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResSystemInformationList>(3);
				// Template announcements need table entry 3 and at least one parameter; otherwise
				// they are dropped silently.
				if (entry == null || newMsg.m_para == null || newMsg.m_para.Count <= 0)
				{
					return;
				}
				
				newMsg.m_gmMsg.msg = Instance.getTopShowMeg(newMsg.m_msgId, newMsg.m_para, newMsg.m_exId);
				// The window runs from now to now + 180 with a 30-second interval, so
				// UpdateGMMessage shows the line at about +30, +60 and so on up to +180: up to six
				// showings.
				newMsg.m_gmMsg.interval = 30;
				newMsg.m_gmMsg.time_begin = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTime();
				newMsg.m_gmMsg.time_end = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTime() + 180;
				
				// last_time 0 marks the entry as not yet aligned, so its first tick in
				// UpdateGMMessage only sets the schedule.
				m_gmSystemMsgLisg.Add(new CGMMessageItem(newMsg.m_gmMsg, 0, newMsg.m_msgId));
			}
		}
		else if (newMsg.m_type == 2)
		{
			int currentDateTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTime();
			
			if (newMsg.m_gmMsg.time_end > currentDateTime)
			{
				m_gmSystemMsgLisg.Add(new CGMMessageItem(newMsg.m_gmMsg, 0, newMsg.m_msgId));
			}
		}
	}

	//***************************************GM相关的公告

	public void AddSystemGMMsgItem(tortador.GMMessage msg, int msgId = 0)
	{
		m_gmSystemMsgLisg.Add(new CGMMessageItem(msg, msgId ,0));
	}
	
	private void AddSystemNewMsgItem(tortador.GMMessage msg, int msgId = 0)
	{
		// Called by UpdateGMMessage each time an announcement comes due. It builds a type-2 item,
		// places it at the front of the scrolling list and asks the UI to show it.
		var newMsg = new CSystemChatInoItem(msg, msgId);
		m_systemMsgList.Insert(0, newMsg);
		EventSys.Instance.AddEvent(EEventType.UI_Msg_SystemBroadNewMsg, (int)BroadCastMessageOpType.ADD_AND_SHOW);
	}
	//*********************************************

	public List<CSystemChatInoItem> getSystemChatInfoList()
	{
		// These getters return the live collections, not copies, so callers that change them
		// change this system's state.
		return m_systemMsgList;
	}

	public List<string> getEmotionIdList()
	{
		return m_emotionIDList;
	}
	public Dictionary<int, List<ResEmotionItem>> GetEmotionDic()
	{
		return emotionDic;
	}


	/// <summary>
	/// Loads the history sent after login. World history fills World and the small window, guild
	/// history fills Sociaty only, and private history fills the partner lists and the save file.
	/// Unexpired GM announcements that have an interval are queued. Finally UpdateGMMessage is
	/// started with no delay and then runs once per second.
	/// </summary>
	public void saveNetData(SCChatInfoRsp msg)
	{
		if(msg != null)
		{
			foreach (var worldChatMsg in msg.world_history)
			{
				ChatMessageItem newMsg = new ChatMessageItem(worldChatMsg, ChatMessageType.World);
				if (newMsg.m_funcStr.Length > 0) {
					FuncMsgMgr.ReceiveFuncMsg (newMsg);
					continue;
				}
				// A second item is built for the list while newMsg goes to the small window, so
				// the two views hold separate objects with separate shown flags.
				AddChatData(ChatMessageType.World, new ChatMessageItem(worldChatMsg, ChatMessageType.World));
				AddSmallWindowDataToList(newMsg);
			}
			foreach (var sociatyChatMsg in msg.guild_history)
			{
				ChatMessageItem newMsg = new ChatMessageItem(sociatyChatMsg, ChatMessageType.Sociaty);
				if (newMsg.m_funcStr.Length > 0) {
					FuncMsgMgr.ReceiveFuncMsg (newMsg);
					continue;
				}
				AddChatData(ChatMessageType.Sociaty, new ChatMessageItem(sociatyChatMsg, ChatMessageType.Sociaty));
			}

			// The flags are raised once for the whole batch whenever it holds any private entry,
			// before function messages are filtered out.
			if(msg.private_history.Count > 0)
			{
				saveNetDatahasPirvate_MainWindow = true;
				saveNetDataHasPrivate_Main = true;
				saveNetDataHasPrivate_JuXian = true;
			}
			foreach (var privateChatMsg in msg.private_history)
			{
				ChatMessageItem newMsg = new ChatMessageItem(privateChatMsg, ChatMessageType.Private);
				if (newMsg.m_funcStr.Length > 0) {
					FuncMsgMgr.ReceiveFuncMsg (newMsg);
					continue;
				}
				// History entries are filed by their rid field. Because the item has no
				// m_sendToRole, a new partner is keyed by m_roleId in AddPrivateChatData.
				AddPrivateChatData(newMsg, privateChatMsg.rid);
				AddSaveFileData (ChatMessageItemToClient (newMsg));
			}
			// Read once, so every queued announcement is judged against the same instant.
			int currentDateTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTime();
		
			foreach (var gmMsg in msg.gm_messages)
			{
				if (gmMsg.interval > 0 && gmMsg.time_end > currentDateTime)
				{
					m_gmSystemMsgLisg.Add(new CGMMessageItem(gmMsg, 0,gmMsg.mid));
				}
			}
		
			InvokeRepeating("UpdateGMMessage", 0, 1);
		}
		else
		{
			CDebug.LogError("tortador.SCChatInfoRsp is null!!!");
		}
	}

	#region 聊天系统数据处理

	/// <summary>
	/// Appends and trims to the last 20; the first item of a channel creates its list. For example,
	/// the 21st add makes the count 21, and RemoveAt(0) drops the oldest, leaving 20.
	/// </summary>
	private void AddChatData(ChatMessageType type, ChatMessageItem item)
	{
		if (data_chat.ContainsKey(type))
		{
			data_chat[type].Add(item);
			if(data_chat[type].Count > MAINWINDOWCHATITEMLIMIT)
			{
				data_chat[type].RemoveAt(0);
			}
		}
		else
		{
			List<ChatMessageItem> newlistitem = new List<ChatMessageItem>();
			newlistitem.Add(item);
			data_chat.Add(type, newlistitem);
		}		
	}

	/// <summary>
	/// Returns the live list, or a new empty list that is not stored when the channel has no
	/// messages yet, so adding to that empty list changes nothing here.
	/// </summary>
	public List<ChatMessageItem> GetChatDataList(ChatMessageType type)
	{
		if (data_chat.ContainsKey(type))
		{
			return data_chat[type];
		}
		else
		{
			return new List<ChatMessageItem>();
		}
	}

	public int GetChatDataListLenByType(ChatMessageType type)
	{
		if (data_chat.ContainsKey(type))
		{
			return data_chat[type].Count;
		} else {
			return 0;	
		}
	}

	public void CleanChatDataByType(ChatMessageType type)
	{
		if (data_chat.ContainsKey (type)) {
			data_chat [type].Clear ();
		}
	}

	/// <summary>
	/// Returns null for a negative index, an index past the end, or a channel with no messages yet,
	/// instead of throwing.
	/// </summary>
	public ChatMessageItem GetChatItemByTypeAndIndex(ChatMessageType type, int index)
	{
		if (index >= 0 && data_chat.ContainsKey(type))
		{
			if (index < data_chat[type].Count)
			{
				return data_chat[type][index];
			}
		}
		return null;
	}

	/// <summary>
	/// Same append-and-trim rule as AddChatData, applied per area with the same limit of 20.
	/// </summary>
	private void AddAreaChatData(AreaChatType type, ChatMessageItem item)
	{
		if (data_chat_area.ContainsKey(type))
		{
			data_chat_area[type].Add(item);
			if(data_chat_area[type].Count > MAINWINDOWCHATITEMLIMIT)
			{
				data_chat_area[type].RemoveAt(0);
			}
		}
		else
		{
			List<ChatMessageItem> newlistitem = new List<ChatMessageItem>();
			newlistitem.Add(item);
			data_chat_area.Add(type, newlistitem);
		}		
	}

	public List<ChatMessageItem> GetAreaChatDataByType(AreaChatType type)
	{
		if (data_chat_area.ContainsKey(type))
		{
			return data_chat_area[type];
		}
		else
		{
			return new List<ChatMessageItem>();
		}
	}

	public void ClearAreaChatDatByType(AreaChatType type)
	{
		if (data_chat_area.ContainsKey(type))
		{
			data_chat_area[type].Clear();
		}
	}



	/// <summary>
	/// Returns true when a new partner was created. For a known partner, it appends (keeping the
	/// last 20) and moves the partner to the head of private_chat_role, refreshing display data
	/// when the item carries m_sendToRole. The key for a new partner comes from the item
	/// (m_sendToRole, otherwise m_roleId), not from roleID, so the two must agree for later lookups
	/// to find the list.
	/// </summary>
	private bool AddPrivateChatData(ChatMessageItem item, long roleID)
	{
		if (data_chat_private.ContainsKey(roleID))
		{
			data_chat_private[roleID].Add(item);
			if(data_chat_private[roleID].Count > MAINWINDOWCHATITEMLIMIT)
			{
				data_chat_private[roleID].RemoveAt(0);
			}
			//把这个人的角色数据置前，去重，因为顺序可能出现变化
			for (int i = 0; i < private_chat_role.Count; i++)
			{
				if (private_chat_role[i].m_roleId == roleID)
				{
					var toHead = private_chat_role[i];
					if (item.m_sendToRole != null)
					{
						toHead.m_roleIco = item.m_sendToRole.m_roleIco;
						toHead.m_roleName = item.m_sendToRole.m_roleName;
						toHead.m_roleLevel = item.m_sendToRole.m_roleLevel;
						toHead.m_vipLevel = item.m_sendToRole.m_vipLevel;
					}
					private_chat_role.RemoveAt(i);
					private_chat_role.Insert(0, toHead);
					break;
				}
			}
			return false;
		}
		else
		{
			// With 10 partners already stored, the last entry of private_chat_role, the least
			// recently active one, is removed from all three collections before the new partner
			// goes in. This depends on the dictionary and private_chat_role holding the same
			// partners.
			if (data_chat_private.Count == PRIVATECHATPERSONLIMIT)
			{
				data_chat_private.Remove(private_chat_role[PRIVATECHATPERSONLIMIT - 1].m_roleId);
				private_chat_role_list.Remove(private_chat_role[PRIVATECHATPERSONLIMIT - 1].m_roleId);
				private_chat_role.RemoveAt(PRIVATECHATPERSONLIMIT - 1);
			}
			List<ChatMessageItem> newlistitem = new List<ChatMessageItem>();
			newlistitem.Add(item);
			if (item.m_sendToRole == null)
			{
				data_chat_private.Add(item.m_roleId, newlistitem);
			}
			else
			{
				data_chat_private.Add(item.m_sendToRole.m_roleId, newlistitem);
			}
			if (item.m_sendToRole == null)
			{
				var item_role = new CRoleInfo(item.m_roleId, item.m_senderName, item.m_roleLevel, item.m_icon, 0, item.m_vipLv);
				private_chat_role_list.Add(item_role.m_roleId);
				private_chat_role.Insert(0, item_role);
			}
			else
			{
				private_chat_role_list.Add(item.m_sendToRole.m_roleId);
				private_chat_role.Insert(0, item.m_sendToRole);
			}
			return true;
		}
	}

	/// <summary>
	/// Opens a conversation with a role chosen in the UI. A listed role moves to the head. A new
	/// role evicts the least recent partner when 10 are listed, then gets an empty history.
	/// data_chat_private.Add throws if the id is already a key there without being in
	/// private_chat_role.
	/// </summary>
	public void AddPrivateChatRole(CRoleInfo role)
    {
		bool toAdd = true;
		for (int i = 0; i < private_chat_role.Count; ++i)
        {
			if (private_chat_role[i].m_roleId == role.m_roleId)
            {
				toAdd = false;
				var item = private_chat_role[i];
				private_chat_role.RemoveAt(i);
				private_chat_role.Insert(0, item);
				break;
            }
        }
		if (toAdd)
        {
			if (private_chat_role.Count == PRIVATECHATPERSONLIMIT)
			{
				data_chat_private.Remove(private_chat_role[PRIVATECHATPERSONLIMIT - 1].m_roleId);
				private_chat_role_list.Remove(private_chat_role[PRIVATECHATPERSONLIMIT - 1].m_roleId);
				private_chat_role.RemoveAt(PRIVATECHATPERSONLIMIT - 1);
			}
			private_chat_role.Insert(0, role);
			private_chat_role_list.Add(role.m_roleId);
			data_chat_private.Add(role.m_roleId, new List<ChatMessageItem>());
		}
    }

	/// <summary>
	/// Index in recency order, where 0 is the most recent partner, or -1 when the role is not
	/// listed.
	/// </summary>
	public int GetRoleIndexInList(long roleID)
	{
		for (int i = 0; i < private_chat_role.Count; i++)
		{
			if (private_chat_role[i].m_roleId == roleID)
			{
				return i;
			}
		}
		return -1;
	}

	public int GetPrivateChatNum()
	{
		return data_chat_private.Count;
	}

	public Dictionary<long, List<ChatMessageItem>> GetPrivateChatData()
	{
		return data_chat_private;
	}

	public List<ChatMessageItem> GetPrivateChatListByRoleID(long roleID)
	{
		if (data_chat_private.ContainsKey(roleID))
		{
			return data_chat_private[roleID];
		}
		else
		{
			return new List<ChatMessageItem>();
		}
	}

	public List<CRoleInfo> GetPrivateChatRoleList()
	{
		return private_chat_role;
	}

	/// <summary>
	/// roleID is an int here and is widened to long for comparison, so ids beyond the int range
	/// cannot be matched.
	/// </summary>
	public CRoleInfo GetPrivateChatRoleByRoleID(int roleID)
	{
		foreach (var item in private_chat_role)
		{
			if (item.m_roleId == roleID)
			{
				return item;
			}
		}
		return null;
	}

	public CRoleInfo GetPrivateChatRoleByIndex(int index)
	{
		if (index >= 0 && index < private_chat_role.Count)
		{
			return private_chat_role[index];
		}
		return null;
	}

	public bool PrivateChatHasThisGuy(int roleID)
	{
		return data_chat_private.ContainsKey(roleID);
	}

	public ChatMessageItem GetPrivateChatItemByRoleIDAndIndex(long roleID, int index)
	{
		if (index >= 0 && data_chat_private.ContainsKey(roleID))
		{
			if (index < data_chat_private[roleID].Count)
			{
				return data_chat_private[roleID][index];
			}
		}
		return null;
	}

	public List<long> GetPrivateChatRoleIDList()
	{
		return private_chat_role_list;
	}

	/// <summary>
	/// Keeps the last five messages across all channels for the compact chat panel; the oldest
	/// drops out first.
	/// </summary>
	private void AddSmallWindowDataToList(ChatMessageItem item)
	{
		m_showChatDataList.Add(item);
		if (m_showChatDataList.Count > SMALLWINDOWCHATITEMLIMIT)
		{
			m_showChatDataList.RemoveAt(0);
		}
	}

	public List<ChatMessageItem> getShowChatMainCityMsg()
	{
		return m_showChatDataList;
	}

	/// <summary>
	/// The same item goes to three UI listeners: the full chat window, the main-city panel and the
	/// in-play panel.
	/// </summary>
	private void SendEventToChatWindow(ChatMessageItem item)
	{
		EventSys.Instance.AddEvent(EEventType.UI_Msg_ChatNewMsg, item);
		EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshChatMainCityMsg, item);
		EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshPlayWindowChat, item);
	}
	#endregion

	/// <summary>
	/// Looks up a system-information template by id and turns literal backslash-n sequences into
	/// real newlines. A missing id falls back to "[NO LABEL]" followed by the id. The parameter
	/// list is then formatted into the text.
	/// </summary>
	public static string GetText(int id, List<string> stringArray)
	{
		string infStr = "";
		ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();
		SystemInformation info = rs.GetEntry<ResSystemInformationList>(id) as SystemInformation;
		if( info != null)
		{
			infStr = info.information.Replace("\\n", "\n");
		}
		else
		{
			infStr = "[NO LABEL]" + id;
		}
		return TextData.GetText (infStr, stringArray.ToArray());
	}

	/// <summary>
	/// Despite the name, this stores and returns a list index, not a role id.
	/// </summary>
	public int getCurSelectRoleId()
	{
		return m_curSelectRoleIdx;
	}

	public void setCurSelectRoleId(int roleIdx)
	{
		m_curSelectRoleIdx = roleIdx;
	}

	/// <summary>
	/// Builds a CRoleInfo from the sender of one stored private message and also saves it as the
	/// shared selection. The index must be valid, because a null item is dereferenced straight
	/// away.
	/// </summary>
	public CRoleInfo getPrivateCurSelectRoleInfo(long RoleID, int index)
	{
		var roleInfoItem = GetPrivateChatItemByRoleIDAndIndex(RoleID, index);
		CRoleInfo m_roleinfo = new CRoleInfo();
		m_roleinfo.m_roleId = roleInfoItem.m_roleId;
		m_roleinfo.m_roleName = roleInfoItem.m_senderName;
		m_roleinfo.m_roleLevel = roleInfoItem.m_roleLevel;
		m_roleinfo.m_roleIco = roleInfoItem.m_icon;
		m_roleinfo.m_vipLevel = roleInfoItem.m_vipLv;
		m_roleinfo.m_watchType = 0;
		setCurSelectRoleInfoFromOther (m_roleinfo);
		return m_roleinfo;
	}

	/// <summary>
	/// Same as the private variant, but reads from a channel list in data_chat.
	/// </summary>
	public CRoleInfo getCurSelectRoleInfo(ChatMessageType curSelectRoleType,int curSelectRoleIdx)
	{
		var roleInfoItem = GetChatItemByTypeAndIndex(curSelectRoleType, curSelectRoleIdx);
		CRoleInfo m_roleinfo = new CRoleInfo();
		m_roleinfo.m_roleId = roleInfoItem.m_roleId;
		m_roleinfo.m_roleName = roleInfoItem.m_senderName;
		m_roleinfo.m_roleLevel = roleInfoItem.m_roleLevel;
		m_roleinfo.m_roleIco = roleInfoItem.m_icon;
		m_roleinfo.m_vipLevel = roleInfoItem.m_vipLv;
		m_roleinfo.m_watchType = 0;
		setCurSelectRoleInfoFromOther (m_roleinfo);
		return m_roleinfo;
	}
	
	/// <summary>
	/// The last selected role, set by the two builders above and by other windows through
	/// setCurSelectRoleInfoFromOther.
	/// </summary>
	private CRoleInfo m_roleInfoFromOther = null;

	public CRoleInfo getCurSelectRoleInfoFromOther()
	{
		return m_roleInfoFromOther;
	}
	
	public void setCurSelectRoleInfoFromOther(CRoleInfo roleInfoFromOther)
	{
		m_roleInfoFromOther = roleInfoFromOther;
	}
	
	#endregion

	/// <summary>
	/// Runs once per second. For an entry inside its window, the first tick aligns m_lastTime to
	/// the latest interval boundary without showing anything; later ticks show it once now &gt;=
	/// m_lastTime + interval and reset m_lastTime to now. For example, with begin 1000, interval 30
	/// and now 1075: the difference is 75, 75 / 30 = 2, so m_lastTime = 1060 and the next showing
	/// comes at 1090. Unexpired entries whose interval is 0 stay in the list untouched.
	/// </summary>
	private void UpdateGMMessage()
	{
		int iCount = m_gmSystemMsgLisg.Count;
		if (iCount > 0)
		{
			//取服务器获取时间  
			int currentDateTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTime();
			var deleteList = new List<CGMMessageItem>();
			for (int i = 0; i < m_gmSystemMsgLisg.Count; i++)
			{
				// Only announcements with an interval, inside [time_begin, time_end], are scheduled.
				// Ones past time_end are collected, then removed after the loop so the list is not
				// changed while it is being walked.
				if (m_gmSystemMsgLisg[i].m_msg.interval > 0 && m_gmSystemMsgLisg[i].m_msg.time_end >= currentDateTime && currentDateTime >= m_gmSystemMsgLisg[i].m_msg.time_begin)
				{
					if (m_gmSystemMsgLisg[i].m_lastTime == 0)
					{
						if (currentDateTime >= m_gmSystemMsgLisg[i].m_msg.time_begin)
						{
							//获取相差时间
							int timeDifference = currentDateTime - m_gmSystemMsgLisg[i].m_msg.time_begin;
					
							//获取相差了几个间隔时间
							int dValue = timeDifference / m_gmSystemMsgLisg[i].m_msg.interval;
					
							//设置下次时间
							m_gmSystemMsgLisg[i].m_lastTime = m_gmSystemMsgLisg[i].m_msg.time_begin + dValue * (m_gmSystemMsgLisg[i].m_msg.interval);
						}
					}
					else if (currentDateTime >= m_gmSystemMsgLisg[i].m_lastTime + m_gmSystemMsgLisg[i].m_msg.interval)
					{
						// Resetting to the current time, not to the previous boundary, means any
						// lateness in a tick pushes the later showings back.
						m_gmSystemMsgLisg[i].m_lastTime = TimerSys.Instance.GetCurrentDateTime();
						AddSystemNewMsgItem(m_gmSystemMsgLisg[i].m_msg, m_gmSystemMsgLisg[i].m_msgID);
					}
				}
				else if (m_gmSystemMsgLisg[i].m_msg.time_end < currentDateTime)
				{
					deleteList.Add(m_gmSystemMsgLisg[i]);
				}
			}
		
			for (int i = 0; i < deleteList.Count; i++)
			{
				// Remove works by reference, so only the collected entries are taken out, even if
				// two entries hold equal data.
				m_gmSystemMsgLisg.Remove(deleteList[i]);
			}
			deleteList.Clear();
		}
	}
	
	//**********************用于公告循环播放的逻辑
	private List<CSystemChatInoItem> m_lstNewShowTopMsg = new List<CSystemChatInoItem>();
	/// <summary>
	/// Gates InsertToSystemMsgList; saveShowTopMessage switches it back on whenever it defers a
	/// message.
	/// </summary>
	public bool m_canShowTenTimesGongGao = true;
	/// <summary>
	/// Holds a message that mentions the player's own name until InsertToSystemMsgList moves it
	/// into the scrolling list.
	/// </summary>
	private void saveShowTopMessage(CSystemChatInoItem msg)
	{
		m_lstNewShowTopMsg.Add(msg);
		this.setCanShowTenTimesGongGao(true);
	}
	
	/// <summary>
	/// Moves the deferred messages that have parameters to the front of m_systemMsgList and returns
	/// true if any moved. Each one is inserted at index 0, so the last one deferred ends up first.
	/// The deferred list is cleared either way, so messages skipped because the flag was off are
	/// discarded.
	/// </summary>
	public bool InsertToSystemMsgList()
	{
		bool changeFlag = false;
		
		foreach (var lstItem in m_lstNewShowTopMsg)
		{
			if (lstItem.m_para.Count > 0 && m_canShowTenTimesGongGao)
			{
				m_systemMsgList.Insert(0, lstItem);
				changeFlag = true;
			}
		}
		
		m_lstNewShowTopMsg.Clear();
		
		
		return changeFlag;
	}
	
	public void setCanShowTenTimesGongGao(bool flag)
	{
		m_canShowTenTimesGongGao = flag;
	}
	//**********************用于公告循环播放的逻辑

	//获得滚动字幕需要展示的信息
	public delegate bool ZouMaDengCallBack(int textID, List<string> para, int exID, ref string strOut);

	/// <summary>
	/// Optional hook tried first by getTopShowMeg; when it returns true, its output text replaces
	/// the built-in formatting.
	/// </summary>
	public ZouMaDengCallBack m_zouMaDengCB;

	/// <summary>
	/// Builds the marquee text for a system message. Order: the hook, then the special card rule
	/// for textID 4, then, on SMT or overseas builds when exID is non-zero, substitution of a name
	/// looked up by exID into one or two parameter slots. Anything else goes through GetText
	/// unchanged.
	/// </summary>
	public string getTopShowMeg(int textID, List<string> para, int exID = 0)
	{
		if (m_zouMaDengCB != null)
		{
			var zoumaUIStr = "";
			if(m_zouMaDengCB(textID, para, exID, ref zoumaUIStr))
			{
				return zoumaUIStr;
			}
		}
		if(textID == 4)
		{
			List<string> newPara = new List<string>();
			for (int i = 0; i < para.Count; ++i)
			{
				newPara.Add(para[i]);
			}
			// Parameter 1 holds a card-state id, and it is replaced by that card's name when the
			// entry exists. int.Parse throws if the value is not a number.
			if (para[1] != null)
			{
				var cid = int.Parse(para[1]);
				var cs = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResCardStateList>(cid) as CardState;
				if (cs != null)
				{
					newPara[1] = cs.name;
				}
			}
			return GetText(textID, newPara);
		}
		if(LocalSys.Instance.IsSMT() || LocalSys.Instance.IsOverSea() || LocalSys.Instance.IsHuaWeiOverSea())
		{
			if( exID != 0)
			{
                List<string> newPara = new List<string>();
                for (int i = 0; i < para.Count; ++i)
                {
                    newPara.Add(para[i]);
                }

                ResourceSys rs = GameRoot.GetGameSystem<ResourceSys>();
                CardState cs;
                ResItem item;
                ResConstellation constellation;
                ResPet pet;
                ResHorse horse;
                ResMagicWeapon magicWeapon;
            
                cs = null;
                item = null;
                constellation = null;
                pet = null;
                horse = null;
                magicWeapon = null;

                ResCardSoul cardSoul;
                cardSoul = null;

                string oldHorseCoreStr = "";
                string newHorseCoreStr = "";
                int replacePara1 = -1;
                int replacePara2 = -1;
                // Each case picks the parameter slot (replacePara1) and the table that exID is
                // looked up in. Only one of the lookup variables ends up non-null or non-empty for
                // a given textID.
                switch (textID)
                {
                    case 1:
                        replacePara1 = 2;
                        cs = rs.GetEntry<ResCardStateList>(exID) as CardState;
                        break;
                    case 2:
                    case 28:
                    case 37:
                    case 40:
                    case 41:
                    case 42:
                    case 43:
                    case 49:
                    case 50:
                    case 71:
                    case 72:
                    case 73:
                    case 74:
                    case 98:
                    case 119:
                    case 120:
                        replacePara1 = 1;
                        item = rs.GetEntry<ResItemsList>(exID) as ResItem;
                        break;
                    case 36:
                    case 38:
                    case 39:
                    case 75:
                    case 76:
                    case 77:
                    case 78:
                    case 117:
                    case 118:
                        replacePara1 = 1;
                        cs = rs.GetEntry<ResCardStateList>(exID) as CardState;
                        break;
                    case 30:
                        replacePara1 = 1;
                        constellation = rs.GetEntry<ResConstellationList>(exID) as ResConstellation;
                        break;
                    case 65:
                    case 66:
                    case 67:
                    case 131:
                    case 132:
                        replacePara1 = 1;
                        if (textID == 132) replacePara1 = 2;
                        pet = rs.GetEntry<ResPetList>(exID) as ResPet;
                        break;
                    case 68:
                    case 69:
                    case 70:
                        replacePara1 = 2;
                        pet = rs.GetEntry<ResPetList>(exID) as ResPet;
                        break;
                    case 114:
                        replacePara1 = 1;
                        horse = rs.GetEntry<ResHorseList>(exID) as ResHorse;
                        break;
                    case 116:
                        replacePara1 = 1;
                        replacePara2 = 2;
                        // exID packs three parts into decimal digits. For example, 30507 gives
                        // exID1 = 3, exID2 = 507 / 100 = 5 and exID3 = 7, so the names for (3, 5)
                        // and (3, 7) fill slots 1 and 2.
                        int exID1 = exID / 10000;
                        int exID2 = (exID % 10000) / 100;
                        int exID3 = (exID % 100);
                        oldHorseCoreStr = ((ResHorseChange)rs.GetEntry<ResHorseChangeList>(new HorseChageID(exID1, exID2))).Name;
                        newHorseCoreStr = ((ResHorseChange)rs.GetEntry<ResHorseChangeList>(new HorseChageID(exID1, exID3))).Name;
                        break;
                    case 115:
                        replacePara1 = 2;
                        horse = rs.GetEntry<ResHorseList>(exID) as ResHorse;
                        break;
                    case 106:
                        replacePara1 = 2;
                        item = rs.GetEntry<ResItemsList>(exID) as ResItem;
                        break;
                    case 121:
                    case 122:
                        replacePara1 = 3;
                        item = rs.GetEntry<ResItemsList>(exID) as ResItem;
                        break;
                    case 102:
                        replacePara1 = 1;
                        // Here exID selects one of two fixed texts; they reuse oldHorseCoreStr so
                        // the shared replacement chain below places them in the slot.
                        if (exID == 1) oldHorseCoreStr = TextData.GetText(189223);
                        else if (exID == 2) oldHorseCoreStr = TextData.GetText(189224);
                        break;
                    case 105:
                        replacePara1 = 2;
                        if (exID == 1) oldHorseCoreStr = TextData.GetText(189223);
                        else if (exID == 2) oldHorseCoreStr = TextData.GetText(189224);
                        break;
                    case 123:
                    case 124:
                    case 125:
                        replacePara1 = 1;
                        magicWeapon = rs.GetEntry<ResMagicWeaponList>(exID) as ResMagicWeapon;
                        break;
                    case 126:
                        replacePara1 = 1;
                        item = rs.GetEntry<ResItemsList>(exID) as ResItem;
                        break;
                    case 135:
                    case 136:
                        replacePara1 = 1;
                        int skillLevel = -1;
                        if (textID == 135)
                        {
                            skillLevel = 1;
                        }
                        if (textID == 136)
                        {
                            skillLevel = 2;
                        }
                        // The skill level follows the text id (1 for 135, 2 for 136), and para[2]
                        // supplies the third key part, so that parameter must be numeric.
                        CardSoulID cardSoulId = new CardSoulID(exID, skillLevel, int.Parse(para[2]));
                        cardSoul = rs.GetEntry<ResCardSoulList>(cardSoulId) as ResCardSoul;
                    	break;   
                }

                if (replacePara1 >= 0)
                {
                    // Pads newPara with empty strings until the slot exists. For example, one
                    // parameter and slot 2 means two "" entries are appended, giving a count of 3.
                    if (replacePara1 >= para.Count || para[replacePara1] == null) while(newPara.Count <= replacePara1)  newPara.Add("");
                    // The first non-empty lookup wins, in this order. Item names get their quality
                    // colour prefix from WindowRoot.
                    if (cs != null) newPara[replacePara1] = cs.name;
                    else if (item != null) newPara[replacePara1] = WindowRoot.GetqulityColor(item.quality)+item.name;
                    else if (constellation != null) newPara[replacePara1] = constellation.name;
                    else if (pet != null) newPara[replacePara1] = TextData.GetText(pet.name);
                    else if (horse != null) newPara[replacePara1] = horse.Name;
                    else if (!string.IsNullOrEmpty(oldHorseCoreStr)) newPara[replacePara1] = oldHorseCoreStr;
                    else if (magicWeapon != null) newPara[replacePara1] = magicWeapon.name;
                    else if (cardSoul != null) newPara[replacePara1] = cardSoul.name;
                }

                if (replacePara2 >= 0)
                {
                    if (replacePara2 >= para.Count || para[replacePara2] == null) while (newPara.Count <= replacePara2) newPara.Add("");
                    if (!string.IsNullOrEmpty(newHorseCoreStr)) newPara[replacePara2] = newHorseCoreStr;
                }

                return GetText(textID, newPara);
            }
		}
		
		return GetText (textID, para);
	}

    /// <summary>
    /// Appends to the in-memory record, drops the oldest once there are more than 200, then
    /// rewrites the file. all_private_record must already exist; PrivateChatReadFile assigns it on
    /// every path.
    /// </summary>
    private void AddSaveFileData(ChatMessageClient client)
    {
        all_private_record.record_private.Add(client);
        if (all_private_record.record_private.Count > 200)
        {
            all_private_record.record_private.RemoveAt(0);
        }
        PrivateChatWriteToFile();
    }

    /// <summary>
    /// One file per account under persistentDataPath. An existing file is opened with Truncate, so
    /// a shorter serialization leaves no leftover bytes from the previous write that protobuf would
    /// otherwise read back. Write errors are only logged.
    /// </summary>
    private void PrivateChatWriteToFile()
    {
        try
        {
            if (!System.IO.File.Exists(Application.persistentDataPath + "/PrivateChat_" + CAccMgr.Instance.RID + ".bytes"))
            {
                System.IO.Stream c = new System.IO.FileStream(Application.persistentDataPath + "/PrivateChat_" + CAccMgr.Instance.RID + ".bytes", System.IO.FileMode.OpenOrCreate);
                Serializer.Serialize<tortador.PrivateChatSave>(c, all_private_record);
                c.Close();
            }
            else
            {
                System.IO.Stream c = new System.IO.FileStream(Application.persistentDataPath + "/PrivateChat_" + CAccMgr.Instance.RID + ".bytes", System.IO.FileMode.Truncate);
                Serializer.Serialize<tortador.PrivateChatSave>(c, all_private_record);
                c.Close();
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
        }
    }

    /// <summary>
    /// Deserializes the account's record when the file exists; when it is missing, or reading
    /// throws, it starts with an empty record.
    /// </summary>
    private void PrivateChatReadFile()
    {
        try
        {
            if (System.IO.File.Exists(Application.persistentDataPath + "/PrivateChat_" + CAccMgr.Instance.RID + ".bytes"))
            {
                System.IO.Stream c = new System.IO.FileStream(Application.persistentDataPath + "/PrivateChat_" + CAccMgr.Instance.RID + ".bytes", System.IO.FileMode.OpenOrCreate);
                all_private_record = Serializer.Deserialize<tortador.PrivateChatSave>(c);
                c.Close();
            }
            else
            {
                all_private_record = new PrivateChatSave();
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.ToString());
            all_private_record = new PrivateChatSave();
        }
    }

    /// <summary>
    /// Converts an item into the protobuf record. A receiver is written only when m_sendToRole is
    /// set, and InitPrivateChat later uses exactly that to choose the filing key. msg is read
    /// through the m_content property, so it holds the translation when auto-translate is on and
    /// one exists.
    /// </summary>
    private ChatMessageClient ChatMessageItemToClient(ChatMessageItem item) {
        var client = new ChatMessageClient();
        client.sender = new tortador.PlayerData();
        client.sender.rid = item.m_roleId;
        client.sender.name = item.m_senderName;
        client.sender.headIcon = item.m_icon;
        client.sender.level = item.m_roleLevel;
        client.sender.vip = item.m_vipLv;
        if(item.m_sendToRole != null) {
            client.receiver = new tortador.PlayerData();
            client.receiver.rid = item.m_sendToRole.m_roleId;
            client.receiver.name = item.m_sendToRole.m_roleName;
            client.receiver.headIcon = item.m_sendToRole.m_roleIco;
            client.receiver.level = item.m_sendToRole.m_roleLevel;
            client.receiver.vip = item.m_sendToRole.m_vipLevel;

        }
        client.msg = item.m_content;
        client.type = item.m_type;
        client.voice = item.m_voice;
        client.voice_time = item.voice_time;
        client.voice_length = item.voice_length;
        // Stores the receive time as an int. A stored 0 would be read back as the current time by
        // SetRecTime.
        client.time =  TimerSys.Instance.DateTimeToTime(item.m_recTime);
        return client;
	}
#region 各个子聊天窗口

	/// <summary>
	/// Numbered explicitly, so the integer values stay fixed if members are reordered.
	/// </summary>
	public enum AreaChatType
	{
		MAIN_CITY = 0,
		WORLD_BOSS = 1,
		JU_XIAN_ZHUANG = 2,
		GUILD_WAR = 3,
		GUILD_YABIAO = 4,
		GUILD_BOSSWAR = 5,
		INTER_SERVICE_GUILD_WAR = 6,
		RealTime_3V3 = 7,
		TigerVsDragon = 8,
	}

	private void InitAreaChatType()
	{
		cur_area_type = AreaChatType.MAIN_CITY;
		last_area_type = AreaChatType.MAIN_CITY;
	}

	/// <summary>
	/// Keeps the area being left in last_area_type so SetLastAreaChatType can return to it.
	/// </summary>
	public void SetCurAreaChatType(AreaChatType type)
	{
		last_area_type = cur_area_type;
		cur_area_type = type;
	}

	public void SetLastAreaChatType()
	{
		AreaChatType tmp = cur_area_type;
		cur_area_type = last_area_type;
		last_area_type = tmp;
	}

	public AreaChatType GetCurAreaChatType()
	{
		return cur_area_type;
	}

	//组队聊天
	public enum TeamChatType
	{
		None,
		PveTeam,
		RTPVP_3v3,
		TeamFuenben,
		TigerVsDragon,
	}

	/// <summary>
	/// Checked by AddTeamFubenChatContent; InitTeamChatType and ReSetTeamChatType set it back to
	/// None.
	/// </summary>
	private TeamChatType cur_team_type;

	private void InitTeamChatType()
	{
		cur_team_type = TeamChatType.None;
	}
	
	public void SetCurTeamChatType(TeamChatType type)
	{
		cur_team_type = type;
	}

	public void ReSetTeamChatType()
	{
		cur_team_type = TeamChatType.None;
	}

	public TeamChatType GetCurTeamChatType()
	{
		return cur_team_type;
	}

#endregion

#region 聊天界面总的代码
	/// <summary>
	/// Sets the channel label text and the colours of a chat row. The icon is tinted at about half
	/// alpha while the label is opaque. Private rows on SMT or overseas builds in Thai widen the
	/// icon to 100. Unlisted channels keep their colours and get an empty label. The row must have
	/// "ico" and "txt_type" children.
	/// </summary>
	public void SetChatItemTransBG(ChatMessageType type, Transform trans)
	{	
		String str = "";
		Transform trans_ico = TortaDorUITools.GetTrans (trans, "ico");
		Transform trans_channelType = TortaDorUITools.GetTrans (trans, "txt_type");
		switch (type) {
		case ChatMessageType.World:
			str = TextData.GetText (400015);
			trans_ico.GetComponent<UISprite> ().color = new Color (1, 1, 1, 0.49019608f);
			trans_channelType.GetComponent<UILabel> ().color = new Color (1, 0.88235295f, 0.6784314f, 1);
			break;
		case ChatMessageType.RTPVPRoom:
			str = TextData.GetText (182139);
			trans_ico.GetComponent<UISprite> ().color = new Color (1, 1, 1, 0.49019608f);
			trans_channelType.GetComponent<UILabel> ().color = new Color (1, 0.88235295f, 0.6784314f, 1);
			break;
		case ChatMessageType.Area:
			str = TextData.GetText (5170);
			trans_ico.GetComponent<UISprite> ().color = new Color (0.74509805f, 0.28235295f, 1, 0.49019608f);
			trans_channelType.GetComponent<UILabel> ().color = new Color (0.74509805f, 0.28235295f, 1, 1);
			break;
		case ChatMessageType.Sociaty:
			str = TextData.GetText (400016);
			trans_ico.GetComponent<UISprite> ().color = new Color (0.21568628f, 0.76862746f, 1, 0.49019608f);
			trans_channelType.GetComponent<UILabel> ().color = new Color (0.21568628f, 0.76862746f, 1, 1);
			break;
		case ChatMessageType.Private:
			str = TextData.GetText (400017);
			trans_ico.GetComponent<UISprite> ().color = new Color (0.023529412f, 1, 0, 0.49019608f);
			trans_channelType.GetComponent<UILabel> ().color = new Color (0.023529412f, 1, 0, 1);
			if(LocalSys.Instance.IsSMT() || LocalSys.Instance.IsOverSea() || LocalSys.Instance.IsHuaWeiOverSea()){
				var lang = MultilingualSys.Instance.GetLang ();
				if (lang == LangEnum.TH) {
					var uiwidget = trans_ico.GetComponent<UIWidget> ();
					uiwidget.width = 100;
				}
			}
			break;
		case ChatMessageType.PveTeam:
		case ChatMessageType.RTPVP_3v3Team:
		case ChatMessageType.TeamFuenben:
		case ChatMessageType.TigerVsDragon:
			str = TextData.GetText (193159);
			trans_ico.GetComponent<UISprite> ().color = new Color (0.9647059f, 0.6901961f, 0.1254902f, 0.49019608f);
			trans_channelType.GetComponent<UILabel> ().color = new Color (0.9647059f, 0.6901961f, 0.1254902f, 1);
			break;
		default:
			break;
		}
		TortaDorUITools.SetLabel (trans_channelType, str);
	}

	/// <summary>
	/// ReplaceEmotionBySpace compares its size argument with this: 30-pixel emotions take six
	/// spaces, any other size takes four.
	/// </summary>
	private const int P30_EMOTION_SIZE = 30;

	//设置VIP等级头像
	public Transform SetChatItemVIP(Transform trans,int VIPLevel)
	{
		// Shows the VIP badge. Level 0 hides both badges and returns null. Levels 1 to 9 use the
		// single-digit badge, with no background for level 1. Level 10 and above use two digits,
		// for example 12 becomes "ico_vipfont_1" and "ico_vipfont_2". The active badge is
		// returned. A VIP table entry must exist for the level, because its headicon is read
		// without a check.
		Transform trans_lv1 = TortaDorUITools.GetTrans (trans, "vipfont1");
		Transform trans_lv2 = TortaDorUITools.GetTrans (trans, "vipfont2");
		Transform inuseTrans = null;
		if (VIPLevel == 0)
		{
			TortaDorUITools.SetActive(trans_lv1,false);
			TortaDorUITools.SetActive(trans_lv2,false);
		}
		else if (VIPLevel < PRIVATECHATPERSONLIMIT && VIPLevel > 0)
		{
			TortaDorUITools.SetActive(trans_lv1, true);
			TortaDorUITools.SetActive(trans_lv2, false);
			
			inuseTrans = trans_lv1;

			VIP vip = ResourceSys.Instance.GetEntry<ResVIPList>(VIPLevel) as VIP;	
			string path = GetVipBgPicName(vip.headicon);

			if (VIPLevel == 1)
			{
				TortaDorUITools.SetActive(TortaDorUITools.GetTrans(trans_lv1, "bg_vip"),false);
			}
			else if (path != "") {
				TortaDorUITools.SetActive(TortaDorUITools.GetTrans(trans_lv1, "bg_vip"), true);
				TortaDorUITools.SetSprite(TortaDorUITools.GetTrans(trans_lv1, "bg_vip"), path);			
			}
			TortaDorUITools.SetSprite(TortaDorUITools.GetTrans(trans_lv1, "ico_level1"), "ico_vipfont_" + VIPLevel);
		}
		else
		{
			TortaDorUITools.SetActive(trans_lv1,false);
			TortaDorUITools.SetActive(trans_lv2,true);
			
			inuseTrans = trans_lv2;
			
			VIP vip = ResourceSys.Instance.GetEntry<ResVIPList>(VIPLevel) as VIP;	
			string path = GetVipBgPicName(vip.headicon);
			if (path != "")
			{
				TortaDorUITools.SetSprite(TortaDorUITools.GetTrans(trans_lv2, "bg_vip"), path);
			}
			int level1 = VIPLevel / PRIVATECHATPERSONLIMIT;
			int level2 = VIPLevel % PRIVATECHATPERSONLIMIT;
			TortaDorUITools.SetSprite(TortaDorUITools.GetTrans(trans_lv2, "ico_level1"), "ico_vipfont_" + level1);
			TortaDorUITools.SetSprite(TortaDorUITools.GetTrans(trans_lv2, "ico_level2"), "ico_vipfont_" + level2);
		}

		return inuseTrans;
	}

	/// <summary>
	/// Uses the last character of the icon name as a digit: "head3" gives "ico_vipbg_lv3", while an
	/// empty name or a final 0 gives "". A non-digit final character makes int.Parse throw.
	/// </summary>
	private string GetVipBgPicName(string name)
	{
		if (name.Length > 0)
		{
			int number = int.Parse(name.Substring(name.Length - 1));
			if (number > 0)
			{
				return "ico_vipbg_lv" + number;
			}
		}
		return "";
	}

	

	/// <summary>
	/// msg is the raw text and msg_space is the same text with emotion codes replaced by spaces;
	/// they differ only when codes were replaced. The label shows the spaced text, and emotion
	/// sprites are laid over the gaps. With no codes, or on Arabic builds, every sprite is hidden.
	/// </summary>
	public void ShowChatContent_ContainEmotion(Transform trans, string msg, string msg_space, int RowNumPixel, EmotionType type)
	{
		bool is_msg_contain_emotionIdStr = !msg.Equals(msg_space);
		TortaDorUITools.SetActive (TortaDorUITools.GetTrans (trans, "txt_content"), true);
		TortaDorUITools.SetLabel (TortaDorUITools.GetTrans (trans, "txt_content"), msg_space);

		if (is_msg_contain_emotionIdStr && !LocalSys.Instance.IsArab) {
			var emotionIdPosDic = ComputeEmotionPos (msg, RowNumPixel, msg_space);
			showEmotionByPosDic (trans, emotionIdPosDic, msg, type);

		} else {
			Transform emotionTrans = TortaDorUITools.GetTrans (trans, "emotion_root");
			for (int i = 0; i < emotionTrans.childCount; i++) {
				TortaDorUITools.SetActive (emotionTrans.GetChild (i), false);
			}
		}
	}

	//计算表情的位置id和位置, FontSizeHeight传入高度
	private Dictionary<string, List<Vector2>> ComputeEmotionPos(string msg, int FontSizeHeight, string msg_space)
	{
		// Two passes. The first finds where the spaced text wraps by measuring ever longer
		// prefixes; the second places each emotion in order by measuring the text before it. An
		// emotion whose preceding text no longer fits on one line moves the walk to the next row,
		// and the same emotion is tried again there.
		var emotionPosDicOutput = new Dictionary<string, List<Vector2>>();
		int row_num = 0;
		int[] textSpaceSplitIndex;
		var currentPos = Vector2.zero;

		var remind_msg = msg;
		string emotion_head = "";
		string emotion_tail = "";

		//主要用来获取换行行坐标点
		string wrapMsg;
		NGUIText.WrapText(msg_space, out wrapMsg, true);
		var size = NGUIText.CalculatePrintedSize(wrapMsg);
		var textHeight = (int)size.y;
		// One split index per rendered row, for example a 90-pixel height with 30-pixel rows gives
		// 3.
		textSpaceSplitIndex = new int[textHeight / FontSizeHeight];
						 
		if (size.y > FontSizeHeight)
		{
			for (int yy = 0; yy < msg_space.Length; yy++)
			{
				var chqpmsg = msg_space.Substring(0, yy);
				NGUIText.WrapText(chqpmsg, out wrapMsg, true);
				var chqpZize = NGUIText.CalculatePrintedSize(wrapMsg);
				// A wrap is detected when the prefix height reaches one more row than counted so
				// far. For example, with 30-pixel rows, the first prefix measuring 60 records the
				// previous index as the end of row 0.
				if (chqpZize.y == ((float)((float)(row_num + 2) * (float)FontSizeHeight)))
                {
					//在这里实现换行，下面用的上一行的计数，所以这里要进入下一行的值
					textSpaceSplitIndex[row_num] = yy - 1;
					row_num++;
					if(row_num == textSpaceSplitIndex.Length) break;
                }
			}
		}
		row_num = 0;
		var emotionIds = GetEmotionIDs(msg);
		for (int i = 0; i < emotionIds.Count; i++)
		{
			currentPos = Vector2.zero;
			var emotionIdSectionStr = Regex.Split(remind_msg, emotionIds[i]);
			emotion_head += emotionIdSectionStr[0];
			// The padding matches the spaces ReplaceEmotionBySpace used (six at 30 pixels, four
			// otherwise), so the measured text lines up with what the label shows.
			if(FontSizeHeight == 30)
				emotion_tail = "      ";
			else
				emotion_tail = "    ";
			emotion_tail += getTwoSplitStringOfLast(remind_msg, emotionIds[i]);

			NGUIText.WrapText(emotion_head, out wrapMsg, true);
			var emotionHeadSize = NGUIText.CalculatePrintedSize(emotion_head);

			if (emotionHeadSize.y == FontSizeHeight)
            {
				// The sprite is centred half a row height past the preceding text. For example, a
				// head 120 wide with 30-pixel rows puts x at 135, and row 1 puts y at -30.
				currentPos.x = (currentPos.x + (emotionHeadSize.x + FontSizeHeight / 2));
				currentPos.y = (currentPos.y + (-FontSizeHeight * row_num));
				
				if (emotionPosDicOutput.ContainsKey(emotionIds[i]))
				{
					emotionPosDicOutput[emotionIds[i]].Add(currentPos);
				}
				else
				{
					var newPoslist = new List<Vector2>();
					newPoslist.Add(currentPos);
					emotionPosDicOutput.Add(emotionIds[i], newPoslist);
				}
            }
			else
			{
				// Once the rows run out, the loop stops, and the remaining emotions get no
				// position and stay hidden.
				if (row_num >= textSpaceSplitIndex.Length) break;
				if (msg.Length - (textSpaceSplitIndex[row_num] + 1) < 0) break;
				emotion_head = "";
				if (msg.Length - (textSpaceSplitIndex[row_num] + 1) < 0)  break;

				//这里去掉第一个空格
				emotion_tail = msg.Substring(textSpaceSplitIndex[row_num] + 1, msg.Length - (textSpaceSplitIndex[row_num] + 1));
				row_num++;
				// Undoing the increment retries the same emotion on the new row.
				i--;
			}
			remind_msg = emotion_tail;
		}
		return emotionPosDicOutput;
	}

	/// <summary>
	/// 展示表情
	/// </summary>
	/// <param name="trans"></param>
	/// <param name="emotionIdStrPosDic"></param>
	/// <param name="msg"></param>
	/// <param name="type"></param>
	private void showEmotionByPosDic(Transform trans, Dictionary<string, List<Vector2>> emotionIdStrPosDic, string msg, EmotionType type)
	{
		// Reuses existing children in order, creates new ones once they run out, and hides the
		// unused children. Only the children that existed at entry are hidden, so newly created
		// ones stay visible.
		Transform emotionTrans = TortaDorUITools.GetTrans (trans, "emotion_root");
		int j = 0;
		int emotionTransChildCount = emotionTrans.childCount;
		foreach (string emotionIdStr in emotionIdStrPosDic.Keys)
		{
			var posList = emotionIdStrPosDic[emotionIdStr];
			for (int i = 0; i < posList.Count; i++)
			{
				if (j < emotionTransChildCount)
				{
					TortaDorUITools.SetActive(emotionTrans.GetChild(j), true);
					RefreshUsedEmotion(emotionTrans.GetChild(j), posList[i], emotionIdStr);
					j++;
				}
				else
				{
					AddNewEmotion(emotionTrans, posList[i], emotionIdStr, GetEmotionGameObject(type));
				}
			}
		}
		for (int k = j; k < emotionTransChildCount; k++)
		{
			TortaDorUITools.SetActive(emotionTrans.GetChild(k),false);
		}
	}

	/// <summary>
	/// Picks the prefab for the size; any other type returns null.
	/// </summary>
	private GameObject GetEmotionGameObject(EmotionType type)
	{
		GameObject go=null;
		switch(type)
		{
			case EmotionType.PIXEL_30:
			  go	=(GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem,"input_show_emotion_item",RessStorgeType.RST_Never, false, false);
			  	break;
			case EmotionType.PIXEL_20:
			  go	=(GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem,"input_show_emotion_item_20",RessStorgeType.RST_Never, false, false);
				break;
		}
		return go;
	}

	//增加新的表情
	private void AddNewEmotion(Transform emotionTrans, Vector2 pos, string emotionIdStr, GameObject gb)
	{
		// The local scale is reset to one after parenting in RefreshUsedEmotion, so the new
		// parent's scale does not distort the sprite.
		Transform emotionChildTrans = gb.transform;
		emotionChildTrans.parent = emotionTrans;
		RefreshUsedEmotion(emotionChildTrans, pos, emotionIdStr);
	}


	//刷新已经使用过的表情
	private void RefreshUsedEmotion(Transform emotionChildTrans, Vector2 pos, string emotionIdStr)
	{
		emotionChildTrans.localScale = Vector3.one;
		TortaDorUITools.SetActive(emotionChildTrans, true);
		var backImage = emotionChildTrans.GetComponent<UISprite>();
		var emotionSize = backImage.localSize;
		emotionChildTrans.localPosition = pos;

		String emotionIdNumStr = "";
		// The sprite name is the part of the code after its letter: "/e05" splits on 'e' to "05"
		// and becomes "faces_05"; codes using 'm' are handled the same way.
		if (emotionIdStr.Contains("e"))
		{
			emotionIdNumStr = emotionIdStr.Split('e')[1];
		}
		else if(emotionIdStr.Contains("m"))
		{
			emotionIdNumStr = emotionIdStr.Split('m')[1];
		}
		if (!String.IsNullOrEmpty(emotionIdNumStr) )
		{
			TortaDorUITools.SetSprite(emotionChildTrans, "faces_" + emotionIdNumStr);
		}
	}

	private List<string> GetEmotionIDs(string msg)
	{
		var emotionIds = new List<string>();
		// Matches a slash, one lowercase letter and two or three digits, and keeps only known
		// codes. Repeats are kept in order, so "hi/e05/e05" yields two entries.
		MatchCollection mc = Regex.Matches(msg, @"/[a-z]\d{2,3}");
		for (int i = 0; i < mc.Count; i++)
		{
			if (m_emotionIDList.Contains(mc[i].Value))
			{
				emotionIds.Add(mc[i].Value);
			}
		}
		return emotionIds;
	}

	//消息是否含有表情代码
	private bool msgIsContainOfEmotionId(string msg)
	{
		for (int i = 0; i < m_emotionIDList.Count; i++)
		{
			if(msg.Contains(m_emotionIDList[i])) 
				return true;
		}
		return false;
	}

	private int ComputeEmotionAppearTime(string sourceStr, string emotionStr)
	{
		var newStr = sourceStr.Replace(emotionStr, "");
		int difference = sourceStr.Length - newStr.Length;
		return difference / emotionStr.Length;
	}

	private string getTwoSplitStringOfLast(string msg, string emotionIdStr)
	{
		// Returns the text after the first occurrence of the code, or "" when it is absent. For
		// example, "ab/e05cd" with "/e05" gives "cd".
		int index = msg.IndexOf(emotionIdStr);
		if (index == -1)
		{
			return "";
		}
		return msg.Substring(index + emotionIdStr.Length, msg.Length - (index + emotionIdStr.Length));
	}

	private string GetSpaceReplaceEmotionStr(string msg, string emotionIdStr)
	{
		Regex regex = new Regex(emotionIdStr);
		if (regex.IsMatch(msg))
		{
			return regex.Replace(msg, "    ", 1);
		}
		else
		{
			return msg;
		}
	}

	/// <summary>
	/// 如果有表情，那么把表情去掉，做简单的表情替换操作
	/// </summary>
	/// <param name="msg"></param>
	public string ReplaceEmotionBySpace(string msg, int size = 30)
	{
		// Replaces every known code with spaces, six for 30-pixel emotions and four otherwise, or
		// removes it on Arabic builds. For example, "hi/e05" becomes "hi" plus six spaces, leaving
		// room for the sprite.
		String msg_replace = msg;
		for (int i = 0; i < m_emotionIDList.Count; i++) {
			string content = m_emotionIDList [i];
			if (msg_replace.Contains(content)) {
				var space = "    ";
				if (size == P30_EMOTION_SIZE)
					space = "      ";
				msg_replace = msg_replace.Replace (content, LocalSys.Instance.IsArab ? "" : space);
			}
		}
		return msg_replace;
	}
	/// <summary>
	/// 计算消息字符串真正需要的行数
	/// </summary>
	public int computeMsgLabelNum(Transform text, string msg, int RowNumPixel)
	{
		// Sets the label temporarily, divides its rendered height by the row height and rounds up:
		// 65 / 30 gives 3. The label is left inactive afterwards.
		int rows = 1;
		TortaDorUITools.SetActive (text, true);   
		TortaDorUITools.SetLabel (text, msg);
		UILabel label = text.GetComponent<UILabel> ();
		rows = (int)Mathf.Ceil (label.localSize.y / RowNumPixel);

		TortaDorUITools.SetActive (text, false);
		return rows;
	}
#endregion
#region 录音播放功能

	/// <summary>
	/// Length in seconds passed to Microphone.Start, and also the basis of the size cap used by
	/// Decompress.
	/// </summary>
	public int RECORD_TIME = 10;
	/// <summary>
	/// Narrowband Speex expects 8000 Hz audio, which matches the rate used for both recording and
	/// playback clips.
	/// </summary>
	private SpeexEncoder speexEnc = new SpeexEncoder(BandMode.Narrow);
	private SpeexDecoder speexDec = new SpeexDecoder(BandMode.Narrow, true);
	public String[] micArray;
	string deviceName;
	public float duration_record = 0f;
	public bool IsRecording = false;
	private bool isPlaying = false;

	private float playPosition = 0.0f;
	private float playTime = 0.0f;

	public bool m_recordSuccess = false;

	//自动播放开关
	private bool auto_play_world = true;
	private bool auto_play_area = true;
	private bool auto_play_guild = true;
	private bool auto_play_private = true;
	/// <summary>
	/// One switch covers all four team channels; SetAutoPlay and IsAutoPlay map them all to it.
	/// </summary>
	private bool auto_play_team = true;

	/// <summary>
	/// SMT builds skip microphone discovery, so deviceName stays null there and StartRecord returns
	/// before recording.
	/// </summary>
	private void InitChatVoice()
	{
		if(LocalSys.Instance.IsSMT()){
			return;
		}
		micArray = Microphone.devices;
		if (micArray != null && micArray.Length > 0)
		{
			deviceName = micArray [0];
		}
	}

	/// <summary>
	/// Clears the success flag, stops any playback, and returns when no microphone is known.
	/// Otherwise it pauses background music and starts a non-looping clip of RECORD_TIME seconds.
	/// </summary>
	public void StartRecord()
	{
		m_recordSuccess = false;
		audio.Stop ();
		if (micArray == null || micArray.Length == 0 || string.IsNullOrEmpty(deviceName))
		{
			return;
		}

		if (SoundManager.isPlayBG) SoundManager.instance.PauseBGMusic ();

		// Below this package version, recording is refused: a tip is shown, or an error window
		// that opens the package URL.
		if (TortadorVersion.Instance.GetPackageVersionInt() < 10500) {
			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_record_ui_window,false);
			if (string.IsNullOrEmpty(TortadorVersion.Instance.GetPackageURL())) {
				WindowRoot.ShowTips(79012);
			} else {
				HandleErrorWindow.m_contentID = 79013;
				HandleErrorWindow.CallBack openUrlCallBack = (object o1,object o2)=>{
					Application.OpenURL(TortadorVersion.Instance.GetPackageURL());
				};
				HandleErrorWindow.m_okCallBack = openUrlCallBack;
				TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window,true,108);
			}
			return;
		}

		duration_record = 0f;
		IsRecording = true;
		audio.loop = false;
		// Muted so the clip being filled by the microphone is not heard while recording.
		audio.mute = true;
		audio.clip = Microphone.Start(deviceName, false, RECORD_TIME, 8000);
	}
	
	/// <summary>
	/// Ends a recording started by StartRecord, whether it was called by the UI or by SysUpdate's
	/// time limit, and resumes background music.
	/// </summary>
	public void StopRecord()
	{
		// 鉴于debug内存加载clip所需要的时间，可能出现这种逻辑：取消录音->stop（无事发生）->end(找微麦实体) -> bug
		if (!IsRecording && !Microphone.IsRecording(deviceName))
        {
			return;
        }

		IsRecording = false;

		if(SoundManager.isPlayBG) SoundManager.instance.ResumeBGMusic();

        // Success means the microphone had already stopped or had captured samples; otherwise a
        // recording longer than one second shows a failure tip.
        if (!Microphone.IsRecording(deviceName) || Microphone.GetPosition(deviceName) > 0)
        {
            m_recordSuccess = true;
		}
        else if (duration_record > 1f)
		{
			WindowRoot.ShowTips (79014);
		}

		Microphone.End(deviceName);
		audio.Stop();
	}

	/// <summary>
	/// Counts recording time and stops recording after 10 seconds. It also counts playback time
	/// against the length given to PlayClipData, then clears isPlaying and resumes background
	/// music.
	/// </summary>
	public override void SysUpdate ()
	{
		base.SysUpdate ();
		if (IsRecording)
		{
			duration_record += Time.deltaTime;
			if (duration_record > 10)
			{
				StopRecord();
			}
		}

		if (isPlaying)
		{
			playPosition += Time.deltaTime;
			if(playPosition >= playTime)
			{
				isPlaying = false;
				playPosition = 0;
				playTime = 0;
				if(SoundManager.isPlayBG) SoundManager.instance.ResumeBGMusic();
			}
		}
	}
	
	/// <summary>
	/// Copies 8000 samples per started second from the clip: 3.2 seconds rounds up to 4, giving
	/// 32000 floats. These are Speex-encoded and then GZip-compressed. len receives the encoded
	/// length before compression, which PlayClipData needs to decode.
	/// </summary>
	public byte[] GetClipData(out int len)
	{
		if (audio.clip == null)
		{
			Debug.Log("GetClipData audio.clip is null");
			len = 0;
			return null;
		}

		var soundData = new float[8000 * GetRecordIntTime()];
		audio.clip.GetData(soundData, 0);

		return Compress(SpeexCompress(soundData, out len));
	}
	

	
	/// <summary>
	/// Rejects empty data, data that decompresses beyond the cap, and a len outside the
	/// decompressed size. It then decodes into a mono 8000 Hz clip and plays it. time is the
	/// duration SysUpdate waits before clearing isPlaying.
	/// </summary>
	public void PlayClipData(byte[] byteArr,int len,int time)
	{
		if (byteArr == null || byteArr.Length == 0)
			return;

		// 使用压缩的语音数据
		byte[] voiceData = Decompress (byteArr);
		// Decompress returns null when the output would pass the cap.
		if (voiceData == null || len < 0 || len > voiceData.Length)
			return;

		isPlaying = true;
		playPosition = 0;
		playTime = time;
		if(SoundManager.isPlayBG) SoundManager.instance.PauseBGMusic();

		float[] soundData = SpeexDecompress(voiceData,len);
		
		audio.clip = AudioClip.Create("playRecordClip", soundData.Length, 1, 8000, false, false);
		audio.clip.SetData(soundData, 0);
		audio.mute = false;
		audio.Play();
	}
	
	public void StopPlayData()
	{
		audio.Stop();
	}

	public float GetRecordFloatTime()
	{
		return duration_record;
	}

	public int GetRecordIntTime()
	{
		return (int)System.Math.Ceiling(duration_record);
	}

	/// <summary>
	/// Closing the GZip stream writes its trailer into the MemoryStream; ToArray still works on a
	/// closed MemoryStream.
	/// </summary>
	public byte[] Compress(byte[] byteArr)
	{
		MemoryStream to = new MemoryStream();
		GZipOutputStream zipStream = new GZipOutputStream(to);
		zipStream.Write(byteArr , 0 , byteArr.Length);
		zipStream.Close();
		to.ToArray();
		return to.ToArray();
	}
	
	/// <summary>
	/// Reads in 4 KB chunks and gives up with null as soon as the output would pass
	/// GetMaxVoiceDataLength.
	/// </summary>
	public byte[] Decompress(byte[] byteArr)
	{
		GZipInputStream zipStream = new GZipInputStream(new MemoryStream(byteArr));
		MemoryStream to = new MemoryStream();
		to.Position = 0;

		byte[] b = new byte[4096];
		int n;
		int maxLength = GetMaxVoiceDataLength();
		while ((n = zipStream.Read(b, 0, b.Length)) > 0)
		{
			if (to.Length + n > maxLength)
			{
				zipStream.Close ();
				return null;
			}
			to.Write (b , 0 , n);
		}
		zipStream.Close ();
		return to.ToArray();
	}

	/// <summary>
	/// With RECORD_TIME 10 this is 8000 * 11 = 88000 bytes; the floor of 10 keeps the cap at least
	/// that high.
	/// </summary>
	private int GetMaxVoiceDataLength()
	{
		return 8000 * (Math.Max(RECORD_TIME, 10) + 1);
	}

	/// <summary>
	/// Converts to 16-bit samples and encodes into a buffer as long as the sample count; length
	/// receives the number of bytes the encoder wrote.
	/// </summary>
	public byte[] SpeexCompress(float[] input,out int length)
	{
		var nByte = ToShortArray (input);
		byte[] outBytes = new byte[input.Length];
		length = speexEnc.Encode(nByte, 0, input.Length, outBytes, 0, outBytes.Length);
		return outBytes;
	}
	
	/// <summary>
	/// The output buffer has one short per input byte, and decoding stops after dataLengt bytes.
	/// </summary>
	public float[] SpeexDecompress(byte[] data,int dataLengt)
	{
		var bop = new short[data.Length];
		speexDec.Decode(data, 0, dataLengt, bop, 0, false);

		//将short【】 转换为float【】
		return ToFloatArray (bop);
	}
	
	private short[] ToShortArray(float[] input)
	{
		short[] floatArr2 = new short[input.Length];
		
		for (int i = 0; i < input.Length; i++)
		{
			// Scales [-1, 1] to the 16-bit range, and the cast truncates: 0.5 gives 16383. The
			// clamp keeps out-of-range input from wrapping.
			floatArr2[i] = (short)Mathf.Clamp((input[i] * 32767), -32768, 32767);
		}
		return floatArr2;
	}
	
	private float[] ToFloatArray(short[] data)
	{
		float[] res = new float[data.Length];
		for (int i = 0; i < data.Length; i++)
		{
			res [i] = ((float)data [i]) / 32767;
		}
		return res;
	}

	/// <summary>
	/// Replays whatever clip is loaded, such as a fresh recording, without decoding it and without
	/// setting isPlaying.
	/// </summary>
	public void PlayRecord()
	{
		if (audio.clip == null) return;
		audio.mute = false;
		audio.loop = false;
		audio.Play();
	}

	public bool IsPlaying()
	{
		return isPlaying;
	}

	//自动播放开关

	public void SetAutoPlay(ChatMessageType type, bool state)
	{
		// The four team channels share one switch; other channel types are ignored.
		switch (type) {
		case ChatMessageType.World:
			auto_play_world = state;
			break;
		case ChatMessageType.Area:
			auto_play_area = state;
			break;
		case ChatMessageType.Sociaty:
			auto_play_guild = state;
			break;
		case ChatMessageType.Private:
			auto_play_private = state;
			break;
		case ChatMessageType.PveTeam:
		case ChatMessageType.RTPVP_3v3Team:
		case ChatMessageType.TeamFuenben:
		case ChatMessageType.TigerVsDragon:
			auto_play_team = state;
			break;
		default:
			break;
		}
	}

	public bool IsAutoPlay(ChatMessageType type)
	{
		// Channels without a switch report false.
		switch (type) {
		case ChatMessageType.World:
			return auto_play_world;
		case ChatMessageType.Area:
			return auto_play_area;
		case ChatMessageType.Sociaty:
			return auto_play_guild;
		case ChatMessageType.Private:
			return auto_play_private;
		case ChatMessageType.PveTeam:
		case ChatMessageType.RTPVP_3v3Team:
		case ChatMessageType.TeamFuenben:
		case ChatMessageType.TigerVsDragon:
			return auto_play_team;
		default:
			break;
		}

		return false;
	}
#endregion

	/// <summary>
	/// Compares calendar dates only, by rebuilding both values from year, month and day. The same
	/// day shows hh:mm with a leading zero below 10, for example 9:05 becomes "09:05", wrapped in
	/// the colour-tag prefix. One, two, or three and more days show the matching text. A date later
	/// than now gives negative days and takes the same-day branch.
	/// </summary>
	public string GetTimeStr(DateTime time)
	{
		DateTime nowTime = TimerSys.Instance.GetCurrentDate();
		var t1 = Convert.ToDateTime (string.Format ("{0}-{1}-{2}" , nowTime.Year , nowTime.Month,nowTime.Day));
		var t2 = Convert.ToDateTime (string.Format ("{0}-{1}-{2}" , time.Year , time.Month,time.Day));
		var span = t1 - t2;
		int days = span.Days ;
		if (days >= 3) {
			return TortaDorTools.LinkStr ("[a1a1a1](" , TextData.GetText(62011) , ")");
		} else if (days >= 2) {
			return TortaDorTools.LinkStr ("[a1a1a1](" , TextData.GetText(62010) , ")");
		} else if (days >= 1) {
			return TortaDorTools.LinkStr ("[a1a1a1](" , TextData.GetText(62009) , ")");
		} else {
			string timeStr = TortaDorTools.LinkStr ("[a1a1a1](",
				time.Hour < PRIVATECHATPERSONLIMIT ? "0" : "",
				time.Hour,
				":",
				time.Minute < PRIVATECHATPERSONLIMIT ? "0" : "",
				time.Minute,
				")");
			return timeStr;
		}
	}

	#region 设计类

	/// <summary>
	/// m_type selects the route in AddSystemMsgBase: 1 for scrolling messages, 2 for timed GM
	/// announcements.
	/// </summary>
	public class CSystemChatInoItem
	{
		public int m_type;
		public int m_msgId;
		public int m_exId;
		public tortador.GMMessage m_gmMsg;
		/// <summary>
		/// Replaces the GM text with its language-specific content; both data constructors call it
		/// after storing the message.
		/// </summary>
		private void CoverLangMsg()
		{ 
			if (m_gmMsg != null) { 
				m_gmMsg.msg = MultilingualSys.GetLangContent (m_gmMsg.msg);
			} 
		}
		public List<string> m_para = new List<string>();
		public CSystemChatInoItem(SCChatSystemPush systemChatInfo)
		{
			m_type = systemChatInfo.msg_type;
			m_msgId = systemChatInfo.mid;
			// The list is taken by reference from the push, not copied.
			m_para = systemChatInfo.@params;
			m_exId = systemChatInfo.ex;
			m_gmMsg = systemChatInfo.gm_message;
			CoverLangMsg ();
		}
		
		/// <summary>
		/// Always type 2, because it wraps a GM announcement replayed by UpdateGMMessage.
		/// </summary>
		public CSystemChatInoItem(GMMessage gmMsg, int msgId = 0)
		{
			m_type = 2;
			m_gmMsg = gmMsg;
			m_msgId = msgId;
			CoverLangMsg ();
		}
		public CSystemChatInoItem()
		{
			
		}
		~CSystemChatInoItem()
		{
			
		}
	}

	//***************************************GM相关的公告
	public class CGMMessageItem
	{
		/// <summary>
		/// m_lastTime 0 means not yet aligned; otherwise it holds the time of the last showing.
		/// </summary>
		public tortador.GMMessage m_msg;
		public int m_lastTime;
		public int m_msgID;
		
		public CGMMessageItem(tortador.GMMessage msg, int last_time , int msgId = 0)
		{
			m_msg = msg;
			m_lastTime = last_time;
			m_msgID = msgId;
		}
	}

	public class CEmotionItemPosInfo
	{
		public string m_msgContent;
		//添加key为获取到的表情ID包含空格的字符传。value为坐标点
		public Dictionary<string,List<Vector2>> m_EmotionPosDic = new Dictionary<string, List<Vector2>>();

		public CEmotionItemPosInfo(string msg)
		{
			m_msgContent = msg;
			m_EmotionPosDic.Clear();
		}

		/// <summary>
		/// Groups positions per emotion code, creating the list the first time a code is added.
		/// </summary>
		public void Add(string emotionIdStr , Vector2 pos)
		{
			if (m_EmotionPosDic.ContainsKey(emotionIdStr))
			{
				m_EmotionPosDic[emotionIdStr].Add(pos);
			}
			else
			{
				var newPoslist = new List<Vector2>();
				m_EmotionPosDic.Add(emotionIdStr , newPoslist);
				m_EmotionPosDic[emotionIdStr].Add(pos);
			}
		}

		~CEmotionItemPosInfo()
		{
			m_EmotionPosDic.Clear();
		}  
	}

	//组队副本频道系统队伍的ITEM
	public class CTeamFubenInfoTeamItem
	{
		public long rid = 0;
		public string m_content = "";
		public Action m_callAction;

		public CTeamFubenInfoTeamItem(string msg, long rid)
		{
			m_content = msg;
		}
	}

	/// <summary>
	/// One message as shown in any channel. The same instance is often stored in several lists,
	/// such as World and its own channel, so its hasShown flags are shared between them.
	/// </summary>
	public class ChatMessageItem
	{
		public int m_type;
		public long m_roleId;
		public int m_icon;
		public string m_senderName;
		public int m_roleLevel;
		public int m_vipLv;
		private string _m_content;
		public string m_funcStr;
		public byte[] m_voice = null; //语音数据
		public int voice_time = 0; //语音时间
		public int voice_length = 0;//语音长度
		public ChatMessageType m_chatType;
		public SystemMsgType m_systemType;
		public DateTime m_recTime;
		public Action m_systemAction;
		public CRoleInfo m_sendToRole = null; //从LIST界面私聊过去的信息
		//***********************两个界面共享
		public bool hasShown_MainWindow = false;
		public bool hasShown_MainCity = false;
		public bool hasShown_JuXianZhuang = false; //巨献状态独有
		/// <summary>
		/// Holds the translation. The m_content getter returns it while auto-translate is on and it
		/// is non-empty, and the setter always writes the original text.
		/// </summary>
		public string m_hasSMTTranslate = "";
		public bool m_duringTrans = false;
		public string m_content 
		{
			get {
				//如果翻译过 那就播放翻译过的状态
				if (SMTTranslateSys.Instance.IsAutoTranslate() && !string.IsNullOrEmpty(m_hasSMTTranslate))
					return m_hasSMTTranslate;
				return _m_content;
			}
			set { _m_content = value; }
		}

		/// <summary>
		/// 0 means the current time; any other value is converted from the server time format.
		/// </summary>
		private void SetRecTime(int time)
		{
			if(time == 0)
			{
				m_recTime = TimerSys.Instance.GetCurrentDate();
			}
			else
			{	
				m_recTime = TimerSys.Instance.TimeToDateTime (time);
			}
		}

		//世界聊天
		public ChatMessageItem(SCChatWorldPush worldChatInfo, SystemMsgType systemType = SystemMsgType.SystemMsg_None, Action action = null)
		{
			m_type = worldChatInfo.type;
			m_roleId = worldChatInfo.rid;
			m_icon = worldChatInfo.icon;
			m_senderName = worldChatInfo.name;
			m_roleLevel = worldChatInfo.level;
			m_vipLv = worldChatInfo.vip;
			m_content = worldChatInfo.msg;
			m_funcStr = worldChatInfo.func_msg;
			m_voice = worldChatInfo.voice; //语音数据
			voice_time = worldChatInfo.voice_time; //语音时间
			voice_length = worldChatInfo.voice_length;//语音长度
			m_chatType = ChatMessageType.World;
			m_systemType = systemType;
			SetRecTime(0);
			m_systemAction = action;
			m_sendToRole = null;

		}

		/// <summary>
		/// Client-made system line with no real sender. m_funcStr stays null, so these items must
		/// not pass through the handlers' m_funcStr.Length check.
		/// </summary>
		public ChatMessageItem(string contentStr, SystemMsgType systemType = SystemMsgType.SystemMsg_None, Action action = null)
		{
			m_type = 1;
			m_roleId = 0;
			m_icon = 0;
			m_senderName = TextData.GetText(400014);
			m_roleLevel = 0;
			m_vipLv = 0;
			m_content = contentStr;
			m_voice = null;
			voice_time = 0; //语音时间
			voice_length = 0;//语音长度
			m_chatType = ChatMessageType.World;
			m_systemType = systemType;
			SetRecTime(0);
			m_systemAction = action;
			m_sendToRole = null;
		}

		//私聊
		public ChatMessageItem(SCChatPrivatePush privateChatInfo)
		{
			m_type = privateChatInfo.type;
			m_roleId = privateChatInfo.rid;
			m_icon = privateChatInfo.icon;
			m_senderName = privateChatInfo.name;
			m_roleLevel = privateChatInfo.level;
			m_vipLv = privateChatInfo.vip;
			m_content = privateChatInfo.msg;
			m_funcStr = privateChatInfo.func_msg;
			m_voice = privateChatInfo.voice;//语音数据
			voice_time = privateChatInfo.voice_time; //语音时间
			voice_length = privateChatInfo.voice_length;//语音长度
			
			m_chatType = ChatMessageType.Private;
			m_systemType = SystemMsgType.SystemMsg_None;
			SetRecTime(0);
			m_systemAction = null;
			m_sendToRole = null;
		}

		/// <summary>
		/// A text message sent by the player. Sender data comes from the account, and roleInfo is
		/// the recipient that AddPrivateOwnMsgChatItem files under.
		/// </summary>
		public ChatMessageItem(string msg, CRoleInfo roleInfo = null)
		{
			m_type = 1;
			m_roleId = (int)CAccMgr.Instance.RID;
			m_senderName = CAccMgr.Instance.Name;
			m_roleLevel = CAccMgr.Instance.Level;
			m_vipLv = VipSys.Instance.GetVipLv();
			m_content = msg;
			m_voice = null;
			voice_time = 0; //语音时间
			voice_length = 0; //语音长度
			m_chatType = ChatMessageType.Private;
			m_systemType = SystemMsgType.SystemMsg_None;
			SetRecTime(0);
			m_systemAction = null;
			m_sendToRole = roleInfo;
		}

		/// <summary>
		/// A voice message sent by the player. data is already compressed, and data_len is the
		/// encoded length that PlayClipData needs.
		/// </summary>
		public ChatMessageItem(byte[] data, int data_time, int data_len, CRoleInfo roleInfo = null) {
			m_type = 2;
			m_roleId = (int)CAccMgr.Instance.RID;
			m_senderName = CAccMgr.Instance.Name;
			m_roleLevel = CAccMgr.Instance.Level;
			m_vipLv = VipSys.Instance.GetVipLv();
			m_content = "";
			m_voice = data;
			voice_time = data_time;
			voice_length = data_len;
			m_chatType = ChatMessageType.Private;
			m_systemType = SystemMsgType.SystemMsg_None;
			SetRecTime(0);
			m_systemAction = null;
			m_sendToRole = roleInfo;
		}

		//公会聊天

		public ChatMessageItem(SCChatSocialPush sociatyChatInfo)
		{
			m_type = sociatyChatInfo.type;
			m_roleId = sociatyChatInfo.rid;
			m_icon = sociatyChatInfo.icon;
			m_senderName = sociatyChatInfo.name;
			m_roleLevel = sociatyChatInfo.level;
			m_vipLv = sociatyChatInfo.vip;
			m_content = sociatyChatInfo.msg;
			m_funcStr = sociatyChatInfo.func_msg;
			m_voice = sociatyChatInfo.voice;//语音数据
			voice_time = sociatyChatInfo.voice_time; //语音时间
			voice_length = sociatyChatInfo.voice_length;//语音长度
			m_chatType = ChatMessageType.Sociaty;
			m_systemType = SystemMsgType.SystemMsg_None;
			SetRecTime(0);
			m_systemAction = null;
			m_sendToRole = null;
		}

		public ChatMessageItem(SCChatViewPush areaChat)
		{
			m_type = areaChat.msg.type;
			m_roleId = areaChat.msg.rid;
			m_icon = areaChat.msg.icon;
			m_senderName = areaChat.msg.name;
			m_roleLevel = areaChat.msg.level;
			m_vipLv = areaChat.msg.vip;
			m_content = areaChat.msg.msg;
			m_funcStr = areaChat.msg.func_msg;
			m_voice = areaChat.msg.voice;//语音数据
			voice_time = areaChat.msg.voice_time; //语音时间
			voice_length = areaChat.msg.voice_length;//语音长度
			m_chatType = ChatMessageType.Area;
			m_systemType = SystemMsgType.SystemMsg_None;
			SetRecTime(0);
			m_systemAction = null;
			m_sendToRole = null;
		}

		public ChatMessageItem(SCChatTalkPush isgw_chat)
		{
			m_type = isgw_chat.msg.type;
			m_roleId = isgw_chat.msg.rid;
			m_icon = isgw_chat.msg.icon;
			m_senderName = isgw_chat.msg.name;
			m_roleLevel = isgw_chat.msg.level;
			m_vipLv = isgw_chat.msg.vip;
			m_content = isgw_chat.msg.msg;
			m_funcStr = isgw_chat.msg.func_msg;
			m_voice = isgw_chat.msg.voice;//语音数据
			voice_time = isgw_chat.msg.voice_time; //语音时间
			voice_length = isgw_chat.msg.voice_length;//语音长度

			m_chatType = ChatMessageType.Area;
			m_systemType = SystemMsgType.SystemMsg_None;
			SetRecTime(0);
			m_systemAction = null;
			m_sendToRole = null;
		}
		//从本地弄那个出来的聊天信息
		public ChatMessageItem(ChatMessage chat, ChatMessageType type)
		{
			// History items keep the server's original time through SetRecTime(chat.time) rather
			// than the time they were loaded.
			m_type = chat.type;
			m_roleId = chat.rid;
			m_icon = chat.icon;
			m_senderName = chat.name;
			m_roleLevel = chat.level;
			m_vipLv = chat.vip;
			m_content = chat.msg;
			m_funcStr = chat.func_msg;
			m_voice = chat.voice; //语音数据
			voice_time = chat.voice_time; //语音时间
			voice_length = chat.voice_length;//语音长度
			m_chatType = type;
			m_systemType = SystemMsgType.SystemMsg_None;
			SetRecTime(chat.time);
			m_systemAction = null;
			m_sendToRole = null;
		}
		/// <summary>
		/// Rebuilds an item from a saved record. A stored receiver becomes m_sendToRole again,
		/// which makes InitPrivateChat and AddPrivateChatData file it under the receiver. m_funcStr
		/// is not set.
		/// </summary>
		public ChatMessageItem(ChatMessageClient msg, ChatMessageType type)
		{
			m_type = msg.type;
			m_roleId = msg.sender.rid;
			m_icon = msg.sender.headIcon;
			m_senderName = msg.sender.name;
			m_roleLevel = msg.sender.level;
			m_vipLv = msg.sender.vip;
			m_content = msg.msg;
			m_voice = msg.voice; //语音数据
			voice_time = msg.voice_time; //语音时间
			voice_length = msg.voice_length;//语音长度
			m_chatType = type;
			m_systemType = SystemMsgType.SystemMsg_None;
			SetRecTime(msg.time);
			m_systemAction = null;
			if (msg.receiver != null) {
				m_sendToRole = new CRoleInfo (msg.receiver.rid, msg.receiver.name, msg.receiver.level, msg.receiver.headIcon, 0, msg.receiver.vip);
			}else{
				m_sendToRole = null;	
			}
		}

		public ChatMessageItem(SCChatTeamPush teamChatInfo)
		{
			var info = teamChatInfo.msg;
			m_type = info.type;
			m_roleId = info.rid;
			m_icon = info.icon;
			m_senderName = info.name;
			m_roleLevel = info.level;
			m_vipLv = info.vip;
			m_content = info.msg;
			m_funcStr = info.func_msg;
			m_voice = info.voice;//语音数据
			voice_time = info.voice_time; //语音时间
			voice_length = info.voice_length;//语音长度
			m_chatType = ChatMessageType.PveTeam;
			m_systemType = SystemMsgType.SystemMsg_None;
			SetRecTime(0);
			m_systemAction = null;
			m_sendToRole = null;
		}

		//额外自己组装的消息
		public ChatMessageItem(string msg, ChatMessageType type)
		{
			// Only content and channel are set; m_recTime keeps the default DateTime and m_funcStr
			// stays null, so callers such as AddRTPVPRoomNewPlayInOrOut fill in the rest.
			m_content = msg;
			m_chatType = type;
		}

		~ChatMessageItem()
		{
			
		}

	}
	#endregion
}
