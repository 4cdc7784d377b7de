/// <summary>
/// Runs the wait-screen window: it keeps a world-space name label and chat bubble for each scene
/// object, moves them to follow their objects every frame, and handles a few button clicks.
/// CreateWindow subscribes to scene events through AddEventHandlers. Enter events reach
/// AddNameLabel, which instantiates a prefab chosen by object type, positions and fills it, and
/// records it in m_nameLabels under the object's id. Leave events reach DelNameUI, which hides the
/// label and drops its entry. Chat messages become bubbles tracked in m_playerChatDic; emotion ids
/// in the text are swapped for spaces, and icons are placed by measuring the wrapped text, with
/// each message's icon positions cached in m_EmotionPosDic for reuse. Timer labels read
/// WorldBossSys, and three card slots show the team that GetCardList picks.
/// </summary>
public class GuildWarWaitRoot : WindowRoot
{
    /// <summary>
    /// Parent of every name label and chat bubble. AddNameLabel copies its layer onto new labels,
    /// and UpdateVipLevel looks up the self label under it by name.
    /// </summary>
    public UnityEngine.Transform m_nameRoot;
    public UnityEngine.Transform m_waitTimeTrans;
    /// <summary>
    /// Assigned in CreateWindow, so UpdateServeTimeShow writes to a null transform if it runs
    /// before the window is created.
    /// </summary>
    public UnityEngine.Transform m_serveTimeTrans;
    public int m_selfLabelUpdateTimes;
    public string m_guildName;

    public override void InitWindow(bool open = true, int state = 0)
    {
        base.InitWindow(open, state);
        // The button's look is taken from SceneManager's current flag, so it matches the
        // show-others state when the window opens.
        this.InitInvisibleBtn(this.GetTrans("invisible_btn"), SceneManager.Instance.m_showOtherPeople);
        // In this class SetMountBtn only hides mount_btn, so the mount button starts hidden.
        this.SetMountBtn();
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Handlers are registered before SetNameGO runs, so a subclass building name objects there
        // already receives scene events.
        this.AddEventHandlers();
        this.SetNameGO();
        this.m_serveTimeTrans = this.GetTrans("txt_serve_time");
    }

    protected override void HandleWidgetClick(UnityEngine.GameObject gb)
    {
        // Clicks rejected by CheckBtnCanClick stop here and never reach the base handler; no click
        // sound is requested.
        if (!this.CheckBtnCanClick(gb, _playSound: false))
            return;
        base.HandleWidgetClick(gb);
        string widgetName = gb.name;
        // Any widget whose name contains "fujiang", such as the slots fujiang0 to fujiang2 filled
        // by InitCardRoot, falls into a single case.
        if (widgetName.Contains("fujiang"))
            widgetName = "fujiang";
        switch (widgetName)
        {
            case "fujiang":
                this.HandleClickFujiang();
                break;
            case "invisible_btn":
                // The event carries the inverted flag. The button is then redrawn from
                // m_showOtherPeople, so it shows whatever value that flag holds once the event has
                // been dispatched.
                EventSys.Instance.AddEventNow(EEventType.UI_Msg_HideOrShowOtherPeople, (object) !SceneManager.Instance.m_showOtherPeople, (object) null);
                this.InitInvisibleBtn(gb.transform, SceneManager.Instance.m_showOtherPeople);
                break;
            case "mount_btn":
                // Requests the opposite of the current mount state. The button itself is refreshed
                // later by the MountStatusWindowRefresh handler.
                EventSys.Instance.AddEvent(EEventType.MountStatusSelfChange, (object) !MountSys.Instance.m_selfOnMount, (object) null);
                break;
        }
    }

    protected void UpdateServeTimeShow()
    {
        System.DateTime currentDate = TimerSys.Instance.GetCurrentDate();
        // Seconds since midnight, for example 14:05:09 gives 14*3600 + 5*60 + 9 = 50709, which
        // GetSecToStr formats for the label.
        int time = currentDate.Hour * 3600 + currentDate.Minute * 60 + currentDate.Second;
        this.SetLabel(this.m_serveTimeTrans, TortaDorTools.GetSecToStr(time));
    }

