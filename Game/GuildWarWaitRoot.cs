public class GuildWarWaitRoot : WindowRoot
{
    public UnityEngine.Transform m_nameRoot;
    public UnityEngine.Transform m_waitTimeTrans;
    public UnityEngine.Transform m_serveTimeTrans;
    public int m_selfLabelUpdateTimes;
    public string m_guildName;

    public override void InitWindow(bool open = true, int state = 0)
    {
        base.InitWindow(open, state);
        this.InitInvisibleBtn(this.GetTrans("invisible_btn"), SceneManager.Instance.m_showOtherPeople);
        this.SetMountBtn();
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        this.AddEventHandlers();
        this.SetNameGO();
        this.m_serveTimeTrans = this.GetTrans("txt_serve_time");
    }

    protected override void HandleWidgetClick(UnityEngine.GameObject gb)
    {
        if (!this.CheckBtnCanClick(gb, _playSound: false))
            return;
        base.HandleWidgetClick(gb);
        string str = gb.name;
        // Every widget whose name contains "fujiang" (fujiang0 to fujiang2) goes to one handler.
        if (str.Contains("fujiang"))
            str = "fujiang";
        switch (str)
        {
            case "fujiang":
                this.HandleClickFujiang();
                break;
            case "invisible_btn":
                // Requests the opposite of the current visibility. The button is then redrawn from
                // the flag as read after the event is raised.
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_HideOrShowOtherPeople, (object) !SceneManager.Instance.m_showOtherPeople, (object) null);
                this.InitInvisibleBtn(gb.transform, SceneManager.Instance.m_showOtherPeople);
                break;
            case "mount_btn":
                EventSys.Instance.AddEvent(EEventType.MountStatusSelfChange, (object) !MountSys.Instance.m_selfOnMount, (object) null);
                break;
        }
    }

    protected void UpdateServeTimeShow()
    {
        System.DateTime currentDate = TimerSys.Instance.GetCurrentDate();
        // Seconds since midnight. For example, 13:05:09 gives 47109.
        int time = currentDate.Hour * 3600 + currentDate.Minute * 60 + currentDate.Second;
        this.SetLabel(this.m_serveTimeTrans, TortaDorTools.GetSecToStr(time));
    }

    public virtual void HandleClickFujiang()
    {
        HandleCardSelectWindow.m_okBtnFunc = (HandleCardSelectWindow.CallBack) (() =>
        {
            SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);
            this.InitCardRoot();
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, false);
        });
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, RessType.RT_Window, true, 16, "", (System.Action) null);
    }

    public void CleanWindowDetial()
    {
        this.m_updatePerSecondDic.Clear();
    }

    public virtual void AddEventHandlers()
    {
        EventSys gameSystem = GameRoot.GetGameSystem<EventSys>();
        gameSystem.AddHander(EEventType.EndCreateScene, new EventSysCallBack(this.OnEndCreateScene));
        gameSystem.AddHander(EEventType.SelfEnterScene, new EventSysCallBack(this.OnSelfEnterScene));
        gameSystem.AddHander(EEventType.SelfLeaveScene, new EventSysCallBack(this.OnSelfLeaveScene));
        gameSystem.AddHander(EEventType.PlayerEnterScene, new EventSysCallBack(this.OnPlayerEnterScene));
        gameSystem.AddHander(EEventType.PlayerLeaveScene, new EventSysCallBack(this.OnPlayerLeaveScene));
        gameSystem.AddHander(EEventType.NPCEnterScene, new EventSysCallBack(this.OnNPCEnterScene));
        gameSystem.AddHander(EEventType.NPCLeaveScene, new EventSysCallBack(this.OnNPCLeaveScene));
        gameSystem.AddHander(EEventType.PetEnterScene, new EventSysCallBack(this.OnPetEnterScene));
        gameSystem.AddHander(EEventType.PetLeaveScene, new EventSysCallBack(this.OnPetLeaveScene));
        gameSystem.AddHander(EEventType.Juxian_Msg_ShowOrHidenLabel, new EventSysCallBack(this.ShowOrHidenLabel));
        gameSystem.AddHander(EEventType.SceneObjectClicked, (EventSysCallBack) ((eventId, param1, param2) => this.HandleNpcClick((SceneObjectType) param1, (long) param2)));
        gameSystem.AddHander(EEventType.UI_Msg_ChatBubbleMsg, (EventSysCallBack) ((eventId, param1, param2) => this.HandleChatBubbleMsg((long) param1, (string) param2)));
        gameSystem.AddHander(EEventType.UI_Msg_VipLvUp, (EventSysCallBack) ((eventid, param1, param2) => this.UpdateVipLevel()));
        gameSystem.AddHander(EEventType.UI_Msg_HideOrShowOtherPeople, (EventSysCallBack) ((eventid, param1, param2) => this.HideOrShowName((bool) param1)));
        gameSystem.AddHander(EEventType.MountStatusWindowRefresh, (EventSysCallBack) ((eventId, param1, param2) => this.SetMountBtn()));
    }

    private void HideOrShowName(bool show)
    {
        this.HideOrShowName(show, this.m_nameLabels);
    }

    public virtual void InitState()
    {
    }

    public virtual void UpdateActivityLeftTime()
    {
        // Stops the repeating invoke once the activity has ended and lets InitState switch the
        // view.
        if (WorldBossSys.Instance.GetACEndLeft() <= 0)
        {
            this.CancelInvoke("UpdateActivityLeftTime");
            this.InitState();
        }
        else
        {
            string secToStr = TortaDorTools.GetSecToStr(WorldBossSys.Instance.GetACEndLeft());
            UnityEngine.Transform trans = this.GetTrans("activityBeginTime");
            int id = 80004;
            string[] paramList = new string[1] { secToStr };
            this.SetLabel(trans, TextData.GetText((EnumText) id, paramList));
        }
    }

    public virtual void UpdateResurrectionLeftTime()
    {
        // The countdown also stops when the activity ends before resurrection is due.
        if (WorldBossSys.Instance.GetResurrectionLeftTime() <= 0 || WorldBossSys.Instance.GetACEndLeft() <= 0)
        {
            this.CancelInvoke("UpdateResurrectionLeftTime");
            this.InitState();
        }
        else
        {
            string secToStr1 = TortaDorTools.GetSecToStr(WorldBossSys.Instance.GetResurrectionLeftTime());
            UnityEngine.Transform trans1 = this.GetTrans("resurrectionLabel");
            int id1 = 80012;
            string[] paramList1 = new string[1] { secToStr1 };
            this.SetLabel(trans1, TextData.GetText((EnumText) id1, paramList1));
            string secToStr2 = TortaDorTools.GetSecToStr(WorldBossSys.Instance.GetACEndLeft());
            UnityEngine.Transform trans2 = this.GetTrans("resurrectionEndLabel");
            int id2 = 80004;
            string[] paramList2 = new string[1] { secToStr2 };
            this.SetLabel(trans2, TextData.GetText((EnumText) id2, paramList2));
        }
    }

    public virtual System.Collections.Generic.List<int> GetCardList()
    {
        System.Collections.Generic.List<int> intList = new System.Collections.Generic.List<int>();
        // Team 16 is preferred. If it is missing or empty, team 1 is used, which is expected to
        // exist.
        if (CCardSys.Instance.m_cardTeamList.ContainsKey(16))
        {
            intList = CCardSys.Instance.m_cardTeamList[16];
            if (intList.Count == 0)
                intList = CCardSys.Instance.m_cardTeamList[1];
        }
        else
        {
            intList = CCardSys.Instance.m_cardTeamList[1];
        }
        return intList;
    }

    public virtual void InitCardRoot()
    {
        System.Collections.Generic.List<int> cardList = this.GetCardList();
        // All three slots are reset to the prompt first, then filled from the card list. A list
        // longer than 3 would look up slots that do not exist.
        for (int index = 0; index < 3; ++index)
        {
            UnityEngine.Transform trans = this.GetTrans("fujiang" + (object) index);
            this.SetActive(this.GetTrans(trans, "label"), true);
            this.SetLabel(this.GetTrans(trans, "label"), TextData.GetText(EnumText.ET_WB_ClickShanZhen));
            this.SetActive(this.GetTrans(trans, "ico_pic"), false);
        }
        for (int index = 0; index < cardList.Count; ++index)
        {
            UnityEngine.Transform trans = this.GetTrans("fujiang" + (object) index);
            this.SetActive(this.GetTrans(trans, "label"), false);
            this.SetActive(this.GetTrans(trans, "ico_pic"), true);
            CCardSys.CCard cardById = CCardSys.Instance.GetEnableCardByID(cardList[index]);
            this.InitCard(trans, cardById, 15);
        }
    }

    public virtual void HandleNpcClick(SceneObjectType type, long id)
    {
        if (type != SceneObjectType.NPC)
            return;
        WorldBossSys.CACPlayer lastFirstPlayer = WorldBossSys.Instance.GetLastFirstPlayer();
        // Builds a role from the last first-place player so the watch window can show them.
        // Callers rely on GetLastFirstPlayer not being null here.
        CRoleInfo roleInfo = new CRoleInfo(lastFirstPlayer.m_id, lastFirstPlayer.m_name, lastFirstPlayer.m_level, lastFirstPlayer.m_avatarID, 3, lastFirstPlayer.m_vipLevel);
        GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(roleInfo);
        UnityEngine.Vector3 vector3 = UnityEngine.Camera.main.WorldToScreenPoint(SceneManager.Instance.m_worldBossNPCPoint);
        vector3.z = 0.0f;
        UnityEngine.Vector3 worldPoint = UICamera.currentCamera.ScreenToWorldPoint(vector3);
        CWatchPeopleData watchPeopleData = new CWatchPeopleData(worldPoint, roleInfo);
        UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, (object) watchPeopleData);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true);
    }

    public virtual void OnEndCreateScene(EEventType eventId, object param1, object param2)
    {
        // The boss NPC is created only when there is a last first-place player.
        if (WorldBossSys.Instance.GetLastFirstPlayer() == null)
            return;
        SceneManager.Instance.CreateNPC(SceneNPCSysType.WorldBossNPC);
    }

    public virtual void OnSelfEnterScene(EEventType eventId, object param1, object param2)
    {
        this.AddNameLabel(param1 as SceneObject);
    }

    public virtual void OnSelfLeaveScene(EEventType eventId, object param1, object param2)
    {
        // Copies the dictionary first, because DelNameUI removes entries and a Dictionary cannot
        // be changed while it is being enumerated.
        System.Collections.Generic.Dictionary<SceneObjectID, SceneObjectLabel> dictionary = new System.Collections.Generic.Dictionary<SceneObjectID, SceneObjectLabel>();
        foreach (System.Collections.Generic.KeyValuePair<SceneObjectID, SceneObjectLabel> mNameLabel in this.m_nameLabels)
            dictionary.Add(mNameLabel.Key, mNameLabel.Value);
        foreach (System.Collections.Generic.KeyValuePair<SceneObjectID, SceneObjectLabel> keyValuePair in dictionary)
            this.DelNameUI(keyValuePair.Key);
        this.m_nameLabels.Clear();
    }

    public virtual void OnPlayerEnterScene(EEventType eventId, object param1, object param2)
    {
        SceneObject so = param1 as SceneObject;
        // Uses the Unity null check, so destroyed objects are skipped as well.
        if (!((UnityEngine.Object) null != (UnityEngine.Object) so))
            return;
        this.AddNameLabel(so);
    }

    public virtual void OnNPCEnterScene(EEventType eventId, object param1, object param2)
    {
        this.AddNameLabel(param1 as SceneObject);
    }

    public virtual void OnNPCLeaveScene(EEventType eventId, object param1, object param2)
    {
        this.DelNameUI((SceneObjectID) param1);
    }

    private void OnPetLeaveScene(EEventType eventId, object param1, object param2)
    {
        this.DelNameUI(param1 as SceneObjectID);
    }

    private void OnPetEnterScene(EEventType eventId, object param1, object param2)
    {
        this.AddNameLabel(param1 as SceneObject);
    }

    public virtual void ShowOrHidenLabel(EEventType eventId, object param1, object param2)
    {
        SceneObject a = param1 as SceneObject;
        bool flag = (bool) param2;
        // Objects without a label are ignored.
        if (!this.m_nameLabels.ContainsKey(a.GetID()))
            return;
        UILabel[] componentsInChildren = this.m_nameLabels[a.GetID()].m_nameTrans.GetComponentsInChildren<UILabel>();
        foreach (UILabel label in componentsInChildren)
            label.enabled = flag;
    }

    public virtual void OnPlayerLeaveScene(EEventType eventId, object param1, object param2)
    {
        this.DelNameUI((SceneObjectID) param1);
    }

    protected override void UpdatePerSecond()
    {
    }

    protected void Update()
    {
        base.Update();
        // Labels and bubbles are repositioned every frame after the base update.
        this.UpdateNameLabel();
    }

    public virtual void SetNameGO()
    {
    }

    public virtual void InitNameLabel()
    {
        SceneManager.Instance.ForeachSceneObjectByValue(new System.Action<SceneObject>(this.AddNameLabel));
    }

    public virtual void AddNameLabel(SceneObject so)
    {
        // One name label per scene object id. Repeated enter events are ignored.
        if (this.m_nameLabels.ContainsKey(so.GetID()))
            return;
        UnityEngine.GameObject gameObject = (UnityEngine.GameObject) null;
        switch (so.SceneObjectType)
        {
            case SceneObjectType.Self:
                gameObject = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "label_selfname", RessStorgeType.RST_Never, false) as UnityEngine.GameObject;
                gameObject.name = "label_selfname";
                break;
            case SceneObjectType.Player:
                gameObject = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "label_playername", RessStorgeType.RST_Never, false) as UnityEngine.GameObject;
                break;
            case SceneObjectType.NPC:
                gameObject = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "label_npcname", RessStorgeType.RST_Never, false) as UnityEngine.GameObject;
                break;
            case SceneObjectType.Pet:
                gameObject = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "label_petname", RessStorgeType.RST_Never, false) as UnityEngine.GameObject;
                break;
        }
        if (NullUtil.IsNull((UnityEngine.Object) gameObject))
            return;
        gameObject.name = so.SceneObjectType.ToString() + "_" + (object) so.GetID().rid;
        this.AddNameLabel(so, gameObject.transform);
    }

    public void InitChatBubble()
    {
        this.m_emotionIdList = GameRoot.GetGameSystem<CChatSys>().getEmotionIdList();
    }

    public void HandleChatBubbleMsg(long roleId, string msg)
    {
        SceneObjectID objID = new SceneObjectID();
        objID.rid = roleId;
        objID.type = roleId != CAccMgr.Instance.RID ? SceneObjectIDType.Player : SceneObjectIDType.Self;
        SceneObject sceneObject = SceneManager.Instance.GetSceneObject(objID);
        if (!((UnityEngine.Object) sceneObject != (UnityEngine.Object) null))
            return;
        this.AddChatLabel(sceneObject, msg);
    }

    public void AddChatLabel(SceneObject so, string msg)
    {
        UnityEngine.GameObject playerChatGB = ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "PlayerChatItem", RessStorgeType.RST_Never, false) as UnityEngine.GameObject;
        if (NullUtil.IsNull((UnityEngine.Object) playerChatGB))
            return;
        this.SetActive(playerChatGB.transform, true);
        this.SetNameLabelPos(playerChatGB.transform, so.transform);
        string rtString = this.ShowChatContent(playerChatGB.transform, msg);
        // An empty result falls back to the raw message when sizing the background.
        if (rtString == "")
            rtString = msg;
        UnityEngine.Vector2 vector2 = NGUIText.CalculatePrintedSize(rtString);
        // Width adds 20 units of padding. Height keeps 60 for a one-line text (y = 30 gives (1 -
        // 1) * 30 + 60 = 60) and adds 30 per extra line (y = 60 gives 90).
        this.ResetSpriteSize(this.GetTrans(playerChatGB.transform, "backBG"), new UnityEngine.Vector2(vector2.x + 20f, (float) ((double) vector2.y / 30.0 - 1.0) * 30f + 60f));
        playerChatGB.transform.parent = this.m_nameRoot;
        // Multi-line bubbles lower the emotion root by 5 units.
        if ((double) vector2.y > 30.0)
            this.GetTrans(playerChatGB.transform, "emotion_root").localPosition = new UnityEngine.Vector3(-10f, 43.5f, 0.0f);
        else
            this.GetTrans(playerChatGB.transform, "emotion_root").localPosition = new UnityEngine.Vector3(-10f, 48.5f, 0.0f);
        UITweener component = playerChatGB.GetComponent<UITweener>();
        if ((UnityEngine.Object) component != (UnityEngine.Object) null)
        {
            component.ResetToBeginning();
            component.enabled = true;
            component.onFinished.Clear();
            // Removing the entry and destroying the bubble happen only when the tween finishes. A
            // bubble with no UITweener stays listed in m_playerChatDic.
            component.onFinished.Add(new EventDelegate((EventDelegate.Callback) (() =>
            {
                if (this.m_playerChatDic.ContainsKey(so.GetID()) && (UnityEngine.Object) this.m_playerChatDic[so.GetID()].m_nameTrans == (UnityEngine.Object) playerChatGB.transform)
                    this.m_playerChatDic.Remove(so.GetID());
                UnityEngine.Object.Destroy((UnityEngine.Object) playerChatGB);
            })));
        }
        // A new bubble for an object replaces the tracked entry of that object's previous bubble.
        this.m_playerChatDic[so.GetID()] = new SceneObjectLabel(so, playerChatGB.transform);
    }

    public string ShowChatContent(UnityEngine.Transform trans, string msg)
    {
        string query = msg;
        // Each emotion id becomes four spaces so the label reserves room for the icon drawn over
        // it. Every id gets its own position list, so a duplicate id in m_emotionIdList would make
        // Dic.Add throw.
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<UnityEngine.Vector2>> Dic = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<UnityEngine.Vector2>>();
        for (int index = 0; index < this.m_emotionIdList.Count; ++index)
        {
            string emotionId = this.m_emotionIdList[index];
            query = query.Replace(emotionId, "    ");
            System.Collections.Generic.List<UnityEngine.Vector2> vector2List = new System.Collections.Generic.List<UnityEngine.Vector2>();
            Dic.Add(emotionId, vector2List);
        }
        this.SetLabel(this.GetTrans(trans, "value"), query);
        string str = this.computeEmotionPos_new(trans, msg, Dic, query);
        this.showEmotionByPosDic(trans, Dic, msg);
        return str;
    }

    public string computeEmotionPos_new(UnityEngine.Transform trans, string msg, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<UnityEngine.Vector2>> emotionIdStrPosDic, string computeStr)
    {
        string wrapText;
        // Measures the whole placeholder text once wrapped. Its height tells how many lines the
        // bubble has; one line measures 30.
        NGUIText.WrapText(computeStr, out wrapText, true);
        UnityEngine.Vector2 vector2_1 = NGUIText.CalculatePrintedSize(wrapText);
        int length1 = 0;
        // For multi-line text, finds the shortest prefix whose wrapped height already equals the
        // full height. That index is where the last line starts. length1 stays 0 for single-line
        // text.
        if ((double) vector2_1.y > 30.0)
        {
            for (int length2 = 0; length2 < computeStr.Length; ++length2)
            {
                string str = computeStr.Substring(0, length2);
                NGUIText.WrapText(str, out wrapText, true);
                if ((double) NGUIText.CalculatePrintedSize(wrapText).y == (double) vector2_1.y)
                {
                    length1 = length2;
                    break;
                }
            }
        }
        string str1 = "";
        string s1 = msg;
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<UnityEngine.Vector2>> Dic = emotionIdStrPosDic;
        UnityEngine.Vector2 vector2_2 = UnityEngine.Vector2.zero;
        int num = 0;
        // Consumes s1 one emotion at a time, earliest occurrence first. str1 builds up the text as
        // shown on the label, so each icon is placed after the text before it.
        while (this.msgIsContainOfEmotionId(s1))
        {
            // num1 ends as the smallest index of any emotion id in s1, or -1 if none is found.
            int num1 = -1;
            for (int index = 0; index < this.m_emotionIdList.Count; ++index)
            {
                int pos = s1.IndexOf(this.m_emotionIdList[index]);
                if (pos >= 0 && (num1 < 0 || pos < num1))
                    num1 = pos;
            }
            // When several ids match at the same index, the first one in m_emotionIdList wins.
            for (int index = 0; index < this.m_emotionIdList.Count; ++index)
            {
                string emotionId = this.m_emotionIdList[index];
                if (num1 == s1.IndexOf(emotionId))
                {
                    // msg always contains s1, so any id found in s1 appears in msg at least once.
                    if (this.ComputeEmotionAppearTime(msg, emotionId) <= 0)
                        break;
                    // Text before the first occurrence of this id.
                    string str2 = s1.Split(new string[1]{ emotionId }, System.StringSplitOptions.None)[0];
                    str1 += str2;
                    // Positions are cached per exact message text and id. When the same message is
                    // repeated, the cached positions are reused instead of being measured again.
                    if (this.CurChatTypeContianKey(msg, emotionId))
                    {
                        this.SetEmotionPosFromSaveDic(trans, msg, emotionId);
                    }
                    else
                    {
                        // The prefix plus the text after this id shows whether this id's line
                        // wraps.
                        string twoSplitStringOfLast = this.getTwoSplitStringOfLast(s1, emotionId);
                        NGUIText.WrapText(str1 + twoSplitStringOfLast, out string _2, true);
                        UnityEngine.Vector2 vector2_4 = NGUIText.CalculatePrintedSize(_2);
                        // The wrapped text breaks a line. The icon goes on the new line, measured
                        // from the text after the first break.
                        if (_2.Contains("\n") && _2.IndexOf("\n") < str1.Length)
                        {
                            vector2_2 = UnityEngine.Vector2.zero;
                            vector2_2.y -= vector2_4.y / 2f;
                            vector2_2.y += 15f;
                            // The substring starts after the first "\n" of the wrapped text. This
                            // assumes str1 has at least that many characters.
                            string str3 = str1.Substring(_2.IndexOf("\n") + 1, str1.Length - (_2.IndexOf("\n") + 1));
                            NGUIText.WrapText(str3, out _2, true);
                            vector2_4 = NGUIText.CalculatePrintedSize(_2);
                            vector2_2.x = vector2_4.x - 34f;
                        }
                        else
                        {
                            NGUIText.WrapText(str1, out _2, true);
                            vector2_4 = NGUIText.CalculatePrintedSize(_2);
                            // Taken when the prefix ends on a line above the last line of
                            // multi-line text, or when the whole text is one line.
                            if ((double) vector2_4.y < (double) vector2_1.y && (double) vector2_1.y > 30.0 || (double) vector2_1.y == 30.0)
                            {
                                // The prefix fits within the full width minus a 5-unit margin, so
                                // the icon sits right after it on the same row.
                                if ((double) vector2_4.x <= (double) vector2_1.x - 5.0)
                                {
                                    vector2_2 = UnityEngine.Vector2.zero;
                                    // With no text before it, the icon moves 5 units left so it
                                    // lines up with the bubble edge.
                                    if (str1 == "")
                                        vector2_2.x = vector2_4.x - 5f;
                                    else
                                        vector2_2.x = vector2_4.x;
                                    if ((double) vector2_1.y > 30.0)
                                        vector2_2.y += 13f;
                                    else
                                        vector2_2.y += 8f;
                                }
                                else if (num == 0)
                                {
                                    ++num;
                                    vector2_2 = UnityEngine.Vector2.zero;
                                    vector2_2.x = vector2_4.x - vector2_1.x - 13f;
                                    vector2_2.y -= vector2_4.y / 2f;
                                    vector2_2.y += 0.0f;
                                    str1 += "    ";
                                }
                                else
                                {
                                    vector2_2 = UnityEngine.Vector2.zero;
                                    vector2_2.x = vector2_4.x - vector2_1.x + 5f;
                                    vector2_2.y -= vector2_4.y / 2f;
                                    vector2_2.y += 15f;
                                }
                            }
                            else
                            {
                                // The prefix reaches the last line, so only the last line's part
                                // is measured for x.
                                string s2 = str1.Substring(length1, str1.Length - length1);
                                NGUIText.WrapText(s2, out _2, true);
                                vector2_4 = NGUIText.CalculatePrintedSize(_2);
                                vector2_2 = UnityEngine.Vector2.zero;
                                // An icon placed before any overflow gets 18 units of padding.
                                // Later icons get -5 instead.
                                if (num == 0)
                                    vector2_2.x = vector2_4.x + 18f;
                                else
                                    vector2_2.x = vector2_4.x - 5f;
                                vector2_2.y -= vector2_1.y / 2f;
                                vector2_2.y += 15f;
                            }
                        }
                        // The offset is stored only when it was computed here. Cached ones were
                        // drawn directly above.
                        Dic[emotionId].Add(vector2_2);
                    }
                    // Keeps str1 in step with the placeholder text, where this id was replaced by
                    // four spaces.
                    str1 += "    ";
                    s1 = this.getTwoSplitStringOfLast(s1, emotionId);
                    break;
                }
            }
        }
        // Returns the text as displayed, with the placeholders included. AddChatLabel uses it to
        // size the bubble background.
        return str1 + s1;
    }

    public bool msgIsContainOfEmotionId(string msg)
    {
        for (int index = 0; index < this.m_emotionIdList.Count; ++index)
        {
            if (msg.Contains(this.m_emotionIdList[index]))
                return true;
        }
        return false;
    }

    public string getTwoSplitStringOfLast(string msg, string emotionIdStr)
    {
        int startIndex = msg.IndexOf(emotionIdStr);
        return msg.Substring(startIndex + emotionIdStr.Length, msg.Length - (startIndex + emotionIdStr.Length));
    }

    public void showEmotionByPosDic(UnityEngine.Transform trans, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<UnityEngine.Vector2>> emotionIdStrPosDic, string msg)
    {
        using (System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<UnityEngine.Vector2>>.KeyCollection.Enumerator enumerator1 = emotionIdStrPosDic.Keys.GetEnumerator())
        {
            while (enumerator1.MoveNext())
            {
                string current = enumerator1.Current;
                System.Collections.Generic.List<UnityEngine.Vector2> vector2List = emotionIdStrPosDic[current];
                using (System.Collections.Generic.List<UnityEngine.Vector2>.Enumerator enumerator2 = vector2List.GetEnumerator())
                {
                    while (enumerator2.MoveNext())
                    {
                        UnityEngine.Vector2 current1 = enumerator2.Current;
                        this.AddEmotionIcoGB(trans, current1, current);
                        this.addEmotionPosToSaveDic(msg, current, current1);
                    }
                }
            }
        }
    }

    public void SetEmotionPosFromSaveDic(UnityEngine.Transform trans, string msg, string emotionIdStr)
    {
        // Callers must check CurChatTypeContianKey first. The indexer throws when the message or
        // id is not cached.
        System.Collections.Generic.List<UnityEngine.Vector2> vector2List = this.m_EmotionPosDic[msg].m_EmotionPosDic[emotionIdStr];
        for (int index = 0; index < vector2List.Count; ++index)
            this.AddEmotionIcoGB(trans, vector2List[index], emotionIdStr);
    }

    /// <summary>
    /// Groups positions under the full message text, so identical messages share one entry.
    /// </summary>
    public void addEmotionPosToSaveDic(string msg, string emotionIdStr, UnityEngine.Vector2 pos)
    {
        if (this.m_EmotionPosDic.ContainsKey(msg))
        {
            this.m_EmotionPosDic[msg].Add(emotionIdStr, pos);
        }
        else
        {
            CChatSys.CEmotionItemPosInfo emotionItemPosInfo = new CChatSys.CEmotionItemPosInfo(msg);
            emotionItemPosInfo.Add(emotionIdStr, pos);
            this.m_EmotionPosDic.Add(msg, emotionItemPosInfo);
        }
    }

    public bool CurChatTypeContianKey(string msg, string emotionIdStr)
    {
        return this.m_EmotionPosDic.ContainsKey(msg) && this.m_EmotionPosDic[msg].m_EmotionPosDic.ContainsKey(emotionIdStr);
    }

    public int ComputeEmotionAppearTime(string sourceStr, string emotionStr)
    {
        // Counts non-overlapping occurrences from the length lost by removing them. For example,
        // an 8-character source with two 2-character matches gives (8 - 4) / 2 = 2.
        return (sourceStr.Length - sourceStr.Replace(emotionStr, "").Length) / emotionStr.Length;
    }

    public void AddEmotionIcoGB(UnityEngine.Transform parentTrans, UnityEngine.Vector2 pos, string emotionIdStr)
    {
        UnityEngine.GameObject instantiateAsset = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "input_show_emotion_item", RessStorgeType.RST_Never, false) as UnityEngine.GameObject;
        UnityEngine.Transform transform = instantiateAsset.transform;
        transform.parent = this.GetTrans(parentTrans, "emotion_root");
        transform.localScale = UnityEngine.Vector3.one;
        UnityEngine.Vector3 vector3 = UnityEngine.Vector3.zero;
        UnityEngine.Vector2 vector2 = transform.GetComponent<UISprite>().localSize;
        // The stored offset is the icon's corner. Half the sprite size centres it, and y is
        // lowered by a further 7 units.
        vector3.x = pos.x + vector2.x / 2f;
        vector3.y = (float) ((double) pos.y + (double) vector2.y / 2.0 - 7.0);
        transform.localPosition = vector3;
        // The sprite name is "faces_" plus the piece after the first 'e'. An id with no 'e' would
        // make strArray[1] throw.
        string[] strArray = emotionIdStr.Split('e');
        this.SetSprite(transform, "faces_" + strArray[1]);
    }

    public string getIndexOfEmotionIdStr(string sourceStr, string splitStr)
    {
        return sourceStr.Substring(sourceStr.IndexOf(splitStr) + splitStr.Length);
    }

    public virtual void AddNameLabel(SceneObject so, UnityEngine.Transform trans)
    {
        this.SetActive(trans, true);
        if ((UnityEngine.Object) so != (UnityEngine.Object) null && (UnityEngine.Object) so.transform != (UnityEngine.Object) null)
        {
            trans.parent = this.m_nameRoot;
            this.SetNameLabelPos(trans, so.transform);
            this.SetNameLabelText(so, trans);
            NGUITools.SetLayer(trans.gameObject, this.m_nameRoot.gameObject.layer);
            SceneObjectLabel sceneObjectLabel = new SceneObjectLabel(so, trans);
            this.m_nameLabels.Add(so.GetID(), sceneObjectLabel);
            // Visibility is reapplied after every add, so a new label follows the current
            // show-others setting.
            this.HideOrShowName(SceneManager.Instance.m_showOtherPeople);
        }
        else
            UnityEngine.Object.Destroy((UnityEngine.Object) trans.gameObject);
    }

    public virtual void SetNameLabelText(SceneObject so, UnityEngine.Transform trans)
    {
        zenrelin.ResChengHao titleData = so.GetTitleData();
        UnityEngine.Transform trans1 = this.GetTrans(trans, "ico_title");
        if (titleData != null && !so.GetHideTitleFlag())
        {
            this.SetActive(trans1, true);
            CPlayerTitleSys.SetTitle(trans1, titleData, 153f, false, true);
        }
        else
            this.SetActive(trans1, false);
        string name = so.GetName();
        if (GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
        {
            // In guild-war battle, self and own-guild members are shown in one colour, other pets
            // in another, and everyone else in red.
            if (so.SceneObjectType == SceneObjectType.Self || so.GetGuildName() != null && so.GetGuildName().Equals(GuildSys.Instance.GetGuildName()))
            {
                TortaDorUITools.SetLabel(this.GetTrans(trans, "uname"), "[f6b202]" + name);
            }
            else
            {
                if (so.SceneObjectType == SceneObjectType.Pet)
                    TortaDorUITools.SetLabel(this.GetTrans(trans, "uname"), "[ffe1ad]" + name);
                else
                    TortaDorUITools.SetLabel(this.GetTrans(trans, "uname"), "[ff0e0e]" + name);
            }
        }
        else
            TortaDorUITools.SetLabel(this.GetTrans(trans, "uname"), "[ffe1ad]" + name);
        UnityEngine.Transform trans2 = this.GetTrans(trans, "level");
        // VIP level 0 hides the badge and leaves the name position unchanged.
        if (so.GetVipLevel() == 0)
        {
            this.SetActive(trans2, false);
        }
        else
        {
            this.SetActive(trans2, true);
            int vipLevel = so.GetVipLevel();
            zenrelin.VIP vip = (object) ResourceSys.Instance.GetEntry<zenrelin.ResVIPList>((object) vipLevel) as zenrelin.VIP;
            TortaDorUITools.SetSprite(this.GetTrans(trans2, "bg"), vip.headicon);
            TortaDorUITools.SetLabel(this.GetTrans(trans2, "num"), TortaDorTools.AssembleStr("V", (object) vipLevel));
            UISprite component = this.GetTrans(trans2, "bg").GetComponent<UISprite>();
            // Shifts the name right by half the VIP badge width, measured from the local origin.
            int num = component.width / 2;
            this.GetTrans(trans, "uname").localPosition = this.local + new UnityEngine.Vector3((float) num, 0.0f, 0.0f);
        }
        string str = "";
        // A null or empty guild name hides the tag. Types other than Self and Player set an empty
        // tag.
        if (so.GetGuildName() == null || so.GetGuildName().Equals(""))
        {
            this.SetActive(this.GetTrans(trans, "guildname"), false);
        }
        else
        {
            switch (so.SceneObjectType)
            {
                case SceneObjectType.Self:
                    str = "<" + so.GetGuildName() + ">";
                    break;
                case SceneObjectType.Player:
                    // Members of the player's own guild get one colour, other guilds another.
                    str = !(so.GetGuildName() == GuildSys.Instance.GetGuildName()) ? "[d51ddc]<" + so.GetGuildName() + ">" : "[0095d3]<" + so.GetGuildName() + ">";
                    break;
            }
            TortaDorUITools.SetLabel(this.GetTrans(trans, "guildname"), str);
        }
    }

    public virtual void UpdateVipLevel()
    {
        int vipLv = VipSys.Instance.GetVipLv();
        zenrelin.VIP vip = (object) ResourceSys.Instance.GetEntry<zenrelin.ResVIPList>((object) vipLv) as zenrelin.VIP;
        UnityEngine.Transform trans1 = this.GetTrans(this.m_nameRoot, SceneObjectType.Self.ToString() + "_" + (object) CAccMgr.Instance.RID);
        if ((UnityEngine.Object) trans1 == (UnityEngine.Object) null)
            return;
        UnityEngine.Transform trans2 = this.GetTrans(trans1, "level");
        // When the badge was hidden before, the name is also shifted to make room for it.
        if (trans2.gameObject.activeSelf)
        {
            this.SetSprite(this.GetTrans(trans2, "bg"), vip.headicon);
            this.SetLabel(this.GetTrans(trans2, "num"), TortaDorTools.AssembleStr("V", (object) vipLv));
        }
        else
        {
            this.SetActive(trans2, true);
            this.SetSprite(this.GetTrans(trans2, "bg"), vip.headicon);
            this.SetLabel(this.GetTrans(trans2, "num"), TortaDorTools.AssembleStr("V", (object) vipLv));
            UISprite component = this.GetTrans(trans2, "bg").GetComponent<UISprite>();
            int num = component.width / 2;
            this.GetTrans(trans1, "uname").localPosition = this.local + new UnityEngine.Vector3((float) num, 0.0f, 0.0f);
        }
    }

    public virtual void DelNameUI(SceneObjectID id)
    {
        if (!this.m_nameLabels.ContainsKey(id))
            return;
        SceneObjectLabel mNameLabel = this.m_nameLabels[id];
        // Labels are only deactivated, not destroyed.
        this.SetActive(mNameLabel.m_nameTrans, false);
        this.m_nameLabels.Remove(id);
    }

    public virtual void UpdateNameLabel()
    {
        // Nothing here may add to or remove from m_nameLabels, or the enumeration throws.
        foreach (SceneObjectID key in this.m_nameLabels.Keys)
        {
            SceneObjectLabel mNameLabel = this.m_nameLabels[key];
            if (!NullUtil.IsNull((UnityEngine.Object) mNameLabel.m_so))
                this.SetNameLabelPos(mNameLabel.m_nameTrans, mNameLabel.m_so.transform);
        }
        foreach (System.Collections.Generic.KeyValuePair<SceneObjectID, SceneObjectLabel> keyValuePair in this.m_playerChatDic)
        {
            SceneObjectLabel mNameLabel = keyValuePair.Value;
            if (!NullUtil.IsNull((UnityEngine.Object) mNameLabel.m_so))
                this.SetNameLabelPos(mNameLabel.m_nameTrans, mNameLabel.m_so.transform);
        }
    }

    public virtual void SetNameLabelPos(UnityEngine.Transform name, UnityEngine.Transform go)
    {
        float num1 = 0.0f;
        UnityEngine.Transform transform = go;
        // A rider under a mount parent is anchored to the mount's controller instead of its own.
        if ((UnityEngine.Object) go.parent != (UnityEngine.Object) null && go.parent.name.Contains("P_mount01"))
        {
            ScenePlayer component = go.GetComponent<ScenePlayer>();
            if ((UnityEngine.Object) component != (UnityEngine.Object) null && (UnityEngine.Object) component.MountSo != (UnityEngine.Object) null)
            {
                transform = component.MountSo.transform;
                num1 = 1f;
            }
        }
        UnityEngine.CharacterController component1 = transform.GetComponent<UnityEngine.CharacterController>();
        // An object without a CharacterController keeps its label wherever it was last placed.
        if (NullUtil.IsNull((UnityEngine.Object) component1) || (UnityEngine.Object) name == (UnityEngine.Object) null)
            return;
        // The label sits above the head: half the controller height plus its center y, scaled by
        // the x scale, plus 0.4, plus 1 more when mounted. For example, height 2, center.y 1 and
        // scale 1 give 2.4.
        float num2 = (float) ((double) component1.height / 2.0 + (double) component1.center.y) * transform.transform.localScale.x + 0.4f + num1;
        UnityEngine.Vector3 position = transform.transform.position + new UnityEngine.Vector3(0.0f, num2, 0.0f);
        // The world point is projected by the main camera, flattened to z 0, then turned back into
        // world space by the UI camera.
        UnityEngine.Vector3 point = UnityEngine.Camera.main.WorldToScreenPoint(position);
        point.z = 0.0f;
        if (NullUtil.IsNull((UnityEngine.Object) this.m_cameraStruct.m_camera))
            return;
        UnityEngine.Vector3 vector3 = this.m_cameraStruct.m_camera.ScreenToWorldPoint(point);
        name.position = vector3;
        name.localScale = UnityEngine.Vector3.one;
    }

    private void SetMountBtn()
    {
        this.SetActive(this.GetTrans("mount_btn"), false);
    }

    public System.Collections.Generic.List<UnityEngine.Transform> m_nameTrans = new System.Collections.Generic.List<UnityEngine.Transform>();
    public System.Collections.Generic.Dictionary<SceneObjectID, SceneObjectLabel> m_nameLabels = new System.Collections.Generic.Dictionary<SceneObjectID, SceneObjectLabel>();
    public System.Collections.Generic.Dictionary<SceneObjectLabel, GuildWarWaitRoot.UpdatePerSecondFunc> m_updatePerSecondDic = new System.Collections.Generic.Dictionary<SceneObjectLabel, GuildWarWaitRoot.UpdatePerSecondFunc>();
    private System.Collections.Generic.List<string> m_emotionIdList = new System.Collections.Generic.List<string>();
    private System.Collections.Generic.Dictionary<SceneObjectID, SceneObjectLabel> m_playerChatDic = new System.Collections.Generic.Dictionary<SceneObjectID, SceneObjectLabel>();
    private System.Collections.Generic.Dictionary<string, CChatSys.CEmotionItemPosInfo> m_EmotionPosDic = new System.Collections.Generic.Dictionary<string, CChatSys.CEmotionItemPosInfo>();
    public UnityEngine.Vector3 local = new UnityEngine.Vector3(0f, 0f, 0f);

    public delegate void UpdatePerSecondFunc(SceneObjectLabel so);
}
