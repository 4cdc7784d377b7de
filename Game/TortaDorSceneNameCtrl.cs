/*
 * Keeps screen-space name labels and chat bubbles above scene objects. Init registers the event
 * handlers once and records the UI root and the local guild name. Enter events then create one
 * label per object in m_nameLabels, leave events deactivate and drop it, and each
 * FollowCamera_LateUpdateDone event re-projects every tracked label and bubble to the screen. In
 * chat messages each emotion code is replaced by four spaces, icon offsets are estimated from
 * NGUIText wrap measurements, and the offsets are cached per message text in m_EmotionPosDic for
 * reuse. Init must run before events arrive, since the handlers use m_winParent and m_nameRoot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

public class TortaDorSceneNameCtrl
{
	/// <summary>
	/// InitHander does nothing on repeat calls, so Init can run again after OnDestroy without
	/// doubling handlers. m_guildName becomes the local player's guild name, or an empty string
	/// when there is no guild info; SetNameLabelText compares other players' guild names against it
	/// to choose a color.
	/// </summary>
	public void Init(WindowRoot winRoot)
	{
		InitHander();
		m_winParent = winRoot;
		m_nameRoot = m_winParent.GetTrans("nameroot");

		if( GuildSys.Instance.getGuildInfo() == null)
		{
			m_guildName = "";
			return;
		}

		m_guildName = GuildSys.Instance.getGuildInfo().name;
	}
	/// <summary>
	/// Clearing the flag lets a later Init register the handlers again.
	/// </summary>
	public void OnDestroy()
	{
		GameRoot.RemoveHandle(this);
		m_bHasInitHander = false;
	}
    private void InitHander()
    {
        // The flag keeps repeated calls from adding each handler twice. The lambdas unpack raw
        // event parameters: the hide/show event needs a boxed bool in p1, and the chat event needs
        // a boxed long role ID in p1 and a string message in p2; any other boxed type throws
        // InvalidCastException.
        if (m_bHasInitHander == true)
        {
            return;
        }
        m_bHasInitHander = true;

        EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
        eventSys.AddHander(EEventType.SelfEnterScene, OnSelfEnterScene);
        eventSys.AddHander(EEventType.SelfLeaveScene, OnSelfLeaveScene);
        eventSys.AddHander(EEventType.PlayerEnterScene, OnPlayerEnterScene);
        eventSys.AddHander(EEventType.PlayerLeaveScene, OnPlayerLeaveScene);
        eventSys.AddHander(EEventType.NPCEnterScene, OnNPCEnterScene);
        eventSys.AddHander(EEventType.NPCLeaveScene, OnNPCLeaveScene);
        eventSys.AddHander(EEventType.PetEnterScene, OnPetEnterScene);
        eventSys.AddHander(EEventType.PetLeaveScene, OnPetLeaveScene);
        eventSys.AddHander(EEventType.Juxian_Msg_ShowOrHidenLabel, ShowOrHidenLabel);
        eventSys.AddHander(EEventType.UI_Msg_HideOrShowOtherPeople, (eventid, p1, p2) => { HideOrShowName((bool)p1); });
        eventSys.AddHander(EEventType.UI_Msg_VipLvUp, (eventid, p1, p2)=>{ UpdateVipLevel(); });
        eventSys.AddHander(EEventType.UI_Msg_ChatBubbleMsg, (eventId, p1, p2) => { HandleChatBubbleMsg((long)p1, (string)p2); });
        // Repositioning runs after the follow camera has moved in that frame, so labels are
        // projected with the camera's final pose.
        eventSys.AddHander(EEventType.FollowCamera_LateUpdateDone, (EEventType eventid, object o1, object o2) => { Update(); });
       
    }
    /// <summary>
    /// Fills the emotion code list that ShowChatContent and computeEmotionPos_new search; while the
    /// list stays empty, chat text is shown with no icons.
    /// </summary>
    private void InitChatBubble()
    {
        m_emotionIdList = GameRoot.GetGameSystem<CChatSys>().getEmotionIdList();
    }

    private void HandleChatBubbleMsg(long roleId, string msg)
    {
        // The role ID maps to the self object type when it equals the account's RID and to the
        // player type otherwise; a role not found in the scene gets no bubble.
        SceneObjectID id = new SceneObjectID();
        id.rid = roleId;
        id.type = roleId == CAccMgr.Instance.RID ? SceneObjectIDType.SOIT_SELF : SceneObjectIDType.SOIT_PALYER;

        SceneObject so = SceneManager.Instance.GetSceneObject(id);
        if (so != null)
        {
            AddChatLabel(so, msg);
        }
    }
    private void AddChatLabel(SceneObject so, string msg)
    {
        // Builds one bubble: it is shown and placed over the object, its text and icons are
        // filled, and its backing sprite is sized from the printed text. It is then parented under
        // the name root and tracked, so UpdateNameLabel keeps moving it.
        GameObject playerChatGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "PlayerChatItem", RessStorgeType.RST_Never, false, false);
        if (NullUtil.IsNull(playerChatGB))
        {
            return;
        }
        m_winParent.SetActive(playerChatGB.transform, true);
        SetNameLabelPos(playerChatGB.transform, so.transform);

        string tempShowMsg = ShowChatContent(playerChatGB.transform, msg);
        if (tempShowMsg == "")
            tempShowMsg = msg;
        Vector2 backSpriteSize = NGUIText.CalculatePrintedSize(tempShowMsg);
        // Width is the printed width plus 20. Height starts at 60 and grows by 30 for each 30
        // units of printed height beyond the first: a printed height of 30 gives 60, and one of 90
        // gives 120.
        m_winParent.ResetSpriteSize(m_winParent.GetTrans(playerChatGB.transform, "backBG"), new Vector2((float)backSpriteSize.x + 20, ((backSpriteSize.y / 30) - 1) * 30 + 60));
        
        playerChatGB.transform.parent = m_nameRoot;
        // Multi-line bubbles, those printed taller than 30, place the emotion root at 43.5 instead
        // of 48.5.
        if (backSpriteSize.y > 30)
        {
            m_winParent.GetTrans(playerChatGB.transform, "emotion_root").localPosition = new Vector3(-10.0f, 43.5f, 0);
        }
        else
        {
            m_winParent.GetTrans(playerChatGB.transform, "emotion_root").localPosition = new Vector3(-10.0f, 48.5f, 0);
        }

        // When the prefab carries a UITweener, the bubble replays its tween from the start and is
        // destroyed when the tween finishes.
        UITweener tween = playerChatGB.GetComponent<UITweener>();
        if (tween != null)
        {
            tween.ResetToBeginning();
            tween.enabled = true;

            tween.onFinished.Clear();
            tween.onFinished.Add(new EventDelegate(delegate()
            {
                // A newer bubble may already hold this object's entry, so the entry is removed
                // only while it still points at this bubble; otherwise the newer bubble would lose
                // its tracking.
                if (m_playerChatDic.ContainsKey(so.GetID()) && m_playerChatDic[so.GetID()].m_nameTrans == playerChatGB.transform)
                {
                    m_playerChatDic.Remove(so.GetID());
                }
                UnityEngine.Object.Destroy(playerChatGB);
            }));
        }

        SceneObjectLabel labelInfo = new SceneObjectLabel(so, playerChatGB.transform);
        // A new bubble for an object replaces the tracked entry of that object's previous bubble.
        m_playerChatDic[so.GetID()] = labelInfo;
        
    }
    private string ShowChatContent(Transform trans, string msg)
    {
        // Each emotion code in the label text becomes four spaces to reserve room for its icon,
        // while icon positions are computed against the original message. Every code gets its own
        // position list, and a code listed twice in m_emotionIdList makes Dictionary.Add throw.
        // Returns the spaced text rebuilt by computeEmotionPos_new, which AddChatLabel measures.
        string tempShowMsg = msg;
        Dictionary<string, List<Vector2>> emotionIdStrPosDic = new Dictionary<string, List<Vector2>>();
        for (int i = 0; i < m_emotionIdList.Count; i++)
        {
            string emotionIdStr = (string)m_emotionIdList[i];
            tempShowMsg = tempShowMsg.Replace(emotionIdStr, "    ");
            List<Vector2> posList = new List<Vector2>();
            emotionIdStrPosDic.Add(emotionIdStr, posList);
            
        }

        m_winParent.SetLabel(m_winParent.GetTrans(trans, "value"), tempShowMsg);
        string frinishChatShow = computeEmotionPos_new(trans, msg, emotionIdStrPosDic, tempShowMsg);
        showEmotionByPosDic(trans, emotionIdStrPosDic, msg);
        return frinishChatShow;


    }
    private string computeEmotionPos_new(Transform trans, string msg, Dictionary<string, List<Vector2>> emotionIdStrPosDic, string computeStr)
    {
        // Walks the original message code by code, rebuilding the spaced text in strTypeOfEnd and
        // deriving an icon offset for each code from NGUIText wrapping, with a printed height of
        // 30 treated as one line. Offsets go into emotionIdStrPosDic, unless the same message text
        // already has cached offsets for that code; those are drawn at once instead. Returns the
        // rebuilt text plus whatever follows the last code.
        String noColorText;
        NGUIText.WrapText(computeStr, out noColorText, true);
        Vector2 sizeMax = NGUIText.CalculatePrintedSize(noColorText);
        int index = 0;
        // For multi-line text, index becomes the shortest prefix length whose wrapped height
        // already equals the full height, roughly where the last line starts; a text 90 high gets
        // the first prefix that reaches 90. Single-line text leaves index at 0.
        if (sizeMax.y > 30)
        {
            for (int i = 0; i < computeStr.Length; i++)
            {
                string str1TypeOfEnd = computeStr.Substring(0, i);

                NGUIText.WrapText(str1TypeOfEnd, out noColorText, true);
                Vector2 tempp = NGUIText.CalculatePrintedSize(noColorText);

                if (tempp.y == sizeMax.y)
                {
                    index = i;
                    break;
                }
            }
        }
        
        string strTypeOfEnd = "";
        string remainString = msg;
        Vector2 currentPos = Vector2.zero;
        int flagOfHead2Tail = 0;
        while (msgIsContainOfEmotionId(remainString))
        {
            // The code that starts earliest in the remaining text is the one handled in this pass.
            int emotionFirstIndex = -1;
            for (int i = 0; i < m_emotionIdList.Count; i++)
            {
                int idIndex = remainString.IndexOf(m_emotionIdList[i]);
                if (idIndex >= 0 && (emotionFirstIndex < 0 || idIndex < emotionFirstIndex))
                    emotionFirstIndex = idIndex;
            }
            // When two codes start at the same position, the one listed first in m_emotionIdList
            // is handled.
            for (int i = 0; i < m_emotionIdList.Count; i++)
            {
                string emotionStr = (String)m_emotionIdList[i];
                int index_8_2 = remainString.IndexOf(emotionStr);
                if (emotionFirstIndex == index_8_2)
                {
                    int numOfAppearOfEmotion = ComputeEmotionAppearTime(msg, emotionStr);
                    if (numOfAppearOfEmotion <= 0)
                        break;

                    string[] result = remainString.Split(new string[] { emotionStr }, StringSplitOptions.None);  
                    // result[0] is the text before the first occurrence, and it is appended to the
                    // rebuilt prefix.
                    strTypeOfEnd += result[0];
                    // On the cached path the message was shown before, so every saved offset for
                    // this code is drawn directly. Nothing is added to emotionIdStrPosDic, which
                    // keeps showEmotionByPosDic from saving those offsets again.
                    if (CurChatTypeContianKey(msg, emotionStr))
                    {
                        SetEmotionPosFromSaveDic(trans, msg, emotionStr);
                    }
                    else
                    {
                        // Wrapping the prefix together with the text after the code shows whether
                        // a wrap falls inside the prefix.
                        string tempRemainString = getTwoSplitStringOfLast(remainString, emotionStr);
                        String itisnotUsed;
                        Vector2 labelWholearySize;
                        NGUIText.WrapText(strTypeOfEnd + tempRemainString, out itisnotUsed, true);
                        labelWholearySize = NGUIText.CalculatePrintedSize(itisnotUsed);
                        
                        //判断是不是换行
                        if (itisnotUsed.Contains("\n") && itisnotUsed.IndexOf("\n") < strTypeOfEnd.Length)
                        {
                        	// In the wrapped case y is 15 minus half the full wrapped height, so a
                        	// height of 60 gives -15. x is the width of the prefix part after the
                        	// first break, minus 34.
                        	currentPos = Vector2.zero;
							currentPos.y = currentPos.y - labelWholearySize.y / 2 + 15;

                            int index2 = itisnotUsed.IndexOf("\n");
                            string str2TypeOfEnd = strTypeOfEnd.Substring(index2 + 1, strTypeOfEnd.Length - (index2 + 1));
                            NGUIText.WrapText(str2TypeOfEnd, out itisnotUsed, true);
                            labelWholearySize = NGUIText.CalculatePrintedSize(itisnotUsed);
                            currentPos.x = labelWholearySize.x - 34;
                        }
                        else
                        {
                            
                            NGUIText.WrapText(strTypeOfEnd, out itisnotUsed, true);
                            labelWholearySize = NGUIText.CalculatePrintedSize(itisnotUsed);

                        	// This branch is taken for single-line text, or for multi-line text
                        	// while the prefix ends before the last line. The else branch handles
                        	// icons on the last line.
                        	if (((labelWholearySize.y < sizeMax.y) && (sizeMax.y > 30)) || sizeMax.y == 30)
                            {
                                // If the prefix fits within the line width less 5, x is the prefix
                                // width, 5 less when the code opens the message. y is raised 13
                                // for multi-line bubbles and 8 for single-line ones.
                                if (labelWholearySize.x <= (sizeMax.x - 5))
                                {
                                    currentPos = Vector2.zero;
                                    if (strTypeOfEnd == "")
                                    {
                                        currentPos.x = labelWholearySize.x - 5;
                                    }
                                    else
                                    {
                                        currentPos.x = labelWholearySize.x;
                                    }
                                    
								    if (sizeMax.y > 30)
								    {
								        currentPos.y = currentPos.y + 13;
								    }
								    else
								    {
								        currentPos.y = currentPos.y + 8;
								    }
                                }
                                else
                                {
                                    // Here the prefix is wider than the first line. The first
                                    // time, x is pulled back by the line width plus 13, and four
                                    // extra spaces are added to the prefix, shifting every later
                                    // measurement. Later codes are pulled back by the line width
                                    // less 5 and sit 15 higher.
                                    if (flagOfHead2Tail == 0)
                                    {
                                        flagOfHead2Tail++;
                                        currentPos = Vector2.zero;
                                        currentPos.x = labelWholearySize.x - sizeMax.x - 13;
                                        currentPos.y = currentPos.y - labelWholearySize.y / 2;
                                        currentPos.y = currentPos.y + 0;
                                        strTypeOfEnd += "    ";
                                    }
                                    else
                                    {
                                        currentPos = Vector2.zero;
                                        currentPos.x = labelWholearySize.x - sizeMax.x + 5;
                                        currentPos.y = currentPos.y - labelWholearySize.y / 2;
                                        currentPos.y = currentPos.y + 15;
                                    }

                                   
                                }
                                
                            }
                            else
                            {
                                // For an icon on the last line, x is measured only from index,
                                // near the start of that line. It adds 18 until the extra spaces
                                // above have been added and subtracts 5 afterwards. y is 15 minus
                                // half of sizeMax.y, so a height of 90 gives -30.
                                string show2TryTypeOfEnd = strTypeOfEnd.Substring(index, strTypeOfEnd.Length - index);
                                NGUIText.WrapText(show2TryTypeOfEnd, out itisnotUsed, true);
                                labelWholearySize = NGUIText.CalculatePrintedSize(itisnotUsed);
                                currentPos = Vector2.zero;
                                if (flagOfHead2Tail == 0)
                                {
                                    currentPos.x = labelWholearySize.x + 18;
                                }
                                else
                                {
                                    currentPos.x =labelWholearySize.x - 5;
                                }
                                currentPos.y = currentPos.y - sizeMax.y / 2;
                                currentPos.y = currentPos.y + 15;
                            }
                        }
                        //加入坐标信息
                        emotionIdStrPosDic[emotionStr].Add(currentPos);
                    }

                    // These four spaces stand for the icon just handled, matching the Replace in
                    // ShowChatContent, so the next prefix measures like the shown label.
                    strTypeOfEnd += "    ";
                    // Dropping everything up to and including the first occurrence shrinks the
                    // remainder, so the loop ends once no code is left.
                    remainString = getTwoSplitStringOfLast(remainString, emotionStr);

                    break;
                }
            }
        }
        return (strTypeOfEnd + remainString);
    }


    private bool msgIsContainOfEmotionId(string msg)
    {
        // Returns true when any emotion code occurs in msg; this is the loop condition in
        // computeEmotionPos_new.
        for (int i = 0; i < m_emotionIdList.Count; i++)
        {
            string emotionIdStr = (String)m_emotionIdList[i];
            if (msg.Contains(emotionIdStr))
            {
                return true;
            }
        }
        return false;
    }
    private string getTwoSplitStringOfLast(string msg, string emotionIdStr)
    {
        // Returns the text after the first occurrence; callers pass only text that contains the
        // code.
        int index = msg.IndexOf(emotionIdStr);
        string strTwo = msg.Substring(index + emotionIdStr.Length, msg.Length - (index + emotionIdStr.Length));
        return strTwo;
    }
    private void showEmotionByPosDic(Transform trans, Dictionary<string, List<Vector2>> emotionIdStrPosDic, string msg)
    {
        // Draws every newly computed offset and records it under the full message text, so a later
        // identical message takes the cached path in computeEmotionPos_new.
        foreach(string emotionIdStr in emotionIdStrPosDic.Keys)
        {
            List<Vector2> listPob = emotionIdStrPosDic[emotionIdStr];
            for (int i = 0; i < listPob.Count; i++)
            {
                AddEmotionIcoGB(trans, listPob[i], emotionIdStr);
                addEmotionPosToSaveDic(msg, emotionIdStr, listPob[i]);
            }
        }
    }
    private void SetEmotionPosFromSaveDic(Transform trans, string msg, string emotionIdStr)
    {
        // The indexers throw if the message or the code is missing, so this runs only after
        // CurChatTypeContianKey returned true.
        List<Vector2> posList = m_EmotionPosDic[msg].m_EmotionPosDic[emotionIdStr];
        for (int i = 0; i < posList.Count; i++)
        {
            AddEmotionIcoGB(trans, posList[i], emotionIdStr);
        }
    }
    private void addEmotionPosToSaveDic(string msg, string emotionIdStr, Vector2 pos)
    {
        // Creates the cache entry for a message at its first offset and adds to that entry
        // afterwards.
        if(m_EmotionPosDic.ContainsKey(msg))
        {
            m_EmotionPosDic[msg].Add(emotionIdStr, pos);
        }
        else
        {
            CChatSys.CEmotionItemPosInfo info = new CChatSys.CEmotionItemPosInfo(msg);
            info.Add(emotionIdStr, pos);
            m_EmotionPosDic.Add(msg, info);
        }
       
    }
    private bool CurChatTypeContianKey(string msg, string emotionIdStr)
    {
        // Returns true only when both the message and this code have cached offsets.
        if (m_EmotionPosDic.ContainsKey(msg))
        {
            if (m_EmotionPosDic[msg].m_EmotionPosDic.ContainsKey(emotionIdStr))
            {
                return true;
            }
            return false;
        }
        return false;
    }
    private int ComputeEmotionAppearTime(string sourceStr, string emotionStr)
    {
		// Counts occurrences by the drop in length. A 10-character source that loses two
		// 3-character codes leaves 4 characters, so (10 - 4) / 3 = 2. An empty code makes Replace
		// throw ArgumentException.
		string removeStr = sourceStr.Replace(emotionStr, "");
		return (sourceStr.Length - removeStr.Length) / emotionStr.Length;
    }
    private void AddEmotionIcoGB(Transform parentTrans, Vector2 pos, string emotionIdStr)
    {
        // The icon goes under the bubble's emotion root at pos plus half its sprite size, 7 lower
        // on y, with scale reset to one. Its sprite name uses the segment after the first 'e' in
        // the code; a code with no 'e' makes s[1] throw.
        GameObject emotionGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "input_show_emotion_item", RessStorgeType.RST_Never, false, false);

        Transform emotionTrans = emotionGB.transform;
        emotionTrans.parent = m_winParent.GetTrans(parentTrans, "emotion_root");
        emotionTrans.localScale = Vector3.one;
        Vector3 emotionTransPos = Vector3.zero;
        Vector2 emotionSize = emotionTrans.GetComponent<UISprite>().localSize;
        emotionTransPos.x = pos.x + emotionSize.x / 2;
        emotionTransPos.y = pos.y + emotionSize.y / 2 - 7;
        emotionTrans.localPosition = emotionTransPos;
        string[] s = emotionIdStr.Split('e');
        m_winParent.SetSprite(emotionTrans, "faces_" + s[1]);
    }
    private string getIndexOfEmotionIdStr(string sourceStr, string splitStr)
    {
		// Returns the text after the first occurrence of splitStr, the same result as
		// getTwoSplitStringOfLast.
		int index = sourceStr.IndexOf(splitStr);
		string twoSplitStr = sourceStr.Substring(index + splitStr.Length);
		return twoSplitStr;
    }

  



    private void OnSelfEnterScene(EEventType eventId, object param1, object param2)
    {
        // Enter events carry the SceneObject in param1; a value of any other type becomes null,
        // and AddNameLabel ignores null.
        SceneObject so = param1 as SceneObject;
        AddNameLabel(so);
    }

    private void OnSelfLeaveScene(EEventType eventId, object param1, object param2)
    {
        // The entries are copied first because DelNameUI removes from m_nameLabels, which cannot
        // change while it is being enumerated.
        Dictionary<SceneObjectID, SceneObjectLabel> dic = new Dictionary<SceneObjectID, SceneObjectLabel>();
        foreach (KeyValuePair<SceneObjectID, SceneObjectLabel> v in m_nameLabels)
        {
            dic.Add(v.Key, v.Value);
        }

        foreach (KeyValuePair<SceneObjectID, SceneObjectLabel> v in dic)
        {
            DelNameUI(v.Key);
        }
        m_nameLabels.Clear();
    }

    private void OnPlayerEnterScene(EEventType eventId, object param1, object param2)
    {

        SceneObject so = param1 as SceneObject;

        AddNameLabel(so);
    }

    private void OnNPCEnterScene(EEventType eventId, object param1, object param2)
    {
        SceneObject so = param1 as SceneObject;
        AddNameLabel(so);
    }

    private void OnNPCLeaveScene(EEventType eventId, object param1, object param2)
    {
        // Leave events carry a SceneObjectID in param1; the unboxing cast throws on any other
        // type.
        SceneObjectID id = (SceneObjectID)param1;
        DelNameUI(id);
    }

    private void OnPetEnterScene(EEventType eventId, object param1, object param2)
    {
        SceneObject so = param1 as SceneObject;
        AddNameLabel(so);
    }

    private void OnPetLeaveScene(EEventType eventId, object param1, object param2)
    {
        SceneObjectID id = (SceneObjectID)param1;
        DelNameUI(id);
    }

    void ShowOrHidenLabel(EEventType eventId, object param1, object param2)
    {
        // param2 must be a bool. Only the UILabel components under the object's name label are
        // toggled; sprites such as the title and the VIP badge keep their state.
        SceneObject so = param1 as SceneObject;
        bool show = (bool)param2;
        if (m_nameLabels.ContainsKey(so.GetID()))
        {
            foreach (UILabel label in m_nameLabels[so.GetID()].m_nameTrans.GetComponentsInChildren<UILabel>())
            {
                label.enabled = show;
            }
        }
    }

    private void OnPlayerLeaveScene(EEventType eventId, object param1, object param2)
    {
        SceneObjectID id = (SceneObjectID)param1;
        DelNameUI(id);
    }

    public void Update()
    {
        // Called from the FollowCamera_LateUpdateDone handler registered in InitHander.
        UpdateNameLabel();
    }

    private void AddNameLabel(SceneObject so)
    {
        if (so == null)
        {
            return;
        }

        // An object that already has a label returns early, so duplicate enter events are ignored.
        // Types other than the four handled below leave gb null, so no label is made.
        if (m_nameLabels.ContainsKey(so.GetID()))
        {
            return;
        }

        GameObject gb = null;
        switch (so.SceneObjectType)
        {
            //自己的角色
            case SceneObjectType.Self:
                {
                    gb = (GameObject)ResourceMgr.GetInstantiateAsset(
                    RessType.RT_UIItem,
                    "label_selfname",
                    RessStorgeType.RST_Never);
                    // This name is overwritten below. UpdateVipLevel looks the label up by the
                    // new name.
                    gb.name = "label_selfname";
                    break;
                }
            //玩家角色
            case SceneObjectType.Player:
                {
                    gb = (GameObject)ResourceMgr.GetInstantiateAsset(
                    RessType.RT_UIItem,
                    "label_playername",
                    RessStorgeType.RST_Never);
                    break;
                }
                //NPC 
            case SceneObjectType.NPC:
                {
                    gb = (GameObject)ResourceMgr.GetInstantiateAsset(
                    RessType.RT_UIItem,
                    "label_npcname",
                    RessStorgeType.RST_Never);

                    break;
                }

            case SceneObjectType.Pet:
                {
                    gb = (GameObject)ResourceMgr.GetInstantiateAsset(
                    RessType.RT_UIItem,
                    "label_petname",
                    RessStorgeType.RST_Never);
                    break;
                }
        }

        // The object name combines type and rid; a player with rid 42 becomes Player_42.
        // UpdateVipLevel finds the own label by the Self_<RID> form.
        if (!NullUtil.IsNull(gb))
        {
			//把角色ID给取出来，以便以后找用
			gb.name = so.SceneObjectType.ToString()+"_"+so.GetID().rid;
            AddNameLabel(so, gb.transform);
        }
    }

    private void AddNameLabel(SceneObject so, Transform trans)
    {
        // Position is set before parenting to the name root, and the layer is copied from the name
        // root so the label renders on the same layer. After tracking, the current show-others
        // setting is applied again to every tracked label.
        m_winParent.SetActive(trans, true);
        SetNameLabelPos(trans, so.transform);
        SetNameLabelText(so, trans);
        trans.parent = m_nameRoot;
        NGUITools.SetLayer(trans.gameObject, m_nameRoot.gameObject.layer);

        SceneObjectLabel labelInfo = new SceneObjectLabel(so, trans);
        m_nameLabels.Add(so.GetID(), labelInfo);

        HideOrShowName(SceneManager.Instance.m_showOtherPeople);
    }

    void HideOrShowName(bool show)
    {
        m_winParent.HideOrShowName(show, m_nameLabels);
    }

    private void SetNameLabelText(SceneObject so, Transform trans)
    {
        // The title shows only when title data exists and the hide flag is off.
        ResChengHao data = so.GetTitleData();
        Transform titleTrans = m_winParent.GetTrans(trans, "ico_title");
        if (data != null && !so.GetHideTitleFlag())
        {
            m_winParent.SetActive(titleTrans, true);
            CPlayerTitleSys.SetTitle(titleTrans, data, 153, false, true);
        }
        else
        {
            m_winParent.SetActive(titleTrans, false);
        }
        
        string name = so.GetName();
        m_winParent.SetTweenLabel(m_winParent.GetTrans(trans, "uname"), name, false, true);

        Transform ltr = m_winParent.GetTrans(trans, "level");
        // VIP level 0 hides the whole level block. Otherwise the entry for that level supplies the
        // badge sprite, which is hidden when its headicon is empty.
        if (so.GetVipLevel() == 0)
        {
            m_winParent.SetActive(ltr, false);
        }
        else
        {
            int vipLv = so.GetVipLevel();

            VIP priInfo = ResourceSys.Instance.GetEntry<ResVIPList>(vipLv) as VIP;
            if (priInfo.headicon != "")
            {
                m_winParent.SetActive(m_winParent.GetTrans(ltr, "bg"), true);
                m_winParent.SetSprite(m_winParent.GetTrans(ltr, "bg"), priInfo.headicon);
            }
            else
            {
                m_winParent.SetActive(m_winParent.GetTrans(ltr, "bg"), false);
            }
            
            m_winParent.SetLabel(m_winParent.GetTrans(ltr, "num"), "V" + vipLv);
            UISprite vipBG = m_winParent.GetTrans(ltr, "bg").GetComponent<UISprite>();
            // The name label shifts right from local by half the badge width: a badge 40 wide
            // moves it by 20.
            int add = vipBG.width / 2;
            m_winParent.GetTrans(trans, "uname").localPosition = local + new Vector3(add, 0, 0);
        }

        string temp = "";

        // A null or empty guild name hides the guild line and ends the method here.
        if (so.GetGuildName() == null || so.GetGuildName().Equals(""))
        {
            m_winParent.SetActive(m_winParent.GetTrans(trans, "guildname"), false);
            return;
        }


        switch (so.SceneObjectType)
        {
            //自己的角色
            case SceneObjectType.Self:
                {
                    temp = "<" + so.GetGuildName() + ">";
                    break;
                }
            //玩家角色
            case SceneObjectType.Player:
                {

                    // NGUI color markup gives one color to members of the local player's guild
                    // (m_guildName) and another to everyone else.
                    if (so.GetGuildName().Equals(m_guildName))
                    {
                        temp = "[37c4ff]<" + so.GetGuildName() + ">";
                    }
                    else
                    {
                        temp = "[f6b202]<" + so.GetGuildName() + ">";
                    }
                    break;
                }

            // Other types keep temp empty, but the guild line below is still shown with that empty
            // text.
            default:
                break;
        }


        m_winParent.SetActive(m_winParent.GetTrans(trans, "guildname"), true);
        m_winParent.SetLabel(m_winParent.GetTrans(trans, "guildname"), temp);
    }

    void UpdateVipLevel()
    {
        // Only the local player's label is updated. It is found under the name root by the
        // Self_<RID> name set in AddNameLabel, and nothing happens when it is absent.
        int newVipLv = VipSys.Instance.GetVipLv();
        VIP priInfo = ResourceSys.Instance.GetEntry<ResVIPList>(newVipLv) as VIP;

        //主地图名字旁的VIP图标
        Transform selfNameTextTrans = m_winParent.GetTrans(m_nameRoot, SceneObjectType.Self.ToString() + "_" + CAccMgr.Instance.RID);
		if (selfNameTextTrans != null)
		{
	        Transform ltr = m_winParent.GetTrans(selfNameTextTrans, "level");
	        // An active level block has already shifted the name, so only the number changes. A
	        // hidden block means VIP was 0 at creation, so the block is shown and the name shifted
	        // as in SetNameLabelText.
	        if (ltr.gameObject.activeSelf)
	        {
	            TortaDorUITools.SetLabel(m_winParent.GetTrans(ltr, "num"), "V" + newVipLv);
	        }
	        else
	        {
	            m_winParent.SetActive(ltr, true);
	            TortaDorUITools.SetLabel(m_winParent.GetTrans(ltr, "num"), "V" + newVipLv);               
	            UISprite vipBG = m_winParent.GetTrans(ltr, "bg").GetComponent<UISprite>();
	            int add = vipBG.width / 2;
	            m_winParent.GetTrans(selfNameTextTrans, "uname").localPosition = local + new Vector3(add, 0, 0);
	        }

	        // The badge sprite follows the new level's headicon and is hidden when that is empty.
	        if(priInfo.headicon!="")
	        {
	            m_winParent.SetActive(m_winParent.GetTrans(ltr, "bg"), true);
	            TortaDorUITools.SetSprite(m_winParent.GetTrans(ltr, "bg"), priInfo.headicon);
	        }
	        else
	        {
	            m_winParent.SetActive(m_winParent.GetTrans(ltr, "bg"), false);
	        }
		}
    }

    private void DelNameUI(SceneObjectID id)
    {
        // Unknown IDs are ignored. The label is deactivated and dropped from tracking, and this
        // method does not destroy its GameObject.
        if (!m_nameLabels.ContainsKey(id))
        {
            return;
        }
        SceneObjectLabel info = m_nameLabels[id];

        m_winParent.SetActive(info.m_nameTrans, false);


        m_nameLabels.Remove(id);
    }

    private void UpdateNameLabel()
    {
        // Re-projects tracked name labels and chat bubbles on each camera update. Entries whose
        // scene object NullUtil reports as null keep their last position.
        foreach (SceneObjectID id in m_nameLabels.Keys)
        {
            SceneObjectLabel info = m_nameLabels[id];
            if (!NullUtil.IsNull(info.m_so))
                SetNameLabelPos(info.m_nameTrans, info.m_so.transform);
        }

        foreach (KeyValuePair<SceneObjectID, SceneObjectLabel> v in m_playerChatDic)
        {
            SceneObjectLabel info = v.Value;
            if (!NullUtil.IsNull(info.m_so))
            {
                SetNameLabelPos(info.m_nameTrans, info.m_so.transform);
            }
        }
    }

    private void SetNameLabelPos(Transform name, Transform go)
    {
        // Mounted players, whose parent name contains P_mount01 and whose ScenePlayer has a
        // MountSo, are measured from the mount with 1 extra unit of height. Without a
        // CharacterController the label does not move.
        float extent = 0;
        Transform endTransform = go;
        if (go.parent != null && go.parent.name.Contains("P_mount01"))
        {
            ScenePlayer player = go.GetComponent<ScenePlayer>();
            if (player != null && player.MountSo != null)
            {
                endTransform = player.MountSo.transform;
				extent = 1;
            }
        }

		// 取角色控制器
        CharacterController cc = endTransform.GetComponent<CharacterController>();
        if (NullUtil.IsNull(cc))
        {
            return;
        }

        //---以下计算把名字放在角色头顶---               
        float top = (cc.height / 2.0f + cc.center.y + 0.5f) * endTransform.transform.localScale.x;
        top += extent;
		Vector3 posTop = endTransform.transform.position + new Vector3(0, top, 0);
		Vector3 pos = m_winParent.WorldToScreenPos(posTop);

		// 设置名字cube位置
		name.localPosition = pos;
		name.localScale = Vector3.one;

    }


    /// <summary>
    /// Replaced by the window root passed to Init.
    /// </summary>
    WindowRoot m_winParent = new WindowRoot();

    /// <summary>
    /// Holds one name label per scene object ID; AddNameLabel adds entries, and DelNameUI and
    /// OnSelfLeaveScene remove them.
    /// </summary>
    Dictionary<SceneObjectID, SceneObjectLabel> m_nameLabels = new Dictionary<SceneObjectID, SceneObjectLabel>();

    List<string> m_emotionIdList = new List<string>();
    /// <summary>
    /// Holds the most recent chat bubble per scene object; a tween's finish removes an entry only
    /// while it is still current.
    /// </summary>
    Dictionary<SceneObjectID, SceneObjectLabel> m_playerChatDic = new Dictionary<SceneObjectID, SceneObjectLabel>();
    

    /// <summary>
    /// Icon offsets keyed by full message text, so an identical later message reuses them; nothing
    /// in this class removes entries.
    /// </summary>
    Dictionary<string, CChatSys.CEmotionItemPosInfo> m_EmotionPosDic = new Dictionary<string, CChatSys.CEmotionItemPosInfo>();
    private Transform m_nameRoot;
    /// <summary>
    /// Base position for the name label's VIP shift; it stays zero.
    /// </summary>
    private Vector3 local = new Vector3(0, 0, 0);

    /// <summary>
    /// Local player's guild name, or empty when there is no guild.
    /// </summary>
    private string m_guildName;

    private bool m_bHasInitHander = false;

}
