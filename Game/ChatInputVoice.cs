/*
 * Drives press-and-hold voice chat for the world and guild buttons. A press picks the channel and
 * builds a callback that starts recording; the callback runs at once, or is held while audio
 * permission is requested. While recording, the per-frame update drives the progress window and
 * stops and sends when the time limit is reached. A release stops the recorder and sends only if
 * the pointer is still on the pressed button and the clip is long enough. The static flag and
 * callback are shared by every instance, so only one recording is tracked at a time.
 */
using UnityEngine;
using tortador;
using System;

public class ChatInputVoice : ChatInputBase
{
    /// <summary>
    /// Set only on press; release and update compare it with the button name, so releasing the
    /// other button does nothing.
    /// </summary>
    private ChatMessageType message_type;

    /// <summary>
    /// True from the moment the callback starts recording until a release, the time limit or
    /// StopRecording ends it; it gates the update loop and the send on release.
    /// </summary>
    private static bool voice_update = false;
    /// <summary>
    /// Whole recording time stored by each update frame and sent as voice_time; a release before
    /// any update sends whatever value was stored last.
    /// </summary>
    private int chat_voice_time = 0;


    public void ChatInputWidgetPressed(Transform trans)
    {
        if (LocalSys.Instance.IsSMT())
            return;
        // Only these two button names act; any other transform is ignored.
        if (trans.name == "btn_world" || trans.name == "btn_guild")
        {
            int level = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem);
            // Below the unlock level a tip shows and no callback is built, so a later permission
            // grant cannot start recording.
            if (CAccMgr.Instance.Level < level)
            {
                int desId = 62008;
                WindowRoot.ShowTips(TextData.GetText(desId, level.ToString()));
                return;
            }

            if (trans.name == "btn_world")
            {
                message_type = ChatMessageType.World;
            }

            if (trans.name == "btn_guild")
            {
                message_type = ChatMessageType.Sociaty;
            }

            // Deferred as a callback so the permission flow can run the same steps later.
            m_permissionCallBack = () =>
            {
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_record_ui_window, true);
                ChatRecordShowWindow.Instance.SetWindowType(ChatRecordShowWindow.RecordShowType.RECORD_1);

                // The "_scope" child is made once per button and reused: a copy of the button,
                // shown while recording and hidden on release.
                Transform _trans = trans.FindChild(trans.name + "_scope");

                if (null == _trans)
                {
                    GameObject target = (GameObject) GameObject.Instantiate(trans.gameObject);

                    _trans = target.transform;
                    _trans.parent = trans;
                    _trans.name = trans.name + "_scope";

                    _trans.localPosition = Vector3.zero;
                    _trans.localScale = Vector3.one;

                    UIWidget uiBase = TortaDorTools.GetOrAddComponent<UIWidget>(target);
                    uiBase.autoResizeBoxCollider = false;
                    // A 1x1 widget at depth 1001 with a fixed 200x200 collider, so the hit area
                    // does not follow the widget size.
                    uiBase.SetDimensions(1, 1);
                    uiBase.depth = 1001;

                    BoxCollider box = TortaDorTools.GetOrAddComponent<BoxCollider>(target);
                    box.size = new Vector3(200.0f, 200.0f, .0f);
                    box.center = Vector3.zero;
                }

                TortaDorTools.SetActive(_trans.gameObject, true);
                CChatSys.Instance.StartRecord();
                voice_update = true;
            };

