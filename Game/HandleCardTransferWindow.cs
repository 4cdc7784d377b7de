///转魂（注魂）
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class HandleCardTransferWindow : WindowRoot
{
    //textID的长度要和CRP长度一样
    int[] m_textID = {
        2306,//攻击力
        2308,//生命
        2309,//队灵
        2310,//狂暴值
        2312,//暴击
        2313,//法强
        2311//闪避值
    };
    
    /// <summary>
    /// A value of -1 means no layer is held. InitCardModel claims a layer from the window manager
    /// on first use, and closing the window returns it.
    /// </summary>
    private int m_uibgLayer = -1;//ui背景层
    private int m_heroLayer = -1;//英雄层

    /// <summary>
    /// Reassigned to the current card id each time InitCardModel starts.
    /// </summary>
    private int m_lastCardModelID = -1;///保存原来上阵的卡牌id，为了在换id下一次分包资源不会被删掉

    /// <summary>
    /// Passed as the sort argument to InitCardWakeUpEffect, and set back to -1 when the window
    /// closes.
    /// </summary>
    int curSort = -1;

    #region 界面

    Transform m_leftTrans;//左侧魂卡信息
    Transform m_rightTrans;//右侧魂卡信息
    Transform m_consumeTrans;//消耗界面
    Transform m_consume1Trans;//消耗1
    Transform m_consume2Trans;//消耗2
    Transform m_cardModelTrans;//卡牌模型
    Transform m_cardPersonTrans;//卡牌2D图片

    #endregion

    /// <summary>
    /// Read from UITempDataPool in InitTrans; every other Init step and click handler reads it, so
    /// InitTrans must run before them.
    /// </summary>
    CCardSys.CCard m_currentCard = null;
    int m_turnCurType;//当前魂的类型
    /// <summary>
    /// Always the opposite of m_turnCurType: XIANHUN becomes MOHUN, and any other type becomes
    /// XIANHUN.
    /// </summary>
    int m_turnNextType;//转后魂的类型
    //旋转物体
    CDragRotate m_dragRotate;
   
    protected override void CreateWindow()
    {
        base.CreateWindow();
        // Fixed localized captions are set once when the window object is created, not on every
        // open.
        SetLabelForce(GetTrans("title"), TextData.GetText(700039), true);
        SetLabelForce(GetTrans("consume/title"), TextData.GetText(700035), true);
        SetLabelForce(GetTrans("consume/title"), TextData.GetText(700035), true);
        SetLabelForce(GetTrans("btn/label"), TextData.GetText(700040), true);
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        // On close, the layers are given back and, with the sort, reset to -1 so the next open
        // claims fresh layers, and the stopped coroutines end any pending layer wait.
        InitCamera(open);        
        base.InitWindow(open, state);
        if (open)
        {
            // Opening rebuilds all panel content from the card currently held in the temp data
            // pool.
            InitWindowDetail();        
        }
        else
        {
            TortaDorWindowMgr.Instance.RevertUnusedLayer(m_uibgLayer);
            TortaDorWindowMgr.Instance.RevertUnusedLayer(m_heroLayer);
            m_uibgLayer = -1;
            m_heroLayer = -1;
            curSort = -1;

            StopAllCoroutines();
        }
        
    }
    /// <summary>
    /// Static, so it is shared by every instance. Each model load request increments it, and a load
    /// callback only builds the model if its number is still the latest.
    /// </summary>
    static int m_currentSeq = -1;

    /// <summary>
    /// 当在修改外部窗口的内容的时候可能会用到相同的变量名
    /// </summary>
    private void InitWindowDetail()
    {        
        // InitTrans loads m_currentCard and the panel transforms, which the three calls after it
        // all read, so it must come first.
        InitTrans();
        // Stops any model coroutine left from an earlier open before InitPersonModel starts a new
        // one.
        StopAllCoroutines();
        InitTurnInfo();
        InitPersonModel();
        InitConsumeInfo();
    }
    
    void InitTrans()
    {
        m_leftTrans = GetTrans("left");
        m_rightTrans = GetTrans("right");
        m_consumeTrans = GetTrans("consume");
        m_consume1Trans = GetTrans(m_consumeTrans, "consume1");
        m_consume2Trans = GetTrans(m_consumeTrans, "consume2");
        m_cardPersonTrans = GetTrans("person");
        
        // The card was placed in the pool under ETD_CardSelect by whichever window opened this
        // one; the cast assumes that entry holds a CCard.
        m_currentCard = (CCardSys.CCard)UITempDataPool.GetData(EnumUITempData.ETD_CardSelect);
        m_turnCurType = m_currentCard.m_soulType;
        m_turnNextType = (m_turnCurType == ConstantsSoulType.XIANHUNSOULTYPE) ? ConstantsSoulType.MOHUNSOULTYPE : ConstantsSoulType.XIANHUNSOULTYPE;
        
    }
    protected override void HandleWidgetClick(GameObject gb)
    {
        // A click that CheckBtnCanClick rejects is dropped before the base handler runs.
        if (!CheckBtnCanClick(gb))
            return;
        base.HandleWidgetClick(gb);
        // Dispatch is by the clicked GameObject's name. Both close buttons shut the window, and
        // the two item buttons map to turnItem indexes 0 and 1.
        switch (gb.name)
        {
            case "closebtn":
            case "btn2":
                InitWindow(false);
                break;
            case "btn":
                HandleTurnBtn();
                break;
            case "btn_item1":
                HandleConsumeItem(0);
                break;
            case "btn_item2":
                HandleConsumeItem(1);
                break;
        }
    }

    //道具展示
    private void HandleConsumeItem(int index)
    {
        // The soul config for the card's current type and grade lists the items a conversion costs
        // in turnItem.
        ResCardSoul cSoul = CCardSys.Instance.GetResCardSoul(m_currentCard.m_id, m_currentCard.m_soulType, m_currentCard.m_soulGrade);

        // An index past the end of the list does nothing, so a soul that needs one item ignores
        // the second button.
        if (cSoul.turnItem.Count > index)
        {
            ResItem data = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>((int)cSoul.turnItem[index].id);

            int id = cSoul.turnItem[index].id;
            int needCount = cSoul.turnItem[index].num;
            // An id or count of zero marks an empty cost slot, and no item window opens for it.
            if (id == 0 || cSoul.turnItem[index].num == 0)
            {
                return;
            }

            BagItem item = PackSys.CreateInstance().GetItemByID(id);
            int hadCount = item.num;
            // disNum is the shortfall. For example, needing 5 and holding 3 gives 2, which opens
            // the window in Jinjie mode; holding 7 gives -2, which opens it in JustShow mode with
            // the negative number passed on.
            int disNum = needCount - hadCount;
            if (disNum > 0)
                EquipDescribWindow.InitWindowItemForLua(EquipType.Jinjie, id, disNum);
            else//拥有消耗道具
                EquipDescribWindow.InitWindowItemForLua(EquipType.JustShow, id, disNum);
            // The required count is stored on CFuBenSys before the item description window opens.
            GameRoot.GetGameSystem<CFuBenSys>().saveWantItemNum(needCount);

            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, true);
        }
    }

    //处理转换按钮的点击
    private void HandleTurnBtn()
    {
        // The confirm dialog is set up through static fields on HandleErrorWindow before it opens.
        // The conversion request is only sent from its OK callback, so cancelling sends nothing.
        HandleErrorWindow.m_contentStr = TextData.GetText(700040);
        HandleErrorWindow.m_okCallBack = (object p1, object p2) =>
        {
            // The request sends the card id and its current soul type. The window closes on any
            // response; only a response that carries cardBurnSoulSwitchRsp applies the returned
            // type first. A network failure goes to CCardSys.HandleNetErr instead.
            SendNetRequest(CS_CMD.CS_CARD_BURN_SOUL_SWITCH_REQ, new CSPackageBody()
            {
                cardBurnSoulSwitch = new CSCardBurnSoulSwitchReq()
                {
                    cid = m_currentCard.m_id,
                    type = (int)m_currentCard.m_soulType
                }
            }, (msg) =>
            {
                if (msg != null && msg.body != null && msg.body.cardBurnSoulSwitchRsp != null)
                {                    
                    HandleReqSuccInfo(msg.body.cardBurnSoulSwitchRsp.type);
                    InitWindow(false);
                }
                else
                    InitWindow(false);
            }, () =>
            {
                CCardSys.Instance.HandleNetErr();
            }, true, false, true);
        };
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1);
    }

    /// <summary>
    /// 处理转换后得到的消息
    /// </summary>
    private void HandleReqSuccInfo(int type)
    {
        // The server-returned type is written onto the shared card. A fresh CCard copying the
        // other fields with that type then replaces the pool entry, so windows that read
        // ETD_CardSelect see the converted soul.
        m_currentCard.m_soulType = type;
        CCardSys.CCard card = new CCardSys.CCard(m_currentCard.m_id, m_currentCard.m_advLevel,
                               m_currentCard.m_starLevel, m_currentCard.GetEquipInfoLs(m_currentCard.m_equiped),
                               true, m_currentCard.m_wakeUpSort, m_currentCard.m_wakeUpInputTime, m_currentCard.m_soulGrade, m_currentCard.m_soulTime, m_currentCard.m_soulType);
        UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, card);
        //发送请求看输入的灵犀数量
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_CARD_DATA_ONE_REQ, null, 
            (msg) =>
            {
                // The card system is only re-initialized from the reply when the error code is
                // ERR_SUCCEED; any other code leaves local card data as patched above.
                if ((int)msg.head.errno == (int)ERROR_CODE.ERR_SUCCEED)
                {
                    CCardSys.Instance.InitCard(msg.body.cardData_one_Rsp);
                }
            });
        // The card info window is only reopened to refresh it if it is already open; the lianhun
        // window is always opened, passing 999.
        if(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.cardInfo_ui_window))//对卡牌界面的滑动值进行修改
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardInfo_ui_window, RessType.RT_Window, true);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lianhun_ui_window, RessType.RT_Window, true , 999);
    }
    /// <summary>
    /// 初始化转魂信息
    /// </summary>
    private void InitTurnInfo()
    {
        // The left panel describes the soul as it is now, and the right panel the soul after
        // conversion at the same grade.
        InitLeft();
        InitRight();
        SetAddAttr(m_currentCard.m_id,m_currentCard.m_soulType,
            m_currentCard.m_soulGrade, m_currentCard.m_soulTime);//对加成进行设置
    }

    /// <summary>
    /// 初始化左侧
    /// </summary>
    void InitLeft()
    {
        //魂卡类型
        if (m_currentCard.m_soulType == ConstantsSoulType.XIANHUNSOULTYPE)
            SetLabel(GetTrans(m_leftTrans, "title"), TextData.GetText(700046, m_currentCard.m_soulGrade.ToString()));
        else
            SetLabel(GetTrans(m_leftTrans, "title"), TextData.GetText(700045, m_currentCard.m_soulGrade.ToString()));
        //魂卡技能信息
        ResCardSoul cardSoulData = CCardSys.Instance.GetResCardSoul(m_currentCard.m_id, m_currentCard.m_soulType,
            m_currentCard.m_soulGrade);
        zenrelin.CardSkill skillData = CCardSys.Instance.GetResCardSkill(cardSoulData.skill);
        Transform skillTrans = GetTrans(m_leftTrans, "skill_left");
        SetQulity(GetTrans(skillTrans, "square"), skillData.quality);
        LoadIcon(GetTrans(skillTrans, "ico"), skillData.icon);
        InitToolShowCardSkill(skillTrans, skillData);
        // The effect scale is the square sprite's width over 70. For example, a width of 70 gives
        // 1.0 and 105 gives 1.5.
        float x = GetTrans(skillTrans, "square").GetComponent<UISprite>().localSize.x / 70f;
        AddFXForEquip(GetTrans(skillTrans, "square"), (int)ConstantsData.GetValue(190027), skillData.quality, x, 101);

        for (int j = 0; j < m_textID.Length; j++)
        {
            SetLabel(GetTrans(m_leftTrans, "property" + (j + 1)), ("[ffe1ad]" + TextData.GetText(m_textID[j])));
        }
    }

    /// <summary>
    /// 初始化右侧或者是转魂之后的信息
    /// </summary>
    void InitRight()
    {
        // turnType is the post-conversion type, used below to look up the converted soul's skill
        // at the same grade.
        int turnType = m_currentCard.m_soulType == ConstantsSoulType.XIANHUNSOULTYPE ? ConstantsSoulType.MOHUNSOULTYPE : ConstantsSoulType.XIANHUNSOULTYPE;
        //设置魂卡类型
        if (m_currentCard.m_soulType == ConstantsSoulType.MOHUNSOULTYPE)
            SetLabel(GetTrans(m_rightTrans, "title"), TextData.GetText(700046, m_currentCard.m_soulGrade.ToString()));
        else
            SetLabel(GetTrans(m_rightTrans, "title"), TextData.GetText(700045, m_currentCard.m_soulGrade.ToString()));

        for (int j = 0; j < m_textID.Length; j++)
        {
            SetLabel(GetTrans(m_rightTrans, "property" + (j + 1)), ("[ffe1ad]" + TextData.GetText(m_textID[j])));
        }
        //魂卡技能信息
        ResCardSoul cardSoulData = CCardSys.Instance.GetResCardSoul(m_currentCard.m_id, turnType, m_currentCard.m_soulGrade);
        zenrelin.CardSkill skillData = CCardSys.Instance.GetResCardSkill(cardSoulData.skill);
        Transform skillTrans = GetTrans(m_rightTrans, "skill_right");
        SetQulity(GetTrans(skillTrans, "square"), skillData.quality);
        LoadIcon(GetTrans(skillTrans, "ico"), skillData.icon);
        InitToolShowCardSkill(skillTrans, skillData);
        float x = GetTrans(skillTrans, "square").GetComponent<UISprite>().localSize.x / 70f;
        AddFXForEquip(GetTrans(skillTrans, "square"), (int)ConstantsData.GetValue(190027), skillData.quality, x, 101);
    }
 
    /// <summary>
    /// 设置转换前后的属性加成
    /// </summary>
    void SetAddAttr(int id, int type,int grade, int time)
    {
        //设置魂卡类型
        Dictionary<CardRelationProperty, int> leftAddValue = CCardSys.Instance.GetCardSoulAddAtrrDic(id, type, grade, time);
        int j = 1;
        foreach (var item in leftAddValue)
        {
            SetLabel(GetTrans(GetTrans(m_leftTrans, "property" + j), "label"), "[ffd52b]" + leftAddValue[item.Key]);
            j++;
        }
        
        // The right dictionary is built for the opposite type, using the same id, grade and time
        // as the left one.
        int addType = m_currentCard.m_soulType == ConstantsSoulType.XIANHUNSOULTYPE ? ConstantsSoulType.MOHUNSOULTYPE : ConstantsSoulType.XIANHUNSOULTYPE;
        Dictionary<CardRelationProperty, int> rightAddValue = CCardSys.Instance.GetCardSoulAddAtrrDic(id, addType, grade, time);
        int i = 1;
        foreach (var item in rightAddValue)
        {
            string add = null;
            // The difference is shown next to the new value. For example, left 100 and right 130
            // gives green "(+30)", left 100 and right 80 gives red "(-20)", and equal values give
            // green "(+0)". Each right key is looked up in the left dictionary.
            if (rightAddValue[item.Key] >=leftAddValue[item.Key])
            {
                add = TortaDorTools.LinkStr("[0b7200]", "(+", (rightAddValue[item.Key] - leftAddValue[item.Key]), ")");
            }
            else
            {
                add = TortaDorTools.LinkStr("[dc0000]", "(-", (leftAddValue[item.Key] - rightAddValue[item.Key]), ")");
            }
            SetLabel(GetTrans(GetTrans(m_rightTrans, "property" + i), "label"), "[ffd52b]" + rightAddValue[item.Key]);
            SetLabel(GetTrans(GetTrans(m_rightTrans, "property" + i), "label1"), "[ffd52b]" + add);
            i++;
        }
    }

    void InitPersonModel()
    {
        // turnType is the post-conversion type. It picks which of the two effect objects is shown,
        // and a value matching neither constant leaves both as they were.
        int turnType = m_currentCard.m_soulType == 1 ? 2 : 1;
        // The coroutine runs until its first yield, and the model itself arrives later through the
        // async load callback, so the positioning below does not wait for it.
        StartCoroutine(InitCardModel(m_cardPersonTrans));        
        Transform xianFxTrans = GetTrans("fx_xianlianhun");
        Transform moFxTrans = GetTrans("fx_molianhun");

        GetTrans(m_cardPersonTrans, "cardpersonRoot").localPosition = new Vector3(670, -190, 0);   //卡牌2D调整位置
        GetTrans(m_cardPersonTrans, "cardModelRoot").localPosition = new Vector3(0, 0.22f, 0);      //卡牌3D调整位置

        if (turnType == ConstantsSoulType.XIANHUNSOULTYPE)
        {
            AutoSizeParticle(xianFxTrans.gameObject, 0.8f);
            SetActive(GetTrans("fx_xianlianhun"), true);
            SetActive(GetTrans("fx_molianhun"), false);
        }
        else if (turnType == ConstantsSoulType.MOHUNSOULTYPE)
        {
            AutoSizeParticle(moFxTrans.gameObject, 0.8f);
            SetActive(GetTrans("fx_xianlianhun"), false);
            SetActive(GetTrans("fx_molianhun"), true);
        }
    }

    /// <summary>
    /// 设置消耗及拥有的道具
    /// </summary>
    void InitConsumeInfo()
    {       
        ResCardSoul cardSoulData1 = CCardSys.Instance.GetResCardSoul(m_currentCard.m_id, m_currentCard.m_soulType,
            m_currentCard.m_soulGrade);
        // Only the first two cost items have slots. Reaching index 2 returns from the whole
        // method, and any further items are not shown.
        for (int i = 0; i < cardSoulData1.turnItem.Count; i = i + 1)
        {
            if (i >= 2)
                return;
            ResItem item = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>((int)cardSoulData1.turnItem[i].id);
            Transform trans = null;
            // Index 0 fills consume1 and index 1 fills consume2.
            if (i == 0)
                trans = m_consume1Trans;
            else if (i == 1)
                trans = m_consume2Trans;
            if (trans != null)
            {
                //设置需要道具的头像及名字
                LoadIcon(GetTrans(trans, "ico"), item.icon);
                SetQulity(GetTrans(trans, "square"), item.quality);
                SetLabel(GetTrans(trans, "label"), ("[370f03]" + item.name));
                //设置拥有的物品
                SetItem(trans, cardSoulData1.turnItem[i].id, cardSoulData1.turnItem[i].num);
            }            
        }
    }
    /// <summary>
    /// 设置拥有的道具
    /// </summary>
    void SetItem(Transform trans, int itemID, int itemNum)
    {
        ResItem item = (ResItem)ResourceSys.Instance.GetEntry<ResItemsList>((int)itemID);
        SetSprite(GetTrans(trans, "ico"), item.icon);
        SetLabel(GetTrans(trans, "label"), item.name);
        if (trans != null)
        {
            // The owned count comes from the bag. For example, needing 3 and holding 5 shows "5/3"
            // with the 3 in green; holding 1 shows "1/3" with the 3 in red. The owned number
            // itself is always green.
            int hadItemNum = PackSys.CreateInstance().GetItemByID(itemID).num;
            ///获得拥有的物品itemID的数量
            string numColor;
            ///获得拥有的物品itemID的数量的Label颜色
            if (hadItemNum >= itemNum)
            {
                numColor = "[0b7200]";
            }
            else
            {
                numColor = "[dc0000]";
            }
            SetLabel(GetTrans(trans, "label2"), ("[0b7200]" + hadItemNum + "/" + numColor+ itemNum));
        }
    }

    #region 模型相关的信息
    private IEnumerator InitCardModel(Transform trans)
    {
        // Only the first child of cardModelRoot is removed before a new model is requested.
        if (GetTrans(trans, "cardModelRoot").childCount != 0)
        {
            DestroyImmediate(GetTrans(trans, "cardModelRoot").GetChild(0).gameObject);
        }
        m_lastCardModelID = m_currentCard.m_id;///设置新的id来下一次替换卡牌模型的时候会用到

        // The load starts before the layers and cameras are set up; its callback may run in a
        // later frame.
        DsyncLoadCardModel(trans);

        //界面的setActive(false)好像无效，所以改为SetLayer
        if (m_heroLayer == -1)
            m_heroLayer = TortaDorWindowMgr.Instance.getUnusedLayer((int)ConstantsLayer.EqTip, this.m_currentTrans);

        Transform uiHeroRoot = GetTrans(trans, "uiPlayerPrefab");
        NGUITools.SetLayer(uiHeroRoot.gameObject, m_heroLayer);

        ///获取窗口内部的相机并重新设置相机的层次
        UnityEngine.Camera trhireR = GetTrans(trans, "cardCamera").camera;
        // The card camera draws one depth below the window camera and culls to the hero layer
        // only. The background camera below sits two below, so the order is background, then
        // model, then window UI.
        TortaDorTools.SetCameraDepth(trhireR, m_cameraStruct.m_depth - 1);
        trhireR.cullingMask = 1 << m_heroLayer;

        //设置ui背景
        Transform tUIBGRoot = GetTrans("background_ui_root");
        if (tUIBGRoot != null)
        {
            TortaDorTools.GetOrAddComponent<UIPanel>(tUIBGRoot.gameObject);
            if (m_uibgLayer == -1)
                m_uibgLayer = TortaDorWindowMgr.Instance.getUnusedLayer((int)ConstantsLayer.EqTip, this.m_currentTrans);
            // Both layers come from the same pool; when they are the same, the coroutine waits
            // one frame-length and then goes on.
            if (m_heroLayer == m_uibgLayer)
                yield return new WaitForSeconds(Time.deltaTime);
            // If the two layers are still equal after the wait, an important log is sent with the
            // layer and the window's active state.
            if (m_heroLayer == m_uibgLayer)
                GameRoot.GetGameSystem<CNetSys>().SendImportantLog(string.Format("CardInfo Bug BGLayer and heroLayer is {0}, {1}", m_heroLayer.ToString(),
                    NGUITools.GetActive(this.gameObject).ToString()));

            Transform bgCameraTrans = GetTrans(tUIBGRoot, "bgCamera");
            UnityEngine.Camera bgCamera = TortaDorTools.GetOrAddComponent<UnityEngine.Camera>(bgCameraTrans.gameObject);
            // Clearing depth only keeps what lower cameras drew, rather than wiping the screen.
            bgCamera.clearFlags = CameraClearFlags.Depth;
            UICamera myUICamera = TortaDorTools.GetOrAddComponent<UICamera>(bgCameraTrans.gameObject);
            NGUITools.SetLayer(tUIBGRoot.gameObject, m_uibgLayer);
            TortaDorTools.SetCameraDepth(bgCamera, m_cameraStruct.m_depth - 2);
            bgCamera.cullingMask = 1 << m_uibgLayer;
            // NGUI input through this camera is limited to the background layer, matching its
            // culling mask.
            myUICamera.eventReceiverMask = 1 << m_uibgLayer;
            myUICamera.enabled = true;
        }
    }

    void DsyncLoadCardModel(Transform trans)
    {
        // For example, if two loads start quickly, the first gets sequence 5 and the second 6; the
        // first callback sees 5 != 6 and returns, so only the second model is built.
        m_currentSeq++;
        int seq = m_currentSeq;

        ResMonster resMonsterEntry = (ResMonster)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMonsterList>(m_currentCard.m_monsterID); // monster
        CABLoadSys.Instance.StartLoadAync(
            resMonsterEntry.modelPath,
            RessType.RT_MonsterPrefab,
            () => {
                if (seq != m_currentSeq){
                    return;
                }
                DelayInitCardModel(trans);
            }
        );
    }

    void DelayInitCardModel(Transform trans)
    {   
        // Any existing drag component is disabled before AddCardDragRotation sets up rotation for
        // the new card.
        CDragRotate dr = GetTrans(trans, "cardpersonRoot").GetComponent<CDragRotate>();
        if (dr != null)
        {
            dr.enabled = false;
        }
        var cardInfo = CCardModelCache.GetCardModelByID(m_currentCard.m_id);
        // A copy of the cached model is instantiated, and the copy is what gets reparented and
        // sized.
        GameObject gb = (GameObject)Instantiate(cardInfo.m_modelGB);

        WindowRoot.AutoSizeParticle(gb, m_currentCard.m_modelSize);

        Transform newGB = gb.transform;
        SetActive(newGB, true);
        // The scale is half the screen height times the model size. For example, a height of 720
        // and a size of 1.2 give 432 on every axis.
        GetTrans(trans, "uiPlayerPrefab").localScale = TortaDorWindowMgr.Instance.GetScreenHeight()/2 * m_currentCard.m_modelSize * new Vector3(1, 1, 1);     //获取3D卡牌模型的缩放大小
        // After reparenting, the local transform is reset so the model sits at the root's origin
        // with unit scale and no rotation.
        newGB.parent = GetTrans(trans, "cardModelRoot");
        newGB.localPosition = Vector3.zero;
        newGB.localScale = Vector3.one;
        newGB.localEulerAngles = new Vector3(0, 0, 0);
        m_cardModelTrans = newGB;

        Transform uiHeroRoot = GetTrans(trans, "uiPlayerPrefab");
        // Reapplies uiPlayerPrefab's own layer down its hierarchy so the newly attached model
        // joins the hero layer that the card camera renders.
        NGUITools.SetLayer(uiHeroRoot.gameObject, uiHeroRoot.gameObject.layer);
        m_dragRotate = AddCardDragRotation(GetTrans(trans, "cardpersonRoot"), m_currentCard.m_id);
        
        InitCardWakeUpEffect(newGB, curSort, m_currentCard.m_modelSize, 3);
    }
   
    private void InitAdvLv()
    {
        int advLevel = m_currentCard.m_advLevel;
        Vector2 vectorInfo = GetQualityByAdvLevel(advLevel);

        // vectorInfo.y picks which of fx_pingjie_fujiang0 to 2 stays active, and vectorInfo.x
        // picks the tint below.
        Transform tra = GetTrans("fx_pingjie_fujiang" + (int)vectorInfo.y);
        for (int i = 0; i < 3; i++)
        {
            if (i != (int)vectorInfo.y)
                SetActive(GetTrans("fx_pingjie_fujiang" + i), false);
            else
                SetActive(GetTrans("fx_pingjie_fujiang" + i), true);
        }

        Color color = Color.white;
        // Quality values 1 to 6 each map to a tint; any other value keeps white.
        switch ((int)vectorInfo.x)
        {
            case 1:
                color = new Color(99f/255f, 99f / 255f, 99f / 255f, 1);
                break;
            case 2:
                color = Color.green;
                break;
            case 3:
                color = new Color(40f/255f,134f/255f,1, 1);
                break;
            case 4:
                color = new Color(109f/255f,39f/255f,1,1);
                break;
            case 5:
                color = new Color(1,164f/255f,28f/255f,1);
                break;
            case 6:
                color = new Color(1,41f/255f,41f/255f,1);
                break;
            default:
                break;
        }

        ParticleSystem[] pss = tra.GetComponentsInChildren<ParticleSystem>(true);
        // Only the RGB of each particle material's _TintColor is replaced, and its alpha is kept.
        // A system that throws while reading or writing the color is skipped, and the loop goes on
        // to the next.
        for (int i = 0; i < pss.Length; ++i)    //pc端可能会引起报错异常
        {
            try
            {
                //为什么不使用最后--？ [关于新旧版本颜色问题导致旧资源显示过滤问题]
                Color temp = pss[i].renderer.material.GetColor("_TintColor");
                temp.r = color.r;
                temp.g = color.g;
                temp.b = color.b;
                pss[i].renderer.material.SetColor("_TintColor", temp);
            }
            catch
            {
                continue;
            }
        }
    }

    #endregion
}
