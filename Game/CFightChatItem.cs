/*
 * Shows the latest chat message in one fight-screen chat line. The constructor either wraps an
 * existing transform or instantiates a fightChatItem prefab, then subscribes to ChatContentComing
 * so each incoming ChatMessageItem reaches UpdateChatMsg. UpdateChatMsg drops blacklisted senders
 * and asks AssembleMsg for a colored channel prefix, sender and content, shortened to fit;
 * AssembleMsg also sizes the sender-name button and toggles the voice record node.
 * ResetFightChatItem blanks the line and hides the record node.
 */
using System;
using UnityEngine;

public class CFightChatItem
{
    /// <summary>
    /// Root of the chat line; stays null if prefab instantiation fails, which the event handler
    /// checks first.
    /// </summary>
    Transform m_chatItemTrans;
    public CFightChatItem(Transform chatItemTrans, bool needCreate = false)
    {
        // With needCreate a new prefab is built, its text blanked and tied to chatItemTrans
        // through SetParent; otherwise chatItemTrans itself is the line.
        if (needCreate)
        {
            GameObject inGo = ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "fightChatItem", RessStorgeType.RST_Never, false, false) as GameObject;
            if (inGo != null)
            {
                m_chatItemTrans = inGo.transform;
                CChatSys.Instance.ShowChatContent_ContainEmotion(m_chatItemTrans, "", "", 20, EmotionType.PIXEL_20);
                TortaDorUITools.SetParent(chatItemTrans, m_chatItemTrans);
            }
        }
        else
        {
            m_chatItemTrans = chatItemTrans;
        }

