/*
 * Shows the awakening screen for the card held in the UI temp data pool: a rotatable card model in
 * the centre, attribute percentages and a score on the left, the next skill and item costs on the
 * right, and ten progress icons at the bottom. Opening reads the card and its next wake-up record
 * (wake-up sort + 1) and fills each panel from them. The wake button sends a network request whose
 * callback either closes the window after a full awakening or re-reads the card and redraws every
 * panel after one more infusion. Costs come from the record's input items until the card's input
 * count reaches wakeNum, then from its wake items. Model loading is asynchronous, guarded by a
 * static sequence number, and the render layers claimed for the model and background cameras are
 * returned on close.
 */
using System.Collections;
using System.Collections.Generic;
using zenrelin;
using UnityEngine;


public class HandleCardWakeUpWindow : TopBarRoot
{
    /// <summary>
    /// Re-read from the ETD_CardSelect slot on open and after each non-final wake reply, so its
    /// counts reflect the latest server state.
    /// </summary>
    private CCardSys.CCard m_currentCard;

    /// <summary>
    /// Record for the next stage (m_wakeUpSort + 1); its wakeNum splits the input phase from the
    /// wake phase in every cost and button method.
    /// </summary>
    private ResCardWakeUp m_wakeData;

    private bool m_noWakeClick = false;

    /// <summary>
    /// True between InitWindow(true) and InitWindow(false); the bag-change handler registered in
    /// CreateWindow checks it so only an open window redraws costs.
    /// </summary>
    private bool m_open;

    private Transform m_leftRootTrans;
    private Transform m_rightRootTrans;
    private Transform m_centerRootTrans;
    private Transform m_bottomRootTrans;
    private Transform m_txtSkillNameTrans;
    private Transform m_txtSkillInfoTrans;
    private Transform m_txtWakeSkillTitle;
    private Transform m_txtWakeCostTitle;
    private Transform m_btnItem0Trans;
    private Transform m_btnItem1Trans;
    private Transform m_txtScoreTrans;
    private Transform m_btnWakeTrans;

    /// <summary>
    /// Set only by DelayInitCardModel once a model has been instantiated.
    /// </summary>
    private Transform m_cardModelTrans;

    /// <summary>
    /// Returned by AddCardDragRotation after a model loads; SendWakeCallBack plays the infusion
    /// animation and effect only when it is set.
    /// </summary>
    private CDragRotate m_dragRotate;



    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_leftRootTrans = GetTrans("left");
        m_rightRootTrans = GetTrans("right");
        m_centerRootTrans = GetTrans("center");
        m_bottomRootTrans = GetTrans("bottom");
        m_txtScoreTrans = GetTrans(m_leftRootTrans, "txt_score");
        m_txtSkillInfoTrans = GetTrans(m_rightRootTrans, "txt_skill_info");
        m_txtSkillNameTrans = GetTrans(m_rightRootTrans, "txt_skill_name");
        m_txtWakeSkillTitle = GetTrans(m_rightRootTrans, "txt_wake_skill_title");
        m_txtWakeCostTitle = GetTrans(m_rightRootTrans, "txt_wake_cost_title");
        m_btnItem0Trans = GetTrans(m_rightRootTrans,"item0");
        m_btnItem1Trans= GetTrans(m_rightRootTrans, "item1");
        m_btnWakeTrans = GetTrans(m_rightRootTrans, "btn_wake");

        SetLabel(GetTrans(m_leftRootTrans, "txt_attr_title"), TextData.GetText(181004));

        SetLabel(m_txtWakeSkillTitle, TextData.GetText(181003));

        // Left root moves to x = -maxWidth/2 and right root to +maxWidth/2 with y and z kept, e.g.
        // a width of 1600 puts them at -800 and 800; integer division drops a half pixel on odd
        // widths.
        int maxWidth = TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth();
        m_leftRootTrans.localPosition = new Vector3(-maxWidth / 2, m_leftRootTrans.localPosition.y, m_leftRootTrans.localPosition.z);
        m_rightRootTrans.localPosition = new Vector3(maxWidth / 2, m_rightRootTrans.localPosition.y, m_rightRootTrans.localPosition.z);

        // Each floating label under AnimRoot hides itself when its position tween ends, which is
        // how PlayCardInputAttrLabelAnim finds free labels to reuse.
        for (int i = 0; i < GetTrans("AnimRoot").childCount; i++)
        {
            // Declared inside the loop, so each handler captures its own child rather than the
            // last one.
            Transform childTrans = GetTrans("AnimRoot").GetChild(i);
            TweenPosition tp = childTrans.GetComponent<TweenPosition>();
            if (tp != null)
            {
                // Clearing first leaves exactly one hide handler on each tween.
                tp.onFinished.Clear();
                tp.onFinished.Add(new EventDelegate(() =>
                {
                    SetActive(childTrans, false);
                }));
            }
        }

