/*
 * Shows a reward popup for a newly obtained card, pet, mount or magic weapon, with the branch
 * picked by the state passed to InitWindow: 3000 and up is a magic weapon, 2000 and up a mount,
 * 1000 and up a pet, and anything lower a card. Each Init method fills the name, power and star
 * labels from resource tables or Lua systems, removes the previous model under the model point,
 * then starts a coroutine. The coroutine waits, instantiates the model, parents it and moves it
 * and the effect onto a spare layer that only the window's model camera draws. Opening the window
 * switches scene fog off and closing restores it. The confirm button closes the window and,
 * depending on the state, opens a follow-up window or runs the static callback. Magic weapon data
 * comes from the static fields set by InitData, not from the state.
 */
using System.Collections;
using System;
using UnityEngine;


public class HandleCardGetWindow : WindowRoot
{

    /// <summary>
    /// Name label offsets chosen by language in InitCard and InitPet.
    /// </summary>
    Vector3 thCardNamePos = new Vector3(85, 0, 0);
    Vector3 enCardNamePos = new Vector3(85, 0, 0);
    Vector3 thPetNamePos = new Vector3(13, 0, 0);
    Vector3 defaultPetNamePos = new Vector3(-27, 0, 0);

    /// <summary>
    /// State from InitWindow. Its range picks the reward type, and its exact value (or its last
    /// digit for pets) picks the sound and what the confirm button does.
    /// </summary>
    private int m_currentState;
    /// <summary>
    /// Static callback that the confirm button runs when the state is 2, then clears so it fires at
    /// most once.
    /// </summary>
    public static Action m_callBack;

    private Camera m_modelCamera;
    private Transform m_modelPoint;
    private CCardSys.CCard m_currentCard;
    /// <summary>
    /// True only when fog was on at opening and this window turned it off, so closing restores fog
    /// only in that case.
    /// </summary>
    private bool m_isRenderingSettings = false;
    /// <summary>
    /// The state is stored before InitWindowDetail runs, because every Init branch reads
    /// m_currentState.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            m_currentState = state;
            InitWindowDetail();
            
