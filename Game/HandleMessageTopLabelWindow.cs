/*
 * Shows one system broadcast at a time in a top banner and fades it out a few seconds later.
 * Messages come from the chat system's shared system-message list, which is both read and cleared
 * here. A new-message event handled in CreateWindow can show a message at once, and Update replays
 * the queue every 10 units of game time. Both paths go through HandleSystemMsg and newMsgAction,
 * which pick the message with the lowest sort value. Display runs on a timed chain: newMsgAction
 * schedules nextMsgAction after 1 second, and that starts DelayHideLabel. The flags
 * m_isShowSystemMsg and m_isCanPlay decide whether a waiting message may take the banner.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using zenrelin;

public class HandleMessageTopLabelWindow : WindowRoot
{
    public delegate void CB();
    public static CB m_playAninFinishCB = null;
    public static bool m_isPlayingAnimation;

    /// <summary>
    /// m_isShowSystemMsg is true from the moment newMsgAction puts a message up until nextMsgAction
    /// runs one second later, and HandleSystemMsg refuses new messages while it is set.
    /// </summary>
    private bool m_isShowMenu = true;
    private bool m_isShowSystemMsg = false;
    private Transform m_noticeTrans;
    private Transform m_noticeTrans2;
    /// <summary>
    /// This is the game time at which the banner last played or the timer was reset; Update
    /// measures its 10-unit interval from it.
    /// </summary>
    private float m_curShowMsgStartTime = 0f;

    /// <summary>
    /// m_isCanPlay stays true only when the 10-unit tick in Update found the queue empty. Messages
    /// that don't jump the queue are shown on arrival only while this is set, so such messages are
    /// spaced at least one interval apart.
    /// </summary>
    private bool m_isCanPlay=false;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, 1060);
        base.InitWindow(open, state);

        if (open)
        {
            // State 0 turns multi-touch off on the UI camera and state 1 turns it on. Any other
            // state leaves the camera's current setting unchanged.
            switch (state)
            {
                case 0:
                    m_cameraStruct.m_uicamera.allowMultiTouch = false;
                    break;
                case 1:
                    m_cameraStruct.m_uicamera.allowMultiTouch = true;
                    break;
                default:
                    break;
            }
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        // The handler does nothing while the window is closed. It expects p1 to carry a
        // ChatMessageType, and it reacts to System messages only.
        EventSys.Instance.AddHander(EEventType.UI_Msg_SystemBroadNewMsg, delegate(EEventType eventId, object p1, object p2)
        {          
            if(m_open)
            {
                ChatMessageType MsgType = (ChatMessageType)p1;

                if (MsgType == ChatMessageType.System)
                {
                    HandleSystemMsgNow();
                }
            }

        });


        m_noticeTrans2 = GetTrans("notice_root2");
        SetActive(m_noticeTrans2, false);

        // The 10-unit interval in Update starts counting from when the window is created.
        m_curShowMsgStartTime = GameRoot.m_gameTime;
    }

    private void InitWindowDetail()
    {

        SetActive(m_noticeTrans2, false);
        // There is only one banner root, so m_noticeTrans and m_noticeTrans2 point to the same
        // transform.
        m_noticeTrans = m_noticeTrans2;
    }
    protected void Update()
    {
        float deltaTime = GameRoot.m_gameTime - m_curShowMsgStartTime;
        // Once at least 10 units of game time have passed, the timer restarts. If the queue has
        // entries, one is shown and the whole list is then cleared, which drops the other queued
        // messages.
        if (deltaTime >= 10)
        {
            m_isCanPlay = true;
            m_curShowMsgStartTime = GameRoot.m_gameTime;
            if (GameRoot.GetGameSystem<CChatSys>().getSystemChatInfoList().Count > 0)
            {
                m_isCanPlay = false;
                HandleSystemMsg();
				GameRoot.GetGameSystem<CChatSys> ().getSystemChatInfoList().Clear ();
            }
        }


    }
    private void HandleSystemMsgNow()
    {
        List<CChatSys.CSystemChatInoItem> systemMsgList = GameRoot.GetGameSystem<CChatSys>().getSystemChatInfoList();

        // Only the head of the queue decides how the new message is treated. If the list is empty,
        // or the head has a type other than 1 or 2, nothing happens.
        if (systemMsgList.Count > 0)
        {
            if (systemMsgList[0].m_type == 1)
            {
                ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
				SystemInformation sysInfo = resSys.GetEntry<ResSystemInformationList>(systemMsgList[0].m_msgId) as SystemInformation;
                if (sysInfo == null)
                {
                    // If the message has no config entry, the method returns and the queue is left
                    // as it is, so Update picks the message up on its next tick.
                    return;
                }

                // Sort 1 jumps the queue. The showing flag is forced off, so HandleSystemMsg
                // replaces whatever is on the banner at once, and the 10-unit timer restarts.
                if (sysInfo.sort == 1)
                {
                    m_isShowSystemMsg = false;
                    HandleSystemMsg();

                    m_curShowMsgStartTime = GameRoot.m_gameTime;

                    GameRoot.GetGameSystem<CChatSys>().getSystemChatInfoList().Clear();
                    m_isCanPlay = false;
                }
                else
                {
                    if (!m_isShowSystemMsg&&m_isCanPlay)
                    {
                        m_isCanPlay = false;
                        HandleSystemMsg();
                        m_curShowMsgStartTime = GameRoot.m_gameTime;

                        GameRoot.GetGameSystem<CChatSys>().getSystemChatInfoList().Clear();
                    }
     
                }
            }
            else if (systemMsgList[0].m_type == 2)
            {
                // A type-2 message with id 3 waits for an idle, allowed banner, the same as
                // lower-priority type-1 messages. Any other type-2 id hides the current banner at
                // once and shows the new message.
                if (systemMsgList[0].m_msgId == 3)
                {
                    if (!m_isShowSystemMsg&&m_isCanPlay)
                    {
                        m_isCanPlay = false;
                        HandleSystemMsg();
                        m_curShowMsgStartTime = GameRoot.m_gameTime;
                        GameRoot.GetGameSystem<CChatSys>().getSystemChatInfoList().Clear();
                    }

                }
                else
                {
                    m_isShowSystemMsg = false;
                    TweenAlpha tween = GetTrans(m_noticeTrans, "txt_notice").GetComponent<TweenAlpha>();
                    tween.PlayReverse();
                    SetActive(m_noticeTrans, false);
                    // The value 2 tells listeners of the webview sync event that the banner was
                    // hidden. The value 1 is sent when text is shown.
                    EventSys.Instance.AddEventNow(EEventType.UI_Msg_SyncSysMsgToWebview, 2, null);
                    HandleSystemMsg();
                    m_curShowMsgStartTime = GameRoot.m_gameTime;

                    GameRoot.GetGameSystem<CChatSys>().getSystemChatInfoList().Clear();
                    m_isCanPlay = false;
                }
            }
        }
    }

    public void HandleSystemMsg()
    {
        
        if (m_isShowSystemMsg == false)
        {
            newMsgAction();
            return;
        }
        
    }
    /// <summary>
    /// This runs through Invoke by its name, one second after newMsgAction shows a message.
    /// Clearing the flag lets the next message through, and StopAllCoroutines cancels any hide that
    /// is still waiting.
    /// </summary>
    public void nextMsgAction()
    {
        m_isShowSystemMsg = false;
        StopAllCoroutines();
        // Unity can't start a coroutine on an inactive GameObject, so the hide is skipped while
        // the window is hidden.
        if (gameObject.activeInHierarchy)
        {
            StartCoroutine(DelayHideLabel());
        }
        return;
    }

    /// <summary>
    /// The banner stays up 3 more seconds, then fades out over 1 second before it is deactivated.
    /// With the 1-second Invoke delay, a message is fully visible for about 4 seconds.
    /// </summary>
    private IEnumerator DelayHideLabel()
    {
        if (m_isShowSystemMsg == false)
        {
            yield return new WaitForSeconds(3f);
            if (gameObject.activeInHierarchy)
            {
                TweenAlpha tween = GetTrans(m_noticeTrans, "txt_notice").GetComponent<TweenAlpha>();
                tween.PlayReverse();
                yield return new WaitForSeconds(1f);
            }
            SetActive(m_noticeTrans, false);
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_SyncSysMsgToWebview, 2, null);
        }
    }

    private void newMsgAction()
    {
        List<CChatSys.CSystemChatInoItem> systemMsgList = GameRoot.GetGameSystem<CChatSys>().getSystemChatInfoList();
        // A message is shown only when the queue has entries and the banner is free.
        if (systemMsgList.Count > 0 && m_isShowSystemMsg == false)
        {
            SetActive(m_noticeTrans2, false);

            m_isShowSystemMsg = true;
            CChatSys.CSystemChatInoItem processMsg = selectSystemMsgByType(systemMsgList);
            // The log call records the chosen message id.
            CDebug.LogError("system msg ID:" + processMsg.m_msgId);

            SystemInformation sysInfo = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResSystemInformationList>(processMsg.m_msgId) as SystemInformation;

            m_noticeTrans = m_noticeTrans2;

            SetActive(m_noticeTrans, true);
            processSystemMsg(processMsg);

            // This removes the entry at the head of the queue, whatever entry
            // selectSystemMsgByType chose.
            systemMsgList.RemoveAt(0);
            TweenAlpha tween = GetTrans(m_noticeTrans, "txt_notice").GetComponent<TweenAlpha>();

            // CancelInvoke keeps only one pending nextMsgAction, so a message shown again within
            // the second restarts the countdown.
            CancelInvoke("nextMsgAction");
            Invoke("nextMsgAction", 1f);
            
            tween.PlayForward();
        }
    }

    /// <summary>
    /// Queue indices are grouped by priority. A type-1 message uses its config's sort value and is
    /// skipped if it has no config. Every type-2 message goes into group 1. Example: for [type 1
    /// with sort 3, type 2, type 1 with sort 1], the groups are {3:[0], 1:[1,2]}, so index 1 is
    /// returned. If nothing is grouped, index 0 is returned. The list must not be empty.
    /// </summary>
    private CChatSys.CSystemChatInoItem selectSystemMsgByType(List<CChatSys.CSystemChatInoItem> processMsgList)
    {
        int selectSysMsgIndex = 0;
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        SystemInformation tmpSysInfo;

        Dictionary<int, List<int>> processMsgLevelList = new Dictionary<int, List<int>>();

        for (int p = 0; p < processMsgList.Count; p++)
        {
            if (processMsgList[p].m_type == 1)
            {
                tmpSysInfo = resSys.GetEntry<ResSystemInformationList>(processMsgList[p].m_msgId) as SystemInformation;

                if (tmpSysInfo != null)
                {
                    if (processMsgLevelList.ContainsKey(tmpSysInfo.sort))
                    {
                        processMsgLevelList[tmpSysInfo.sort].Add(p);
                    }
                    else
                    {
                        processMsgLevelList.Add(tmpSysInfo.sort, new List<int>());
                        processMsgLevelList[tmpSysInfo.sort].Add(p);
                    }
                }
            }
            else if (processMsgList[p].m_type == 2)
            {
                if (processMsgLevelList.ContainsKey(1))
                {
                    processMsgLevelList[1].Add(p);
                }
                else
                {
                    processMsgLevelList.Add(1, new List<int>());
                    processMsgLevelList[1].Add(p);
                }
            }
        }

        // The first index of the non-empty group with the lowest sort value wins.
        int selectSort = int.MaxValue;
        foreach (KeyValuePair<int, List<int>> processMsgLevel in processMsgLevelList)
        {
            if (processMsgLevel.Value != null && processMsgLevel.Value.Count != 0 && processMsgLevel.Key < selectSort)
            {
                selectSort = processMsgLevel.Key;
                selectSysMsgIndex = processMsgLevel.Value[0];
            }
        }

        return processMsgList[selectSysMsgIndex];
    }

    private void processSystemMsg(CChatSys.CSystemChatInoItem sysInfoItem)
    {
        if (sysInfoItem.m_type == 1)
        {

            // For message id 2 with an equipment id, the second parameter gets a prefix built from
            // that equipment's quality colour. This changes the queued item's parameter list in
            // place and needs at least two entries.
            if (sysInfoItem.m_msgId == 2 && sysInfoItem.m_exId != 0)
            {
                sysInfoItem.m_para[1] = WindowRoot.GetqulityColor((EquipSys.GetEquipConfig(sysInfoItem.m_exId).quality)) + sysInfoItem.m_para[1];
            }
			
			CDebug.LogError(CChatSys.GetText((int)sysInfoItem.m_msgId, sysInfoItem.m_para));
			List<string> process_para = sysInfoItem.m_para;
            // In these regions, parameters from the GM payload take the place of the item's own
            // list when the payload has them.
            if(LocalSys.Instance.IsSMT() ||LocalSys.Instance.IsOverSea()|| LocalSys.Instance.IsHuaWeiOverSea())
            {
                if(sysInfoItem.m_gmMsg!=null&&sysInfoItem.m_gmMsg.@params!=null)
                {
                    process_para = sysInfoItem.m_gmMsg.@params;
                }
            }
            if(LocalSys.Instance.IsSMT() ||LocalSys.Instance.IsOverSea())
            {
                // Each parameter is translated by writing back into the same list, so the
                // translation changes whichever list was chosen above.
                for(int i=0;i<process_para.Count;i++)
                {
                    process_para[i] = MultilingualSys.GetLangContent(process_para[i]);
                }
            }
            
            string showMsg = CChatSys.Instance.getTopShowMeg((int)sysInfoItem.m_msgId, process_para, sysInfoItem.m_exId);

			// Message id 3 discards the formatted text and shows the raw GM message, so m_gmMsg
			// must be present.
			if (sysInfoItem.m_msgId == 3)
			{
				showMsg = sysInfoItem.m_gmMsg.msg;
			}
			
            SetLabel(GetTrans(m_noticeTrans, "txt_notice"), showMsg);
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_SyncSysMsgToWebview, 1, showMsg);
        }
        else if (sysInfoItem.m_type == 2)
        {
            string showMsg = "";
            // Ids 0 and 3 show the GM text directly. Other ids are formatted from parameters, and
            // those parameters are not translated.
            if (sysInfoItem.m_msgId == 0 || sysInfoItem.m_msgId == 3)
            {
                showMsg = sysInfoItem.m_gmMsg.msg;
            }
            else 
            {
                List<string> process_para = sysInfoItem.m_para;
                if(LocalSys.Instance.IsSMT() ||LocalSys.Instance.IsOverSea()|| LocalSys.Instance.IsHuaWeiOverSea())
                {
                    if(sysInfoItem.m_gmMsg!=null&&sysInfoItem.m_gmMsg.@params!=null)
                    {
                        process_para = sysInfoItem.m_gmMsg.@params;
                    }
                }
                showMsg = CChatSys.Instance.getTopShowMeg((int)sysInfoItem.m_msgId, process_para, sysInfoItem.m_exId);
            }
            // The NGUI colour tag is added to the label only. The webview event receives the plain
            // text.
            SetLabel(GetTrans(m_noticeTrans, "txt_notice"), "[ffe1ad]" + showMsg);
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_SyncSysMsgToWebview, 1, showMsg);
        }
    }
}