        // Bag changes alter owned counts, so while open the cost labels and the wake button's
        // ready effect are redrawn from the current bag.
        EventSys.Instance.AddHander(EEventType.BagChange, (eventId, param1, param2) =>
        {
            if (m_open)
            {
                InitCostInfo();
                InitBtnWake();
            }
        });
        
    }

    /// <summary>
    /// Closing also stops this window's coroutines, so a pending layer setup in InitCardModel or a
    /// running attribute-label sequence does not continue on a hidden window.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);

        m_open = open;

        if (open)
        {
            InitTopBar();
            InitWindowDetail();
        }
        else
        {
            // Giving the layers back and resetting them makes the next opening claim fresh ones.
            TortaDorWindowMgr.Instance.RevertUnusedLayer(m_uibgLayer);
            TortaDorWindowMgr.Instance.RevertUnusedLayer(m_heroLayer);
            m_uibgLayer = -1;
            m_heroLayer = -1;
            StopAllCoroutines();
        }
    }

    /// <summary>
    /// Effects and floating labels are reset first; the card and its record must be read before the
    /// panels, because every Init method below reads them.
    /// </summary>
    private void InitWindowDetail()
    {
        CloseBottomFx();
        InitCardInputAttrLabel();

        m_currentCard = (CCardSys.CCard)UITempDataPool.GetData(EnumUITempData.ETD_CardSelect);
        m_wakeData = CCardSys.Instance.GetResCardWakeUp(m_currentCard.m_id, m_currentCard.m_wakeUpSort + 1);

        InitCenterWindow();
        InitLeftWindow();
        InitRightWindow();
        InitBottomWindow();
    }

    /// <summary>
    /// Clicks rejected by CheckBtnCanClick stop here; the rest dispatch on the GameObject's name,
    /// and unknown names do nothing.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;
        base.HandleWidgetClick(gb);
        string gbName = gb.name;
        switch (gbName)
        {
            case "btn_wake":
                HandleWakeClick();
                break;
            case "btn_item0":
                HandleItemClick(0);
                break;
            case "btn_item1":
                HandleItemClick(1);
                break;
            case "btn_tujian":
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardtujian_ui_window);
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Takes the item at index from inputItem during the input phase, otherwise from wakeItem; an
    /// index past the list leaves id and count at zero, so no window opens.
    /// </summary>
    private void HandleItemClick(int index)
    {
        int itemID=0;
        int itemNum = 0;
        if (m_currentCard.m_wakeUpInputTime < m_wakeData.wakeNum)
        {
            if (m_wakeData.inputItem.Count > index)
            {
                itemID = m_wakeData.inputItem[index].id;
                itemNum = m_wakeData.inputItem[index].num;
            }
        }
        else
        {
            if (m_wakeData.wakeItem.Count > index)
            {
                itemID = m_wakeData.wakeItem[index].id;
                itemNum = m_wakeData.wakeItem[index].num;
            }
        }
        if (itemID != 0 && itemNum != 0)
        {
            // 查看单个物品
            tortador.BagItem item = PackSys.CreateInstance().GetItemByID(itemID);
            // Shortfall between required and owned, e.g. need 5 with 2 owned gives 3 and opens the
            // acquire mode; 7 owned gives -2 and opens the show-only mode.
            int needNum = itemNum - item.num;

            if (needNum > 0)
                EquipDescribWindow.InitWindowItemForLua(EquipType.Jinjie, itemID, needNum);
            else
                EquipDescribWindow.InitWindowItemForLua(EquipType.JustShow, itemID, needNum);
            // The required count is stored in CFuBenSys before the describe window opens.
            GameRoot.GetGameSystem<CFuBenSys>().saveWantItemNum(itemNum);
            
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, true, 0, "");
        }

    }

    private void HandleWakeClick()
    {
		DataEyeSys.Instance.onEventjoin(DataEyeEvent_Join.DataEye_fujiangjuexing);
        // Auto-buy turns on once the input count reaches 10, the same count as the bottom row's
        // icons.
        bool autoBuy = m_currentCard.m_wakeUpInputTime >= 10;
        // The button stays grey while the request is pending; the second callback passed in and
        // the non-final path of SendWakeCallBack both restore it.
        SetGray(m_btnWakeTrans, true);
        CCardSys.Instance.SendNetReq_WakeUp(m_currentCard.m_id, autoBuy, SendWakeCallBack, () =>
        {
            SetGray(m_btnWakeTrans, false);
        });
    }

    /// <summary>
    /// True means the card fully awakened: show the success window, reset the model to the first
    /// frame of idle, and close this one. False means one infusion step landed, so the card and
    /// record are re-read and every panel is redrawn.
    /// </summary>
    private void SendWakeCallBack(bool isWakeUp)
    {
        if (isWakeUp)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardWakeUpSuc_ui_window);
            var animator = m_cardModelTrans.GetComponent<Animator>();
            if (animator != null)
            {
                animator.Play("idle", 0, 0f);
            }
            InitWindow(false);
        }
        else
        {
            SetGray(m_btnWakeTrans, false);
            InitCardInputAttrLabel();

            Transform icoRootTrans = GetTrans(m_bottomRootTrans, "ico_root");
            // Must happen before the coroutine and icon lookup below, since both use the updated
            // input count.
            m_currentCard = (CCardSys.CCard)UITempDataPool.GetData(EnumUITempData.ETD_CardSelect);
            // Stopping by name drops any running label sequence; the string form matches the
            // string-based start on the next line.
            StopCoroutine("PlayCardInputSuccAnim");
            StartCoroutine("PlayCardInputSuccAnim");
            // After the re-read, index count - 1 is the step just finished, e.g. a count that went
            // from 3 to 4 lights ico_level3.
            Transform lightFx = GetTrans(GetTrans(icoRootTrans, "ico_level" + (m_currentCard.m_wakeUpInputTime - 1)), "fx_zhuling_dianran");
            SetActive(lightFx, true);

            m_wakeData = CCardSys.Instance.GetResCardWakeUp(m_currentCard.m_id, m_currentCard.m_wakeUpSort + 1);

            if (m_dragRotate != null)
            {
                m_dragRotate.RandomAnim(false);

                Transform fxTrans = GetTrans("fxZhuLing");
                // Switching off and back on restarts the particle effect; the timer hides it again
                // after the particle system's duration.
                SetActive(fxTrans,false);
                SetActive(fxTrans,true);
                ParticleSystem fxParticleSys = GetTrans(fxTrans, "Particle System").GetComponent<ParticleSystem>();
                TimerSys.Instance.AddTimerEventByLeftTime(() =>
                {
                    SetActive(fxTrans, false);
                }, fxParticleSys.duration);
            }

            InitLeftWindow();
            InitCostInfo();
            InitBtnWake();
            InitBottomWindow();
        }
    }

    #region 训练面板
    /// <summary>
    /// 获取属性标签内容
    /// </summary>
    private string GetAttrString(int textID, int curRatio, int nextRatio, out string nextStr)
    {
        // The current part is tinted with one colour and ordered label then value%, or value% then
        // label when IsArab is set.
        if (!LocalSys.Instance.IsArab)
        {
            CommonStringBuilder.Append("[ffe1ad]",true);
            CommonStringBuilder.Append(TextData.GetText(textID),false);
            CommonStringBuilder.Append(curRatio.ToString(),false);
            CommonStringBuilder.Append("%", false);
        }
        else
        {
            CommonStringBuilder.Append("[ffe1ad]", true);
            CommonStringBuilder.Append(curRatio.ToString(), false);
            CommonStringBuilder.Append("%", false);

            CommonStringBuilder.Append(TextData.GetText(textID), false);
        }
       
        // The next value is a separate green part; its caller puts it in the child label_va.
        nextStr = "[05d300]" + nextRatio.ToString() + "%";
        // When not SMT, or when the language is ZN, both parts are joined with a run of spaces
        // into one string and nextStr is emptied, so label_va shows nothing.
        if (!WrapSys.Instance.LocalSys_IsSMT() || MultilingualSys.Instance.GetLang() == LangEnum.ZN)
        {
            nextStr = "";
            return CommonStringBuilder.GetString() + "             " + "[05d300]" + nextRatio + "%";
        }
        // On MIRALIO the current part is padded with spaces to 46 characters so the next-value column
        // lines up.
        if (CommonStringBuilder.GetLength() < 46 && LocalSys.Instance.IsMIRALIO)
        {
            CommonStringBuilder.Append((new string(' ', 46 - CommonStringBuilder.GetLength())), false);
        }
        return CommonStringBuilder.GetString();
    }


    /// <summary>
    /// Fills text 181006 with the name of the record at the given sort, or with an empty name when
    /// no record exists.
    /// </summary>
    string GetAttrTipsString(int sort)
    {
        ResCardWakeUp rs = CCardSys.Instance.GetResCardWakeUp(m_currentCard.m_id, sort);
        string now = "";
        if (rs != null)
        {
            now = rs.name;
        }

        return TextData.GetText(181006, now);
    }

    /// <summary>
    /// 初始化左侧训练面板
    /// </summary>
    private void InitLeftWindow()
    {
        // Text ids for the seven attribute rows label0 to label6; GetAttrName maps each property
        // to the same ids.
        int[] attrInfo = new[] { 2306, 2308, 2309, 2310, 2311, 2312, 2313 };
        // Ratio at the current input count and at the next one, both for the upcoming stage.
        int curAttrRatio = CCardSys.Instance.GetSingleAddRatio(
            m_currentCard.m_id, m_currentCard.m_wakeUpSort + 1,
            m_currentCard.m_wakeUpInputTime);

        int nextAttrRatio = CCardSys.Instance.GetSingleAddRatio(
            m_currentCard.m_id, m_currentCard.m_wakeUpSort + 1,
            m_currentCard.m_wakeUpInputTime + 1);

        // The score shown is basic combat plus the wake-up score at count + 1, that is, the value
        // after the next infusion.
        int attrValue = CombatValue.GetCardBasicCombatByID(m_currentCard) +
                        CCardSys.Instance.GetOtherCardWakeUpScore(m_currentCard,
                            m_currentCard.m_wakeUpSort,
                            m_currentCard.m_wakeUpInputTime + 1);
        SetLabel(m_txtScoreTrans, attrValue);

        Transform attrLabelRootTrans = GetTrans(m_leftRootTrans, "attr_label");
        for (int i = 0; i < attrInfo.Length; i++)
        {
            string nextStr = "";
            // Ratios are shown as 100 + ratio/10 with integer division, e.g. 55 shows 105 and 120
            // shows 112; all seven rows use the same pair.
            string curStr = GetAttrString(attrInfo[i], 100 + curAttrRatio/10,
                       (nextAttrRatio/10) + 100,
                       out nextStr);
            SetLabel(GetTrans(attrLabelRootTrans, "label" + i), curStr);
            SetLabel(GetTrans(GetTrans(attrLabelRootTrans, "label" + i), "label_va"), nextStr);

            
        }

        SetLabel(GetTrans(m_leftRootTrans, "txt_attr_tips"), GetAttrTipsString(m_currentCard.m_wakeUpSort + 1));
    }

    /// <summary>
    /// 初始化中间面板
    /// </summary>
    private void InitCenterWindow()
    {
        SetLabel(GetTrans(m_centerRootTrans,  "cardName"), m_currentCard.m_name);
        
        // The model part runs as a coroutine because it may wait a frame before setting up the
        // background camera.
        StartCoroutine(InitCardModel());
    }

    private void InitCardInputAttrLabel()
    {
        // Hides every floating label so none from an earlier sequence stays on screen.
        for (int i = 0; i < GetTrans("AnimRoot").childCount; i++)
        {
            SetActive(GetTrans("AnimRoot").GetChild(i), false);
        }

    }

    /// <summary>
    /// Property order matches the text ids used for the left panel; an unlisted property gives an
    /// empty name, assembled with a plus sign and the value.
    /// </summary>
    private string GetAttrName(CardRelationProperty property, int value)
    {
        string propertyName = "";
        switch (property)
        {
            case CardRelationProperty.HP:
                propertyName = TextData.GetText(2306);
                break;
            case CardRelationProperty.Attack:
                propertyName = TextData.GetText(2308);
                break;
            case CardRelationProperty.PhysicDefend:
                propertyName = TextData.GetText(2309);
                break;
            case CardRelationProperty.MagicDefend:
                propertyName = TextData.GetText(2310);
                break;
            case CardRelationProperty.Hit:
                propertyName =TextData.GetText(2311);
                break;
            case CardRelationProperty.Dodge:
                propertyName = TextData.GetText(2312);
                break;
            case CardRelationProperty.Crit:
                propertyName = TextData.GetText(2313);
                break;
            default:
                break;
        }
        return TortaDorTools.AssembleStr("", propertyName, "+", value);
    }

    IEnumerator PlayCardInputSuccAnim()
    {
        // Per-attribute bonus at the current and the previous input count; each key in curDic must
        // also be in preDic, or the indexer throws.
        var curDic = CCardSys.Instance.GetCardWarkUpAddAtrrDic(m_currentCard.m_id,
                m_currentCard.m_wakeUpSort, m_currentCard.m_wakeUpInputTime);
        var preDic = CCardSys.Instance.GetCardWarkUpAddAtrrDic(m_currentCard.m_id,
            m_currentCard.m_wakeUpSort, m_currentCard.m_wakeUpInputTime - 1);

        Transform animRoot = GetTrans(m_centerRootTrans, "AnimRoot");
		// Each attribute waits 0.3 seconds before its label, e.g. HP going from 100 to 120 shows
		// "+20" after 0.3 s and the next attribute after 0.6 s.
		float curTime = 0.3f;
		foreach (var attr in curDic)
		{
		    yield return new WaitForSeconds(curTime);
		    int value = attr.Value - preDic[attr.Key];
		    PlayCardInputAttrLabelAnim(GetAttrName(attr.Key, value));
		}
    }

    /// <summary>
    /// Uses the first inactive label under AnimRoot; if all are busy the text is dropped. Every
    /// tweener on it runs 0.25 s by default or 0.5 s when isDoubleSpeed is false, restarted from
    /// the beginning.
    /// </summary>
    private void PlayCardInputAttrLabelAnim(string str, bool isDoubleSpeed = true)
    {
        for (int i = 0; i < GetTrans("AnimRoot").childCount; i++)
        {
            Transform childTrans = GetTrans("AnimRoot").GetChild(i);
            if(!NGUITools.GetActive(childTrans.gameObject) )
            {
                SetActive(childTrans, true);
                SetLabel(childTrans, str);
                UITweener[] tp = childTrans.GetComponents<UITweener>();
                for (int j = 0; j < tp.Length; j++)
                {
                    tp[j].duration = 0.5f;
                    if (isDoubleSpeed)
                    {
                        tp[j].duration = 0.25f;
                    }
                    tp[j].ResetToBeginning();
                    tp[j].Play();
                }
                
                // Only one label is used per call.
                break;
            }
        }
        
    }
    #endregion

    #region 右侧解锁技能相关
    private void InitSkillInfo()
    {
        Transform skillBtnTrans = GetTrans(m_rightRootTrans, "btn_skill");
        // When no next skill exists the skill widgets keep whatever they showed before.
        CardSkill skill = CCardSys.Instance.GetCardWakeUpNextSkill(m_currentCard.m_id);
        if (skill != null)
        {
        LoadIcon(GetTrans(skillBtnTrans,"ico"), skill.icon);
            SetQulity(GetTrans(skillBtnTrans,"square"), (int)skill.quality);
        SetLabel(m_txtSkillNameTrans, skill.name);
        SetLabel(m_txtSkillInfoTrans, skill.describ);
        // The effect scale follows the square's width against 70, e.g. a 140-wide square gives 2.
        AddFXForEquip(GetTrans(skillBtnTrans, "square"), (int)ConstantsData.GetValue(190027), (int)skill.quality,
                    GetTrans(skillBtnTrans,"square").GetComponent<UISprite>().localSize.x / 70f, 101);
    }
    }
    #endregion
    #region 消耗信息
    private void SetItem(Transform trans, int itemID, int itemNum)
    {
        ResItem item = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>(itemID);
        SetSprite(GetTrans(trans, "ico"), item.icon);
        SetItemQulity(GetTrans(trans, "square"), item);
        SetLabel(GetTrans(trans, "name"), item.name);
        if (trans != null)
        {
            int ownedNum = PackSys.CreateInstance().GetItemByID(itemID).num;
            string color = "";
            // Owned count is green when it covers the need and red otherwise, e.g. 3 owned of 5
            // shows a red 3, then a yellow slash and 5.
            if (ownedNum >= itemNum)
            {
                color = "[05d300]";
            }
            else
            {
                color = "[ff0e0e]";
            }
            SetLabel(GetTrans(trans,"num"), color + ownedNum + @"[f6b203]/" + itemNum);
        }
    }

    /// <summary>
    /// Only indices 0 and 1 have slots; anything else returns null and the callers skip it.
    /// </summary>
    private Transform GetBtnItemTrans(int index)
    {
        Transform trans = null;
        switch (index)
        {
            case 0:
                trans = m_btnItem0Trans;
                break;
            case 1:
                trans = m_btnItem1Trans;
                break;
        }
        return trans;
    }

    /// <summary>
    /// 初始化 消耗信息
    /// </summary>
    private void InitCostInfo()
    {
        // The cost title switches between 181005 in the input phase and 181027 in the wake phase.
        if (m_currentCard.m_wakeUpInputTime < m_wakeData.wakeNum)
        {
            SetLabel(m_txtWakeCostTitle, TextData.GetText( 181005));

            // At most two items fit; slots past the list's length are not touched and keep their
            // earlier content.
            int slotCount = 0;
            if (m_wakeData.inputItem.Count >= 2)
            {
                slotCount = 2;
            }
            else
            {
                slotCount = m_wakeData.inputItem.Count;
            }
            for (int i = 0; i < slotCount; i++)
            {
                var trans = GetBtnItemTrans(i);
                if(trans != null)
                    SetItem(trans, m_wakeData.inputItem[i].id, m_wakeData.inputItem[i].num);
            }            
        }
        else
        {
            SetLabel(m_txtWakeCostTitle, TextData.GetText( 181027));
            int slotCount = 0;
            if (m_wakeData.wakeItem.Count >= 2)
            {
                slotCount = 2;
            }
            else
            {
                slotCount = m_wakeData.wakeItem.Count;
            }
            for (int i = 0; i < slotCount; i++)
            {
                var trans = GetBtnItemTrans(i);
                if(trans != null)
                    SetItem(trans, m_wakeData.wakeItem[i].id, m_wakeData.wakeItem[i].num);
            }
        }
    }

    /// <summary>
    /// 设置觉醒按钮相关信息
    /// </summary>
    private void InitBtnWake()
    {
        // Read fresh rather than from m_wakeData, and gated on account level against the stage's
        // required level.
        ResCardWakeUp dataNow = CCardSys.Instance.GetResCardWakeUp(m_currentCard.m_id, m_currentCard.m_wakeUpSort + 1);

        if (CAccMgr.Instance.Level >= dataNow.level)
        {
            SetGray(m_btnWakeTrans,false,true);
            //促成消耗物品满足，显示特效
            SetActive(GetTrans(m_btnWakeTrans, "jjEnableFx"), CheckNeedItemEnough());
            SetActive(GetTrans("txt_wakecontent"), false);
        }
        else
        {
            SetGray(m_btnWakeTrans);
            SetActive(GetTrans(m_btnWakeTrans, "jjEnableFx"), false);

            SetActive(GetTrans("txt_wakecontent"), true);
            // Below the level, the button stays grey and the requirement text names the level and
            // the stage.
            SetLabel(GetTrans("txt_wakecontent"), TextData.GetText(181002, dataNow.level.ToString(), dataNow.name));
        }

        // Button text is 181009 in the wake phase and 181008 in the input phase.
        if (m_currentCard.m_wakeUpInputTime >= m_wakeData.wakeNum)
        {
            SetLabel(GetTrans(m_btnWakeTrans, "label"), TextData.GetText( 181009));
        }
        else
        {
            SetLabel(GetTrans(m_btnWakeTrans, "label"), TextData.GetText( 181008));
        }
    }
    /// <summary>
    /// 检查消耗物品是否满足
    /// </summary>
    private bool CheckNeedItemEnough()
    {
        // Checks the same list InitCostInfo shows; any item short returns false, and an empty list
        // returns true.
        if (m_currentCard.m_wakeUpInputTime < m_wakeData.wakeNum)
        {
            for (int i = 0; i < m_wakeData.inputItem.Count; i++)
            {
                tortador.BagItem item = PackSys.CreateInstance().GetItemByID(m_wakeData.inputItem[i].id);
                if (m_wakeData.inputItem[i].num > item.num)
                {
                    return false;
                }
            }
        }
        else
        {
            for (int i = 0; i < m_wakeData.wakeItem.Count; i++)
            {
                tortador.BagItem item = PackSys.CreateInstance().GetItemByID(m_wakeData.wakeItem[i].id);
                if (m_wakeData.wakeItem[i].num > item.num)
                {
                    return false;
                }
            }
        }
        
        return true;
    }

    #endregion

    #region 右侧面板
    /// <summary>
    /// 初始化右侧面板
    /// </summary>
    private void InitRightWindow()
    {
        // Skill, then costs, then the button, which reuses the cost check for its effect.
        InitSkillInfo();
        InitCostInfo();
        InitBtnWake();
    }

    #endregion

    #region 底部面板
    private void InitBottomWindow()
    {
        Transform icoRootTrans = GetTrans(m_bottomRootTrans,"ico_root");

        // Icons below the input count are shown normally and the rest up to 9 are greyed, e.g.
        // count 4 leaves 0 to 3 lit and 4 to 9 grey; at 10 or more the second loop does nothing.
        for (int i = 0; i < m_currentCard.m_wakeUpInputTime; i++)
        {
            SetGray(GetTrans(icoRootTrans, "ico_level" + i), false, false);
        }
        for (int i = m_currentCard.m_wakeUpInputTime; i < 10; i++)
        {
            SetGray(GetTrans(icoRootTrans, "ico_level" + i), true, false);
        }
        SetLabel(GetTrans(m_bottomRootTrans,"txt_level"), TextData.GetText(181007, m_currentCard.m_wakeUpInputTime.ToString()));
        
    }

    /// <summary>
    /// 关闭底部fx
    /// </summary>
    private void CloseBottomFx()
    {
        Transform icoRootTrans = GetTrans(m_bottomRootTrans, "ico_root");

        // Turns off the ignition effect on all ten icons and the infusion effect so a reopened
        // window starts without leftovers.
        for (int i = 0; i < 10; i++)
        {
            SetActive(GetTrans(GetTrans(icoRootTrans, "ico_level" + i), "fx_zhuling_dianran"), false);
        }
        SetActive(GetTrans("fxZhuLing"),false); 
    }
    #endregion

    #region 异步加载卡牌模型
    /// <summary>
    /// Static, so it is shared by every instance; each load request increments it and a finished
    /// load proceeds only if no newer request came after it.
    /// </summary>
    static int m_currentSeq = -1;
    /// <summary>
    /// -1 means no layer is held; InitWindow(false) gives held layers back and resets both to -1.
    /// </summary>
    int m_uibgLayer = -1;
    int m_heroLayer = -1;
    /// <summary>
    /// Id of the card whose model sits under cardModelRoot; reopening the same card reuses it
    /// instead of loading again.
    /// </summary>
    private int m_lastCardModelID = -1;

    IEnumerator InitCardModel()
    {
        // A different card destroys the old model, hides the three rank effects and starts a load;
        // the same card keeps its model and only refreshes the rank and wake-up effects.
        if (m_lastCardModelID != m_currentCard.m_id)
        {
            //如果选中的卡牌不是前一个了，则删除之前的模型
            if (GetTrans("cardModelRoot").childCount != 0)
            {
                DestroyImmediate(GetTrans("cardModelRoot").GetChild(0).gameObject);
            }
            m_lastCardModelID = m_currentCard.m_id;

            //由于删除后觉醒动画不会继续播，所以隐藏所有粒子

            for (int i = 0; i < 3; i++)
            {
                SetActive(GetTrans("fx_pingjie_fujiang" + i), false);
            }

            DsyncLoadCardModel();
        }
        else
        {
            InitAdvLv();
            InitCardWakeUpEffect(m_cardModelTrans, m_currentCard.m_wakeUpSort, m_currentCard.m_modelSize,
                3);
            
        }

        // A layer is claimed only once per opening. InitWindow(false) gives it back and sets it to
        // -1, so the next opening claims again.
        if (m_heroLayer == -1)
            m_heroLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);

        Transform uiPlayerPrefab = GetTrans("uiPlayerPrefab");
        NGUITools.SetLayer(uiPlayerPrefab.gameObject, m_heroLayer);
        Camera cardCamera = GetTrans("cardCamera").GetComponent<Camera>();
        // The hero camera sits one depth below the window camera and renders only the hero layer.
        TortaDorTools.SetCameraDepth(cardCamera, m_cameraStruct.m_depth - 1);
        cardCamera.cullingMask = 1 << m_heroLayer;

        Transform uiPanelTrans = GetTrans("background_ui_root");
        if (uiPanelTrans != null)
        {
            TortaDorTools.GetOrAddComponent<UIPanel>(uiPanelTrans.gameObject);
            if (m_uibgLayer == -1)
                m_uibgLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);

            // When the background layer is the same as the hero layer, this waits one frame-length
            // and then goes on.
            if (m_heroLayer == m_uibgLayer)
            {
                yield return new WaitForSeconds(Time.deltaTime);
            }

            if (m_heroLayer == m_uibgLayer)
            {
                GameRoot.GetGameSystem<CNetSys>().SendImportantLog(string.Format("CardInfo Bug BGLayer and heroLayer is {0}, {1}", m_heroLayer.ToString(),
                    NGUITools.GetActive(gameObject).ToString()));
            }

            Transform bgCameraTrans = GetTrans(uiPanelTrans, "bgCamera");
            Camera bgCamera = TortaDorTools.GetOrAddComponent<Camera>(bgCameraTrans.gameObject);
            UICamera cameraNgui = TortaDorTools.GetOrAddComponent<UICamera>(bgCameraTrans.gameObject);

            NGUITools.SetLayer(uiPanelTrans.gameObject, m_uibgLayer);
            // The background camera sits two depths below the window camera, and both its
            // rendering and NGUI events are limited to the background layer.
            TortaDorTools.SetCameraDepth(bgCamera, m_cameraStruct.m_depth - 2);
            bgCamera.cullingMask = 1 << m_uibgLayer;
            cameraNgui.eventReceiverMask = 1 << m_uibgLayer;
            cameraNgui.enabled = true;
        }

        //设置卡牌底座颜色
        Vector2 quality_maxLv = WindowRoot.GetQualityByAdvLevel(m_currentCard.m_advLevel);

        // The quality colour prefixes the name, and a nonzero rank step adds " +N", e.g. a step of
        // 2 gives "Name +2".
        string name = WindowRoot.GetQualityColorByQuality((int)quality_maxLv.x) +
                      TortaDorTools.AssembleStr( m_currentCard.m_name,
                          quality_maxLv.y != 0 ? " +" + quality_maxLv.y : "");
        SetLabel(GetTrans("cardName"), name);

        SetLabel(GetTrans("zdl"), TextData.GetText( (EnumText)3109, m_currentCard.m_combatValue.ToString()));
        SetSprite(GetTrans("contry"), "ico_fujiang_force" + m_currentCard.m_country);
        // set card star level     
        string strStar = "";
        // One "s" per star level, e.g. 3 stars give "sss".
        for (int i = 0; i < m_currentCard.m_starLevel; i++)
        {
            strStar = strStar + "s";
        }
        SetLabel(GetTrans("cardStar"), strStar);
    }
    void DsyncLoadCardModel()
    {
        m_currentSeq++;
        // Captured so the callback can compare: if loads 5 and 6 start in turn and 5 finishes
        // later, m_currentSeq is already 6 and load 5 is ignored.
        int seq = m_currentSeq;
        ResMonster mr = (ResMonster)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMonsterList>(m_currentCard.m_monsterID);
        
        CABLoadSys.Instance.StartLoadAync(mr.modelPath, RessType.RT_MonsterPrefab, () =>
        {
            if (seq == m_currentSeq)
            {
                DelayInitCardModel();
            }
        });
    }

    void DelayInitCardModel()
    {
        // Any rotation component left from an earlier model is disabled before AddCardDragRotation
        // sets up a new one.
        CDragRotate dRotate = GetTrans("cardpersonRoot").GetComponent<CDragRotate>();
        if (dRotate != null)
            dRotate.enabled = false;

        GameObject cardModelGB = (GameObject)GameObject.Instantiate(
                                            CCardModelCache.GetCardModelByID(m_currentCard.m_id).m_modelGB);
        WindowRoot.AutoSizeParticle(cardModelGB, m_currentCard.m_modelSize);

        Transform cardModelTrans = cardModelGB.transform;
        SetActive(cardModelTrans, true);
        // The model root scales with half the screen height times the card's model size, e.g. 720
        // and 0.5 give 180.
        GetTrans("uiPlayerPrefab").localScale = (TortaDorWindowMgr.Instance.GetScreenHeight() / 2 * 
                                                    m_currentCard.m_modelSize) * Vector3.one;
        // The model is reset to the root's local origin with unit scale and no rotation.
        cardModelTrans.parent = GetTrans("cardModelRoot");
        cardModelTrans.localPosition = Vector3.zero;
        cardModelTrans.localScale = Vector3.one;
        cardModelTrans.localEulerAngles = Vector3.zero;
        m_cardModelTrans = cardModelTrans;

        Transform uiPlayerPrefab = GetTrans("uiPlayerPrefab");
        // NGUITools.SetLayer applies recursively, so reapplying the root's own layer pushes the
        // hero layer onto the newly parented model.
        NGUITools.SetLayer(uiPlayerPrefab.gameObject, uiPlayerPrefab.gameObject.layer);
        
        m_dragRotate = AddCardDragRotation(GetTrans("cardpersonRoot"), m_currentCard.m_id);

        InitAdvLv();
        InitCardWakeUpEffect(cardModelTrans, m_currentCard.m_wakeUpSort, m_currentCard.m_modelSize,
            3);
    
    }

    private void InitAdvLv()
    {
        int advLv = m_currentCard.m_advLevel;
        Vector2 quality_maxLv = WindowRoot.GetQualityByAdvLevel(m_currentCard.m_advLevel);

        // fx_root clamps the rank step to 2, while the loop below activates only the effect whose
        // index equals the step.
        Transform fx_root = GetTrans("fx_pingjie_fujiang" +
                                     ((int)quality_maxLv.y >= 2
                                         ? 2
                                         : (int)quality_maxLv.y));
        for (int i = 0; i < 3; i++)
        {
            if (i != (int)quality_maxLv.y)
            {
                SetActive(GetTrans("fx_pingjie_fujiang" + i), false);
            }
            else
            {
                SetActive(GetTrans("fx_pingjie_fujiang" + i), true);
            }
        }

        Color teamColor = Color.white;

        // Quality picks the tint: 1 grey, 2 green, 3 blue, 4 purple, 5 orange, 6 red, anything
        // else white.
        switch ((int)quality_maxLv.x)
        {
            case 1:
                teamColor = new Color(99 / 255.0f, 99 / 255.0f, 99 / 255.0f);
                break;

            case 2:
                teamColor = Color.green;
                break;

            case 3:
                teamColor = new Color(40 / 255.0f, 134 / 255.0f, 255 / 255.0f);
                break;

            case 4:
                teamColor = new Color(109 / 255.0f, 39 / 255.0f, 255 / 255.0f);
                break;

            case 5:
                teamColor = new Color(255 / 255.0f, 164 / 255.0f, 28 / 255.0f);
                break;

            case 6:
                teamColor = new Color(255 / 255.0f, 41 / 255.0f, 41 / 255.0f);
                break;
        }

        ParticleSystem[] ps = fx_root.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < ps.Length; i++)
        {
            try
            {
                // Only red, green and blue are replaced, so each particle keeps its own alpha.
                Color color = ps[i].renderer.material.GetColor("_TintColor");
                color.r = teamColor.r;
                color.g = teamColor.g;
                color.b = teamColor.b;
                ps[i].renderer.material.SetColor("_TintColor", color);
            }
            catch
            {

            }
        }
    }

    #endregion
}
