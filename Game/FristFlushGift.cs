/*
 * Shows the first-charge gift window: it reads a reward bag whose ID comes from VipSys, lays the
 * bag's entries out in a row of slots, and shows a card from the bag as a rotatable 3D model.
 * Opening runs InitData, then InitPriceDetail, then InitCardModel. The order matters because
 * InitPriceDetail sets m_currentCard, and the model load reads it. The model is loaded
 * asynchronously and attached only if no newer load has started since, tracked by a static
 * sequence number. Two render layers, one for the model and one for the background, are requested
 * on open and reset to -1 on close so the next open requests them again.
 */
using UnityEngine;
using Math = System.Math;
using System;
using System.Linq;
using tortador;
using zenrelin;


public class FristFlushGift : TopBarRoot {

    /// <summary>
    /// Render layer for the background camera; -1 means none has been requested yet, and
    /// InitCardModel fills it.
    /// </summary>
    private int m_uibgLayer = -1;
    /// <summary>
    /// Render layer for the card model and its platform; -1 means not yet requested.
    /// </summary>
    private int m_heroLayer = -1;

    /// <summary>
    /// Reward bag for the gift, shared by all instances and reloaded on every open by InitData.
    /// </summary>
    private static AwardItem m_priceBag = null;


    /// <summary>
    /// Set after the first InitCardModel call and never cleared here, so the model is built once
    /// per instance and kept across reopenings.
    /// </summary>
    private bool m_hasInit = false;


