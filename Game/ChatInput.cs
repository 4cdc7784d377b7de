/*
 * Drives a chat panel's input row. It switches between a text field and a hold-to-record voice
 * button, checks the player's level against the chat system's opening level, and sends the message
 * to whichever channel the caller names. Click handles the emotion, mode-toggle and send buttons,
 * while ChatInputWidgetPressed, ChatInputUpdate and ChatInputWidgetRelease work around one press
 * and share chat_voice_needUpdate and chat_voice_time. A send flows from sendMsgData to sendOwnMsg
 * to a per-channel method, which fills a request packet with the text or the clip recorded by
 * CChatSys and passes it to WindowRoot.SendNetRequest. Every text path clears the input field in
 * its response callback, and world chat also keeps a cooldown using curTime and
 * m_lastWorldChtSendTime.
 */
using UnityEngine;
using System;
using tortador;

public class ChatInput : ChatInputBase
{

    /// <summary>
    /// Current input mode. It starts as TEXT and only btn_record toggles it. Both the send button
    /// and the voice release pass it to sendMsgData, so it decides whether a send reads the text
    /// field or the recorded clip.
    /// </summary>
    private InputType m_inputType = InputType.TEXT;

    //条件引用
    private Transform chat_root;
    private Transform btn_record;
    //文字聊天
    private Transform msg_input_root;
    //录音聊天
    private Transform record_root;
    /// <summary>
    /// Gates the emotion event handler. The constructor sets it true, and STATE_Window can set it
    /// false so this instance ignores emotion picks while other instances handle them.
    /// </summary>
    private bool m_state;
    private UIInput m_txtInput;
    private UILabel m_txtInputText;

    /// <summary>
    /// Write-only switch for m_state. Nothing in this class reads it back except the emotion
    /// handler.
    /// </summary>
    public bool STATE_Window
    {
        set { m_state = value; }
    }

    /// <summary>
    /// Resolves all child transforms by name under trans, so the prefab must use the names looked
    /// up here. The constructor also registers the emotion event handler once per instance.
    /// </summary>
    public ChatInput(Transform trans, bool state = true)
    {
        chat_root = trans;
        btn_record = TortaDorUITools.GetTrans(chat_root, "btn_record");
        // When LocalSys reports IsSMT, the voice/text toggle is hidden, so m_inputType can never
        // leave TEXT through Click.
        if (LocalSys.Instance.IsSMT())
        {
            TortaDorUITools.SetActive(btn_record, false);
        }
        msg_input_root = TortaDorUITools.GetTrans(trans, "msg_input_root");
        record_root = TortaDorUITools.GetTrans(trans, "record_root");
        Transform msg_input_trans = TortaDorUITools.GetTrans(msg_input_root, "msg_input");
        // The input component and its label are resolved only when a msg_input child exists under
        // msg_input_root. Otherwise m_txtInput stays null.
        if (null != msg_input_trans)
        {
            m_txtInput = msg_input_trans.GetComponent<UIInput>();
            m_txtInputText = TortaDorUITools.GetTrans(msg_input_trans,"txt_content").GetComponent<UILabel>();

            // GetOrAddComponent reuses an existing InputArabicFixer on the input's GameObject
            // rather than adding a second one.
            TortaDorTools.GetOrAddComponent<InputArabicFixer>(m_txtInput.gameObject);
        }
        m_state = true;

        AddTortaDorEvent();
    }

