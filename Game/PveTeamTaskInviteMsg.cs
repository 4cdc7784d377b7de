/*
 * Builds and reads the JSON payload of a team task invite carried in world chat, and turns a
 * received invite into a chat item carrying a callback. FuncMsgMgr calls AssembleMsg on send. On
 * receive it strips the head and calls DealReceivedFuncMsg, which parses the payload, looks up the
 * task and adds the item to chat.
 */
using UnityEngine;
using LitJson;

public class PveTeamTaskInviteMsg
{
	public class PTTIData
	{
		public int team_id;
		public int difficult;
	}

	public static string AssembleMsg(object[] param)
	{
		// Fewer than two params give an empty payload, while (12, 3) gives {"team_id" :
		// 12,"difficult" : 3}.
		if(param.Length < 2)
		{
			return "";
		}
		string assembled_msg = "{";
		assembled_msg += "\"team_id\" : " + param[0].ToString() + ",";
		assembled_msg += "\"difficult\" : " + param[1].ToString();
		assembled_msg += "}";
		return assembled_msg;
	}

	public static PTTIData ParseMsg(string str)
	{
		PTTIData invite_data = null;
		try
		{
			invite_data = JsonMapper.ToObject<PTTIData>(str);
		}
		catch(System.Exception)
		{
			invite_data = null;
		}
		// A parse exception and a null result both end as null with one error log.
		if(invite_data == null)
		{
			UnityEngine.Debug.LogError("[PveTeamTaskInvite] get illegal string!");
			return null;
		}
		return invite_data;
	}

	public static void DealReceivedFuncMsg(CChatSys.ChatMessageItem msg)
	{
		CChatSys.ChatMessageItem msg_item = RegistDelegate(msg);
		if(msg_item == null)
		{
			return;
		}

		CChatSys.Instance.AddFuncMsgItem(msg_item);
	}

	private static CChatSys.ChatMessageItem RegistDelegate(CChatSys.ChatMessageItem msg)
	{
		//解析json為json中對應的數據結構
		PTTIData invite_data = ParseMsg(msg.m_funcStr);
		if(invite_data== null)
		{
			return null;
		}
		//根據收到的數據，構建顯示內容
		zenrelin.ResPve invite_task = ResourceSys.Instance.GetEntry<zenrelin.ResPveList>(invite_data.difficult) as zenrelin.ResPve;
		if(invite_task == null)
		{
			return null;
		}
		string exist_text = TextData.GetText(193203, invite_task.name);

		CChatSys.ChatMessageItem item = new CChatSys.ChatMessageItem(exist_text, SystemMsgType.SystemMsg_Func, () => {
			PveTeamSys.Instance.HandleBeInvited(invite_data.team_id, invite_data.difficult, 0, null);
		});
		// The sender fields are copied so the new item still shows the original sender.
		item.m_roleId = msg.m_roleId;
		item.m_senderName = msg.m_senderName;
		item.m_roleLevel = msg.m_roleLevel;
		item.m_vipLv = msg.m_vipLv;

		return item;
	}
}
