/*
 * Shows a card's two soul choices side by side and sends the player's pick to the server. On open,
 * the card is read from UITempDataPool, and each side fills in its skill labels, icon and quality
 * frame, clones its particle effect and starts InitCardModel. InitCardModel reserves layers that
 * both sides share, sets up the card and background cameras, and starts an async model load.
 * Clicking a side sets m_type (1 left, 2 right) and moves the highlight, and the confirm button
 * opens a confirmation window whose OK sends the choice. On success the card gets the chosen soul
 * type, grade 1 and a prefixed name, is written back to the pool, and this window closes and opens
 * the lianhun window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HandleCardSoulChooseWindow : WindowRoot
{
    /// <summary>
    /// Layers reserved from the window manager for the background root and the card model. -1 means
    /// none is held, and InitCardModel reserves each one only while it is -1, so both sides end up
    /// sharing one pair.
    /// </summary>
    private int m_uibgLayer = -1;
    private int m_heroLayer = -1;
    private int m_lastCardModelID = -1;
    /// <summary>
    /// Static, so every instance shares this counter. Each model load takes the next number, and
    /// only the callback holding the latest number builds a model.
    /// </summary>
    private static int m_currentSeq = -1;
    CCardSys.CCard m_currentCard;
    int m_cardID;


    //transform
    Transform m_leftTrans;
    Transform m_rightTrans;
    Transform m_leftSkillTrans;
    Transform m_leftTitleTrans;
    Transform m_rightSkillTrans;
    Transform m_rightTitleTrans;
    Transform m_BtnTrans;
    /// <summary>
    /// This and m_dragRotate hold the values from whichever side's model was built last.
    /// </summary>
    Transform m_cardModelTrans;
    Transform m_leftPersonTrans;
    Transform m_rightPersonTrans;
    CDragRotate m_dragRotate;
    GameObject m_leftPart;
    GameObject m_rightPart;
    /// <summary>
    /// The side sent to the server: 1 is left, 2 is right. InitWindow never resets it, so a choice
    /// made before closing is still set on the next open.
    /// </summary>
    private int m_type = 1;

    /// <summary>
    /// Passed as the sort value to InitCardWakeUpEffect. It is only set back to -1 on close.
    /// </summary>
    private int m_curSort = -1;
    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        if (open)
        {
            // InitTrans must run first because InitLeft and InitRight read the transforms it
            // caches.
            InitTrans();
            InitWindowDetail();
        }
        else
        {
            // Layers are given back and reset on close, so other windows may take them and the next
            // open reserves fresh ones.
            TortaDorWindowMgr.Instance.RevertUnusedLayer(m_uibgLayer);
            TortaDorWindowMgr.Instance.RevertUnusedLayer(m_heroLayer);
            m_uibgLayer = -1;
            m_heroLayer = -1;
            m_curSort = -1;
            // Stops a layer wait still running in InitCardModel so it cannot touch this
            // window after it closes.
            StopAllCoroutines();
        }
    }

    void InitWindowDetail()
    {
        m_currentCard = (CCardSys.CCard)UITempDataPool.GetData(EnumUITempData.ETD_CardSelect);
        m_cardID = m_currentCard.m_id;
        // Cancels any InitCardModel still waiting from an earlier fill before both sides start new
        // ones.
        StopAllCoroutines();
        InitLeft();
        InitRight();
    }

    void InitTrans()
    {
        m_leftTrans = GetTrans("left");
        m_rightTrans = GetTrans("right");
        m_rightTitleTrans = GetTrans(m_rightTrans, "title");
        m_leftTitleTrans = GetTrans(m_leftTrans, "title");
        m_rightSkillTrans = GetTrans(m_rightTrans, "skill");
        m_leftSkillTrans = GetTrans(m_leftTrans, "skill");
        m_BtnTrans = GetTrans("btn");
        m_leftPersonTrans = GetTrans(m_leftTrans, "cardpersonRoot");
        m_rightPersonTrans = GetTrans(m_rightTrans, "cardpersonRoot");
        SetClickable(m_leftTrans, true);
        SetClickable(m_rightTrans, true);
        SetClickable(m_BtnTrans, true);

    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // A click refused by CheckBtnCanClick goes no further, not even to the base handler.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string name = gb.name;

        switch (name)
        {
            case "btn":
                HandleSureBtn();
                break;
            case "closebtn":
                InitWindow(false);
                break;
            case "left":
                // Only m_type records the choice. Toggling bg_left and bg_right is just the visual
                // highlight.
                m_type = 1;
                SetActive(GetTrans("bg_left"), true);
                SetActive(GetTrans("bg_right"), false);
                break;
            case "right":
                m_type = 2;
                SetActive(GetTrans("bg_left"), false);
                SetActive(GetTrans("bg_right"), true);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Looks up the skill for one soul type. Constant entry 50037's value is passed with the card
    /// id and type into GetResCardSoul, and that entry's skill field keys the CardSkill table.
    /// Returns null when no skill entry is found.
    /// </summary>
    zenrelin.CardSkill cardSkillInfo(int id,int type)
    {
        ResourceSys res = GameRoot.GetGameSystem<ResourceSys>();
        zenrelin.Constant burnID = (zenrelin.Constant)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResConstantList>(50037);

        zenrelin.ResCardSoul card = CCardSys.Instance.GetResCardSoul(id, type,(int)burnID.value);

        zenrelin.CardSkill skill= (zenrelin.CardSkill)res.GetEntry<zenrelin.ResCardSkillList>(card.skill);
        if (skill == null)
        {            
            return null;
        }
        return skill;

    }
    void InitLeft()
    {
        SetLabel(m_leftTitleTrans, TextData.GetText(700031));
        Transform leftSkillContent = GetTrans(m_leftTitleTrans,"label");
        SetLabel(leftSkillContent, TextData.GetText(700033));

        // Type 1 is the left soul; InitRight asks for type 2.
        zenrelin.CardSkill skill = cardSkillInfo(m_cardID, 1);

        SetLabel(GetTrans(m_leftSkillTrans, "label"), skill.name);
        SetLabel(GetTrans(m_leftSkillTrans, "label2"), skill.describ);
        LoadIcon(GetTrans(m_leftSkillTrans, "packItem/icon"), skill.icon);

        SetQulity(GetTrans(m_leftSkillTrans, "packItem/square"), skill.quality);

        // The coroutine runs synchronously up to its first yield, so the layers and cameras are
        // set before the lines below run.
        StartCoroutine(InitCardModel(m_leftTrans));

        // The previous clone is destroyed so that reopening does not stack copies of the effect.
        if (m_leftPart != null)
        {
            Destroy(m_leftPart);
        }
        GameObject part = (GameObject)Instantiate(GetTrans(m_leftTrans, "fx_xianlianhun").gameObject);
        m_leftPart = part;
        part.transform.localPosition = new Vector3(-270, -105,0);
        // The effect scales with the model size, e.g. an m_modelSize of 2 gives 0.25.
        WindowRoot.AutoSizeParticle(part,m_currentCard.m_modelSize / 8.0f);

        Transform pos = GetTrans(m_leftTrans, "cardpersonRoot");
        // The left model root sits at (-270,-100); InitRight places its root at (900,-100).
        pos.localPosition = new Vector3(-270, -100, 0);
    }

    void InitRight()
    {
        SetLabel(m_rightTitleTrans, TextData.GetText(700032));
        Transform rightSkillContent = GetTrans(m_rightTitleTrans, "label");
        SetLabel(rightSkillContent, TextData.GetText(700034));

        zenrelin.CardSkill skill = cardSkillInfo(m_cardID, 2);

        SetLabel(GetTrans(m_rightSkillTrans, "label"), skill.name);
        SetLabel(GetTrans(m_rightSkillTrans, "label2"), skill.describ);
        LoadIcon(GetTrans(m_rightSkillTrans, "packItem/icon"), skill.icon);

        SetQulity(GetTrans(m_rightSkillTrans, "packItem/square"), skill.quality);

        StartCoroutine(InitCardModel(m_rightTrans));

        if (m_rightPart != null)
        {
            Destroy(m_rightPart);
        }
        GameObject part = (GameObject)Instantiate(GetTrans(m_rightTrans, "fx_molianhun").gameObject);
        m_rightPart = part;
        part.transform.localPosition = new Vector3(165, 150, 0);
        WindowRoot.AutoSizeParticle(part, m_currentCard.m_modelSize / 8.0f);

        Transform pos = GetTrans(m_rightTrans, "cardpersonRoot");
        pos.localPosition = new Vector3(900, -100, 0);
    }
    void HandleSureBtn()
    {
        HandleErrorWindow.m_contentStr = TextData.GetText(700036);
        // HandleErrorWindow's static text and OK handler are set before the window is opened, and
        // nothing is sent unless OK is pressed.
        HandleErrorWindow.m_okCallBack = delegate(object p1, object p2)
        {
            callBack();
        };
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, RessType.RT_CommonWindow, true, 1, "");
    }

    void callBack()
    {
        tortador.CSCardBurnSoulChoiceReq req = new tortador.CSCardBurnSoulChoiceReq();
        req.cid = m_cardID;
        req.type = m_type;
        tortador.CSPackageBody csBody = new tortador.CSPackageBody();
        csBody.cardBurnSoulChoice = req;

        // Sends the card id and chosen type. Success applies the choice locally; failure goes to
        // CCardSys.HandleNetErr.
        WindowRoot.SendNetRequest(tortador.CS_CMD.CS_CMD_CARD_BURN_SOUL_CHOICE, csBody, delegate(tortador.SCPackage msg)
        {
            HandleNetInfo();
        }, delegate()
        {
            CCardSys.Instance.HandleNetErr();
        }, isWaiting: true, bressMsg: false);

    }

    void HandleNetInfo()
    {
        // Updates the local card to match the accepted choice. A new soul starts at grade 1.
        m_currentCard.m_soulType = m_type;
        m_currentCard.m_soulGrade = 1;
        zenrelin.CardState card = ResourceSys.Instance.GetEntry<zenrelin.ResCardStateList>(m_currentCard.m_id) as zenrelin.CardState;
        string name = card.name;
        // Example: type 1 on a card named X gives text 700054 + '▪' + X. Any type other than 1 or
        // 2 leaves m_name unchanged.
        if (m_type == 1)
        {
            m_currentCard.m_name = TextData.GetText(700054)+'▪' + name;
        }
        else if (m_type == 2)
        {
            m_currentCard.m_name = TextData.GetText(700055) + '▪' + name;
        }

        // Writes the card back so the next reader of ETD_CardSelect sees the new soul type and
        // name. This window then closes before the lianhun window opens with m_type.
        UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, m_currentCard);
        InitWindow(false);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.lianhun_ui_window, true, m_type, "");
    }

    IEnumerator InitCardModel(Transform trans)
    {
        // Removes the model left under cardModelRoot by an earlier fill. Only the first child is
        // removed, and DestroyImmediate removes it at once rather than at the end of the frame.
        if (GetTrans(trans, "cardModelRoot").childCount != 0)
        {
            DestroyImmediate(GetTrans(trans, "cardModelRoot").GetChild(0).gameObject);
        }
        m_lastCardModelID = m_currentCard.m_id;
        // Only starts the async load; the model itself is built later in DelayInitCardModel.
        DsyncLoadCardModel(trans);

        if(m_heroLayer == -1)
        {
            m_heroLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
        }

        // camera
        Transform uiRoot = GetTrans(trans,"uiPlayerPrefab");

        NGUITools.SetLayer(uiRoot.gameObject, m_heroLayer);

        Camera UIPlayerCamera = GetTrans(trans, "cardCamera").camera;
        // The card camera sits one below the window's camera depth and the background camera two
        // below, so the card draws over the background. Each culling mask shows a single layer,
        // e.g. layer 20 gives 1 << 20 = 1048576.
        TortaDorTools.SetCameraDepth(UIPlayerCamera, m_cameraStruct.m_depth - 1);
        UIPlayerCamera.cullingMask = 1 << m_heroLayer;

         Transform BackgroundUI = GetTrans("background_ui_root");
        if (BackgroundUI != null)
        {
            TortaDorTools.GetOrAddComponent<UIPanel>(BackgroundUI.gameObject);
            if(m_uibgLayer == -1)
                m_uibgLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);

            // Both sides run this coroutine and may reserve layers. When the hero layer and the
            // background layer are the same, this waits one frame-length, logs if they still
            // collide, and then goes on.
            if (m_heroLayer == m_uibgLayer)
            {
                yield return new WaitForSeconds(Time.deltaTime);
                if (m_heroLayer == m_uibgLayer)
                {
                    GameRoot.GetGameSystem<CNetSys>().SendImportantLog(new string[] { string.Format("CardInfo Bug BGLayer and heroLayer is {0}, {1}", m_heroLayer.ToString(), NGUITools.GetActive(gameObject).ToString()) });
                }
            }

            Transform cameraTrans = GetTrans(BackgroundUI, "bgCamera");
            Camera bgSeleneCamera = TortaDorTools.GetOrAddComponent<Camera>(cameraTrans.gameObject);
            // A depth-only clear keeps what the lower cameras drew instead of wiping the screen.
            bgSeleneCamera.clearFlags = CameraClearFlags.Depth;

            UICamera uiCamera = TortaDorTools.GetOrAddComponent<UICamera>(cameraTrans.gameObject);

            NGUITools.SetLayer(BackgroundUI.gameObject, m_uibgLayer);
            TortaDorTools.SetCameraDepth(bgSeleneCamera, m_cameraStruct.m_depth - 2);
            bgSeleneCamera.cullingMask = 1 << m_uibgLayer;
            // The UICamera only sends input events to objects on the background layer.
            uiCamera.eventReceiverMask = (LayerMask)(1 << m_uibgLayer);
            uiCamera.enabled = true;
        }
    }

    void DsyncLoadCardModel(Transform trans)
    {
        // Example: two loads take numbers 4 and 5. When load 4 finishes, m_currentSeq is already
        // 5, so its callback does nothing.
        m_currentSeq++;
        int seq = m_currentSeq;
        zenrelin.ResMonster monsterRes = (zenrelin.ResMonster)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResMonsterList>((int)m_currentCard.m_monsterID);
        CABLoadSys.Instance.StartLoadAync(monsterRes.modelPath, RessType.RT_MonsterPrefab, delegate()
        {
            if (seq == m_currentSeq)
            {
                DelayInitCardModel(trans);
            }

        });
    }

    void DelayInitCardModel(Transform trans)
    {
        // Turns off any CDragRotate already on the root before AddCardDragRotation sets up
        // rotation for the new model.
        CDragRotate dragRoot = GetTrans(trans, "cardpersonRoot").GetComponent<CDragRotate>();

        if (dragRoot != null)
        {
            dragRoot.enabled = false;
        }

        GameObject cardModel = (GameObject)Instantiate(CCardModelCache.GetCardModelByID(m_currentCard.m_id).m_modelGB);
        WindowRoot.AutoSizeParticle(cardModel, m_currentCard.m_modelSize);
        
        Transform model = cardModel.transform;

        SetActive(model, true);
        // The scale is half the screen height times the model size, e.g. 720 and 1.5 give 540 on
        // each axis.
        GetTrans(trans, "uiPlayerPrefab").localScale = TortaDorWindowMgr.Instance.GetScreenHeight()/2* m_currentCard.m_modelSize * new Vector3(1, 1, 1);
        model.parent = GetTrans(trans, "cardModelRoot");
        // The local transform is reset after parenting, so the model sits at the root's origin
        // with no leftover offset, scale or rotation.
        model.localPosition = new Vector3(0, 0, 0);
        model.localScale = new Vector3(1, 1, 1);
        model.localEulerAngles = new Vector3(0, 0, 0);

        m_cardModelTrans = model;
        // camera
        Transform uiRoot = GetTrans(trans, "uiPlayerPrefab");

        // NGUITools.SetLayer applies the root's own layer to its whole hierarchy, so the newly
        // parented model takes the hero layer and the card camera sees it.
        NGUITools.SetLayer(uiRoot.gameObject, uiRoot.gameObject.layer);

        m_dragRotate = AddCardDragRotation(GetTrans(trans, "cardpersonRoot"), m_currentCard.m_id);

        InitCardWakeUpEffect(model, m_curSort, m_currentCard.m_modelSize, 3);
    }

    /// <summary>
    /// Picks the grade effect from the card's advance level and tints it by quality: x is the
    /// quality and y the grade index.
    /// </summary>
    void InitAdvLv()
    {
        int advLevel = m_currentCard.m_advLevel;
        Vector2 qualityAndGrade = GetQualityByAdvLevel(m_currentCard.m_advLevel);
        Transform particleRoot = GetTrans("fx_pingjie_fujiang" + (int)qualityAndGrade.y);

        // Of indices 0 to 2, only the effect whose index equals the grade stays active.
        for (int i = 0; i < 3; i++)
        {
            if (i != (int)qualityAndGrade.y)
            {
                SetActive(GetTrans("fx_pingjie_fujiang" + i), false);
            }
            else
            {
                SetActive(GetTrans("fx_pingjie_fujiang" + i), true);
            }
        }
        Color color = Color.white;
        // Qualities 1 to 6 map to fixed colours; any other value keeps white.
        switch ((int)qualityAndGrade.x)
        {
            case 1:  //白色
                color = new Color(0.3882353f, 0.3882353f, 0.3882353f);
                break;
            case 2:  //绿色
                color = Color.green;
                break;
            case 3:  //蓝色
                color = new Color(0.15686275f, 0.5254902f, 1f);
                break;
            case 4:  //紫色
                color = new Color(0.42745098f, 0.15294118f, 1f);
                break;
            case 5:  //橙色
                color = new Color(1f, 0.6431373f, 0.10980392f);
                break;
            case 6:  //红色
                color = new Color(1f, 0.16078432f, 0.16078432f);
                break;
            default:
                break;
        }

        ParticleSystem[] particles = particleRoot.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < particles.Length; i++)
        {
            try
            {
                // Only the RGB of _TintColor is replaced and alpha is kept. Any exception for one
                // particle is swallowed, so the rest are still tinted.
                Color tint = particles[i].renderer.material.GetColor("_TintColor");
                tint.r = color.r;
                tint.g = color.g;
                tint.b = color.b;
                particles[i].renderer.material.SetColor("_TintColor", tint);
            }
            catch
            {
            }
        }

    }


}