    /// <summary>
    /// click_name is the clicked widget's name. message_type and private_chat_btn_index matter only
    /// for btn_send, where they pick the channel and, for private chat, the target role slot.
    /// </summary>
    public void Click(string click_name, ChatMessageType message_type, int private_chat_btn_index)
    {

        switch (click_name)
        {
            case "btn_emotion":
                //设置聊天输入框表情窗口
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_emotion_ui_window, true);
                break;
            case "btn_record":
                // Each btn_record click flips the mode: TEXT goes to VOICE and VOICE goes back to
                // TEXT. ChangeInputType then swaps which input root is visible.
                if ((InputType.TEXT == m_inputType))
                {
                    m_inputType = InputType.VOICE;
                }
                else
                {
                    m_inputType = InputType.TEXT;
                }
                ChangeInputType(m_inputType);
                break;
            case "btn_send":
                // 发送
                sendMsgData(m_inputType, message_type, private_chat_btn_index);
                break;
            default:
                break;
        }
    }

    #region "LongPressButton"

    /// <summary>
    /// chat_voice_needUpdate is true from a successful press until release or an automatic stop at
    /// the time limit. chat_voice_time holds the whole-second recording time from the last
    /// ChatInputUpdate tick, and every voice request sends it as voice_time.
    /// </summary>
    bool chat_voice_needUpdate = false;
    int chat_voice_time = 0;
    /// <summary>
    /// Returns true only when the press hit btn_normal and recording started. A press on any other
    /// widget, or one made below the chat opening level, returns false; the level case also shows a
    /// tip.
    /// </summary>
    public bool ChatInputWidgetPressed(Transform trans)
    {
        if (trans.name == "btn_normal")
        {
            //聊天功能开启等级设置
            int chatsysOpenLevel = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem);
            // Level gate. Tip text 62008 is formatted with the required level, so a level-5 player
            // facing level 10 sees the requirement of 10.
            if (CAccMgr.Instance.Level < chatsysOpenLevel)
            {
                int txtID = 62008;
                WindowRoot.ShowTips(TextData.GetText(txtID, new string[] { chatsysOpenLevel.ToString() }));
                return false;
            }

            // Switches the button to its pressed sprite and label, and opens the record window in
            // its RECORD_1 style.
            TortaDorUITools.SetSprite(trans, "btn_chat_press2");
            TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(trans, "txt"), "[ffe1ad]" + TextData.GetText(5166));
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_record_ui_window, true);
            ChatRecordShowWindow.Instance.SetWindowType(ChatRecordShowWindow.RecordShowType.RECORD_1);
            // Recording starts before the flag is set, so the first ChatInputUpdate tick already
            // reads a running record time.
            CChatSys.Instance.StartRecord();
            chat_voice_needUpdate = true;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Ends a press on btn_normal. The return value follows the same rules as
    /// ChatInputWidgetPressed, but a failed level check returns false without a tip.
    /// </summary>
    public bool ChatInputWidgetRelease(Transform trans, ChatMessageType message_type, int private_chat_btn_index)
    {
        if (trans.name == "btn_normal")
        {
            //聊天功能开启等级设置
            int chatsysOpenLevel = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem);
            // Below the opening level the press also failed, so chat_voice_needUpdate is already
            // false and nothing needs resetting.
            if (CAccMgr.Instance.Level < chatsysOpenLevel)
            {
                return false;
            }

            // Visuals are restored and recording is stopped before the send decision, so the clip
            // is final when GetClipData reads it.
            TortaDorUITools.SetSprite(trans, "btn_chat_press1");
            TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(trans, "txt"), "[ffe1ad]" + TextData.GetText(5165));
            ChatRecordShowWindow.Instance.SetWindowType(ChatRecordShowWindow.RecordShowType.INITWINDOWFALSE);
            CChatSys.Instance.StopRecord();
            // The flag is false when ChatInputUpdate has already auto-stopped at the time limit.
            // This keeps the release from sending the same clip a second time.
            if (chat_voice_needUpdate)
            {
                //是否在尺寸之内
                if (WindowRoot.ClickPointInCollider("btn_normal") == true 
                    && CChatSys.Instance.GetRecordFloatTime() > 0.5f 
                    && CChatSys.Instance.m_recordSuccess)
                {
                    // The clip is sent only if the pointer is still inside btn_normal, the
                    // recording lasted over 0.5 seconds and CChatSys reports m_recordSuccess.
                    // Dragging off the button cancels the send, and a 0.4-second tap sends
                    // nothing.
                    sendMsgData(m_inputType, message_type, private_chat_btn_index);
                }
            }
            // Cleared whatever the outcome, so ChatInputUpdate stops polling until the next press.
            chat_voice_needUpdate = false;
            return true;
        }
        return false;
    }
    /// <summary>
    /// Meant to be called every frame. It takes the channel arguments because reaching the time
    /// limit sends the clip from here, without a release.
    /// </summary>
    public void ChatInputUpdate(ChatMessageType message_type, int private_chat_btn_index)
    {
        if (chat_voice_needUpdate)
        {
            // Feeds the whole-second recording time and the RECORD_TIME limit to the progress
            // display.
            chat_voice_time = CChatSys.Instance.GetRecordIntTime();
            ChatRecordShowWindow.Instance.SetProgress(chat_voice_time, CChatSys.Instance.RECORD_TIME);

            // RECORD_1 while the pointer is inside btn_normal and RECORD_2 outside it, matching
            // the pointer test that decides whether a send happens.
            if (WindowRoot.ClickPointInCollider("btn_normal") == true)
            {
                ChatRecordShowWindow.Instance.SetWindowType(ChatRecordShowWindow.RecordShowType.RECORD_1);
            }
            else
            {
                ChatRecordShowWindow.Instance.SetWindowType(ChatRecordShowWindow.RecordShowType.RECORD_2);
            }
            // At the limit this repeats the release teardown and clears the flag. For example,
            // with RECORD_TIME at 10, the tick where GetRecordIntTime reaches 10 stops recording,
            // and the later release only resets visuals.
            if (chat_voice_time >= CChatSys.Instance.RECORD_TIME)
            {
                //btn_normal
                Transform trans = TortaDorUITools.GetTrans(record_root, "btn_normal");
                TortaDorUITools.SetSprite(trans, "btn_chat_press1");
                TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(trans, "txt"), "[ffe1ad]" + TextData.GetText(5165));

                ChatRecordShowWindow.Instance.SetWindowType(ChatRecordShowWindow.RecordShowType.INITWINDOWFALSE);
                CChatSys.Instance.StopRecord();
                chat_voice_needUpdate = false;

                // 按住录制到达10秒就自动发送了哦
                if (WindowRoot.ClickPointInCollider("btn_normal") == true 
                    && CChatSys.Instance.GetRecordFloatTime() > 0.5f
                    && CChatSys.Instance.m_recordSuccess)
                {
                    // Same three conditions as on release, so a finger that has slid off the
                    // button at the limit sends nothing.
                    sendMsgData(m_inputType, message_type, private_chat_btn_index);
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Sets the input's placeholder text. The private-chat callback also rewrites it after each
    /// send.
    /// </summary>
    public void SetInputTextDefaultText(string text)
    {
        m_txtInput.defaultText = text;
    }
    #region "TortaDor"
    private void AddTortaDorEvent()
    {
        // The handler casts p1 to string and appends it only while m_state is true. Registration
        // happens once, in the constructor.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_ChatEmotionEnter, (eventId, p1, p2) => {
            if (m_state) {
                ChatEmotionEnter((string)p1);
            }
        });
    }
    #endregion

    private void ChatEmotionEnter(string emotionIdStr)
    {
        // Appends to the end of the current text, not at the caret.
        m_txtInput.value += emotionIdStr;
    }

    /// <summary>
    /// TEXT shows msg_input_root, hides record_root and gives btn_record its record sprite. VOICE
    /// reverses both roots and gives btn_record the keyboard sprite.
    /// </summary>
    void ChangeInputType(InputType type)
    {
        switch (type)
        {
            case InputType.TEXT:
                TortaDorUITools.SetSprite(btn_record, "btn_chat_record1");
                TortaDorUITools.SetActive(record_root, false);
                TortaDorUITools.SetActive(msg_input_root, true);
                break;
            case InputType.VOICE:
                TortaDorUITools.SetSprite(btn_record, "btn_chat_keyboard");
                TortaDorUITools.SetActive(record_root, true);
                TortaDorUITools.SetActive(msg_input_root, false);
                break;
            default:
                break;
        }
    }



    /// <summary>
    /// Entry point for every send. For the btn_send click path this is the only level check, and it
    /// shows the same 62008 tip as a press.
    /// </summary>
    void sendMsgData(InputType type, ChatMessageType message_type, int private_chat_btn_index)
    {
        //聊天功能开启等级设置
        int chatsysOpenLevel = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem);
        if (CAccMgr.Instance.Level < chatsysOpenLevel)
        {
            int txtID = 62008;
            WindowRoot.ShowTips(TextData.GetText(txtID, new string[] { chatsysOpenLevel.ToString() }));
            return;
        }
        switch (type)
        {
            case InputType.TEXT:

                // Empty text shows tip 400009 and sends nothing.
                if ((m_txtInput.value.Length <= 0)
                    || (m_txtInput.value == ""))
                {
                    WindowRoot.ShowTips(400009);
                    return;
                }
                // Strips both the two-character sequence backslash-n and real newline characters,
                // so "hi\nthere" is sent as "hithere".
                sendOwnMsg(m_txtInput.value.Replace(@"\n", "").Replace("\n", ""), message_type, type, private_chat_btn_index);

                break;
            case InputType.VOICE:
                // Voice sends an empty string here. Each channel method fetches the clip itself
                // from CChatSys.
                sendOwnMsg("", message_type, type, private_chat_btn_index);
                break;
            default:
                break;
        }      
    }



    /// <summary>
    /// Square brackets become full-width 【】 so typed text cannot form the same bracket colour-tag
    /// syntax as the "[ffe1ad]" prefix used on labels. For example, "[ff0000]hi" is sent as
    /// "【ff0000】hi".
    /// </summary>
    void sendOwnMsg(string msg, ChatMessageType message_type, InputType type, int private_chat_btn_index)
    {
        msg = msg.Replace("[", "【");
        msg = msg.Replace("]", "】");

        switch (message_type)
        {
            case ChatMessageType.World:
                sendWorldChatInfoReq(msg, type);
                break;
            case ChatMessageType.Area:
                // The area route is treated as guild-war chat only when both the real-time
                // guild-war check and GetIsISGuildWar are true.
                SendAreaChatReq(msg, type, RealTimePVPSys.Instance.CheckIsRTGuildWar() && CGuildWarSys.Instance.GetIsISGuildWar());
                break;
            case ChatMessageType.Sociaty:
                sendSociatyChatInfoReq(msg, type);
                break;
            case ChatMessageType.Private:
                sendPrivateChatInfoReq(msg, type, private_chat_btn_index);
                break;
            case ChatMessageType.RTPVPRoom:
                sendRTPVPRoomChatInfoReq(msg, type);
                break;
            case ChatMessageType.PveTeam:
                sendPveTeamChatInfoReq(msg, type);
                break;
            case ChatMessageType.RTPVP_3v3Team:
                // 3v3 team and TigerVsDragon share send3V3ChatInfoReq and differ only by the
                // target code.
                send3V3ChatInfoReq(msg, type, (int)CSChatTalkReq.ChatTarget.RealTimePvp3Team);
                break;
            case ChatMessageType.TeamFuenben:
                sendTeamFubenBattleChatReq(msg, type);
                break;
            case ChatMessageType.TigerVsDragon:
                send3V3ChatInfoReq(msg, type, (int)CSChatTalkReq.ChatTarget.TigerVsDragonTeam);
                break;
            // A message type not listed here sends nothing and shows no tip.
            default:
                break;
        }
    }

    /// <summary>
    /// World chat cooldown. curTime is stored in a field so the response callback can record the
    /// send time. cdTime is the configured interval minus the elapsed time: with an interval of 30
    /// and 12 elapsed, cdTime is 18, so a tip is shown and nothing is sent.
    /// </summary>
    void sendWorldChatInfoReq(string sendMsg, InputType type)
    {
        curTime = TimerSys.Instance.GetCurrentDateTimeLong();
        long cdTimeInterval = curTime - m_lastWorldChtSendTime;
        long cdTime = ((int)ConstantsData.GetValue(EnumConstants.EC_ChatWorldTimeVal) - cdTimeInterval);
        if (cdTime > 0)
        {
            string ret = "";
            // Turkish builds the tip by formatting text 400011 with the remaining time. Other
            // locales concatenate text 400011, the number and "s".
            if (LocalSys.Instance.IsTurkey)
            {
                int txtId = 400011;
                ret = TextData.GetText(txtId, new string[] { cdTime.ToString() });

            }
            else
            {
                ret = TortaDorTools.AssembleStr(new object[] { TextData.GetText(400011), cdTime, "s" });
            }

            WindowRoot.ShowTips(ret);
            return;
        }
        switch (type)
        {
            case InputType.TEXT:
                // replaceDisableString is applied only to text. Voice sends the clip as is.
                SendWorldChatTxtReq(CChatSys.Instance.replaceDisableString(sendMsg));
                break;
            case InputType.VOICE:
                SendWorldChatVoiceReq();
                break;
            default:
                break;
        }
    }

    void SendWorldChatTxtReq(string sendMsg)
    {
        CSPackageBody m_CSPackageBody = new CSPackageBody();
        CSChatWorldReq worldReq = new CSChatWorldReq();
        worldReq.type = (int)CSChatWorldReq.ChatType.Text;
        worldReq.msg = sendMsg;
        worldReq.voice = null;
        worldReq.voice_time = 0;
        worldReq.voice_length = 0;
        m_CSPackageBody.chatWorld = worldReq;

        WindowRoot.SendNetRequest(
            CS_CMD.CS_LOGIC_CMD_CHAT_WORLD,
            m_CSPackageBody,
            (msg) => {
                // The cooldown starts inside the response callback, not when the request is sent,
                // and the text field is cleared there too.
                m_lastWorldChtSendTime = curTime;
                m_txtInput.value = "";
            }
        );
    }

    /// <summary>
    /// GetClipData returns the clip bytes and writes their length through clipLen. voice_length
    /// carries that byte count, while voice_time carries the whole seconds from chat_voice_time.
    /// The text field is left untouched.
    /// </summary>
    void SendWorldChatVoiceReq()
    {
        CSPackageBody m_CSPackageBody = new CSPackageBody();
        CSChatWorldReq worldReq = new CSChatWorldReq();

        worldReq.type = (int)CSChatWorldReq.ChatType.Voice;
        worldReq.msg = "";
        int clipLen = 0;
        worldReq.voice = CChatSys.Instance.GetClipData(out clipLen);
        worldReq.voice_time = chat_voice_time; // 保留与前端一致           
        worldReq.voice_length = clipLen; // 向服务器发送真实比特数组长度
        m_CSPackageBody.chatWorld = worldReq;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_WORLD, m_CSPackageBody,(msg) => {
            m_lastWorldChtSendTime = curTime;
        });
    }

    /// <summary>
    /// Area routing. In guild war, chat goes to the guild-war talk request. Otherwise a
    /// RealTime_3V3 area sends to RealTimePvp3Room. A TigerVsDragon area uses the normal view
    /// request in the wait scene and TigerVsDragonRoom elsewhere. Every other area uses the normal
    /// view request.
    /// </summary>
    void SendAreaChatReq(string sendMsg, InputType type, bool is_ISGW)
    {
        if (is_ISGW == false)
        {
            CChatSys.AreaChatType curAreaChatType = CChatSys.Instance.GetCurAreaChatType();
            if (curAreaChatType == CChatSys.AreaChatType.RealTime_3V3)
            {
                send3V3ChatInfoReq(sendMsg, type, (int)CSChatTalkReq.ChatTarget.RealTimePvp3Room);
            }
            else if (curAreaChatType == CChatSys.AreaChatType.TigerVsDragon)
            {
                if (CTigerVsDragonSys.Instance.CheckIsInWaitScene())
                {
                    sendAreaChatInfoReq(sendMsg, type);
                }
                else
                {
                    send3V3ChatInfoReq(sendMsg, type, (int)CSChatTalkReq.ChatTarget.TigerVsDragonRoom);
                }
            }
            else
            {
                sendAreaChatInfoReq(sendMsg, type);
            }
        }
        else
        {
            sendISGWChatInfoReq(sendMsg, type);
        }
    }

    void sendAreaChatInfoReq(string sendMsg, InputType type)
    {
        switch (type)
        {
            case InputType.TEXT:
                SendAreaChatTxtReq(CChatSys.Instance.replaceDisableString(sendMsg));
                break;
            case InputType.VOICE:
                SendAreaChatVoiceReq();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Area text goes through CS_LOGIC_CMD_CHAT_VIEW in the chatView slot of the package body.
    /// </summary>
    void SendAreaChatTxtReq(string sendMsg)
    {
        CSPackageBody m_CSPackageBody = new CSPackageBody();
        CSChatViewReq worldReq = new CSChatViewReq();
        worldReq.type = (int)CSChatViewReq.ChatType.Text;
        worldReq.msg = sendMsg;
        worldReq.voice = null;
        worldReq.voice_time = 0;
        worldReq.voice_length = 0;
        m_CSPackageBody.chatView = worldReq;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_VIEW, m_CSPackageBody, (msg) => {
            m_txtInput.value = "";
        });
    }

    /// <summary>
    /// Area voice has an empty callback, so nothing local changes after the response.
    /// </summary>
    void SendAreaChatVoiceReq()
    {
        CSPackageBody m_CSPackageBody = new CSPackageBody();
        CSChatViewReq worldReq = new CSChatViewReq();

        worldReq.type = (int)CSChatViewReq.ChatType.Voice;
        worldReq.msg = "";
        int clipLen = 0;
        worldReq.voice = CChatSys.Instance.GetClipData(out clipLen);
        worldReq.voice_time = chat_voice_time; // 保留与前端一致           
        worldReq.voice_length = clipLen; // 向服务器发送真实比特数组长度
        m_CSPackageBody.chatView = worldReq;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_VIEW, m_CSPackageBody, (msg) => { });
    }

    //公会战战地聊天
    void sendISGWChatInfoReq(string sendMsg, InputType type)
    {
        // With no default branch, an unknown input type sends nothing, as in the other
        // dispatchers.
        switch (type)
        {
            case InputType.TEXT:
                SendISGWChatTxtReq(CChatSys.Instance.replaceDisableString(sendMsg));
                break;
            case InputType.VOICE:
                SendISGWChatVoiceReq();
                break;
        }
    }
    void SendISGWChatTxtReq(string sendMsg)
    {
        CSPackageBody m_CSPackageBody = new CSPackageBody();
        CSChatTalkReq talkreq = new CSChatTalkReq();

        talkreq.type = (int)CSChatTalkReq.ChatType.Text;
        talkreq.msg = sendMsg;
        talkreq.voice = null;
        talkreq.voice_time = 0;
        talkreq.voice_length = 0;

        // The target comes from TalkTarget.GuildWar, while the other talk requests in this class
        // use CSChatTalkReq.ChatTarget values.
        talkreq.target = (int)TalkTarget.GuildWar;

        m_CSPackageBody.chatTalk = talkreq;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_TALK, m_CSPackageBody, (msg) => {
            m_txtInput.value = "";
        });
    }
    void SendISGWChatVoiceReq()
    {
        CSPackageBody m_CSPackageBody = new CSPackageBody();
        CSChatTalkReq talkreq = new CSChatTalkReq();

        talkreq.type = (int)CSChatTalkReq.ChatType.Voice;
        talkreq.msg = "";
        int clipLen = 0;
        talkreq.voice = CChatSys.Instance.GetClipData(out clipLen);
        talkreq.voice_time = chat_voice_time; // 保留与前端一致           
        talkreq.voice_length = clipLen; // 向服务器发送真实比特数组长度
        talkreq.target = (int)TalkTarget.GuildWar;
        m_CSPackageBody.chatTalk = talkreq;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_TALK, m_CSPackageBody, (msg) => { });
    }

    /// <summary>
    /// Guild-society channel: text is filtered through replaceDisableString, and both kinds go
    /// through CS_LOGIC_CMD_CHAT_SOCIAL.
    /// </summary>
    void sendSociatyChatInfoReq(string sendMsg, InputType type)
    {
        switch (type)
        {
            case InputType.TEXT:
                SendSociatyChatTxtReq(CChatSys.Instance.replaceDisableString(sendMsg));
                break;
            case InputType.VOICE:
                SendSociatyChatVoiceReq();
                break;
            default:
                break;
        }
    }


    /// <summary>
    /// Fills the chatSocial slot. Voice fields are zeroed so the server reads this as plain text.
    /// </summary>
    void SendSociatyChatTxtReq(string sendMsg)
    {
        CSPackageBody m_CSPackageBody = new CSPackageBody();
        CSChatSocialdReq worldReq = new CSChatSocialdReq();
        worldReq.type = (int)CSChatSocialdReq.ChatType.Text;
        worldReq.msg = sendMsg;
        worldReq.voice = null;
        worldReq.voice_time = 0;
        worldReq.voice_length = 0;
        m_CSPackageBody.chatSocial = worldReq;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_SOCIAL, m_CSPackageBody, (msg) => {
            m_txtInput.value = "";
        });
    }

    /// <summary>
    /// Social voice request. Its response callback does nothing.
    /// </summary>
    void SendSociatyChatVoiceReq()
    {
        CSPackageBody m_CSPackageBody = new CSPackageBody();
        CSChatSocialdReq worldReq = new CSChatSocialdReq();

        worldReq.type = (int)CSChatSocialdReq.ChatType.Voice;
        worldReq.msg = "";
        int clipLen = 0;
        worldReq.voice = CChatSys.Instance.GetClipData(out clipLen);
        worldReq.voice_time = chat_voice_time; // 保留与前端一致           
        worldReq.voice_length = clipLen; // 向服务器发送真实比特数组长度
        m_CSPackageBody.chatSocial = worldReq;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_SOCIAL, m_CSPackageBody, (msg) => { });
    }

    /// <summary>
    /// PvE team channel. It follows the same text/voice split as the social channel, but uses
    /// CS_LOGIC_CMD_CHAT_TEAM.
    /// </summary>
    void sendPveTeamChatInfoReq(string sendMsg, InputType type)
    {
        switch (type)
        {
            case InputType.TEXT:
                SendPveTeamChatTxtReq(CChatSys.Instance.replaceDisableString(sendMsg));
                break;
            case InputType.VOICE:
                SendPveTeamChatVoiceReq();
                break;
            default:
                break;
        }
    }

    void SendPveTeamChatTxtReq(string sendMsg)
    {
        CSPackageBody m_CSPackageBody = new CSPackageBody();
        CSChatTeamReq worldReq = new CSChatTeamReq();
        worldReq.type = (int)CSChatTeamReq.ChatType.Text;
        worldReq.msg = sendMsg;
        worldReq.voice = null;
        worldReq.voice_time = 0;
        worldReq.voice_length = 0;
        m_CSPackageBody.chatTeam = worldReq;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_TEAM, m_CSPackageBody, (msg) => {
            m_txtInput.value = "";
        });
    }

    void SendPveTeamChatVoiceReq()
    {
        CSPackageBody m_CSPackageBody = new CSPackageBody();
        CSChatTeamReq worldReq = new CSChatTeamReq();

        worldReq.type = (int)CSChatTeamReq.ChatType.Voice;
        worldReq.msg = "";
        int clipLen = 0;
        worldReq.voice = CChatSys.Instance.GetClipData(out clipLen);
        worldReq.voice_time = chat_voice_time; // 保留与前端一致           
        worldReq.voice_length = clipLen; // 向服务器发送真实比特数组长度
        m_CSPackageBody.chatTeam = worldReq;
        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_TEAM, m_CSPackageBody, (msg) => { });
    }

    /// <summary>
    /// Real-time PvP room chat is one talk request with target RealTimePvpRoom. Text sends the
    /// filtered message, and voice sends the current clip. In both cases the callback clears the
    /// text field.
    /// </summary>
    void sendRTPVPRoomChatInfoReq(string sendMsg, InputType type)
    {
        CChatSys.ChatMessageItem item = null;
        CSPackageBody m_CSPackageBody = new CSPackageBody();
        CSChatTalkReq talkreq = new CSChatTalkReq();
        if (type == InputType.VOICE)
        {
            talkreq.type = (int)CSChatTalkReq.ChatType.Voice;
            talkreq.msg = "";
            int clipLen = 0;
            talkreq.voice = CChatSys.Instance.GetClipData(out clipLen);
            talkreq.voice_time = chat_voice_time; // 保留与前端一致           
            talkreq.voice_length = clipLen; // 向服务器发送真实比特数组长度

            talkreq.target = (int)CSChatTalkReq.ChatTarget.RealTimePvpRoom;
            item = new CChatSys.ChatMessageItem(
                talkreq.voice,
                talkreq.voice_time,
                clipLen, // 添加录音长度
                null
            );
            item.m_chatType = ChatMessageType.RTPVPRoom;
        }
        else
        {
            talkreq.type = (int)CSChatTalkReq.ChatType.Text;
            talkreq.msg = CChatSys.Instance.replaceDisableString(sendMsg);
            talkreq.voice = null;
            talkreq.voice_time = 0;

            talkreq.target = (int)CSChatTalkReq.ChatTarget.RealTimePvpRoom;
            item = new CChatSys.ChatMessageItem(sendMsg, null);
            item.m_chatType = ChatMessageType.RTPVPRoom;
        }

        m_CSPackageBody.chatTalk = talkreq;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_TALK, m_CSPackageBody, (msg) => {
            m_txtInput.value = "";
        });
    }

    /// <summary>
    /// The private-chat target is found by the button index. With no role in that slot, tip 400006
    /// is shown and nothing is sent.
    /// </summary>
    void sendPrivateChatInfoReq(string sendMsg, InputType type, int private_chat_btn_index)
    {
        CRoleInfo roleInfo = CChatSys.Instance.GetPrivateChatRoleByIndex(private_chat_btn_index);
        if (roleInfo == null)
        {
            WindowRoot.ShowTips(400006);
            return;
        }
        CChatSys.ChatMessageItem item = null;
        CSPackageBody m_CSPackageBody = new CSPackageBody();
        CSChatPrivateReq req = new CSChatPrivateReq();
        if (type == InputType.VOICE)
        {
            req.type = (int)CSChatPrivateReq.ChatType.Voice;
            req.msg = "";
            // For voice, sendMsg is blanked. For text, it is replaced with the filtered string, so
            // the locally stored item shows what the server received.
            sendMsg = "";

            req.rid = roleInfo.m_roleId;
            int clipLen = 0;
            req.voice = CChatSys.Instance.GetClipData(out clipLen);
            req.voice_time = chat_voice_time; // 保留与前端一致           
            req.voice_length = clipLen; // 向服务器发送真实比特数组长度

            // The local copy of a voice message reuses the exact bytes and lengths placed in the
            // request.
            item = new CChatSys.ChatMessageItem(
                req.voice,
                req.voice_time,
                req.voice_length,
                roleInfo
            );
        }
        else
        {
            req.type = (int)CSChatPrivateReq.ChatType.Text;
            req.msg = CChatSys.Instance.replaceDisableString(sendMsg);
            sendMsg = req.msg;

            req.rid = roleInfo.m_roleId;
            req.voice = null;
            req.voice_time = 0;
            req.voice_length = 0;

            item = new CChatSys.ChatMessageItem(
                sendMsg,
                roleInfo
            );
        }

        m_CSPackageBody.chatPrivate = req;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_PRIVATE, m_CSPackageBody, (msg) => {
            m_txtInput.value = "";
            // The placeholder is rebuilt as text 400007, then the target role's name, then text
            // 400008.
            m_txtInput.defaultText = TextData.GetText(400007) + roleInfo.m_roleName + TextData.GetText(400008);
            // The own message goes into the local history only when the target's role id differs
            // from the player's own RID. A message sent to oneself is not added here.
            if(roleInfo.m_roleId != (int)GameRoot.GetGameSystem<CAccMgr>().RID)
            {
                CChatSys.Instance.AddPrivateOwnMsgChatItem(item);
            }          
        });
    }

    /// <summary>
    /// Shared talk sender for four routes: RTPVP_3v3Team, TigerVsDragon, and the area cases
    /// RealTimePvp3Room and TigerVsDragonRoom. Only the target code differs between them.
    /// </summary>
    void send3V3ChatInfoReq(string sendMsg, InputType type, int target)
    {
        CSPackageBody m_CSPackageBody = new CSPackageBody();
        CSChatTalkReq talkreq = new CSChatTalkReq();

        if (type == InputType.VOICE)
        {
            talkreq.type = (int)CSChatTalkReq.ChatType.Voice;
            talkreq.msg = "";
            int clipLen = 0;
            talkreq.voice = CChatSys.Instance.GetClipData(out clipLen);
            talkreq.voice_time = chat_voice_time; // 保留与前端一致           
            talkreq.voice_length = clipLen; // 向服务器发送真实比特数组长度

            talkreq.target = target;
        }
        else
        {
            talkreq.type = (int)CSChatTalkReq.ChatType.Text;
            talkreq.msg = CChatSys.Instance.replaceDisableString(sendMsg);
            talkreq.voice = null;
            talkreq.voice_time = 0;

            talkreq.target = target;
        }
        m_CSPackageBody.chatTalk = talkreq;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_CHAT_TALK, m_CSPackageBody, (msg) => {
            m_txtInput.value = "";
        });
    }

    /// <summary>
    /// Builds the same talk request with target TeamFubenBattle, but sends it under the
    /// CS_LOGIC_CMD_TWORLD_CHAT_VIOCE command instead of CS_LOGIC_CMD_CHAT_TALK.
    /// </summary>
    void sendTeamFubenBattleChatReq(string sendMsg, InputType type)
    {
        CSPackageBody m_CSPackageBody = new CSPackageBody();
        CSChatTalkReq talkreq = new CSChatTalkReq();

        if (type == InputType.VOICE)
        {
            talkreq.type = (int)CSChatTalkReq.ChatType.Voice;
            talkreq.msg = "";
            int clipLen = 0;
            talkreq.voice = CChatSys.Instance.GetClipData(out clipLen);
            talkreq.voice_time = chat_voice_time; // 保留与前端一致           
            talkreq.voice_length = clipLen; // 向服务器发送真实比特数组长度

            talkreq.target = (int)CSChatTalkReq.ChatTarget.TeamFubenBattle;
        }
        else
        {
            talkreq.type = (int)CSChatTalkReq.ChatType.Text;
            talkreq.msg = CChatSys.Instance.replaceDisableString(sendMsg);
            talkreq.voice = null;
            talkreq.voice_time = 0;

            talkreq.target = (int)CSChatTalkReq.ChatTarget.TeamFubenBattle;
        }
        m_CSPackageBody.chatTalk = talkreq;

        WindowRoot.SendNetRequest(CS_CMD.CS_LOGIC_CMD_TWORLD_CHAT_VIOCE, m_CSPackageBody, (msg) => {
            m_txtInput.value = "";
        });
    }
}