            // When permission must be asked and has not been recorded as granted, the callback
            // waits for SetVoicePermission or the fallback in CheckNeedReqPermission.
            if (LocalSys.Instance.IfNeedReqPermission() && !m_bHasPermission)
            {
                CheckNeedReqPermission();
                return;
            }
            m_permissionCallBack();
            
            
        }
    }

    private static Action m_permissionCallBack;
    /// <summary>
    /// Set true only by the exception branch of CheckNeedReqPermission.
    /// </summary>
    private static bool m_bHasPermission = false;
    /// <summary>
    /// Runs the pending callback only on a grant; a denial, or a callback already cleared by a
    /// release, does nothing.
    /// </summary>
    public static void SetVoicePermission(bool bGranted)
    {
        if (bGranted && m_permissionCallBack != null)
        {
            m_permissionCallBack();
        }
    }

    public void ChatInputWidgetRelease(Transform trans)
    {
        if (LocalSys.Instance.IsSMT())
            return;
        if (message_type == ChatMessageType.World && trans.name == "btn_world"
            || message_type == ChatMessageType.Sociaty && trans.name == "btn_guild")
        {
            int level = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem);
            // Returns silently, before the pending callback is cleared.
            if (CAccMgr.Instance.Level < level)
            {
                return;
            }

            // A permission grant that comes after the release starts no recording.
            m_permissionCallBack = null;
            ChatRecordShowWindow.Instance.SetWindowType(ChatRecordShowWindow.RecordShowType.INITWINDOWFALSE);

            // Called even when recording never started, for example when permission was still
            // pending.
            CChatSys.Instance.StopRecord();
            if (voice_update == true)
            {
                // Sliding off the button before letting go cancels the send.
                if (message_type == ChatMessageType.World && WindowRoot.ClickPointInCollider("btn_world")
                    || message_type == ChatMessageType.Sociaty && WindowRoot.ClickPointInCollider("btn_guild"))
                {
                    // A clip of 0.4 s, or one not marked successful, is dropped without a tip.
                    if (CChatSys.Instance.GetRecordFloatTime() > 0.5f && CChatSys.Instance.m_recordSuccess == true)
                    {
                        SendVoiceMsg(message_type);
                    }
                }
            }

            Transform _trans = trans.FindChild(trans.name + "_scope");
            if (_trans != null)
            {
                TortaDorTools.SetActive(_trans.gameObject, false);
            }
            voice_update = false;
        }
    }

    /// <summary>
    /// Called every frame; does nothing unless a recording is running.
    /// </summary>
    public void ChatInputVoiceUpdate()
    {

        if (LocalSys.Instance.IsSMT())
            return;
        if (voice_update == true)
        {
            chat_voice_time = CChatSys.Instance.GetRecordIntTime();
            ChatRecordShowWindow.Instance.SetProgress(chat_voice_time, CChatSys.Instance.RECORD_TIME);
            if (message_type == ChatMessageType.World && WindowRoot.ClickPointInCollider("btn_world")
                    || message_type == ChatMessageType.Sociaty && WindowRoot.ClickPointInCollider("btn_guild"))
            {
                // RECORD_1 while the pointer is over the pressed button, RECORD_2 once it has
                // moved off.
                ChatRecordShowWindow.Instance.SetWindowType(ChatRecordShowWindow.RecordShowType.RECORD_1);
            }
            else
            {
                ChatRecordShowWindow.Instance.SetWindowType(ChatRecordShowWindow.RecordShowType.RECORD_2);
            }

            // At the limit the recording stops and is sent here; clearing voice_update makes the
            // later release skip its own send.
            if (chat_voice_time >= CChatSys.Instance.RECORD_TIME)
            {
                ChatRecordShowWindow.Instance.SetWindowType(ChatRecordShowWindow.RecordShowType.INITWINDOWFALSE);

                CChatSys.Instance.StopRecord();
                voice_update = false;

                if (message_type == ChatMessageType.World && WindowRoot.ClickPointInCollider("btn_world")
                || message_type == ChatMessageType.Sociaty && WindowRoot.ClickPointInCollider("btn_guild"))
                {
                    if (CChatSys.Instance.GetRecordFloatTime() > 0.5f && CChatSys.Instance.m_recordSuccess == true)
                    {
                        SendVoiceMsg(message_type);
                    }
                }
            }
           
        }
    }

    /// <summary>
    /// External stop: no message is sent and the scope child stays visible.
    /// </summary>
    public void StopRecording()
    {
        if (LocalSys.Instance.IsSMT() || LocalSys.Instance.Is_OverSea_EU_AM() || LocalSys.Instance.IsHuaWeiOverSea())
            return;
        if (voice_update == true)
        {
            ChatRecordShowWindow.Instance.SetWindowType(ChatRecordShowWindow.RecordShowType.INITWINDOWFALSE);
            CChatSys.Instance.StopRecord();
            voice_update = false;
        }
    }

    /// <summary>
    /// Checks the level again before sending; only World and Sociaty send anything, and every other
    /// type is ignored.
    /// </summary>
    private void SendVoiceMsg(ChatMessageType type)
    {
        if (LocalSys.Instance.IsSMT())
            return;
        int level = OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.ChatSystem);
        if (CAccMgr.Instance.Level < level)
        {
            int desId = 62008;
            WindowRoot.ShowTips(TextData.GetText(desId, level.ToString()));
            return;
        }

        switch (type)
        {
            case ChatMessageType.World:
                sendWorldChatInfoReq();
                break;

            case ChatMessageType.Area:
                break;

            case ChatMessageType.Team:
                break;

            case ChatMessageType.Sociaty:
                SendSociatyChatVoiceReq();
                break;

            case ChatMessageType.Computer:
                break;

            case ChatMessageType.Private:
                break;

            default:
                break;
        }
    }

    private void sendWorldChatInfoReq() 
    {
        if (LocalSys.Instance.IsSMT())
            return;
        curTime = TimerSys.Instance.GetCurrentDateTimeLong();

        long time = curTime - m_lastWorldChtSendTime;
        // Remaining cooldown, e.g. a limit of 10 with the last send 4 ago gives 6, so a tip shows
        // 6 and nothing is sent.
        long reTime = ((int)ConstantsData.GetValue(EnumConstants.EC_ChatWorldTimeVal)) - time;
        if (reTime > 0)
        {
            string tip = "";
            // The Turkey branch passes the value into the formatted text; the other branch appends
            // the value and "s" to the text.
            if (LocalSys.Instance.IsTurkey)
            {
                int desId = 400011;
                tip = TextData.GetText(desId, reTime.ToString());
            }
            else
            {
                tip = TortaDorTools.AssembleStr(TextData.GetText(400011), reTime, "s");
            }

            WindowRoot.ShowTips(tip);
            return;
        }

        SendWorldChatVoiceReq();
    }
    
    private void SendWorldChatVoiceReq()
    {
        CSPackageBody body = new CSPackageBody();
        CSChatWorldReq req = new CSChatWorldReq();

        req.type = (int)MsgType.Voice;
        // Voice messages carry an empty text body; the clip bytes and their length come from
        // GetClipData.
        req.msg = "";

        int len = 0;
        req.voice = CChatSys.Instance.GetClipData(out len);
        req.voice_time = chat_voice_time;
        req.voice_length = len;

        body.chatWorld = req;

        // The cooldown moves only when the server answers, to the time read in the check, so a
        // failed request leaves no cooldown.
        WindowRoot.SendNetRequest(CS_CMD.CMD_CS_CHAT_WORLD_REQ, body, (msg) =>
            {
                m_lastWorldChtSendTime = curTime;
            });
    }

    private void SendSociatyChatVoiceReq()
    {
        CSPackageBody body = new CSPackageBody();
        CSChatSocialdReq req = new CSChatSocialdReq();

        req.type = (int)MsgType.Voice;
        req.msg = "";

        int len = 0;
        req.voice = CChatSys.Instance.GetClipData(out len);
        req.voice_time = chat_voice_time;
        req.voice_length = len;

        body.chatSocial = req;

        // The answer is ignored; guild voice has no cooldown.
        WindowRoot.SendNetRequest(CS_CMD.CMD_CS_CHAT_SOCIALTY_REQ, body, (msg) =>
            {

            });
    }


    private void CheckNeedReqPermission()
    {
        // In the editor it returns without running the callback, so a press that needs permission
        // starts no recording there.
        if (Application.platform == RuntimePlatform.OSXEditor
            || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }

        Debug.LogError("Permission CheckNeedReqPermission android");
        try
        {
            AndroidJavaClass jc_l = new AndroidJavaClass("co.velsavia.dynastyblades.MainActivity");
            // Asks the Java side for audio permission; the result is expected back through
            // SetVoicePermission.
            jc_l.CallStatic("ReqAudioPermission");
        }
        catch (Exception)
        {
            // If the Java call throws, permission is treated as granted and the pending recording
            // starts at once.
            m_bHasPermission = true;
            if (m_permissionCallBack != null)
            {
                m_permissionCallBack();
            }
        }
    }
}