        // One handler is added per constructed item. With IsSmallTw set, messages are ignored;
        // with no line, Clear is queued one frame later. The cast throws if p1 is another type,
        // and a null item is skipped.
        EventSys.Instance.AddHander((EEventType)EventEnum.ChatContentComing, delegate(EEventType eventid, object p1, object p2)
        {
            if (Constants.IsSmallTw)
            {
                return;
            }
            if (m_chatItemTrans == null)
            {
                TimerSys.Instance.AddFrameEvtByLeftFrame(delegate { Clear(); }, 1);
                return;
            }

            CChatSys.ChatMessageItem item = (CChatSys.ChatMessageItem)p1;
            if (item != null)
            {
                UpdateChatMsg(item);
            }
        }
        );

    }

    void Clear()
    {
        if (GameRoot.Instance != null)
        {
            GameRoot.RemoveHandle(this);
        }
        
    }

    /// <summary>
    /// The blacklist filter applies only when m_sendToRole is null, so a message with m_sendToRole
    /// set still shows from a blacklisted role.
    /// </summary>
    public void UpdateChatMsg(CChatSys.ChatMessageItem item)
    {
        //黑名单中的，不显示聊天记录
        if (item.m_sendToRole == null && FriendSys.instance.InBlackList(item.m_roleId))
        {
            return;
        }


        string msg = AssembleMsg(item);
        CChatSys.Instance.ShowChatContent_ContainEmotion(m_chatItemTrans, msg, CChatSys.Instance.ReplaceEmotionBySpace(msg, 30), 20, EmotionType.PIXEL_20);
        if (m_chatItemTrans != null)
        {
            AssembleMsg(item);
        }
    }
    public void ResetFightChatItem()
    {
        TortaDorUITools.SetActive(TortaDorUITools.GetTrans(m_chatItemTrans, "record"), false);
        CChatSys.Instance.ShowChatContent_ContainEmotion(m_chatItemTrans, "", "", 20, EmotionType.PIXEL_20);
    }

    /// <summary>
    /// send starts empty, so unlisted chat types get no channel prefix. scrollBoxHeight starts as
    /// six spaces and gains six more plus sender name and colon; SetBoxColiderSize measures that
    /// string, not the message.
    /// </summary>
    string AssembleMsg(CChatSys.ChatMessageItem item)
    {
        string send = "";
        string scrollBoxHeight = "      ";
        ChatMessageType type = item.m_chatType;
        switch (type)
        {
            case ChatMessageType.World:
                {
                    send = TortaDorTools.AssembleStr("[f6b202]", "[" + TextData.GetText(400015) + "]", "[ffe1ad]"); //世界,
                }
                break;
            case ChatMessageType.Sociaty:
                {
                    send = TortaDorTools.AssembleStr("[37c4ff]", "[" + TextData.GetText(400016) + "]", "[ffe1ad]");
                }
                break;
            case ChatMessageType.Private:
                {
                    send = TortaDorTools.AssembleStr("[06ff00]", "[" + TextData.GetText(400017) + "]", "[ffe1ad]");
                }
                break;
            case ChatMessageType.Area:
                {
                    send = TortaDorTools.AssembleStr("[be72ff]", "[" + TextData.GetText(5170) + "]", "[ffe1ad]");
                }
                break;
            case ChatMessageType.PveTeam:
            case ChatMessageType.RTPVP_3v3Team:
            case ChatMessageType.TeamFuenben:
            case ChatMessageType.TigerVsDragon:
                {
                    // send is still empty here, so the four team types all get just this tag and
                    // its colors.
                    send = send + "[f6b020][" + TextData.GetText(193159) + "][ffe1ad]";
                }
                break;
            default:
                break;
        }
        string msg = TortaDorTools.AssembleStr(send, item.m_senderName, ":", item.m_content);

        send = msg;

        scrollBoxHeight = scrollBoxHeight + "      " + item.m_senderName + ":";

		// Emotion messages are cut by character count: a 60-character send becomes its first 55
		// characters plus ..., 58 in all.
		if(item.m_systemType == SystemMsgType.Emotion){
	        //文字过长截断
       		if (send.Length > 55)
        	{
            	msg = TortaDorTools.AssembleStr(TortaDorTools.EZSubString(send, 0, 55), "...");
        	}
		}
		else{
	    	TortaDorUITools.SetActive(TortaDorUITools.GetTrans(m_chatItemTrans, "txt_test_content"), true);
	        TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(m_chatItemTrans, "txt_test_content"), send);
	        TortaDorUITools.SetActive(TortaDorUITools.GetTrans(m_chatItemTrans, "txt_test_content"), false);

			string resultStr;
	        NGUIText.WrapText(send, out resultStr, true);
	        Vector2 size = NGUIText.CalculatePrintedSize(resultStr);
	        //只有一行才判断截取
	        if ((int)size.y != 20)
	        {
	            bool bIgnore = false;
	            // Walks growing prefixes of the wrapped text, skipping those that end inside a [ ]
	            // color tag. Each other prefix gets ... and is measured; at the first one whose
	            // height differs from 20, msg becomes the prefix minus 3 characters plus .... If
	            // none differs, msg stays the full text.
	            for (int i = 0; i < send.Length; i++)
	            {
	                string temp = TortaDorTools.EZSubString(resultStr, 0, i);
	                if (temp.EndsWith("["))
	                {
	                    bIgnore = true;
	                }
	                if (temp.EndsWith("]"))
	                {
	                    bIgnore = false;
	                    continue;
	                }

	                if (!bIgnore)
	                {
	                    temp = temp + "...";
	                    string tempString;
	                    NGUIText.WrapText(temp, out tempString, true);
	                    Vector2 tempSize = NGUIText.CalculatePrintedSize(tempString);
	                    if ((int)tempSize.y != 20)
	                    {
	                        msg = TortaDorTools.AssembleStr(TortaDorTools.EZSubString(resultStr, 0, i - 3), "...");
	                        break;
	                    }
	                }
	            }
	        }
		}

        SetBoxColiderSize(m_chatItemTrans, scrollBoxHeight);

        //聊天类型		无 = 1;语音 = 2;表情 = 3;物品 = 4;地图坐标 = 5;
        if (item.m_type == 1)
        {
            // Only m_type 1 and 2 change the record node; other types leave it as the previous
            // message set it. A voice_time of 5 shows as 5s.
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(m_chatItemTrans, "record"), false);
        }
        else if (item.m_type == 2)
        {
            TortaDorUITools.SetActive(TortaDorUITools.GetTrans(m_chatItemTrans, "record"), true);
            TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(TortaDorUITools.GetTrans(m_chatItemTrans, "record"), "txt"), "[370f03]" + item.voice_time + "s");
        }



        return msg;
    }

    /// <summary>
    /// Wraps and measures str, then sets the btn_sender_name widget width to the printed width,
    /// dropping any fraction; a missing UIWidget makes the width assignment throw.
    /// </summary>
    void SetBoxColiderSize(Transform trans, string str)
    {
        //用test-content替代txt_content 充当测试
        TortaDorUITools.SetActive(TortaDorUITools.GetTrans(trans, "txt_test_content"), true);
        TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(trans, "txt_test_content"), str);
        TortaDorUITools.SetActive(TortaDorUITools.GetTrans(trans, "txt_test_content"), false);

		string resultStr;
		NGUIText.WrapText(str, out resultStr, true);
		Vector2 size = NGUIText.CalculatePrintedSize(resultStr);
        UIWidget senderNameWidget = TortaDorUITools.GetTrans(trans, "btn_sender_name").GetComponent<UIWidget>();
		senderNameWidget.width = (int)size.x;
    }
}