    public virtual void HandleClickFujiang()
    {
        // The OK callback goes into a static field of HandleCardSelectWindow, so the most recent
        // assignment is the one that runs. On OK it plays a sound, redraws the slots through
        // InitCardRoot and closes the selection window.
        HandleCardSelectWindow.m_okBtnFunc = (HandleCardSelectWindow.CallBack) (() =>
        {
            SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);
            this.InitCardRoot();
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, false);
        });
        // Opens the selection window with 16, the same team key that GetCardList checks first.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, RessType.RT_Window, true, 16, "", (System.Action) null);
    }

    public void CleanWindowDetial()
    {
        // Only the per-second dictionary is cleared; name labels, chat bubbles and cached emotion
        // positions stay as they are.
        this.m_updatePerSecondDic.Clear();
    }

    public virtual void AddEventHandlers()
    {
        // Each call registers a fresh set of handlers, so calling this again adds a second handler
        // for each event.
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
        // These lambdas unbox param1 and param2 directly, so the events must carry exactly these
        // types or the cast throws InvalidCastException.
        gameSystem.AddHander(EEventType.SceneObjectClicked, (EventSysCallBack) ((eventId, param1, param2) => this.HandleNpcClick((SceneObjectType) param1, (long) param2)));
        gameSystem.AddHander(EEventType.UI_Msg_ChatBubbleMsg, (EventSysCallBack) ((eventId, param1, param2) => this.HandleChatBubbleMsg((long) param1, (string) param2)));
        gameSystem.AddHander(EEventType.UI_Msg_VipLvUp, (EventSysCallBack) ((eventid, param1, param2) => this.UpdateVipLevel()));
        // The new visibility comes from the event payload rather than from SceneManager.
        gameSystem.AddHander(EEventType.UI_Msg_HideOrShowOtherPeople, (EventSysCallBack) ((eventid, param1, param2) => this.HideOrShowName((bool) param1)));
        gameSystem.AddHander(EEventType.MountStatusWindowRefresh, (EventSysCallBack) ((eventId, param1, param2) => this.SetMountBtn()));
    }

    private void HideOrShowName(bool show)
    {
        // Applies the flag to every label tracked in m_nameLabels through the base overload.
        this.HideOrShowName(show, this.m_nameLabels);
    }

    /// <summary>
    /// Empty hook, called when a countdown in UpdateActivityLeftTime or UpdateResurrectionLeftTime
    /// runs out.
    /// </summary>
    public virtual void InitState()
    {
    }

    public virtual void UpdateActivityLeftTime()
    {
        // Meant to run as a named repeating invoke. CancelInvoke matches by the method name
        // string, so renaming this method stops the cancel from working. At zero or below the
        // repeat stops and InitState runs.
        if (WorldBossSys.Instance.GetACEndLeft() <= 0)
        {
            this.CancelInvoke("UpdateActivityLeftTime");
            this.InitState();
        }
        else
        {
            string endLeftStr = TortaDorTools.GetSecToStr(WorldBossSys.Instance.GetACEndLeft());
            this.SetLabel(this.GetTrans("activityBeginTime"), TextData.GetText((EnumText) 80004, new string[1] { endLeftStr }));
        }
    }

    public virtual void UpdateResurrectionLeftTime()
    {
        // The repeat stops as soon as either countdown reaches zero. Until then both the
        // resurrection label and the activity-end label are refreshed on each tick.
        if (WorldBossSys.Instance.GetResurrectionLeftTime() <= 0 || WorldBossSys.Instance.GetACEndLeft() <= 0)
        {
            this.CancelInvoke("UpdateResurrectionLeftTime");
            this.InitState();
        }
        else
        {
            string resurrectionLeftStr = TortaDorTools.GetSecToStr(WorldBossSys.Instance.GetResurrectionLeftTime());
            this.SetLabel(this.GetTrans("resurrectionLabel"), TextData.GetText((EnumText) 80012, new string[1] { resurrectionLeftStr }));
            string endLeftStr = TortaDorTools.GetSecToStr(WorldBossSys.Instance.GetACEndLeft());
            this.SetLabel(this.GetTrans("resurrectionEndLabel"), TextData.GetText((EnumText) 80004, new string[1] { endLeftStr }));
        }
    }

    public virtual System.Collections.Generic.List<int> GetCardList()
    {
        System.Collections.Generic.List<int> cardIdList = new System.Collections.Generic.List<int>();
        // Team 16 is used when it exists and is non-empty; otherwise team 1 is used. The list held
        // in CCardSys is returned directly, not a copy, so callers that change it change the
        // stored team. If team 1 is needed but absent, the indexer throws KeyNotFoundException.
        if (CCardSys.Instance.m_cardTeamList.ContainsKey(16))
        {
            cardIdList = CCardSys.Instance.m_cardTeamList[16];
            if (cardIdList.Count == 0)
                cardIdList = CCardSys.Instance.m_cardTeamList[1];
        }
        else
        {
            cardIdList = CCardSys.Instance.m_cardTeamList[1];
        }
        return cardIdList;
    }

    public virtual void InitCardRoot()
    {
        System.Collections.Generic.List<int> cardList = this.GetCardList();
        // First resets all three slots to the prompt text with no icon. The second loop then fills
        // the first cardList.Count slots, so with 2 cards slots 0 and 1 show icons and slot 2
        // keeps the prompt.
        for (int index = 0; index < 3; ++index)
        {
            UnityEngine.Transform slotTrans = this.GetTrans("fujiang" + (object) index);
            this.SetActive(this.GetTrans(slotTrans, "label"), true);
            this.SetLabel(this.GetTrans(slotTrans, "label"), TextData.GetText(EnumText.ET_WB_ClickShanZhen));
            this.SetActive(this.GetTrans(slotTrans, "ico_pic"), false);
        }
        for (int index = 0; index < cardList.Count; ++index)
        {
            UnityEngine.Transform slotTrans = this.GetTrans("fujiang" + (object) index);
            this.SetActive(this.GetTrans(slotTrans, "label"), false);
            this.SetActive(this.GetTrans(slotTrans, "ico_pic"), true);
            CCardSys.CCard card = CCardSys.Instance.GetEnableCardByID(cardList[index]);
            this.InitCard(slotTrans, card, 15);
        }
    }

    public virtual void HandleNpcClick(SceneObjectType type, long id)
    {
        // Only NPC clicks are handled, and the window always shows the player returned by
        // GetLastFirstPlayer.
        if (type != SceneObjectType.NPC)
            return;
        WorldBossSys.CACPlayer lastFirstPlayer = WorldBossSys.Instance.GetLastFirstPlayer();
        CRoleInfo roleInfo = new CRoleInfo(lastFirstPlayer.m_id, lastFirstPlayer.m_name, lastFirstPlayer.m_level, lastFirstPlayer.m_avatarID, 3, lastFirstPlayer.m_vipLevel);
        GameRoot.GetGameSystem<CChatSys>().setCurSelectRoleInfoFromOther(roleInfo);
        // Projects the NPC's world point through the main camera to screen space, zeroes z, and
        // maps it back through the UI camera, the same conversion SetNameLabelPos uses for labels.
        UnityEngine.Vector3 screenPoint = UnityEngine.Camera.main.WorldToScreenPoint(SceneManager.Instance.m_worldBossNPCPoint);
        screenPoint.z = 0.0f;
        UnityEngine.Vector3 worldPoint = UICamera.currentCamera.ScreenToWorldPoint(screenPoint);
        // The data is placed in UITempDataPool before the window is opened, so it is already there
        // when the window reads it.
        UITempDataPool.InsetData(EnumUITempData.ETD_WatchPeople, new CWatchPeopleData(worldPoint, roleInfo));
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.watch_people_ui_window, true);
    }

    public virtual void OnEndCreateScene(EEventType eventId, object param1, object param2)
    {
        // The NPC is only created when a last first player exists.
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
        // Entries are copied first because DelNameUI removes keys from m_nameLabels, and removing
        // from a dictionary while enumerating it throws InvalidOperationException.
        System.Collections.Generic.Dictionary<SceneObjectID, SceneObjectLabel> labelsCopy = new System.Collections.Generic.Dictionary<SceneObjectID, SceneObjectLabel>();
        foreach (System.Collections.Generic.KeyValuePair<SceneObjectID, SceneObjectLabel> nameLabel in this.m_nameLabels)
            labelsCopy.Add(nameLabel.Key, nameLabel.Value);
        foreach (System.Collections.Generic.KeyValuePair<SceneObjectID, SceneObjectLabel> labelEntry in labelsCopy)
            this.DelNameUI(labelEntry.Key);
        this.m_nameLabels.Clear();
    }

    public virtual void OnPlayerEnterScene(EEventType eventId, object param1, object param2)
    {
        SceneObject so = param1 as SceneObject;
        // A player label is only added when the payload is a SceneObject; any other payload is
        // ignored.
        if (!(null != so))
            return;
        this.AddNameLabel(so);
    }

    public virtual void OnNPCEnterScene(EEventType eventId, object param1, object param2)
    {
        this.AddNameLabel(param1 as SceneObject);
    }

    public virtual void OnNPCLeaveScene(EEventType eventId, object param1, object param2)
    {
        // The payload must be a SceneObjectID; the cast throws for any other type.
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
        SceneObject labelSo = param1 as SceneObject;
        // param2 is unboxed to bool. Objects without a tracked label are ignored. Otherwise every
        // UILabel under the label is toggled, which covers the name, guild and VIP number text;
        // sprites stay visible.
        bool isShown = (bool) param2;
        if (!this.m_nameLabels.ContainsKey(labelSo.GetID()))
            return;
        foreach (UILabel label in this.m_nameLabels[labelSo.GetID()].m_nameTrans.GetComponentsInChildren<UILabel>())
            label.enabled = isShown;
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
        // Runs every frame after the base update, so labels and bubbles follow moving objects and
        // camera changes.
        this.UpdateNameLabel();
    }

    public virtual void SetNameGO()
    {
    }

    public virtual void InitNameLabel()
    {
        // Adds labels for objects already in the scene. AddNameLabel skips ids it already tracks,
        // so overlapping enter events create no duplicates.
        SceneManager.Instance.ForeachSceneObjectByValue(new System.Action<SceneObject>(this.AddNameLabel));
    }

    public virtual void AddNameLabel(SceneObject so)
    {
        // One label per scene object id; repeated enter events for the same id change nothing.
        if (this.m_nameLabels.ContainsKey(so.GetID()))
            return;
        UnityEngine.GameObject labelGO = null;
        switch (so.SceneObjectType)
        {
            case SceneObjectType.Self:
                labelGO = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "label_selfname", RessStorgeType.RST_Never, false) as UnityEngine.GameObject;
                labelGO.name = "label_selfname";
                break;
            case SceneObjectType.Player:
                labelGO = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "label_playername", RessStorgeType.RST_Never, false) as UnityEngine.GameObject;
                break;
            case SceneObjectType.NPC:
                labelGO = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "label_npcname", RessStorgeType.RST_Never, false) as UnityEngine.GameObject;
                break;
            case SceneObjectType.Pet:
                labelGO = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "label_petname", RessStorgeType.RST_Never, false) as UnityEngine.GameObject;
                break;
        }
        // Object types other than the four handled above leave labelGO null, so no label is
        // created for them.
        if (NullUtil.IsNull(labelGO))
            return;
        // The name has the form type plus "_" plus rid, for example "Self_1001" for the own
        // character with rid 1001. UpdateVipLevel finds the self label by exactly this name.
        labelGO.name = so.SceneObjectType.ToString() + "_" + (object) so.GetID().rid;
        this.AddNameLabel(so, labelGO.transform);
    }

    public void InitChatBubble()
    {
        // Must run before any chat bubble is shown. With an empty list, no emotion text is
        // replaced and the whole message appears as plain text.
        this.m_emotionIdList = GameRoot.GetGameSystem<CChatSys>().getEmotionIdList();
    }

    public void HandleChatBubbleMsg(long roleId, string msg)
    {
        SceneObjectID objID = new SceneObjectID();
        objID.rid = roleId;
        // A roleId equal to the account's own RID is looked up as Self and any other as Player. If
        // no scene object matches, no bubble is shown.
        objID.type = roleId != CAccMgr.Instance.RID ? SceneObjectIDType.Player : SceneObjectIDType.Self;
        SceneObject sceneObject = SceneManager.Instance.GetSceneObject(objID);
        if (!(sceneObject != null))
            return;
        this.AddChatLabel(sceneObject, msg);
    }

    public void AddChatLabel(SceneObject so, string msg)
    {
        UnityEngine.GameObject playerChatGB = ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "PlayerChatItem", RessStorgeType.RST_Never, false) as UnityEngine.GameObject;
        if (NullUtil.IsNull(playerChatGB))
            return;
        this.SetActive(playerChatGB.transform, true);
        this.SetNameLabelPos(playerChatGB.transform, so.transform);
        string rtString = this.ShowChatContent(playerChatGB.transform, msg);
        // If the returned display text is empty, the raw message is measured instead.
        if (rtString == "")
            rtString = msg;
        UnityEngine.Vector2 textSize = NGUIText.CalculatePrintedSize(rtString);
        // Width is the text width plus 20. Height is (textHeight / 30 - 1) * 30 + 60, so one
        // 30-high line gives 60, two lines (60) give 90, and each extra line adds 30.
        this.ResetSpriteSize(this.GetTrans(playerChatGB.transform, "backBG"), new UnityEngine.Vector2(textSize.x + 20f, (float) ((double) textSize.y / 30.0 - 1.0) * 30f + 60f));
        playerChatGB.transform.parent = this.m_nameRoot;
        // For multi-line text the emotion root sits 5 units lower than for a single line.
        if ((double) textSize.y > 30.0)
            this.GetTrans(playerChatGB.transform, "emotion_root").localPosition = new UnityEngine.Vector3(-10f, 43.5f, 0.0f);
        else
            this.GetTrans(playerChatGB.transform, "emotion_root").localPosition = new UnityEngine.Vector3(-10f, 48.5f, 0.0f);
        UITweener tweener = playerChatGB.GetComponent<UITweener>();
        if (tweener != null)
        {
            // The tween restarts from its beginning. Clearing onFinished leaves this callback as
            // the only one that runs when the tween ends.
            tweener.ResetToBeginning();
            tweener.enabled = true;
            tweener.onFinished.Clear();
            tweener.onFinished.Add(new EventDelegate((EventDelegate.Callback) (() =>
            {
                // The entry is removed only while it still points to this bubble, because a newer
                // bubble for the same object may have replaced it in the meantime. The bubble is
                // destroyed either way.
                if (this.m_playerChatDic.ContainsKey(so.GetID()) && this.m_playerChatDic[so.GetID()].m_nameTrans == playerChatGB.transform)
                    this.m_playerChatDic.Remove(so.GetID());
                UnityEngine.Object.Destroy(playerChatGB);
            })));
        }
        // A new bubble for an object replaces the tracked entry of that object's previous bubble.
        this.m_playerChatDic[so.GetID()] = new SceneObjectLabel(so, playerChatGB.transform);
    }

    public string ShowChatContent(UnityEngine.Transform trans, string msg)
    {
        // Order matters: the label first gets the placeholder text, then icon positions are
        // computed into emotionPosDic, then icons are spawned and their positions cached.
        string placeholderText = msg;
        // Each emotion id becomes four spaces so the label reserves room for the icon drawn over
        // it. Every id gets its own position list, so a duplicate id in m_emotionIdList would make
        // emotionPosDic.Add throw.
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<UnityEngine.Vector2>> emotionPosDic = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<UnityEngine.Vector2>>();
        for (int index = 0; index < this.m_emotionIdList.Count; ++index)
        {
            string emotionId = this.m_emotionIdList[index];
            placeholderText = placeholderText.Replace(emotionId, "    ");
            System.Collections.Generic.List<UnityEngine.Vector2> posList = new System.Collections.Generic.List<UnityEngine.Vector2>();
            emotionPosDic.Add(emotionId, posList);
        }
        this.SetLabel(this.GetTrans(trans, "value"), placeholderText);
        string shownText = this.computeEmotionPos_new(trans, msg, emotionPosDic, placeholderText);
        // Spawns icons only for newly computed positions and caches them under msg. Positions
        // taken from the cache were already spawned during computation and are not added to
        // emotionPosDic, so they are not cached a second time.
        this.showEmotionByPosDic(trans, emotionPosDic, msg);
        return shownText;
    }

    public string computeEmotionPos_new(UnityEngine.Transform trans, string msg, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<UnityEngine.Vector2>> emotionIdStrPosDic, string computeStr)
    {
        string wrapText;
        // The whole placeholder text is wrapped and measured once. A height of 30 is treated as a
        // single line throughout this method.
        NGUIText.WrapText(computeStr, out wrapText, true);
        UnityEngine.Vector2 fullSize = NGUIText.CalculatePrintedSize(wrapText);
        int lastLineStart = 0;
        // For multi-line text, finds the shortest prefix whose wrapped height already equals the
        // full height. That index is where the last line starts. lastLineStart stays 0 for single-line
        // text.
        if ((double) fullSize.y > 30.0)
        {
            // Each candidate prefix is wrapped and measured again, so the cost grows roughly with
            // the square of the message length. If no prefix reaches the full height,
            // lastLineStart stays 0.
            for (int prefixLength = 0; prefixLength < computeStr.Length; ++prefixLength)
            {
                string prefix = computeStr.Substring(0, prefixLength);
                NGUIText.WrapText(prefix, out wrapText, true);
                if ((double) NGUIText.CalculatePrintedSize(wrapText).y == (double) fullSize.y)
                {
                    lastLineStart = prefixLength;
                    break;
                }
            }
        }
        string shownText = "";
        string restMsg = msg;
        System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<UnityEngine.Vector2>> posDic = emotionIdStrPosDic;
        UnityEngine.Vector2 iconPos = UnityEngine.Vector2.zero;
        // Counts uses of the first-overflow case, which inserts four extra spaces and positions
        // the icon differently from later overflows.
        int overflowCount = 0;
        // Consumes restMsg one emotion at a time, earliest occurrence first. shownText builds up the text as
        // shown on the label, so each icon is placed after the text before it.
        while (this.msgIsContainOfEmotionId(restMsg))
        {
            // firstIndex ends as the smallest index of any emotion id in restMsg, or -1 if none is found.
            int firstIndex = -1;
            for (int index = 0; index < this.m_emotionIdList.Count; ++index)
            {
                int pos = restMsg.IndexOf(this.m_emotionIdList[index]);
                if (pos >= 0 && (firstIndex < 0 || pos < firstIndex))
                    firstIndex = pos;
            }
            for (int index = 0; index < this.m_emotionIdList.Count; ++index)
            {
                string emotionId = this.m_emotionIdList[index];
                // When two ids start at the same index, the one earlier in m_emotionIdList is
                // taken.
                if (firstIndex == restMsg.IndexOf(emotionId))
                {
                    // msg always contains restMsg, so any id found in restMsg appears in msg at least once.
                    if (this.ComputeEmotionAppearTime(msg, emotionId) <= 0)
                        break;
                    // The first occurrence of emotionId is at firstIndex, so this is the text of
                    // restMsg before the emotion.
                    string textBefore = restMsg.Split(new string[1]{ emotionId }, System.StringSplitOptions.None)[0];
                    shownText += textBefore;
                    // If this exact message already has cached positions for this id, all of them
                    // are spawned here and no new position is computed or recorded.
                    if (this.CurChatTypeContianKey(msg, emotionId))
                    {
                        this.SetEmotionPosFromSaveDic(trans, msg, emotionId);
                    }
                    else
                    {
                        // Appends the text that follows this emotion and measures the wrap, to see
                        // whether the line break falls inside the text already shown.
                        string twoSplitStringOfLast = this.getTwoSplitStringOfLast(restMsg, emotionId);
                        NGUIText.WrapText(shownText + twoSplitStringOfLast, out string partWrapped, true);
                        UnityEngine.Vector2 partSize = NGUIText.CalculatePrintedSize(partWrapped);
                        // When the break falls inside shownText, x is measured from the text after
                        // the first break, minus 34, and y is half the wrapped height up, plus 15.
                        if (partWrapped.Contains("\n") && partWrapped.IndexOf("\n") < shownText.Length)
                        {
                            iconPos = UnityEngine.Vector2.zero;
                            iconPos.y -= partSize.y / 2f;
                            iconPos.y += 15f;
                            // The substring starts after the first "\n" of the wrapped text. This
                            // assumes shownText has at least that many characters.
                            string afterBreak = shownText.Substring(partWrapped.IndexOf("\n") + 1, shownText.Length - (partWrapped.IndexOf("\n") + 1));
                            NGUIText.WrapText(afterBreak, out partWrapped, true);
                            partSize = NGUIText.CalculatePrintedSize(partWrapped);
                            iconPos.x = partSize.x - 34f;
                        }
                        else
                        {
                            NGUIText.WrapText(shownText, out partWrapped, true);
                            partSize = NGUIText.CalculatePrintedSize(partWrapped);
                            // Applies when the text so far ends on an earlier line of a multi-line
                            // message, or when the whole message is a single 30-high line.
                            if ((double) partSize.y < (double) fullSize.y && (double) fullSize.y > 30.0 || (double) fullSize.y == 30.0)
                            {
                                // When the text so far fits within 5 units of the full width, the
                                // icon goes at its end, 5 units further left when nothing precedes
                                // it, and is raised 13 for multi-line or 8 for single-line text.
                                if ((double) partSize.x <= (double) fullSize.x - 5.0)
                                {
                                    iconPos = UnityEngine.Vector2.zero;
                                    if (shownText == "")
                                        iconPos.x = partSize.x - 5f;
                                    else
                                        iconPos.x = partSize.x;
                                    if ((double) fullSize.y > 30.0)
                                        iconPos.y += 13f;
                                    else
                                        iconPos.y += 8f;
                                }
                                else if (overflowCount == 0)
                                {
                                    ++overflowCount;
                                    iconPos = UnityEngine.Vector2.zero;
                                    // First overflow: x is offset from the right edge, for example
                                    // a part width of 308 with a full width of 310 gives 308 - 310
                                    // - 13 = -15. The four spaces added below keep shownText in
                                    // step with the wrap.
                                    iconPos.x = partSize.x - fullSize.x - 13f;
                                    iconPos.y -= partSize.y / 2f;
                                    iconPos.y += 0.0f;
                                    shownText += "    ";
                                }
                                else
                                {
                                    iconPos = UnityEngine.Vector2.zero;
                                    iconPos.x = partSize.x - fullSize.x + 5f;
                                    iconPos.y -= partSize.y / 2f;
                                    iconPos.y += 15f;
                                }
                            }
                            else
                            {
                                // Otherwise the emotion is on the last line, measured from
                                // lastLineStart. x is the width plus 18 before any overflow or
                                // minus 5 after one; y is -full/2 + 15, so a 60-high message gives
                                // -15.
                                string lastLineText = shownText.Substring(lastLineStart, shownText.Length - lastLineStart);
                                NGUIText.WrapText(lastLineText, out partWrapped, true);
                                partSize = NGUIText.CalculatePrintedSize(partWrapped);
                                iconPos = UnityEngine.Vector2.zero;
                                if (overflowCount == 0)
                                    iconPos.x = partSize.x + 18f;
                                else
                                    iconPos.x = partSize.x - 5f;
                                iconPos.y -= fullSize.y / 2f;
                                iconPos.y += 15f;
                            }
                        }
                        // Only newly computed positions are recorded; the cached path above skips
                        // this step.
                        posDic[emotionId].Add(iconPos);
                    }
                    // Keeps shownText in step with the placeholder text, where this id was replaced by
                    // four spaces.
                    shownText += "    ";
                    // Moves past this occurrence. The outer loop ends once restMsg holds no
                    // emotion id, and the inner break restarts the search on the shorter text.
                    restMsg = this.getTwoSplitStringOfLast(restMsg, emotionId);
                    break;
                }
            }
        }
        // Text after the last emotion is appended unchanged.
        return shownText + restMsg;
    }

    public bool msgIsContainOfEmotionId(string msg)
    {
        for (int index = 0; index < this.m_emotionIdList.Count; ++index)
        {
            // Returns on the first id found, so an empty list always yields false.
            if (msg.Contains(this.m_emotionIdList[index]))
                return true;
        }
        return false;
    }

    public string getTwoSplitStringOfLast(string msg, string emotionIdStr)
    {
        // Returns the text after the first occurrence, for example "abXYcd" with "XY" gives start
        // 2, and the substring from index 4 is "cd".
        int startIndex = msg.IndexOf(emotionIdStr);
        return msg.Substring(startIndex + emotionIdStr.Length, msg.Length - (startIndex + emotionIdStr.Length));
    }

    public void showEmotionByPosDic(UnityEngine.Transform trans, System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<UnityEngine.Vector2>> emotionIdStrPosDic, string msg)
    {
        // Visits every id, including ids with empty position lists. Each position gets an icon and
        // is cached under the full message text.
        using (System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<UnityEngine.Vector2>>.KeyCollection.Enumerator keyEnumerator = emotionIdStrPosDic.Keys.GetEnumerator())
        {
            while (keyEnumerator.MoveNext())
            {
                string emotionId = keyEnumerator.Current;
                System.Collections.Generic.List<UnityEngine.Vector2> posList = emotionIdStrPosDic[emotionId];
                using (System.Collections.Generic.List<UnityEngine.Vector2>.Enumerator posEnumerator = posList.GetEnumerator())
                {
                    while (posEnumerator.MoveNext())
                    {
                        UnityEngine.Vector2 pos = posEnumerator.Current;
                        this.AddEmotionIcoGB(trans, pos, emotionId);
                        this.addEmotionPosToSaveDic(msg, emotionId, pos);
                    }
                }
            }
        }
    }

    public void SetEmotionPosFromSaveDic(UnityEngine.Transform trans, string msg, string emotionIdStr)
    {
        // Both keys must already exist; the caller checks them first with CurChatTypeContianKey.
        System.Collections.Generic.List<UnityEngine.Vector2> posList = this.m_EmotionPosDic[msg].m_EmotionPosDic[emotionIdStr];
        for (int index = 0; index < posList.Count; ++index)
            this.AddEmotionIcoGB(trans, posList[index], emotionIdStr);
    }

    public void addEmotionPosToSaveDic(string msg, string emotionIdStr, UnityEngine.Vector2 pos)
    {
        // The cache is keyed by the full message text, so a later identical message reuses these
        // positions.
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
        // Both the message and the emotion id within it must be present.
        return this.m_EmotionPosDic.ContainsKey(msg) && this.m_EmotionPosDic[msg].m_EmotionPosDic.ContainsKey(emotionIdStr);
    }

    public int ComputeEmotionAppearTime(string sourceStr, string emotionStr)
    {
        // Counts non-overlapping occurrences through the length lost on removal, for example
        // "aXbX" with "X" gives (4 - 2) / 1 = 2.
        return (sourceStr.Length - sourceStr.Replace(emotionStr, "").Length) / emotionStr.Length;
    }

    public void AddEmotionIcoGB(UnityEngine.Transform parentTrans, UnityEngine.Vector2 pos, string emotionIdStr)
    {
        UnityEngine.GameObject iconGO = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "input_show_emotion_item", RessStorgeType.RST_Never, false) as UnityEngine.GameObject;
        UnityEngine.Transform iconTrans = iconGO.transform;
        // The icon is parented under the bubble's emotion_root and its local scale is reset after
        // reparenting.
        iconTrans.parent = this.GetTrans(parentTrans, "emotion_root");
        iconTrans.localScale = UnityEngine.Vector3.one;
        UnityEngine.Vector3 localPos = UnityEngine.Vector3.zero;
        UnityEngine.Vector2 spriteSize = iconTrans.GetComponent<UISprite>().localSize;
        // pos is treated as the icon's left and lower edge. A 28 by 28 sprite at (100, 8) is
        // centred at (114, 8 + 14 - 7 = 15).
        localPos.x = pos.x + spriteSize.x / 2f;
        localPos.y = (float) ((double) pos.y + (double) spriteSize.y / 2.0 - 7.0);
        iconTrans.localPosition = localPos;
        // The sprite name is "faces_" plus the piece after the first 'e'. An id with no 'e' would
        // make idParts[1] throw.
        string[] idParts = emotionIdStr.Split('e');
        this.SetSprite(iconTrans, "faces_" + idParts[1]);
    }

    public string getIndexOfEmotionIdStr(string sourceStr, string splitStr)
    {
        // Returns everything after the first occurrence of splitStr, like getTwoSplitStringOfLast.
        return sourceStr.Substring(sourceStr.IndexOf(splitStr) + splitStr.Length);
    }

    public virtual void AddNameLabel(SceneObject so, UnityEngine.Transform trans)
    {
        this.SetActive(trans, true);
        // Without a scene object or transform, the instantiated label is destroyed instead of
        // tracked.
        if (so != null && so.transform != null)
        {
            trans.parent = this.m_nameRoot;
            this.SetNameLabelPos(trans, so.transform);
            this.SetNameLabelText(so, trans);
            NGUITools.SetLayer(trans.gameObject, this.m_nameRoot.gameObject.layer);
            SceneObjectLabel sceneObjectLabel = new SceneObjectLabel(so, trans);
            // Dictionary.Add throws on a duplicate id; the one-argument overload checks for
            // duplicates, but direct callers must do so themselves.
            this.m_nameLabels.Add(so.GetID(), sceneObjectLabel);
            // Visibility is applied again to all labels, so the new label matches the current
            // show-others setting.
            this.HideOrShowName(SceneManager.Instance.m_showOtherPeople);
        }
        else
            UnityEngine.Object.Destroy(trans.gameObject);
    }

    public virtual void SetNameLabelText(SceneObject so, UnityEngine.Transform trans)
    {
        zenrelin.ResChengHao titleData = so.GetTitleData();
        UnityEngine.Transform titleTrans = this.GetTrans(trans, "ico_title");
        // The title icon is shown only when title data exists and the object does not hide its
        // title.
        if (titleData != null && !so.GetHideTitleFlag())
        {
            this.SetActive(titleTrans, true);
            CPlayerTitleSys.SetTitle(titleTrans, titleData, 153f, false, true);
        }
        else
            this.SetActive(titleTrans, false);
        string labelName = so.GetName();
        // Names use NGUI colour markup. In the guild-war battle type, the own character and
        // members of the own guild get one colour, other pets another and everyone else red;
        // outside that type every name uses the pet colour.
        if (GameState.GetGameType() == GameType.TYPE_GuildWarBattle)
        {
            if (so.SceneObjectType == SceneObjectType.Self || so.GetGuildName() != null && so.GetGuildName().Equals(GuildSys.Instance.GetGuildName()))
            {
                TortaDorUITools.SetLabel(this.GetTrans(trans, "uname"), "[f6b202]" + labelName);
            }
            else
            {
                if (so.SceneObjectType == SceneObjectType.Pet)
                    TortaDorUITools.SetLabel(this.GetTrans(trans, "uname"), "[ffe1ad]" + labelName);
                else
                    TortaDorUITools.SetLabel(this.GetTrans(trans, "uname"), "[ff0e0e]" + labelName);
            }
        }
        else
            TortaDorUITools.SetLabel(this.GetTrans(trans, "uname"), "[ffe1ad]" + labelName);
        UnityEngine.Transform vipTrans = this.GetTrans(trans, "level");
        // VIP 0 hides the badge. Otherwise the badge shows its icon and "V" plus the level, and
        // the name moves right by half the badge width from local, so a badge 40 wide puts the
        // name at x = 20.
        if (so.GetVipLevel() == 0)
        {
            this.SetActive(vipTrans, false);
        }
        else
        {
            this.SetActive(vipTrans, true);
            int vipLevel = so.GetVipLevel();
            zenrelin.VIP vip = (object) ResourceSys.Instance.GetEntry<zenrelin.ResVIPList>((object) vipLevel) as zenrelin.VIP;
            TortaDorUITools.SetSprite(this.GetTrans(vipTrans, "bg"), vip.headicon);
            TortaDorUITools.SetLabel(this.GetTrans(vipTrans, "num"), TortaDorTools.AssembleStr("V", (object) vipLevel));
            UISprite bgSprite = this.GetTrans(vipTrans, "bg").GetComponent<UISprite>();
            int halfBadgeWidth = bgSprite.width / 2;
            this.GetTrans(trans, "uname").localPosition = this.local + new UnityEngine.Vector3((float) halfBadgeWidth, 0.0f, 0.0f);
        }
        string guildTag = "";
        // A null or empty guild name hides the guild label. Self gets a plain tag, a player in the
        // own guild a blue tag and any other player a purple one; other object types get an empty
        // string.
        if (so.GetGuildName() == null || so.GetGuildName().Equals(""))
        {
            this.SetActive(this.GetTrans(trans, "guildname"), false);
        }
        else
        {
            switch (so.SceneObjectType)
            {
                case SceneObjectType.Self:
                    guildTag = "<" + so.GetGuildName() + ">";
                    break;
                case SceneObjectType.Player:
                    guildTag = !(so.GetGuildName() == GuildSys.Instance.GetGuildName()) ? "[d51ddc]<" + so.GetGuildName() + ">" : "[0095d3]<" + so.GetGuildName() + ">";
                    break;
            }
            TortaDorUITools.SetLabel(this.GetTrans(trans, "guildname"), guildTag);
        }
    }

    public virtual void UpdateVipLevel()
    {
        int vipLv = VipSys.Instance.GetVipLv();
        zenrelin.VIP vip = (object) ResourceSys.Instance.GetEntry<zenrelin.ResVIPList>((object) vipLv) as zenrelin.VIP;
        // Found by the "Self_" plus RID name set in AddNameLabel. If there is no self label,
        // nothing changes.
        UnityEngine.Transform selfLabelTrans = this.GetTrans(this.m_nameRoot, SceneObjectType.Self.ToString() + "_" + (object) CAccMgr.Instance.RID);
        if (selfLabelTrans == null)
            return;
        UnityEngine.Transform vipTrans = this.GetTrans(selfLabelTrans, "level");
        if (vipTrans.gameObject.activeSelf)
        {
            this.SetSprite(this.GetTrans(vipTrans, "bg"), vip.headicon);
            this.SetLabel(this.GetTrans(vipTrans, "num"), TortaDorTools.AssembleStr("V", (object) vipLv));
        }
        else
        {
            // When the badge was hidden (VIP was 0), it is shown and the name is shifted right as
            // in SetNameLabelText.
            this.SetActive(vipTrans, true);
            this.SetSprite(this.GetTrans(vipTrans, "bg"), vip.headicon);
            this.SetLabel(this.GetTrans(vipTrans, "num"), TortaDorTools.AssembleStr("V", (object) vipLv));
            int halfBadgeWidth = this.GetTrans(vipTrans, "bg").GetComponent<UISprite>().width / 2;
            this.GetTrans(selfLabelTrans, "uname").localPosition = this.local + new UnityEngine.Vector3((float) halfBadgeWidth, 0.0f, 0.0f);
        }
    }

    public virtual void DelNameUI(SceneObjectID id)
    {
        // Unknown ids are ignored. The label is only deactivated, not destroyed, and its entry is
        // removed; a later enter event instantiates a new label.
        if (!this.m_nameLabels.ContainsKey(id))
            return;
        SceneObjectLabel nameLabel = this.m_nameLabels[id];
        this.SetActive(nameLabel.m_nameTrans, false);
        this.m_nameLabels.Remove(id);
    }

    public virtual void UpdateNameLabel()
    {
        foreach (SceneObjectID key in this.m_nameLabels.Keys)
        {
            SceneObjectLabel nameLabel = this.m_nameLabels[key];
            // Labels whose scene object is gone are left where they are rather than removed.
            if (!NullUtil.IsNull(nameLabel.m_so))
                this.SetNameLabelPos(nameLabel.m_nameTrans, nameLabel.m_so.transform);
        }
        // Chat bubbles follow their objects in the same way as name labels.
        foreach (System.Collections.Generic.KeyValuePair<SceneObjectID, SceneObjectLabel> chatEntry in this.m_playerChatDic)
        {
            SceneObjectLabel nameLabel = chatEntry.Value;
            if (!NullUtil.IsNull(nameLabel.m_so))
                this.SetNameLabelPos(nameLabel.m_nameTrans, nameLabel.m_so.transform);
        }
    }

    public virtual void SetNameLabelPos(UnityEngine.Transform name, UnityEngine.Transform go)
    {
        float mountOffset = 0.0f;
        UnityEngine.Transform anchorTrans = go;
        // A character under a parent named with "P_mount01" that has a mount is anchored to the
        // mount instead, one unit higher.
        if (go.parent != null && go.parent.name.Contains("P_mount01"))
        {
            ScenePlayer player = go.GetComponent<ScenePlayer>();
            if (player != null && player.MountSo != null)
            {
                anchorTrans = player.MountSo.transform;
                mountOffset = 1f;
            }
        }
        UnityEngine.CharacterController controller = anchorTrans.GetComponent<UnityEngine.CharacterController>();
        // Objects without a CharacterController, or a null label, are not positioned.
        if (NullUtil.IsNull(controller) || name == null)
            return;
        // Head height comes from the controller's top scaled by localScale.x, plus 0.4 and the
        // mount offset. Height 2 with center.y 1 at scale 1 gives 2.4, or 3.4 when mounted.
        float labelHeight = (float) ((double) controller.height / 2.0 + (double) controller.center.y) * anchorTrans.transform.localScale.x + 0.4f + mountOffset;
        UnityEngine.Vector3 position = anchorTrans.transform.position + new UnityEngine.Vector3(0.0f, labelHeight, 0.0f);
        // The head point goes through the main camera to screen space, z is zeroed, and the UI
        // camera then maps it into UI world space.
        UnityEngine.Vector3 point = UnityEngine.Camera.main.WorldToScreenPoint(position);
        point.z = 0.0f;
        if (NullUtil.IsNull(this.m_cameraStruct.m_camera))
            return;
        name.position = this.m_cameraStruct.m_camera.ScreenToWorldPoint(point);
        // Scale is reset to one after each move.
        name.localScale = UnityEngine.Vector3.one;
    }

    private void SetMountBtn()
    {
        // Always hides the mount button, whatever the mount state.
        this.SetActive(this.GetTrans("mount_btn"), false);
    }

    public System.Collections.Generic.List<UnityEngine.Transform> m_nameTrans = new System.Collections.Generic.List<UnityEngine.Transform>();
    /// <summary>
    /// One label per scene object id, added by AddNameLabel and removed by DelNameUI; Update walks
    /// it every frame.
    /// </summary>
    public System.Collections.Generic.Dictionary<SceneObjectID, SceneObjectLabel> m_nameLabels = new System.Collections.Generic.Dictionary<SceneObjectID, SceneObjectLabel>();
    public System.Collections.Generic.Dictionary<SceneObjectLabel, GuildWarWaitRoot.UpdatePerSecondFunc> m_updatePerSecondDic = new System.Collections.Generic.Dictionary<SceneObjectLabel, GuildWarWaitRoot.UpdatePerSecondFunc>();
    /// <summary>
    /// Filled by InitChatBubble; empty until then.
    /// </summary>
    private System.Collections.Generic.List<string> m_emotionIdList = new System.Collections.Generic.List<string>();
    /// <summary>
    /// One bubble per object id; a newer bubble replaces the older entry, and the tween callback
    /// removes an entry only while it still matches.
    /// </summary>
    private System.Collections.Generic.Dictionary<SceneObjectID, SceneObjectLabel> m_playerChatDic = new System.Collections.Generic.Dictionary<SceneObjectID, SceneObjectLabel>();
    /// <summary>
    /// Maps a full message text to the icon positions computed for it, filled by
    /// showEmotionByPosDic.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, CChatSys.CEmotionItemPosInfo> m_EmotionPosDic = new System.Collections.Generic.Dictionary<string, CChatSys.CEmotionItemPosInfo>();
    /// <summary>
    /// Base local position of the name text; a VIP badge shifts it right from here.
    /// </summary>
    public UnityEngine.Vector3 local = new UnityEngine.Vector3(0f, 0f, 0f);

    public delegate void UpdatePerSecondFunc(SceneObjectLabel so);
}