            m_isRenderingSettings = RenderSettings.fog;//获取当前状态  
            if (m_isRenderingSettings)
            {
                RenderSettings.fog = false;//雾化效果，取消
            }
        }
        else
        {
            // The flag is cleared after restoring, so a second close leaves fog alone.
            if (m_isRenderingSettings)
            {
                RenderSettings.fog = true;
                m_isRenderingSettings = false;
            }
        }
    }


   /// <summary>
   /// Caches the model camera and the model point that every model coroutine parents into.
   /// </summary>
   protected override void CreateWindow()
   {
       base.CreateWindow();
       SetLabel(GetTrans("btn_certain"), TextData.GetText(EnumText.ET_LotterySure));
       m_modelCamera = GetTrans("modelCamera").GetComponent<Camera>();
       m_modelCamera.renderingPath = RenderingPath.Forward;
       m_modelPoint = GetTrans("modelPoint");

       // For this locale the card name label is left-pivoted now and moved to x=40 by DelayDo half
       // a second later through Invoke, which overrides any position set in between.
       if (LocalSys.Instance.IsMIRALIO)
       {
           Transform t = GetTrans("name/cardName");
           t.GetComponent<UILabel>().pivot = UIWidget.Pivot.Left;
           this.Invoke("DelayDo", 0.5f);
       }

   }

   void DelayDo()
   {
       Transform t = GetTrans("name/cardName");

       t.localPosition = new Vector3(40, 0, 0);
   }

    /// <summary>
    /// Clicks that CheckBtnCanClick rejects are dropped before the base handler runs. Only
    /// btn_certain has an action here.
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "btn_certain":
                HandleCertainClick();
                break;
        }
    }


    private void InitTransState()
    {
        SetAllActive(m_currentTrans);
    }

    /// <summary>
    /// Runs on every open. It resets the name position to the origin before the type branch and the
    /// language block below place it again.
    /// </summary>
    private void InitWindowDetail()
    {
        InitTransState();
        GetTrans("cardName").localPosition = new Vector3(0, 0, 0);

        bool isCard = false;
        // Thresholds are checked from the highest down, so state 2001 goes to InitHorse, 1002 goes
        // to InitPet, and anything below 1000, negatives included, is treated as a card.
        if (m_currentState >= 3000)
        {
            InitMagicWeapon();
        }
        else if (m_currentState >= 2000)
        {
            InitHorse();
        }
        else if (m_currentState >= 1000)
        {
            InitPet();

        }
        else
        {
            isCard = true;
            InitCard();
        }


        // For these languages the name label is laid out again after the type-specific Init,
        // overriding its position. A card gets a left pivot at x=20, or a free-resizing centred
        // label at x=91 for Arabic. Other types are centred at x=106, or x=84 for Arabic.
        if (LocalSys.Instance.IsOverSeaEN(TortadorVersion.Instance.GetCurrentSdkPlatform()) || LocalSys.Instance.Language == EnumLocalLanguage.tr
          || LocalSys.Instance.IsArab || LocalSys.Instance.Language == EnumLocalLanguage.ru)
        {
            UILabel label = GetTrans("cardName").GetComponent<UILabel>();
            if (isCard)
            {
                if(LocalSys.Instance.IsArab)
                {
                    label.pivot = UIWidget.Pivot.Center;
                    label.overflowMethod = UILabel.Overflow.ResizeFreely;
                    GetTrans("cardName").localPosition = new Vector3(91, 0, 0);
                }
                else
                {
                    label.pivot = UIWidget.Pivot.Left;
                    label.alignment = NGUIText.Alignment.Left;
                    GetTrans("cardName").localPosition = new Vector3(20, 0, 0);
                }
                
            }
            else
            {
                label.pivot = UIWidget.Pivot.Center;
                if (LocalSys.Instance.IsArab)
                {
                    GetTrans("cardName").localPosition = new Vector3(84, 0, 0);
                }
                else
                {
                    GetTrans("cardName").localPosition = new Vector3(106, 0, 0);
                }
                    
            }
                
        }
    }

    /// <summary>
    /// The card id is read from the UI temp data pool. m_currentCard starts from the enabled-card
    /// lookup, and the branches below can replace it.
    /// </summary>
    void InitCard()
    {
        int cardID = (int)UITempDataPool.GetData(EnumUITempData.ETD_GetCardID);
        m_currentCard = null;
        m_currentCard = CCardSys.Instance.GetEnableCardByID(cardID);
        zenrelin.CardState cardStateInfo = 
            (zenrelin.CardState)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResCardStateList>(cardID);
        // State 0 hides the item-conversion line. The other branches depend on whether the card is
        // already found among enabled cards.
        if (m_currentState == 0)
        {
            SetLabel(GetTrans("toItemLabel"), TextData.GetText(EnumText.ET_LotteryGetDisableCard));
            SetActive(GetTrans("toItemLabel"), false);
            SetActive(GetTrans("toItemBg"), false);
        }
        else if (m_currentCard != null)
        {
            if (m_currentCard.m_wakeUpSort > 0)
            {
                // 有可能抽到已开进阶的卡 这里重置数据
                m_currentCard = new CCardSys.CCard(cardID, 0, 1, null);
            }
            // The card is already enabled, so the label shows the item and amount taken from its
            // card state entry, through text 1517.
            zenrelin.ResItem resItemInfo = (zenrelin.ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry< zenrelin.ResItemsList>(cardStateInfo.itermid);
            SetLabel(GetTrans("toItemLabel"), TextData.GetText(1517, resItemInfo.name, cardStateInfo.itermnum.ToString()));
        }
        else
        {
            // The card is not enabled: try the disabled card list, and build a new CCard from the
            // id if it is not there either.
            m_currentCard = CCardSys.Instance.GetDsbCardByID(cardID);
            if (m_currentCard == null)
            {
                m_currentCard = new CCardSys.CCard(cardID, 0, 1, null);
            }
            
            SetActive(GetTrans("toItemLabel"), false);
            SetActive(GetTrans("toItemBg"), false);
        }
        // Position is assigned up to three times: the English default, then by language, then
        // centred at x=106 for overseas English builds. The last assignment wins.
        GetTrans("cardName").localPosition = enCardNamePos;
        LangEnum curLang = MultilingualSys.Instance.GetLang();
     

        if (curLang == LangEnum.TH)
        {
            GetTrans("cardName").localPosition = thCardNamePos;
        }
        else if (curLang == LangEnum.EN || curLang == LangEnum.TR)
        {
            GetTrans("cardName").localPosition = enCardNamePos;
        }
        else
        {
            GetTrans("cardName").localPosition = new Vector3(106, 0, 0);
        }
        if (LocalSys.Instance.IsOverSeaEN(TortadorVersion.Instance.GetCurrentSdkPlatform()))
        {
            UILabel label = GetTrans("cardName").GetComponent<UILabel>();
            label.pivot = UIWidget.Pivot.Center;
            GetTrans("cardName").localPosition = new Vector3(106, 0, 0);
        }


        SetLabel(GetTrans("cardName"), m_currentCard.m_name);
        SetLabel(GetTrans("zdl"), m_currentCard.m_combatValue.ToString());
        SetLabel(GetTrans("cardStar"), GetCardStar(cardStateInfo.initStarLevel));
        // The country sprite name is the fixed prefix followed by the card's country value.
        SetSprite(GetTrans("contry"), "ico_fujiang_force" + m_currentCard.m_country);
        // Only the first child is destroyed. DestroyImmediate updates childCount at once, before
        // the coroutine adds the new model.
        if (m_modelPoint.childCount != 0)
        {
            DestroyImmediate(m_modelPoint.GetChild(0).gameObject);
        }
        StartCoroutine(InitModel());
    }

    /// <summary>
    /// Waits 0.15 s, instantiates a copy of the cached card model, then waits to the end of the
    /// frame before sound, layout and layer setup.
    /// </summary>
    private IEnumerator InitModel()
    {
        yield return new WaitForSeconds(0.15f);
        GameObject model = (GameObject)Instantiate(CCardModelCache.GetCardModelByID(m_currentCard.m_id).m_modelGB);
        yield return new WaitForEndOfFrame();
        // State 1 plays the skill-up sound, states 0 and 2 play the arise sound, and any other
        // state plays none.
        switch (m_currentState)
        {
            case 0:
                PlayUISound(EnumUISounds.ES_GeneralsArise);
                break;
            case 1:
                PlayUISound(EnumUISounds.ES_SkillUp);
                break;
            case 2:
                PlayUISound(EnumUISounds.ES_GeneralsArise);
                break;

        }
        AutoSizeParticle(model,m_currentCard.m_modelSize);
        Transform modelTrans = model.transform;
        SetActive(modelTrans, true);
        // A card's size is applied through the model point while the model stays at scale 1. The
        // pet, mount and weapon coroutines reset the model point to 1 and scale the model instead.
        m_modelPoint.localScale = m_currentCard.m_modelSize * Vector3.one;
        modelTrans.parent = m_modelPoint;
        modelTrans.localPosition = Vector3.zero;
        modelTrans.localScale = Vector3.one;
        modelTrans.localEulerAngles = Vector3.zero;

        AddCardDragRotation(m_modelPoint, m_currentCard.m_id);
        // Gets an unused layer, with 3 and the window root as arguments. The camera's culling mask
        // is set to that single bit (layer 9 gives mask 512), and the model and effect are moved
        // onto it so only this camera, drawn one depth below the window camera, renders them.
        int layer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
        m_modelCamera.cullingMask = 1 << layer;
        TortaDorTools.SetCameraDepth(m_modelCamera, m_cameraStruct.m_depth - 1);
        m_modelPoint.localScale = m_currentCard.m_modelSize * Vector3.one;
        NGUITools.SetLayer(GetTrans("fx_huodewujiang").gameObject, layer);
        NGUITools.SetLayer(model, layer);

        //处理新手引导的通知
        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.ObtainCard))
        {
            // Sends the card id under key "1" and the number of enabled cards under key "2".
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.ObtainCard, "1", m_currentCard.m_id.ToString());
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.ObtainCard, "2", CCardSys.Instance.GetEnableCardList(0, false).Count.ToString());
        }

        TriggerNewPlayerGuideUIWindow();
        PlayRandomSound(m_currentCard);
    }
    /// <summary>
    /// Plays only the first entry of the card's sound list, and only when the cache holds a source
    /// with a clip for it. An empty list plays nothing.
    /// </summary>
    void PlayRandomSound(CCardSys.CCard card)
    {
        CCardModelCache.CCardCache cache = CCardModelCache.GetCardModelByID(card.m_id);
        
        if (card.m_cardvideoList.Count > 0 && cache.m_cardAudioDic.ContainsKey(card.m_cardvideoList[0]))
        {
            AudioSource source = cache.m_cardAudioDic[card.m_cardvideoList[0]];
            if (source != null && source.clip != null)
            {
                CCardSys.Instance.PlayCardSound(source);
            }
        }
    }

    /// <summary>
    /// 处理确认按钮
    /// </summary>
    void HandleCertainClick()
    {
         // The weapon state closes at once. The mount state opens the Lua ride window first and
         // closes this one 0.5 s later through a timer.
         if (m_currentState >= 3000)
        {
            InitWindow(false);
        }
        else if (m_currentState >= 2000)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.luaWindow, true, 1, "ride_call_ui_window");
            TimerSys.Instance.AddTimerEventByLeftTime(() =>
            {
                InitWindow(false);
            }, 0.5f);

        }
        else
        {
            // The window closes before the follow-up. State 1 raises the combat-value event and
            // opens the lottery result window. State 2 runs the callback and clears it.
            InitWindow(false);
            switch (m_currentState)
            {
                case 0:
                    break;
                case 1:
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange, null);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lotteryResult_ui_window, true);
                    break;

                case 2:
                    if (!NullUtil.IsNull(m_callBack))
                    {
                        m_callBack();
                    }
                    m_callBack = null;
                    break;
            }
        }
    }

    //---宠物---//
    void InitPet()
    {
        // Lua returns numbers as double, so the pet id is unboxed as double before the cast to
        // int.
        object[] petRes = (object[])WindowBaseLua.m_luaMgr.CallLuaFunction("PetSys.GetCurShowPetID");
        int petID = (int)(double)petRes[0];
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        zenrelin.ResPet petInfo = 
            (zenrelin.ResPet)resSys.GetEntry<zenrelin.ResPetList>(petID);

        LuaSystemRoot petSys = GameRoot.Instance.GetLuaSystem("PetSys_skill");
        double score = petSys.GetLuaDoubleData("GetFightScore", petID);
        string name = petSys.GetLuaStringData("GetName", petID);
        // Exactly 1000 means a new pet: text 172036 with its name plus an analytics event. Any
        // other pet state shows the conversion item and count through text 172035.
        if (m_currentState == 1000)
        {
            SetLabel(GetTrans("toItemLabel"), TextData.GetText(172036, petInfo.name));
            
            DataEyeSys.Instance.onEventCardWakeUpNum("宠物" + petInfo.name);
        }
        else
        {
            zenrelin.ResItem resItemInfo = (zenrelin.ResItem)resSys.GetEntry<zenrelin.ResItemsList>(petInfo.itermid);
            SetLabel(GetTrans("toItemLabel"), TextData.GetText(172035, resItemInfo.name, petInfo.itermnum.ToString()));
        }

        // The default is x=76, and Thai overrides it. InitWindowDetail may move it again for some
        // languages.
        GetTrans("cardName").localPosition = new Vector3(76, 0, 0);
        if (MultilingualSys.Instance.GetLang() == LangEnum.TH)
        {
            GetTrans("cardName").localPosition = thPetNamePos;
        }
        
       

        SetLabel(GetTrans("cardName"), name);
        // The Lua score is truncated to an int for display.
        SetLabel(GetTrans("zdl"), (int)score);
        SetLabel(GetTrans("cardStar"), GetCardStar(1));
        SetActive(GetTrans("contry"), false);

        if (m_modelPoint.childCount != 0)
        {
            DestroyImmediate(m_modelPoint.GetChild(0).gameObject);
        }
        // Only the first model name and the first size entry of the pet row are used.
        StartCoroutine(InitPetModel(petInfo.model[0], petInfo.modelsize[0], petInfo.ID, petInfo.type));
    }

    IEnumerator InitPetModel(string modelName, float modelSize, int petID, int type)
    {
        yield return new WaitForSeconds(0.15f);
        GameObject model = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Pet, modelName);

        yield return new WaitForEndOfFrame();
        // Uses the state's last digit, so 1001 plays the skill-up sound, while 1000 and 1002 play
        // the arise sound.
        switch (m_currentState %10)
        {
            case 0:
                PlayUISound(EnumUISounds.ES_GeneralsArise);
                break;
            case 1:
                PlayUISound(EnumUISounds.ES_SkillUp);
                break;
            case 2:
                PlayUISound(EnumUISounds.ES_GeneralsArise);
                break;

        }

        // Resets the model point's scale, which an earlier card showing may have left at that
        // card's model size.
        m_modelPoint.localScale = Vector3.one;
        Transform modelTrans = model.transform;
        SetActive(modelTrans, true);
        modelTrans.localScale = Vector3.one * modelSize;
        modelTrans.parent = m_modelPoint;
        modelTrans.localPosition = Vector3.zero;
        modelTrans.localEulerAngles = Vector3.zero;
        AutoSizeParticle(model,modelSize);
        // Type 2 pets are lowered by 0.75 per unit of size (y=-1.5 at size 2), and their shadow
        // child is raised by 1.2.
        if (type == 2)
        {
            model.transform.localPosition = new Vector3(0, -0.75f, 0) * modelSize;
            Transform shadow = GetTrans(model.transform, "shadow");
            if (shadow != null)
            {
                shadow.transform.localPosition = new Vector3(shadow.localPosition.x, shadow.localPosition.y + 1.2f,
                    shadow.localPosition.z);
            }
        }
        AddPetDragRotation(m_modelPoint, petID);
        
        int layer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
        m_modelCamera.cullingMask = 1 << layer;
        TortaDorTools.SetCameraDepth(m_modelCamera, m_cameraStruct.m_depth - 1);
        NGUITools.SetLayer(GetTrans("fx_huodewujiang").gameObject, layer);
        NGUITools.SetLayer(model, layer);


        Quaternion local = Quaternion.identity;
        // Turns the model point -30 degrees around Y in world space. Multiplying by identity
        // leaves that rotation unchanged.
        m_modelPoint.rotation = Quaternion.Euler(new Vector3(0, -30, 0)) * local;
    }

    void InitHorse()
    {

        LuaSystemRoot ride = GameRoot.Instance.GetLuaSystem("RideSys");
        // Reads the current mount from the Lua ride system. Numeric table values arrive as
        // doubles, hence the double-then-int casts.
        Hashtable horseInfo = (Hashtable)ride.GetLuaTableData("GetData", "GetCurHorseObj");
        int id = (int)(double)horseInfo["m_id"];
        string name = (string)horseInfo["m_name"];
        Hashtable attr = (Hashtable)horseInfo["m_myLordAttr"];
        Hashtable selfAttr = (Hashtable)horseInfo["m_selfAttr"];
        int score = (int)(double)attr["Score"];
        string toItemLabel = TextData.GetText(192316);
        // ChangeID from the mount's own attributes is passed with the id to pick the model and its
        // size.
        int level = (int)(double)selfAttr["ChangeID"];
        string model = ride.GetLuaStringData("GetData", "GetHorseModel", id, level);
        float modelSize = (float)ride.GetLuaDoubleData("GetData", "GetModelSize", id, level);

        // IsSMT builds put the name at the origin. Others put it at x=106, which InitWindowDetail
        // may override.
        if (LocalSys.Instance.IsSMT())
        {
            GetTrans("cardName").localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            GetTrans("cardName").localPosition = new Vector3(106, 0, 0);
        }
        SetLabel(GetTrans("cardName"), name);
        SetLabel(GetTrans("zdl"), score);
        SetLabel(GetTrans("cardStar"), GetCardStar(1));
        SetActive(GetTrans("contry"), false);
        SetLabel(GetTrans("toItemLabel"), toItemLabel);

        DataEyeSys.Instance.onEventCardWakeUpNum("horse" + name);

        if (m_modelPoint.childCount != 0)
        {
            DestroyImmediate(m_modelPoint.GetChild(0).gameObject);
        }

        StartCoroutine(InitHorseModel(model, modelSize, id));
    }

    /// <summary>
    /// Unlike the card and pet coroutines, no sound is played for a mount.
    /// </summary>
    IEnumerator InitHorseModel(string modelName, float modelSize, int horseID)
    {
        yield return new WaitForSeconds(0.15f);
        GameObject model = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_Mount, modelName, RessStorgeType.RST_Never, true);
        yield return new WaitForEndOfFrame();

        m_modelPoint.localScale = Vector3.one;
        Transform modelTrans = model.transform;
        SetActive(modelTrans, true);
        modelTrans.localScale = Vector3.one * modelSize;
        modelTrans.parent = m_modelPoint;
        modelTrans.localPosition = Vector3.zero;
        modelTrans.localEulerAngles = Vector3.zero;
        AutoSizeParticle(model,modelSize);
        AddMountDragRotation(m_modelPoint, null, horseID);

        int layer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
        m_modelCamera.cullingMask = 1 << layer;
        TortaDorTools.SetCameraDepth(m_modelCamera, m_cameraStruct.m_depth - 1);
        NGUITools.SetLayer(GetTrans("fx_huodewujiang").gameObject, layer);
        NGUITools.SetLayer(model, layer);


        Quaternion local = Quaternion.identity;
        m_modelPoint.rotation = Quaternion.Euler(new Vector3(0, -30, 0)) * local;
    }



    /// <summary>
    /// Static data for the magic weapon state. It stays -1 until InitData is called and keeps its
    /// values across showings until the next call.
    /// </summary>
    private static int m_curShowID = -1;
    private static int m_score = -1;
    public static void InitData(int id, int score)
    {
        m_curShowID = id;
        m_score = score;
    }

    private void InitMagicWeapon()
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        zenrelin.ResMagicWeapon magicWeaponInfo =
            (zenrelin.ResMagicWeapon)resSys.GetEntry<zenrelin.ResMagicWeaponList>(m_curShowID);

        // With no table entry for the id, this returns before any label or model is touched, so
        // whatever an earlier showing left stays visible.
        if (magicWeaponInfo == null)
        {
            return;
        }
        string toItemLabel = TextData.GetText(193328);

        SetLabel(GetTrans("toItemLabel"), toItemLabel);
        GetTrans("cardName").localPosition = new Vector3(76, 0, 0);
        SetLabel(GetTrans("cardName"), magicWeaponInfo.name);
        SetLabel(GetTrans("zdl"), m_score);
        // A star count of 0 is passed.
        SetLabel(GetTrans("cardStar"), GetCardStar(0)); // magic weapon havs no star
        SetActive(GetTrans("contry"), false);

        if (m_modelPoint.childCount != 0)
        {
            DestroyImmediate(m_modelPoint.GetChild(0).gameObject);
        }

        StartCoroutine(initMagicWeaponModel(magicWeaponInfo.model, magicWeaponInfo.modeuiizeNew,
            magicWeaponInfo.modelHeight));
        DataEyeSys.Instance.onEventCardWakeUpNum("法宝" + magicWeaponInfo.name);
    }

    /// <summary>
    /// The model is scaled, parented, then placed vertically from its size, its height and the
    /// screen height before the shared layer setup.
    /// </summary>
    IEnumerator initMagicWeaponModel(string modelName, float modelSize, float modelHeight)
    {
        yield return new WaitForSeconds(0.15f);
        GameObject model = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MagicWeapon, modelName, RessStorgeType.RST_Never, true);

        yield return new WaitForEndOfFrame();

        m_modelPoint.localScale = Vector3.one;
        Transform modelTrans = model.transform;
        SetActive(modelTrans, true);
        modelTrans.localScale = Vector3.one * modelSize;
        modelTrans.parent = m_modelPoint;

        // Sets the model's height from its size. For example, size 1.5 and height 2 give
        // -(0.5)*2+0.8 = -0.2.
        float modelTop = -(modelSize - 1) * modelHeight + 0.8f;
        int ScreenHeight = TortaDorWindowMgr.Instance.GetScreenHeight();
        float offseth = 0.0f;
        // Screens taller than 640 push the model further down: a height of 960 gives (320/640)*2 =
        // 1.0, so y becomes -1.2. At 640 or less there is no offset.
        if (ScreenHeight > 640)
        {
            offseth = (ScreenHeight - 640) / 640.0f * 2;
        }

        modelTrans.localPosition = new Vector3(0f, modelTop - offseth, 0);
        modelTrans.localEulerAngles = Vector3.zero;
        AutoSizeParticle(model,modelSize);
        AddMoiuntDragRotationMagicWeapon(m_modelPoint, m_curShowID);

        int layer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
        m_modelCamera.cullingMask = 1 << layer;
        TortaDorTools.SetCameraDepth(m_modelCamera, m_cameraStruct.m_depth - 1);
        NGUITools.SetLayer(GetTrans("fx_huodewujiang").gameObject, layer);
        NGUITools.SetLayer(model, layer);
        Quaternion local = Quaternion.identity;
        m_modelPoint.rotation = Quaternion.Euler(new Vector3(0, -30, 0)) * local;
    }



}