    /// <summary>
    /// Opening builds the content and notifies VipSys. Closing resets both layers, stops coroutines
    /// and notifies VipSys, then reports the tutorial_complete event if AppsFlyerMgr asks for it.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open,state);
        if (open) {
            InitWindowDetail();

            VipSys.Instance.WhenOpenAVipWindow(TortaDorWindowEnum.vipcharge_sec_ui_window);
        }
        else {
            m_uibgLayer = -1;
            m_heroLayer = -1;
            StopAllCoroutines();

            VipSys.Instance.WhenCloseAVipWindow(TortaDorWindowEnum.vipcharge_sec_ui_window);

            if (AppsFlyerMgr.CheckNeedAppFlyer())
            {
                AppsFlyerMgr.AFEvent(AppsFlyerMgr.AppsFlyerEvent.tutorial_complete);
            }
        }
    }

    public void InitWindowDetail() {
        InitData();
        InitTopBar();
        InitPriceDetail();
        InitCardModel();
        StartCoroutine(YieldResetCameraEnbaled());
    }

    private void InitData() {
        m_priceBag = (AwardItem)m_resourceSys.GetEntry<ResAwarditemList>(VipSys.Instance.FFPriceBagId);
    }

    /// <summary>
    /// Load request counter shared by all instances; DsyncLoadCardModel bumps it so only the newest
    /// load's callback attaches a model.
    /// </summary>
    private static int m_currentSeq = -1;
    /// <summary>
    /// Card shown in the first slot and as the 3D model; set in InitPriceDetail before
    /// InitCardModel reads it.
    /// </summary>
    private CardState m_currentCard;

    protected override void HandleWidgetClick(GameObject gb) {
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);

        string sName = gb.transform.name;

        switch (sName) {
            case "backBtn":
                InitWindow(false);
                break;
            // Closes this window before opening the diamond charge window.
            case "btn_charge": {
                    InitWindow(false);
                    DiamondChargeWindow.OpenDiamondChargeWindow();
                    break;
                }
            default:
                break;
        }
    }

    /// <summary>
    /// Slot item1 is kept for a card; bag entries go into item2 to item9 in order, and slots left
    /// over are hidden. A card entry fills item1 and then decrements count, so the next entry goes
    /// into the same slot. For a bag of [card, gold, gem]: the card fills item1, gold fills item2,
    /// gem fills item3, and item4 to item9 are hidden. Every card entry writes into item1, so a
    /// later card overwrites an earlier one.
    /// </summary>
    private void InitPriceDetail() {
        Transform priceRoot = GetTrans("price");
        Transform firstItem = GetTrans(priceRoot, "item1");
        int count = 1 + 1;
        int n = 0;

        for (; count <= 1 + 8; count++) {
            Transform trans = GetTrans(priceRoot, "item" + count);

            // Once n passes the bag's last entry, each remaining slot is hidden, and n stops
            // advancing because continue skips n++.
            if (n >= m_priceBag.item.Count) {
                SetActive(trans, false);
                continue;
            }
            SetActive(trans, true);

            ResItem desResitem = (ResItem)m_resourceSys.GetEntry<ResItemsList>(m_priceBag.item[n].id);
            if (desResitem != null) {
                // Type 3 marks an item that stands for a card; the card is resolved through
                // CCardSys and shown in item1, not in the current slot.
                if (desResitem.type ==3)
                {//card
                    m_currentCard = CCardSys.Instance.GetCardIdByEternal(desResitem.ID);
                    string star = "";
                    // Builds one "s" per initial star, so a star level of 3 gives "sss".
                    for (var i = 0; i < m_currentCard.initStarLevel;i++ )
                    {
                        star += "s";
                    }
                    SetLabel(GetTrans(firstItem, "star"), star);
                        // For the tw language the card is shown as a plain item, with stars hidden
                        // and the name followed by "X" and the count. Other languages show card
                        // tooltip, icon, advance quality and a fixed text.
                        if (LocalSys.Instance.Language==EnumLocalLanguage.tw)
                        {
                            SetActive(GetTrans(firstItem, "star"), false);
                            InitToolShowItem(firstItem, desResitem);
                            SetItemQulity(firstItem, desResitem);

                            SetLabel(GetTrans(firstItem, "name"), desResitem.name + "X" + m_priceBag.item[n].num);
                        }
                        else
                        {
                            InitToolShowCardItem(firstItem, m_currentCard);
                            SetSprite(GetTrans(firstItem, "ico"), m_currentCard.icon);
                            SetQulity(GetTrans(firstItem, "quality"), m_currentCard.initAdvLevel);

                            SetLabel(GetTrans(firstItem, "name"), TextData.GetText(7203));
                        }
                        // Gives this slot back so the loop's count++ lands on it again for the
                        // next entry.
                        count--;
                }
                else {
                    SetQulity(GetTrans(trans, "quality"), desResitem.quality);
                    SetLabel(GetTrans(trans, "name"), desResitem.name);
                    SetSprite(GetTrans(trans, "ico"), desResitem.icon);
                    SetLabel(GetTrans(trans, "num"), GetShowNumber(m_priceBag.item[n].num));
                    InitToolShowItem(trans, desResitem);
                    CheckGemIsCanShow(trans, desResitem, true, GetTrans(trans, "ico"));

                    Transform upTrans = GetTrans(trans, "up");

                    // The "up" marker shows when the item compares better than what is equipped,
                    // as judged by EquipSys.
                    SetActive(upTrans, EquipSys.Instance.CompareToBoydEquipScore(m_priceBag.item[n].id));
                }
            }
            else {

                // Not a ResItem, so the ID is tried as a card, then as equipment, then as an
                // avatar.
                CardState card = (CardState)m_resourceSys.GetEntry<ResCardStateList>(m_priceBag.item[n].id);

                if (card != null) {
                    m_currentCard = card;
                    string star = "";
                    for (var i = 0; i < card.initStarLevel;i++ )
                    {
                        star += "s";
                    }
                    SetLabel(GetTrans(firstItem, "star"), star);
                    SetQulity(GetTrans(firstItem, "quality"), card.initAdvLevel);

                    SetLabel(GetTrans(firstItem, "name"), card.name);
                    SetSprite(GetTrans(firstItem, "ico"), card.icon);
                    InitToolShowCardItem(firstItem, card);
                    count--;
                }
                else {
                    ResItem equip = EquipSys.GetEquipConfig(m_priceBag.item[n].id);

                    if (equip != null) {
                        SetSprite(GetTrans(trans, "ico"), equip.icon);
                        SetQulity(GetTrans(trans, "quality"), equip.quality);
                        SetLabel(GetTrans(trans, "name"), equip.name);
                        SetLabel(GetTrans(trans, "num"), GetShowNumber(m_priceBag.item[n].num));
                        InitToolShowItem(trans, equip, equip == null);
                    }
                    else {
                        int avatarID = m_priceBag.item[n].id;
                        // When Sex is 2, the avatar ID is shifted by 1000, so ID 5 looks up 1005.
                        if (CAccMgr.Instance.Sex == 2)
                            avatarID += 1000;
                        ResAvatar irm = (ResAvatar)m_resourceSys.GetEntry<ResAvatarList>(avatarID);
                        if (irm != null) {
                            SetSprite(GetTrans(trans, "ico"), irm.icon);
                            SetQulity(GetTrans(trans, "quality"), 0);
                            SetLabel(GetTrans(trans, "name"), irm.name);
                            SetLabel(GetTrans(trans, "num"), GetShowNumber(m_priceBag.item[n].num));
                            tortador.Avatar av = new tortador.Avatar();
                            av.id = irm.ID;
                            av.pos_lev = 0;
                            InitAvatarTipsItem(trans, av);
                        }
                    }
                }
            }
            n++;
        }
    }

    /// <summary>
    /// The model, the old child removal and the platform shader are done only on the first call.
    /// Layers, cameras and the background are set on every open. The hero camera sits one depth
    /// above the window camera and the background camera one below it, each culling only its own
    /// layer. With hero layer 20, the culling mask is 1 &lt;&lt; 20 = 1048576.
    /// </summary>
    private void InitCardModel()
    {
        if (!m_hasInit)
        {
            m_hasInit = true;
            // Removes a model left under cardModelRoot before a new one is loaded.
            if (GetTrans("cardModelRoot").childCount != 0)
            {
                DestroyImmediate(GetTrans("cardModelRoot").GetChild(0).gameObject);
            }

            DsyncLoadCardModel();

            MeshRenderer zhucheng =
                GetTrans("zhucheng_shenshoutai").GetComponent<MeshRenderer>();
            zhucheng.material.shader = Shader.Find("TortaDor/Self-Illumin_Diffuse");
        }

        if (m_heroLayer == -1)
            m_heroLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);

        Transform uiPlayerTrans = GetTrans("uiPlayerPrefab");
        NGUITools.SetLayer(uiPlayerTrans.gameObject, m_heroLayer);

        Transform uiTaiTrans = GetTrans("zhucheng_shenshoutai");
        // The platform's layer is set through a frame event with a count of 1, not right away as
        // for uiPlayerPrefab.
        TimerSys.Instance.AddFrameEvtByLeftFrame(delegate {
            NGUITools.SetLayer(uiTaiTrans.gameObject, m_heroLayer);
        },1);

        //模型相机
        Camera hero_camer = GetTrans("cardCamera").camera;
        TortaDorTools.SetCameraDepth(hero_camer,m_cameraStruct.m_depth + 1);
        hero_camer.cullingMask = 1 << (int)m_heroLayer;

        Transform bgTrans = GetTrans("background_ui_root");
        if (bgTrans != null) {
            TortaDorTools.GetOrAddComponent<UIPanel>(bgTrans.gameObject);

            if (m_uibgLayer == -1)
                m_uibgLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);

            Transform bgCamTrans = GetTrans(bgTrans, "bgCamera");
            Camera bgCamera = TortaDorTools.GetOrAddComponent<Camera>(bgCamTrans.gameObject);
            UICamera myUICamera = TortaDorTools.GetOrAddComponent<UICamera>(bgCamTrans.gameObject);

            NGUITools.SetLayer(bgTrans.gameObject, m_uibgLayer);

            TortaDorTools.SetCameraDepth(bgCamera, m_cameraStruct.m_depth - 1);
            bgCamera.cullingMask = (1 << (int)m_uibgLayer);
            // Limits UI input on the background camera to the background layer, matching its
            // culling mask.
            myUICamera.eventReceiverMask = (LayerMask)(1 << (int)m_uibgLayer);
            myUICamera.enabled = true;
        }
    }

    /// <summary>
    /// Each call takes a new sequence number and captures it; when the load finishes, the model is
    /// attached only if no later call has changed m_currentSeq, so an older load that finishes late
    /// is ignored.
    /// </summary>
    private void DsyncLoadCardModel() {
        ++m_currentSeq;
        int seq = m_currentSeq;

        ResMonster card = (ResMonster)m_resourceSys.GetEntry<ResMonsterList>(m_currentCard.monsterID);

        CABLoadSys.Instance.StartLoadAync(
            card.modelPath
            , RessType.RT_MonsterPrefab,
        delegate {
            if (seq == m_currentSeq)
                DelayInitCardModel();
        });
    }

    private CDragRotate m_dragRotate;

    /// <summary>
    /// Runs when the monster prefab load finishes. It instantiates the cached model for
    /// m_currentCard, parents it under cardModelRoot and adds drag rotation.
    /// </summary>
    private void DelayInitCardModel() {
        CDragRotate cDragRotate =
        GetTrans("cardpersonRoot").GetComponent<CDragRotate>();
        // The existing rotation component is disabled before AddCardDragRotation sets up a new
        // one.
        if (cDragRotate != null)
            cDragRotate.enabled = false;

        GameObject modle = (GameObject)Instantiate(CCardModelCache.GetCardModelByID(m_currentCard.ID).m_modelGB);

        WindowRoot.AutoSizeParticle(modle, m_currentCard.modlesize);

        Transform playerTrans = modle.transform;
        SetActive(playerTrans, true);

        // Scale is half the screen height times the card's model size; a 720 high screen with
        // modlesize 1.2 gives 360 × 1.2 = 432 on each axis.
        GetTrans("uiPlayerPrefab").localScale = TortaDorWindowMgr.Instance.GetScreenHeight() / 2 * m_currentCard.modlesize * Vector3.one;


        // Parenting comes first, so the local position, scale and rotation reset below are
        // relative to cardModelRoot.
        playerTrans.parent = GetTrans("cardModelRoot");
        playerTrans.localPosition = Vector3.zero;
        playerTrans.localScale = Vector3.one;
        playerTrans.localEulerAngles = Vector3.zero;
        Transform uiPlayerTrans = GetTrans("uiPlayerPrefab");
        // Setting uiPlayerPrefab to its own layer again carries that layer down to the newly
        // attached model.
        NGUITools.SetLayer(uiPlayerTrans.gameObject, uiPlayerTrans.gameObject.layer);

        m_dragRotate = AddCardDragRotation(GetTrans("cardpersonRoot"), m_currentCard.ID);
    }
}
