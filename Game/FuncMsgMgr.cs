// 聊天功能(不可复制消息)类(统一管理)

using UnityEngine;
using System;
using tortador;

public class FuncMsgMgr
{
	private const string AllHead = "[F!u@n#c]";
	private const int enum_length = 4;

	/// <summary>
	/// Accepts only text shaped as AllHead, then a four-letter type name, then a payload. With the
	/// 9-character head, "[F!u@n#c]PTTI{...}" needs at least 13 characters, takes characters 9 to
	/// 12 as the type name and passes on everything from index 13.
	/// </summary>
	public static void ReceiveFuncMsg(CChatSys.ChatMessageItem msg)
	{
		string str = msg.m_funcStr;
		//檢測消息長度是否夠長
		if(str.Length < AllHead.Length + enum_length)
		{
			return;
		}
		//按照約定的格式，獲取功能消息的總體格式
		string assembled_head = str.Substring(0, AllHead.Length);
		//檢測獲取的消息格式是否正確，正確的格式認為是功能消息，否則返回
		if(assembled_head != AllHead)
		{
			return;
		}
		//按照約定的格式，獲取功能消息的類型
		string assembled_type = str.Substring(AllHead.Length, enum_length);
		// IsDefined on a string matches enum names exactly, so an unknown or differently cased
		// name is dropped without a message.
		if(!Enum.IsDefined(typeof(FuncMsgEnum), assembled_type))
		{
			return;
		}
		FuncMsgEnum func_type = (FuncMsgEnum)Enum.Parse(typeof(FuncMsgEnum), assembled_type);
		//按照功能消息的類型，分配解析功能消息
		switch(func_type)
		{
		case FuncMsgEnum.PTTI:
			// m_funcStr is overwritten with the bare payload before the item is handed to
			// PveTeamTaskInviteMsg.
			msg.m_funcStr = str.Substring(AllHead.Length + enum_length, str.Length - AllHead.Length - enum_length);
			PveTeamTaskInviteMsg.DealReceivedFuncMsg(msg);
			break;
		}
	}

	public static void SendFuncMsg(FuncMsgEnum msg_type, params object[] param)
	{
		// The world-chat invite is refused while the cooldown is running; OnChatWorldRsp restarts it on
		// reply.
		if(CTeamFuBenSys.Instance.WorldInviteColdTime > 0)
		{
			WindowRoot.ShowTips(TextData.GetText(5147, CTeamFuBenSys.Instance.WorldInviteColdTime.ToString()));
			return;
		}

		string assembled_msg = AssembleFuncMsg(msg_type, param);
		// A None or unhandled type leaves only the 9-character head and is caught here. A PTTI
		// call with too few params still passes, with an empty payload.
		if(assembled_msg.Length < AllHead.Length + enum_length)
		{
			UnityEngine.Debug.LogError("[FuncMsgMgr] assembled wrong string!!!");
			return;
		}

		CSPackageBody msg = new CSPackageBody();
		CSChatWorldReq req = new CSChatWorldReq();
		req.type = 1;
		req.func_msg = assembled_msg;
		req.voice = null;
		req.voice_time = 0;
		req.voice_length = 0;
		msg.chatWorld = req;
		WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_REQ, msg, OnChatWorldRsp, null, true, false, true);
	}

	#region (private functions)

	/*按照預定格式組合功能信息，一般使用AllHead+Enum+json*/
	public static string AssembleFuncMsg(FuncMsgEnum msg_type, object[] param)
	{
		// The type segment is the enum name, so it lines up with enum_length only for four-letter
		// names such as PTTI.
		string assembled_msg = AllHead;
		switch(msg_type)
		{
		case FuncMsgEnum.PTTI:
			assembled_msg = assembled_msg + FuncMsgEnum.PTTI.ToString() + PveTeamTaskInviteMsg.AssembleMsg(param);
			break;
		case FuncMsgEnum.None:
			UnityEngine.Debug.LogError("[Function Msg] AssembleFuncMsg with wrong type!!!");
			break;
		}
		return assembled_msg;
	}
	static void OnChatWorldRsp(SCPackage msg)
	{
		WindowRoot.ShowTips(TextData.GetText(5131));
		// The tip and the cooldown are applied without reading any field of the response.
		CTeamFuBenSys.Instance.WorldInviteColdTime = (int)ConstantsData.GetValue(250015);
	}

	#endregion
}
