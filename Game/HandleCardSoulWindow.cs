/*
 * Shows the soul-refinement screen for the card held in UITempDataPool. It looks up that card's
 * soul config for its type and grade, then fills a bottom row of level icons, a left skill list, a
 * right panel of attributes and costs, and a center model. InitWindow drives InitWindowDetail on
 * open and hands back the two render layers on close. A click on btn_soul sends a burn-soul
 * request through CCardSys, and SendSoulCallBack then re-reads the card, refreshes m_soulData,
 * rebuilds every panel and runs a coroutine that shows the attribute gains. m_curIcoNum is read
 * from a constant entry and bounds most icon and grade loops, so InitBottomLevelNum has to run
 * before the other init steps. Model loads are asynchronous and guarded by a static sequence
 * counter, so only the newest request installs a model.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using tortador;

public class HandleCardSoulWindow : TopBarRoot
{
    #region attr
    /// <summary>
    /// Prefab for one bottom level icon; CreateWindow loads it once into m_bottomScrollViewItem,
    /// and InitBottomLevelNum uses it as the template for each cell.
    /// </summary>
    private const string m_curIcoLevelItemName = "ico_lianHunLevel";
    /// <summary>
    /// This prefab and the next three are loaded in CreateLeft and wrapped as CScrollConstruct
    /// entries at positions 0 to 3 of m_skillCscList; the numbers 0 to 3 passed as the first
    /// CScrollGet argument in InitLeftSkill line up with this order.
    /// </summary>
    private const string m_skillItemName = "cardSoulTitle";
    private const string m_skillCountItemName = "cardSoulSkillItem";
    private const string m_showSkillItemName = "cardSoulDesLable";
    private const string m_firstLevelItemName = "first_levelLable";
    /// <summary>
    /// State passed to InitWindow; the value 999 makes InitWindowDetail play the transfer effect
    /// for the card's soul type.
    /// </summary>
    private int m_state = 0;
    /// <summary>
    /// The selected card. It is re-read from UITempDataPool in CreateWindow, in InitWindowDetail
    /// and after every burn, so it always reflects the latest server result.
    /// </summary>
    private CCardSys.CCard m_currentCard = null;
    /// <summary>
    /// Soul config for the card's current type and grade. Its advancedNum is the number of steps in
    /// a grade and its advancedItem is the cost list; most show/hide decisions compare m_soulTime
    /// against advancedNum.
    /// </summary>
    private zenrelin.ResCardSoul m_soulData;
    /// <summary>
    /// Both scroll views are created on first use and kept, so later opens of the window only
    /// refill them.
    /// </summary>
    private TortaDorScollView m_skillScrollView = null;
    private TortaDorScollView m_bottomScrollView = null;
    private GameObject m_bottomScrollViewItem;
    private GameObject m_skillItem;
    private GameObject m_skillCountItem;
    private GameObject m_showSkillItem;
    private GameObject m_firstLevelItem;
    private List<CScrollConstruct> m_skillCscList = new List<CScrollConstruct>();
    private List<CScrollConstruct> m_ScrollViewCS = new List<CScrollConstruct>();
    /// <summary>
    /// Child name of the icon variant that matches the soul type; if the type is neither 1 nor 2 it
    /// keeps its previous value.
    /// </summary>
    private string m_curTypeName;
    /// <summary>
    /// Cell size handed to the bottom scroll view for each level icon.
    /// </summary>
    private Vector2 m_icoScrollViewScale = new Vector2(170, 200);
    private Vector2 m_skillCountScale = new Vector2(266, 5);
    private Vector2 m_showSkillScale = new Vector2(266, 5);
    private Vector2 m_skillScrollViewScale = new Vector2(266, 5);
    private Vector2 m_firstLevelScale = new Vector2(266, 5);
    /// <summary>
    /// Number of level icons, read from constant entry 50037. It is also compared with m_soulGrade
    /// as the top grade, for example in InitAttrInfo, InitBottomInfo and HandleSoulClick.
    /// </summary>
    private int m_curIcoNum;
    /// <summary>
    /// -1 means no layer is held. InitCardModel takes a layer only while the value is -1, and
    /// InitWindow(false) returns the layer and sets it back to -1.
    /// </summary>
    private int m_uibgLayer = -1;
    private int m_heroLayer = -1;
    private bool m_isFirstInto = true;
    /// <summary>
    /// Id of the card whose model is currently built; InitCardModel rebuilds the model only when
    /// the selected card's id differs from it.
    /// </summary>
    private int m_lastCardModelID = -1;
    private bool m_open = false;
    private Transform m_leftTrans;
    private Transform m_rightTrans;
    private Transform m_centerTrans;
    private Transform m_bottomTrans;
    private Transform m_cardModelTrans;
    private Transform m_attrRootTrans;
    private Transform m_icoRootTrans;
    private Transform m_btnItem0Trans;
    private Transform m_btnItem1Trans;
    private Transform m_btnSoulTrans;

    private Transform m_leftSkill1Trans;
    private Transform m_leftSkill2Trans;
    private Transform m_consumeTitleTrans;
    private Transform m_manjieTrans;
    private Transform m_bottomIcoRootTrans;
    /// <summary>
    /// Set once a model has been loaded; SendSoulCallBack plays the random animation and the
    /// fxZhuLing effect only when it is non-null.
    /// </summary>
    private CDragRotate m_dragRotate;

    /// <summary>
    /// Static, so it is shared by every instance. Each async model load increments it and keeps its
    /// own copy, and a load callback whose copy is stale does nothing.
    /// </summary>
    private static int m_currentSeq = -1;
    #endregion

    #region  method


    #region parent method
    /// <summary>
    /// Caches the panel roots and right-panel children that later methods use, and loads the bottom
    /// icon prefab.
    /// </summary>
    protected override void CreateWindow()
    {
        base.CreateWindow();
        // The card is read here and again in InitWindowDetail, which runs on every open.
        m_currentCard = UITempDataPool.GetData(EnumUITempData.ETD_CardSelect) as CCardSys.CCard;
        m_bottomScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_curIcoLevelItemName, RessStorgeType.RST_Never) as GameObject;
        m_leftTrans = GetTrans("left");
        m_rightTrans = GetTrans("right");
        m_centerTrans = GetTrans("center");
        m_bottomTrans = GetTrans("bottom");
        m_attrRootTrans = GetTrans(m_rightTrans, "attr_label");
        m_icoRootTrans = GetTrans(m_bottomTrans, "icoRoot");
        m_btnSoulTrans = GetTrans(m_rightTrans, "btn_soul");
        m_leftSkill1Trans = GetTrans(m_leftTrans, "skill1");
        m_leftSkill2Trans = GetTrans(m_leftTrans, "skill2");
        m_consumeTitleTrans = GetTrans(m_rightTrans, "txt_soul_cost_title");
        m_manjieTrans = GetTrans(m_rightTrans, "manjie_label");
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        // Camera setup runs before the base class initialises the window; the open flag and state
        // are then stored for later steps.
        InitCamera(open);
        base.InitWindow(open, state);
        m_open = open;
        m_state = state;

        // Opening fills the top bar and then every panel.
        if (open)
        {
            InitTopBar();
            InitWindowDetail();
        }
        else
        {
            // On close the layers are given back and reset so the next open picks new ones, and the
            // running coroutines are stopped.
            TortaDorWindowMgr.Instance.RevertUnusedLayer(m_uibgLayer);
            // Both layers go back to the manager even if one was never taken and is still -1.
            TortaDorWindowMgr.Instance.RevertUnusedLayer(m_heroLayer);
            m_uibgLayer = -1;
            m_heroLayer = -1;
            m_isFirstInto = true;
            StopAllCoroutines();
        }
    }
    #endregion

    #region logic method

    private void InitWindowDetail()
    {
        // Re-read on every open, so switching cards between opens shows the new card.
        m_currentCard = (CCardSys.CCard)UITempDataPool.GetData(EnumUITempData.ETD_CardSelect);

        // Soul type picks which icon variant name later lookups use: type 1 takes one child name
        // and type 2 the other.
        if (m_currentCard.m_soulType == 1)
        {
            m_curTypeName = "xian_icoLevel";
        }
        else if(m_currentCard.m_soulType == 2)
        {
            m_curTypeName = "mo_icoLevel";
        }

        m_btnItem0Trans = GetTrans(m_rightTrans, "item0");
        m_btnItem1Trans = GetTrans(m_rightTrans, "item1");
        // The bottom icon root is aliased once per open; InitBottomInfo and SendSoulCallBack look
        // up icons through it.
        m_bottomIcoRootTrans = m_icoRootTrans;
        // m_soulData has to be loaded before InitRightWindow, InitBottomInfo and InitOtherSkill,
        // because they compare the card's step against its advancedNum.
        m_soulData = CCardSys.Instance.GetResCardSoul(m_currentCard.m_id, m_currentCard.m_soulType, m_currentCard.m_soulGrade);
        // InitBottomLevelNum sets m_curIcoNum and names the icons ico_level0, ico_level1 and so
        // on. CloseBottomLevel then clears every icon so that InitBottomInfo starts from an empty
        // row.
        InitBottomLevelNum();
        CloseBottomLevel();
        InitCardInputAttrLabel();
        InitCenterWindow();
        CreateLeft();
        InitLeftSkill(m_currentCard, false);
        InitRightWindow();
        InitBottomInfo();
        // State 999 opens the type's transfer effect after 0.2 s and hides it again 3 s later
        // through TimerSys.
        if (m_state == 999)
        {
            if (m_currentCard.m_soulType == 1)
            {
                OpenTransDelayTime(GetTrans("fx_ui_zhuanzhichenggong"), 0.2f);
                TimerSys.Instance.AddTimerEventByLeftTime(delegate { SetActive(GetTrans("fx_ui_zhuanzhichenggong"), false); }, 3.0f);
            }
            else if (m_currentCard.m_soulType == 2)
            {
                OpenTransDelayTime(GetTrans("fx_ui_zhuanzhichenggong_zi"), 0.2f);
                TimerSys.Instance.AddTimerEventByLeftTime(delegate { SetActive(GetTrans("fx_ui_zhuanzhichenggong_zi"), false); }, 3.0f);
            }
        }


    }


    /// <summary>
    /// Builds or refreshes the bottom row of level icons and sets m_curIcoNum.
    /// </summary>
    private void InitBottomLevelNum()
    {
        // The scroll view is created once. On later calls only the type 2 cost title and button
        // text are relabelled here; InitTitle sets both labels for either type.
        if (m_bottomScrollView == null)
        {
            m_bottomScrollView = new TortaDorScollView(GetTrans("icoSrollViewRoot"), m_bottomScrollViewItem, m_icoScrollViewScale, ScrollViewDirection.SVD_Horizontal, 1, 0);
            m_bottomScrollView.m_hasShowd = false;
            m_bottomScrollView.getDraggableCamera().scale = Vector2.zero;
            m_bottomScrollView.m_layerGetType = 3;
        }
        else
        {
            if (m_currentCard.m_soulType == 2)
            {
                SetLabel(m_consumeTitleTrans, TextData.GetText(700051));
                SetLabel(GetTrans(m_btnSoulTrans, "label"), TextData.GetText(700038));
            }
        }

        zenrelin.Constant res = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResConstantList>(50037) as zenrelin.Constant;
        // If the constant entry is missing, the method returns and m_curIcoNum keeps its old
        // value, which is 0 before the first successful read.
        if (res == null)
        {
            return;
        }
        m_curIcoNum = (int)(res.value);
        // Asks the scroll view for m_curIcoNum cells. Each cell is renamed ico_level plus its
        // index so that CloseBottomLevel, InitBottomInfo and SendSoulCallBack can find it by name.
        List<Transform> tagetTrans = m_bottomScrollView.GetScrollView(m_curIcoNum);
        for (int i = 0; i < tagetTrans.Count && i < m_curIcoNum; i++)
        {
            tagetTrans[i].name = "ico_level" + i;
            // Each cell holds both icon variants; only the one for the card's soul type is left
            // active.
            if (m_currentCard.m_soulType == 1)
            {
                SetActive(GetTrans(tagetTrans[i], "xian_icoLevel"), true);
                SetActive(GetTrans(tagetTrans[i], "mo_icoLevel"), false);
            }
            else if (m_currentCard.m_soulType == 2)
            {
                SetActive(GetTrans(tagetTrans[i], "xian_icoLevel"), false);
                SetActive(GetTrans(tagetTrans[i], "mo_icoLevel"), true);
            }
        }
        // Focuses the middle of the row: 5 cells give (5+1)/2 = 3.0, and 4 cells give 2.5.
        m_bottomScrollView.SetFocus((tagetTrans.Count + 1) / 2f);
    }

    /// <summary>
    /// Puts every level icon in its empty state: all effects hidden and the sprite fill set to 0.
    /// </summary>
    private void CloseBottomLevel()
    {
        SetActive(m_icoRootTrans, true);
        for (int i = 0; i < m_curIcoNum; i++)
        {
            // m_curTypeName picks the variant child, so only the icon for the current soul type is
            // cleared.
            Transform levelTrans = GetTrans(GetTrans(m_icoRootTrans, "ico_level" + i), m_curTypeName);
            SetActive(GetTrans(levelTrans, "fx_yuhua_dianran"), false);
            SetActive(GetTrans(levelTrans, "fx_xian_lianhun_qiuti"), false);
            SetActive(GetTrans(levelTrans, "fx_xian_lianhun_man"), false);
            SetActive(GetTrans(levelTrans, "fx_xian_lianhun_fankui"), false);
            UISprite sprite = levelTrans.GetComponent<UISprite>();
            sprite.fillAmount = 0;
            // The nine shui children match step values 1 to 9; InitBottomInfo lights the one named
            // by m_soulTime, for example step 4 lights shui4.
            for (int j = 1; j <= 9; j++)
            {
                SetActive(GetTrans(levelTrans, "fx_xian_lianhun_shui" + j), false);
            }
        }
    }

    //修改卡牌属性动画
    private void InitCardInputAttrLabel()
    {
        // Hiding every AnimRoot child frees all slots, because PlayCardInputAttrLabelAnim only
        // writes into a child that is inactive.
        for (int i = 0; i < GetTrans("AnimRoot").childCount; i++)
        {
            SetActive(GetTrans("AnimRoot").GetChild(i), false);
        }
        SetActive(m_attrRootTrans, true);
    }

    /// <summary>
    /// Sets the name, starts the model coroutine and picks the background effect; the coroutine
    /// sets the name again later with quality colour.
    /// </summary>
    private void InitCenterWindow()
    {
        SetLabel(GetTrans(m_centerTrans, "cardName"), m_currentCard.m_name);
        StartCoroutine(InitCardModel());
        InitTexiao();
    }


    /// <summary>
    /// Activates at most one of four background effects, chosen by soul type and whether the grade
    /// is below 5. For example, type 2 at grade 6 shows fx_molianhun only. A type other than 1 or 2
    /// hides all four.
    /// </summary>
    private void InitTexiao()
    {
        if (m_currentCard.m_soulType == 1)
        {
            if (m_currentCard.m_soulGrade < 5)
            {
                SetActive(GetTrans("fx_xianlianhun_D"), true);
                SetActive(GetTrans("fx_molianhun_D"), false);
                SetActive(GetTrans("fx_xianlianhun"), false);
                SetActive(GetTrans("fx_molianhun"), false);
            }
            else
            {
                SetActive(GetTrans("fx_xianlianhun"), true);
                SetActive(GetTrans("fx_molianhun"), false);
                SetActive(GetTrans("fx_xianlianhun_D"), false);
                SetActive(GetTrans("fx_molianhun_D"), false);
            }
        }
        else if (m_currentCard.m_soulType == 2)
        {
            if (m_currentCard.m_soulGrade < 5)
            {
                SetActive(GetTrans("fx_xianlianhun"), false);
                SetActive(GetTrans("fx_molianhun"), false);
                SetActive(GetTrans("fx_xianlianhun_D"), false);
                SetActive(GetTrans("fx_molianhun_D"), true);
            }
            else
            {
                SetActive(GetTrans("fx_xianlianhun"), false);
                SetActive(GetTrans("fx_molianhun"), true);
                SetActive(GetTrans("fx_xianlianhun_D"), false);
                SetActive(GetTrans("fx_molianhun_D"), false);
            }

        }
        else
        {
            SetActive(GetTrans("fx_xianlianhun"), false);
            SetActive(GetTrans("fx_molianhun"), false);
            SetActive(GetTrans("fx_xianlianhun_D"), false);
            SetActive(GetTrans("fx_molianhun_D"), false);
        }
    }

    /// <summary>
    /// Builds the row list for the left skill scroll view: a title, then the current skill or a
    /// first-level text, a details title, and one row per burn-soul skill. The list is handed to
    /// GetScrollView with the repostion flag.
    /// </summary>
    private void InitLeftSkill(CCardSys.CCard card, bool repostion)
    {
        if (m_skillScrollView == null)
        {
            m_skillScrollView = new TortaDorScollView(GetTrans("skillScorllViewRoot"), m_skillCscList, ScrollViewDirection.SVD_Vertical, null, true);
        }
        List<CScrollGet> cs = new List<CScrollGet>();
        // resSoul.skill is dereferenced without a null check; only the skill lookup result is
        // tested.
        zenrelin.ResCardSoul resSoul = CCardSys.Instance.GetResCardSoul(card.m_id, card.m_soulType, card.m_soulGrade);

        zenrelin.CardSkill resSkill = CCardSys.Instance.GetResCardSkill(resSoul.skill);
        if (resSkill != null)
        {
            cs.Add(new CScrollGet(1, 1, new InitBatchCallBack(InitCardSoulSkillTitle)));
            // At grade 1 with fewer than 10 steps there is no finished grade yet, so a text row
            // replaces the current-skill row. For example, grade 1 at step 3 shows the text row.
            if (card.m_soulGrade == 1 && card.m_soulTime < 10)
            {
                cs.Add(new CScrollGet(3, 1, new InitBatchCallBack(InitFirstLevelDes)));
            }
            else
            {
                cs.Add(new CScrollGet(0, 1, new InitBatchCallBack(InitCurSoulSkill)));
            }
        }

        // Skills for grades up to m_curIcoNum. Their count sets how many InitOtherSkill rows are
        // made, and row index i maps to grade i+1.
        List<int> burnSoulSkill = CCardSys.Instance.BaseGetCardBurnSoulSkillList(card.m_id, card.m_soulType, m_curIcoNum);
        int burnSkillCount = burnSoulSkill.Count;
        // The details title is added even when the list is empty, so it then appears with no rows
        // under it.
        cs.Add(new CScrollGet(1, 1, new InitBatchCallBack(InitXiangQingTitle)));
        if (burnSkillCount > 0)
        {
            cs.Add(new CScrollGet(2, burnSkillCount, new InitBatchCallBack(InitOtherSkill)));
        }

        m_skillScrollView.GetScrollView(cs, repostion);
    }

    /// <summary>
    /// Fills the first-level placeholder row with a fixed text entry.
    /// </summary>
    private void InitFirstLevelDes(Transform trans, int index)
    {
        SetLabel(GetTrans(trans, "txt_skill_info"), TextData.GetText(700058));
    }

    /// <summary>
    /// Title row above the per-grade skill list; it also turns on the row's bg child.
    /// </summary>
    private void InitXiangQingTitle(Transform trans, int index)
    {
        SetLabel(GetTrans(trans, "txt_soul_skill_title"), TextData.GetText(700048));
        SetActive(GetTrans(trans, "bg"), true);
    }

    /// <summary>
    /// One row per grade: row index 0 is grade 1. The row shows the grade label, an unlock status
    /// and that grade's skill text.
    /// </summary>
    private void InitOtherSkill(Transform trans, int index)
    {
        zenrelin.ResCardSoul resSoul = CCardSys.Instance.GetResCardSoul(m_currentCard.m_id, m_currentCard.m_soulType, index + 1);
        string unlockStr = null;
        zenrelin.CardSkill resSkill = CCardSys.Instance.GetResCardSkill(resSoul.skill);
        string att = TortaDorTools.LinkStr(index + 1, TextData.GetText(3234));


        // The config text stores line breaks as a literal backslash followed by n; they are turned
        // into real newlines.
        string desc = resSkill.describ.Replace("\\n", "\n");
        // A grade counts as unlocked when it is below the current grade, or equal to it with every
        // step done. For example, at grade 3 and step 10 of 10, the rows for grades 1 to 3 are
        // unlocked and the row for grade 4 is not.
        if (index + 1 < m_currentCard.m_soulGrade || (index + 1 == m_currentCard.m_soulGrade && m_currentCard.m_soulTime == m_soulData.advancedNum))
        {
            unlockStr = TortaDorTools.LinkStr("[05d300]", TextData.GetText(103029));

        }
        else if (index + 1 == m_curIcoNum && m_currentCard.m_soulGrade >= m_curIcoNum && m_currentCard.m_soulTime >= m_soulData.advancedNum)
        {
            unlockStr = TortaDorTools.LinkStr("[05d300]", TextData.GetText(103029));
        }
        else
        {
            unlockStr = TortaDorTools.LinkStr("[ff0e0e]", TextData.GetText(700043, (index + 1).ToString()));
            desc = desc.Replace("[f6b202]", "[88999e]");
            desc = desc.Replace("[05d300]", "[88999e]");
        }

        SetLabel(trans, att);
        SetLabel(GetTrans(trans, "label"), unlockStr);
        SetLabel(GetTrans(trans, "txt_skill_info"), desc);
    }


    /// <summary>
    /// Loads the four row prefabs and registers them as scroll constructs, and moves the left panel
    /// to half the screen UI width left of center.
    /// </summary>
    private void CreateLeft()
    {
        m_skillItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_skillItemName, RessStorgeType.RST_Never) as GameObject;

        GetTrans("left").localPosition = new Vector3(-TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth() / 2, 0, 0);

        m_skillCountItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_skillCountItemName, RessStorgeType.RST_Never) as GameObject;

        m_showSkillItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_showSkillItemName, RessStorgeType.RST_Never) as GameObject;

        m_firstLevelItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_firstLevelItemName, RessStorgeType.RST_Never) as GameObject;

        // The order in which these are added defines the construct positions 0 to 3 that
        // InitLeftSkill uses.
        CScrollConstruct cscCouont = new CScrollConstruct(m_skillCountItem, m_skillCountScale, 1);
        CScrollConstruct cscSkill = new CScrollConstruct(m_skillItem, m_skillScrollViewScale, 1);
        CScrollConstruct cscShowSkill = new CScrollConstruct(m_showSkillItem, m_showSkillScale, 1);
        CScrollConstruct cscFirstDes = new CScrollConstruct(m_firstLevelItem, m_firstLevelScale, 1);
        m_skillCscList.Add(cscCouont);
        m_skillCscList.Add(cscSkill);
        m_skillCscList.Add(cscShowSkill);
        m_skillCscList.Add(cscFirstDes);

    }

    #endregion

    #region btnClickMethod

    /// <summary>
    /// 处理按钮单击事件
    /// </summary>
    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks that CheckBtnCanClick rejects never reach the base handler or the switch.
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string name = gb.name;
        switch (name)
        {
            case "btn_turn":
                // Opens the transfer window; this window stays as it is.
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.transfer_ui_window, RessType.RT_Window, true, 0, "", null);
                break;
            case "btn_soul":
                HandleSoulClick();
                break;
            case "btn_item0":
                HandleItemClick(0);
                break;
            case "btn_item1":
                HandleItemClick(1);
                break;

        }
    }



    /// <summary>
    /// Opens the item detail window for cost item 0 or 1 of the current grade. If that slot is
    /// missing, or its id or count is 0, nothing happens.
    /// </summary>
    private void HandleItemClick(int index)
    {
        int itemID = 0;
        int itemNum = 0;
        if (m_currentCard.m_soulTime < m_soulData.advancedNum)
        {
            if (m_soulData.advancedItem.Count > index)
            {
                itemID = m_soulData.advancedItem[index].id;
                itemNum = m_soulData.advancedItem[index].num;
            }

        }
        else
        {
            if (m_soulData.advancedItem.Count > index)
            {
                itemID = m_soulData.advancedItem[index].id;
                itemNum = m_soulData.advancedItem[index].num;
            }
        }
        if (itemID != 0 && itemNum != 0)
        {
            BagItem bagItem = PackSys.CreateInstance().GetItemByID(itemID);
            // Shortfall is required minus held. For example, needing 5 while holding 2 gives 3,
            // which opens in Jinjie mode with that count; holding 5 or more opens in JustShow mode
            // with 0 or a negative count.
            int count = itemNum - bagItem.num;
            if (count > 0)
            {
                EquipDescribWindow.InitWindowItemForLua(EquipType.Jinjie, itemID, count);
            }
            else
            {
                EquipDescribWindow.InitWindowItemForLua(EquipType.JustShow, itemID, count);
            }
            // Stores the required count with the dungeon system before the detail window is
            // opened.
            GameRoot.GetGameSystem<CFuBenSys>().saveWantItemNum(itemNum);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, true, 0, "");
        }
    }
    /// <summary>
    /// Title row above the current skill; it also turns on the row's bg child.
    /// </summary>
    private void InitCardSoulSkillTitle(Transform trans, int index)
    {
        SetLabel(GetTrans(trans, "txt_soul_skill_title"), TextData.GetText(700044));
        SetActive(GetTrans(trans, "bg"), true);
    }

    /// <summary>
    /// Shows the skill of the last finished grade. With 10 or more steps and a grade within
    /// m_curIcoNum, the current grade counts as finished; otherwise the grade below is used. For
    /// example, grade 3 at step 4 shows grade 2's skill, and grade 3 at step 10 shows grade 3's.
    /// </summary>
    private void InitCurSoulSkill(Transform trans, int index)
    {
        int _index = 0;
        if (m_currentCard.m_soulTime >= 10 && m_currentCard.m_soulGrade <= m_curIcoNum)
        {
            _index = m_currentCard.m_soulGrade;
        }
        else
        {
            _index = m_currentCard.m_soulGrade - 1;
        }
        zenrelin.ResCardSoul resSoul = CCardSys.Instance.GetResCardSoul(m_currentCard.m_id, m_currentCard.m_soulType, _index);
        zenrelin.CardSkill resSkill = CCardSys.Instance.GetResCardSkill(resSoul.skill);

        LoadIcon(GetTrans(trans, "ico"), resSkill.icon);
        SetLabel(GetTrans(trans, "txt_skill_name"), resSkill.name);
        SetQulity(GetTrans(trans, "square"), resSkill.quality);
        string desc = resSkill.describ.Replace("\\n", "\n");

        // The row is set to not grey each time, so a row reused from an earlier fill does not stay
        // dimmed.
        SetGray(trans, false, false);
        SetLabel(GetTrans(trans, "txt_skill_info"), desc);
    }


    /// <summary>
    /// Refreshes the right panel in order: attribute values, cost title and button text, cost
    /// items, then the button state.
    /// </summary>
    private void InitRightWindow()
    {
        InitAttrInfo();
        InitTitle();
        InitConsumeInfo();
        InitBtnSoul();
    }

    /// <summary>
    /// Cost title and button text depend on soul type; a type other than 1 or 2 leaves both
    /// unchanged.
    /// </summary>
    private void InitTitle()
    {
        if (m_currentCard.m_soulType == 1)
        {
            SetLabel(m_consumeTitleTrans, TextData.GetText(700050));
            SetLabelForce(GetTrans(m_btnSoulTrans, "label"), TextData.GetText(700037));
        }
        else if (m_currentCard.m_soulType == 2)
        {
            SetLabel(m_consumeTitleTrans, TextData.GetText(700051));
            SetLabelForce(GetTrans(m_btnSoulTrans, "label"), TextData.GetText(700038));
        }
    }

    /// <summary>
    /// Fills the seven attribute labels. Slot i uses text types[i] and asks GetTotalAddRatio for
    /// index i. The percentage is allValue/10 + 100 in integer maths: for example, 255 becomes 25,
    /// which shows as 125%.
    /// </summary>
    private void InitAttrInfo()
    {
        int[] types = new int[] { 2306, 2308, 2309, 2310, 2311, 2312, 2313 };
        // At the top grade with 10 or more steps, only the current values are shown, under
        // manjie_label, and the two-column attrRoot is hidden.
        if (m_currentCard.m_soulGrade >= m_curIcoNum && m_currentCard.m_soulTime >= 10)
        {
            SetActive(GetTrans("attrRoot"), false);
            SetActive(m_manjieTrans, true);
            string maxStepStr= TortaDorTools.LinkStr(m_currentCard.m_soulGrade,TextData.GetText(3234),"(",m_soulData.advancedNum,"/"+m_soulData.advancedNum+")");
            SetLabel(GetTrans(m_rightTrans, "jieduan_manjie"), maxStepStr);
            for (int i = 0; i < types.Length; i++)
            {
                int allValue = CCardSys.Instance.GetTotalAddRatio(m_currentCard.m_id, m_currentCard.m_soulType, m_currentCard.m_soulGrade, m_currentCard.m_soulTime, i);
                SetLabel(GetTrans(GetTrans("attr" + i), "current"), "[ffe1ad]" + TextData.GetText(types[i]) + (allValue / 10 + 100).ToString() + "%");
            }
        }
        else
        {
            SetActive(GetTrans("attrRoot"), true);
            SetActive(m_manjieTrans, false);
            string curStepStr = null;
            string nextStepStr = null;
            // When the current grade's steps are full, the current column shows the next grade at
            // step 0 if the account level reaches that grade's openLevel, and otherwise shows the
            // current grade at full. The next column always shows the next grade at step 1.
            if (m_currentCard.m_soulTime >= m_soulData.advancedNum)
            {
                zenrelin.ResCardSoul resSoulNext = CCardSys.Instance.GetResCardSoul(m_currentCard.m_id, m_currentCard.m_soulType, m_currentCard.m_soulGrade + 1);
                if (CAccMgr.Instance.Level >= resSoulNext.openLevel)
                {
                    curStepStr = TortaDorTools.LinkStr(m_currentCard.m_soulGrade + 1, TextData.GetText(3234), "(", 0, "/" + m_soulData.advancedNum+")");
                }
                else
                {
                    curStepStr = TortaDorTools.LinkStr(m_currentCard.m_soulGrade, TextData.GetText(3234), "(", m_soulData.advancedNum, "/" + m_soulData.advancedNum + ")");
                }
                

                nextStepStr = TortaDorTools.LinkStr(m_currentCard.m_soulGrade + 1, TextData.GetText(3234), "(", 1, "/" + m_soulData.advancedNum + ")");
            }
            else
            {
                // In the middle of a grade, both columns stay on that grade. For example, step 4
                // of 10 shows 4/10 as current and 5/10 as next.
                curStepStr = TortaDorTools.LinkStr(m_currentCard.m_soulGrade, TextData.GetText(3234), "(", m_currentCard.m_soulTime, "/" + m_soulData.advancedNum + ")");
                nextStepStr = TortaDorTools.LinkStr(m_currentCard.m_soulGrade, TextData.GetText(3234), "(", m_currentCard.m_soulTime + 1, "/" + m_soulData.advancedNum + ")");
            }

            SetLabel(GetTrans(m_rightTrans, "jieduan1"), curStepStr);
            SetLabel(GetTrans(m_rightTrans, "jieduan2"), nextStepStr);
            for (int i = 0; i < types.Length; i++)
            {
                int allValue = CCardSys.Instance.GetTotalAddRatio(m_currentCard.m_id, m_currentCard.m_soulType, m_currentCard.m_soulGrade, m_currentCard.m_soulTime, i);
                int allValueNext = 0;
                // Next values follow the same step rule as the labels: after a full grade they
                // come from grade+1 at step 1; otherwise they come from the same grade at step+1.
                if (m_currentCard.m_soulTime >= m_soulData.advancedNum)
                {
                    allValueNext = CCardSys.Instance.GetTotalAddRatio(m_currentCard.m_id, m_currentCard.m_soulType, m_currentCard.m_soulGrade + 1, 1, i);
                }
                else
                {
                    allValueNext = CCardSys.Instance.GetTotalAddRatio(m_currentCard.m_id, m_currentCard.m_soulType, m_currentCard.m_soulGrade, m_currentCard.m_soulTime + 1, i);
                }

                SetLabel(GetTrans(GetTrans(m_attrRootTrans, "label" + i), "current"), TortaDorTools.LinkStr("[ffe1ad]"+TextData.GetText(types[i])+((allValue / 10 + 100).ToString())+"%"));
                SetLabel(GetTrans(GetTrans(m_attrRootTrans, "label" + i), "next"), TortaDorTools.LinkStr("[ffe1ad]" + TextData.GetText(types[i]) + (allValueNext / 10 + 100).ToString() + "%"));

            }
        }

    }

    /// <summary>
    /// Maps a cost slot to its cached item transform; any index other than 0 or 1 gives null.
    /// </summary>
    private Transform GetBtnItemTrans(int index)
    {
        Transform btnItemTrans = null;
        switch (index)
        {
            case 0:
                btnItemTrans = m_btnItem0Trans;
                break;
            case 1:
                btnItemTrans = m_btnItem1Trans;
                break;
        }
        return btnItemTrans;
    }

    /// <summary>
    /// Fills one cost slot with the item's icon, quality frame and name, plus a held/required
    /// count. The held count is coloured by whether it covers the requirement: for example, holding
    /// 3 of 5 gives "[ff0e0e]3[f6b203]/5".
    /// </summary>
    private void SetItem(Transform trans, int itemID, int itemNum)
    {
        // res is used for the icon, quality and name before trans is tested for null.
        zenrelin.ResItem res = ResourceSys.Instance.GetEntry<zenrelin.ResItemsList>(itemID) as zenrelin.ResItem;
        LoadIcon(GetTrans(trans, "ico"), res.icon);
        SetQulity(GetTrans(trans, "square"), res.quality);
        SetTweenLabel(GetTrans(trans, "name"), res.name);


        if (trans != null)
        {
            int bagNum = PackSys.CreateInstance().GetItemByID(itemID).num;
            String colorStr = "";
            if (bagNum >= itemNum)
            {
                colorStr = "[05d300]";
            }
            else
            {
               colorStr = "[ff0e0e]";
            }

            SetTweenLabel(GetTrans(trans, "num"), colorStr + bagNum + "[f6b203]/" + itemNum);

        }
    }

    /// <summary>
    /// Shows at most two cost items, because only slots 0 and 1 have transforms; from the third
    /// entry on, the loop returns.
    /// </summary>
    private void InitConsumeInfo()
    {
        for (int i = 0; i < m_soulData.advancedItem.Count; i++)
        {
            if (i >= 2)
            {
                return;
            }
            Transform _trans = GetBtnItemTrans(i);
            if (_trans != null)
            {
                SetItem(_trans, m_soulData.advancedItem[i].id, m_soulData.advancedItem[i].num);
            }
        }
    }

    /// <summary>
    /// Resets the right panel, then draws the level row and the level text from the card's grade
    /// and step. There are three cases: the top grade completed, a grade partly done, or a grade
    /// finished and waiting for the next. Grades above m_curIcoNum get only the reset.
    /// </summary>
    private void InitBottomInfo()
    {
        SetActive(GetTrans(m_rightTrans, "manjie_label"), false);
        SetActive(GetTrans(m_rightTrans, "itemRoot"), true);
        SetActive(GetTrans(m_rightTrans, "btn_soul"), true);
        // Every icon is shown again with its step and feedback effects off, before the case below
        // lights the right ones.
        for (int i = 0; i < m_curIcoNum; i++)
        {
            Transform levelTrans = GetTrans(GetTrans(m_bottomIcoRootTrans, "ico_level" + i), m_curTypeName);
            SetActive(levelTrans, true);
            for (int j = 1; j <= 9; j++)
            {
                SetActive(GetTrans(levelTrans, "fx_xian_lianhun_shui" + j), false);
            }
            SetActive(GetTrans(levelTrans, "fx_xian_lianhun_fankui"), false);
        }
        zenrelin.ResCardSoul resSoul = CCardSys.Instance.GetResCardSoul(m_currentCard.m_id, m_currentCard.m_soulType, m_currentCard.m_soulGrade);

        if (m_currentCard.m_soulGrade <= m_curIcoNum)
        {
            // When everything is done, the cost items and button are hidden, the done label is
            // shown, and every icon is fully filled with its done effect on.
            if (m_currentCard.m_soulGrade >= m_curIcoNum && m_currentCard.m_soulTime >= m_soulData.advancedNum)
            {
                SetActive(GetTrans(m_rightTrans, "manjie_label"), true);
                SetLabel(GetTrans(m_rightTrans, "manjie_label"), TextData.GetText(61117));
                SetActive(GetTrans(m_rightTrans, "itemRoot"), false);
                SetActive(GetTrans(m_rightTrans, "btn_soul"), false);
                for (int i = 0; i < m_curIcoNum; i++)
                {
                    Transform levelTrans = GetTrans(GetTrans(m_bottomIcoRootTrans, "ico_level" + i), m_curTypeName);
                    SetGray(levelTrans, false, false);
                    UISprite sprite = levelTrans.GetComponent<UISprite>();
                    sprite.fillAmount = 1;
                    SetActive(GetTrans(levelTrans, "fx_xian_lianhun_man"), true);
                    SetActive(GetTrans(levelTrans, "fx_xian_lianhun_qiuti"), false);
                }
                SetLabel(GetTrans(m_bottomTrans, "txt_level"), TextData.GetText(700053));
            }
            else if (m_currentCard.m_soulTime < m_soulData.advancedNum)
            {
                for (int i = 0; i < m_currentCard.m_soulGrade && i < m_curIcoNum; i++)
                {
                    Transform levelTrans = GetTrans(GetTrans(m_bottomIcoRootTrans, "ico_level" + i), m_curTypeName);
                    SetGray(levelTrans, false, false);
                    UISprite sprite = levelTrans.GetComponent<UISprite>();
                    if (i == m_currentCard.m_soulGrade - 1)
                    {
                        float canShowLevel = (float)m_currentCard.m_soulTime;
                        float nowShowLevel = (float)m_soulData.advancedNum;
                        sprite.fillAmount = canShowLevel / nowShowLevel;
                        // Step 0 shows the fill only. Otherwise the orb effect and the shui child
                        // for that step come on.
                        if (m_currentCard.m_soulTime != 0)
                        {
                            SetActive(GetTrans(levelTrans, "fx_xian_lianhun_qiuti"), true);
                            Transform shuiTrans = GetTrans(levelTrans, "fx_xian_lianhun_shui" + m_currentCard.m_soulTime);
                            SetActive(shuiTrans, true);

                            // Switching the feedback effect off and then on makes it pass through
                            // disable and enable again, which restarts an effect that plays on
                            // enable.
                            SetActive(GetTrans(levelTrans, "fx_xian_lianhun_fankui"), false);
                            SetActive(GetTrans(levelTrans, "fx_xian_lianhun_fankui"), true);
                        }
                    }
                    else
                    {
                        SetActive(GetTrans(levelTrans, "fx_xian_lianhun_man"), true);
                        SetActive(GetTrans(levelTrans, "fx_xian_lianhun_qiuti"), false);
                        sprite.fillAmount = 1;
                    }

                }
                Transform levelTransText = GetTrans(m_bottomTrans, "txt_level");
                // The grade text comes from entry 1124 plus the grade; for example, grade 3 uses
                // entry 1127. The step number is passed in as text.
                SetLabel(levelTransText, TextData.GetText(700049, TextData.GetText(1124 + m_currentCard.m_soulGrade), m_currentCard.m_soulTime.ToString()));
            }
            else
            {
                // When a grade is finished but not the last, every icon up to the current grade is
                // full. The level text then depends on whether the account level reaches the next
                // grade's openLevel.
                zenrelin.ResCardSoul resSoulNext = CCardSys.Instance.GetResCardSoul(m_currentCard.m_id, m_currentCard.m_soulType, m_currentCard.m_soulGrade + 1);
                for (int i = 0; i < m_currentCard.m_soulGrade; i++)
                {
                    Transform levelTrans = GetTrans(GetTrans(m_bottomIcoRootTrans, "ico_level" + i), m_curTypeName);
                    UISprite sprite = levelTrans.GetComponent<UISprite>();
                    sprite.fillAmount = 1;
                    SetActive(GetTrans(levelTrans, "fx_xian_lianhun_man"), true);
                    // If the next grade can be opened, the text names the next grade at step 0.
                    // Otherwise it names the current grade at 10 and restarts the feedback effect.
                    if (i == m_currentCard.m_soulGrade - 1 && m_currentCard.m_soulGrade <= m_soulData.advancedNum && CAccMgr.Instance.Level >= resSoulNext.openLevel)
                    {
                        Transform levelTransText = GetTrans(m_bottomTrans, "txt_level");
                        SetLabel(levelTransText, TextData.GetText(700049, TextData.GetText(1124 + m_currentCard.m_soulGrade + 1), "0"));
                    }
                    else if (i == m_currentCard.m_soulGrade - 1 && m_currentCard.m_soulGrade <= m_soulData.advancedNum && CAccMgr.Instance.Level < resSoulNext.openLevel)
                    {
                        Transform levelTransText = GetTrans(m_bottomTrans, "txt_level");
                        SetLabel(levelTransText, TextData.GetText(700049, TextData.GetText(1124 + m_currentCard.m_soulGrade), "10"));
                        SetActive(GetTrans(levelTrans, "fx_xian_lianhun_fankui"), false);
                        SetActive(GetTrans(levelTrans, "fx_xian_lianhun_fankui"), true);
                    }

                }
            }
        }
    }

    /// <summary>
    /// Returns false at the first cost item the bag does not cover, and true when all are covered
    /// or the cost list is empty.
    /// </summary>
    private bool CheckNeedItemEnough()
    {
        for (int i = 0; i < m_soulData.advancedItem.Count; i++)
        {
            BagItem bagItem = PackSys.CreateInstance().GetItemByID(m_soulData.advancedItem[i].id);
            if (m_soulData.advancedItem[i].num > bagItem.num)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Un-greys the button and shows its glow only when items are sufficient and the account level
    /// reaches the grade's openLevel. Below that level only the glow is turned off, and the grey
    /// state is left as it is.
    /// </summary>
    private void InitBtnSoul()
    {
        zenrelin.ResCardSoul resSoul = CCardSys.Instance.GetResCardSoul(m_currentCard.m_id, m_currentCard.m_soulType, m_currentCard.m_soulGrade);
        if (CAccMgr.Instance.Level >= resSoul.openLevel)
        {
            SetGray(m_btnSoulTrans, false, true);
            SetActive(GetTrans(m_btnSoulTrans, "jjEnableFx"), CheckNeedItemEnough());
        }
        else
        {
            SetActive(GetTrans(m_btnSoulTrans, "jjEnableFx"), false);
        }
    }

    /// <summary>
    /// Greys the button, checks the top-grade and level limits, and sends the burn request. The
    /// button is then set to not grey and clickable again right after the send. On an early return
    /// it stays grey.
    /// </summary>
    private void HandleSoulClick()
    {
        SetGray(m_btnSoulTrans, true);
        zenrelin.ResCardSoul resSoul = CCardSys.Instance.GetResCardSoul(m_currentCard.m_id, m_currentCard.m_soulType, m_currentCard.m_soulGrade);
        if (resSoul == null)
        {
            return;
        }
        // Tells the request whether the current grade's steps are already full, meaning this burn
        // moves the card to the next grade.
        bool isAllBurnAward = m_currentCard.m_soulTime >= resSoul.advancedNum;
        if (m_currentCard.m_soulGrade >= m_curIcoNum && m_currentCard.m_soulTime >= resSoul.advancedNum)
        {
            WindowRoot.ShowTips(TextData.GetText(700053));
            return;
        }
        if (CAccMgr.Instance.Level < resSoul.openLevel)
        {
            WindowRoot.ShowTips(TextData.GetText(61000));
            return;
        }
        // SendSoulCallBack runs with the result. The lambda passed last greys the button and makes
        // it unclickable.
        CCardSys.Instance.SendNetReq_BurnSoul(m_currentCard.m_id, m_currentCard.m_soulType, m_currentCard.m_soulGrade, m_currentCard.m_soulTime, isAllBurnAward, SendSoulCallBack, () =>{SetGray(m_btnSoulTrans, true); SetClickable(m_btnSoulTrans, false);});
        SetGray(m_btnSoulTrans, false);
        SetClickable(m_btnSoulTrans, true);
    }

    /// <summary>
    /// Applies a burn result. Steps: reset the gain labels, re-read the card, restart the gain
    /// coroutine, light the current grade's icon, reload m_soulData, then rebuild the bottom row,
    /// skills, right panel and center.
    /// </summary>
    private void SendSoulCallBack(bool isUpGrade)
    {
        SetGray(m_btnSoulTrans, false, true);
        InitCardInputAttrLabel();
        Transform iconRootTrans = GetTrans(m_bottomTrans, "icoRoot");
        m_currentCard = UITempDataPool.GetData(EnumUITempData.ETD_CardSelect) as CCardSys.CCard;
        // Stopping by name before starting again by name keeps only one gain sequence running, so
        // labels from a previous burn do not overlap.
        StopCoroutine("PlaySoulUpSuccAnim");
        StartCoroutine("PlaySoulUpSuccAnim");
        // The child name is built from the current grade's icon index.
        SetActive(GetTrans(GetTrans(GetTrans(m_bottomIcoRootTrans, "ico_level" + (m_currentCard.m_soulGrade - 1)), m_curTypeName), "fx_zhuling_dianran"), true);
        // m_soulData has to be reloaded before the panel rebuilds below, because they compare the
        // new step against this grade's advancedNum.
        m_soulData = CCardSys.Instance.GetResCardSoul(m_currentCard.m_id, m_currentCard.m_soulType, m_currentCard.m_soulGrade);
        if (m_dragRotate != null)
        {
            m_dragRotate.RandomAnim(false);
            Transform fxTrans = GetTrans("fxZhuLing");
            SetActive(fxTrans, false);
            SetActive(fxTrans, true);
            // The fxZhuLing effect is restarted and hidden again after its particle system's
            // duration.
            ParticleSystem _positiveSystem = GetTrans(fxTrans, "Particle System").GetComponent<ParticleSystem>();
            TimerSys.Instance.AddTimerEventByLeftTime(delegate { SetActive(fxTrans, false); }, _positiveSystem.duration);
        }
        InitBottomInfo();
        InitLeftSkill(m_currentCard, false);
        InitRightWindow();
        InitCenterWindow();

        // A burn that leaves the step short of advancedNum plays the step effect for the type.
        // Reaching advancedNum plays the grade-up effect instead. Each effect hides after 2.5 s.
        if (m_currentCard.m_soulTime != m_soulData.advancedNum)
        {
            if (m_currentCard.m_soulType == 1)
            {
                OpenTransDelayTime(GetTrans("fx_ui_yuhuachenggong"), 0.01f);
                TimerSys.Instance.AddTimerEventByLeftTime(delegate { SetActive(GetTrans("fx_ui_yuhuachenggong"), false); }, 2.5f);
            }
            else if (m_currentCard.m_soulType == 2)
            {
                OpenTransDelayTime(GetTrans("fx_ui_duoluochenggong"), 0.01f);
                TimerSys.Instance.AddTimerEventByLeftTime(delegate { SetActive(GetTrans("fx_ui_duoluochenggong"), false); }, 2.5f);
            }
        }
        else
        {
            if (m_currentCard.m_soulType == 1)
            {
                OpenTransDelayTime(GetTrans("fx_ui_lianhunshengji"), 0.01f);
                TimerSys.Instance.AddTimerEventByLeftTime(delegate { SetActive(GetTrans("fx_ui_lianhunshengji"), false); }, 2.5f);
            }
            else if (m_currentCard.m_soulType == 2)
            {
                OpenTransDelayTime(GetTrans("fx_ui_lianhunshengji_zi"), 0.01f);
                TimerSys.Instance.AddTimerEventByLeftTime(delegate { SetActive(GetTrans("fx_ui_lianhunshengji_zi"), false); }, 2.5f);
            }
        }
        
    }

    /// <summary>
    /// Builds a gain text as attribute name, "+" and the value. A property outside the seven cases
    /// leaves the name empty, so only "+" and the value show.
    /// </summary>
    private string GetAttrName(CardRelationProperty property, int value)
    {
        string name = "";
        switch (property)
        {
            case CardRelationProperty.HP:
                name = TextData.GetText(2306);
                break;
            case CardRelationProperty.Attack:
                name = TextData.GetText(2308);
                break;
            case CardRelationProperty.PhysicDefend:
                name = TextData.GetText(2309);
                break;
            case CardRelationProperty.MagicDefend:
                name = TextData.GetText(2310);
                break;
            case CardRelationProperty.Hit:
                name = TextData.GetText(2311);
                break;
            case CardRelationProperty.Dodge:
                name = TextData.GetText(2312);
                break;
            case CardRelationProperty.Crit:
                name = TextData.GetText(2313);
                break;
        }

        return TortaDorTools.AssembleStr(name, "+", value);
    }

    #endregion

    #region coroutine method
    /// <summary>
    /// Shows one floating label per attribute, 0.3 s apart, each with the gain from the previous
    /// step. For example, a new HP of 120 against 100 before shows +20.
    /// </summary>
    private IEnumerator PlaySoulUpSuccAnim()
    {
        Dictionary<CardRelationProperty, int> cardAttrUpRatioDic = null;
        Dictionary<CardRelationProperty, int> lastCardAttrUpRatioDic = null;
        // Step 0 means the burn just opened a new grade, so step 1 of this grade is compared with
        // step 10 of the grade below. Otherwise step t is compared with step t-1.
        if (m_currentCard.m_soulTime == 0)
        {
            cardAttrUpRatioDic = CCardSys.Instance.GetCardSoulAddAtrrDic(m_currentCard.m_id, m_currentCard.m_soulType, m_currentCard.m_soulGrade, m_currentCard.m_soulTime + 1);
            lastCardAttrUpRatioDic = CCardSys.Instance.GetCardSoulAddAtrrDic(m_currentCard.m_id, m_currentCard.m_soulType, m_currentCard.m_soulGrade - 1, 10);
        }
        else
        {
            cardAttrUpRatioDic = CCardSys.Instance.GetCardSoulAddAtrrDic(m_currentCard.m_id, m_currentCard.m_soulType, m_currentCard.m_soulGrade, m_currentCard.m_soulTime);
            lastCardAttrUpRatioDic = CCardSys.Instance.GetCardSoulAddAtrrDic(m_currentCard.m_id, m_currentCard.m_soulType, m_currentCard.m_soulGrade, m_currentCard.m_soulTime - 1);
        }

        Transform animRootTrans = GetTrans(m_centerTrans, "AnimRoot");
        float waitTime = 0.3f;
        foreach (KeyValuePair<CardRelationProperty, int> attreUpItem in cardAttrUpRatioDic)
        {
            yield return new WaitForSeconds(waitTime);
            // The earlier dictionary is read with the same key, so both dictionaries are expected
            // to hold the same properties.
            int attrUpValue = attreUpItem.Value - lastCardAttrUpRatioDic[attreUpItem.Key];
            PlayCardInputAttrLabelAnim(GetAttrName(attreUpItem.Key, attrUpValue));
        }
    }


    /// <summary>
    /// Writes the text into the first inactive AnimRoot child and replays all its tweens. If every
    /// child is already active, the text is not shown.
    /// </summary>
    private void PlayCardInputAttrLabelAnim(string str, bool isDoubleSpeed = true)
    {
        for (int i = 0; i < GetTrans("AnimRoot").childCount; i++)
        {
            Transform _aic = GetTrans("AnimRoot").GetChild(i);
            if (NGUITools.GetActive(_aic.gameObject) == false)
            {
                SetActive(_aic, true);
                SetLabel(_aic, str);
                UITweener[] _itemTL = _aic.GetComponents<UITweener>();
                for (int j = 0; j < _itemTL.Length; j++)
                {
                    // Tweens run for 0.5 s, or 0.25 s when isDoubleSpeed is set, which is the
                    // default.
                    _itemTL[j].duration = 0.5f;
                    if (isDoubleSpeed)
                    {
                        _itemTL[j].duration = 0.25f;
                    }
                    _itemTL[j].ResetToBeginning();
                    _itemTL[j].Play();
                }
                break;
            }
        }
    }

    /// <summary>
    /// Rebuilds the model only when the card changed; otherwise it refreshes the grade and wake-up
    /// effects on the existing model. It then takes hero and background layers, points the two
    /// cameras at them, and fills the name, power, country and star labels.
    /// </summary>
    private IEnumerator InitCardModel()
    {
        if (m_lastCardModelID != m_currentCard.m_id)
        {
            if (GetTrans("cardModelRoot").childCount != 0)
            {
                // The old model is destroyed immediately, so the new one does not sit beside it
                // under cardModelRoot.
                DestroyImmediate(GetTrans("cardModelRoot").GetChild(0).gameObject);
            }
            m_lastCardModelID = m_currentCard.m_id;
            for (int i = 0; i < 3; i++)
            {
                SetActive(GetTrans("fx_pingjie_fujiang" + i), false);
            }
            // Loading is asynchronous; DelayInitCardModel finishes the setup when the load reports
            // back.
            DsyncLoadCardModel();
        }
        else
        {
            InitAdvLv();
            InitCardWakeUpEffect(m_cardModelTrans, m_currentCard.m_wakeUpSort, m_currentCard.m_modelSize, 3);
        }

        // A layer is taken only once per open and kept until InitWindow(false) returns it.
        if (m_heroLayer == -1)
        {
            m_heroLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
        }
        Transform playerRoot = GetTrans("uiPlayerPrefab");
        NGUITools.SetLayer(playerRoot.gameObject, m_heroLayer);
        Camera heroCamera = GetTrans("cardCamera").camera;
        // The hero camera sits one depth below the window camera, and the background camera two
        // below. Each culls only its own layer bit: for example, layer 9 gives a mask of 512.
        TortaDorTools.SetCameraDepth(heroCamera, m_cameraStruct.m_depth - 1);
        heroCamera.cullingMask = 1 << (m_heroLayer);
        Transform uibg = GetTrans("background_ui_root");
        if (uibg != null)
        {
            TortaDorTools.GetOrAddComponent<UIPanel>(uibg.gameObject);
            if (m_uibgLayer == -1)
            {
                m_uibgLayer = TortaDorWindowMgr.Instance.getUnusedLayer(3, m_currentTrans);
            }
            // The hero layer and the background layer each come from getUnusedLayer. When both
            // hold the same number, this waits one frame-length and then goes on.
            if (m_heroLayer == m_uibgLayer)
            {
                yield return new WaitForSeconds(Time.deltaTime);
            }
            if (m_heroLayer == m_uibgLayer)
            {
                GameRoot.GetGameSystem<CNetSys>().SendImportantLog(new string[] { string.Format("CardInfo Bug BGLayer and heroLayer is {0}, {1}", m_heroLayer.ToString(), NGUITools.GetActive(gameObject).ToString()) });
            }
            Transform bgCameraTrans = GetTrans(uibg, "bgCamera");
            Camera uibgCamera = TortaDorTools.GetOrAddComponent<Camera>(bgCameraTrans.gameObject);
            UICamera ignoreMask = TortaDorTools.GetOrAddComponent<UICamera>(bgCameraTrans.gameObject);
            NGUITools.SetLayer(uibg.gameObject, m_uibgLayer);
            TortaDorTools.SetCameraDepth(uibgCamera, m_cameraStruct.m_depth - 2);
            uibgCamera.cullingMask = 1 << (m_uibgLayer);
            // The background UICamera only takes events from the background layer.
            ignoreMask.eventReceiverMask = (1 << m_uibgLayer);
            ignoreMask.enabled = true;
        }

        Vector2 cardAdvLevelDes = WindowRoot.GetQualityByAdvLevel(m_currentCard.m_advLevel);
        // The name is prefixed with the quality colour. " +y" is appended only when the adv-level
        // value y is nonzero.
        string cardName = WindowRoot.GetQualityColorByQuality((int)cardAdvLevelDes.x) + TortaDorTools.AssembleStr(m_currentCard.m_name, cardAdvLevelDes.y != 0 ? TortaDorTools.AssembleStr(" +", cardAdvLevelDes.y) : "");
        SetLabel(GetTrans("cardName"), cardName);
        SetLabel(GetTrans("zdl"), m_currentCard.m_combatValue.ToString());
        SetSprite(GetTrans("contry"), "ico_fujiang_force" + m_currentCard.m_country);
        string starLevel = "";
        // One "s" per star level; for example, 3 stars give "sss".
        for (int i = 0; i < m_currentCard.m_starLevel; i++)
        {
            starLevel += "s";
        }
        SetLabel(GetTrans("cardStar"), starLevel);

    }

    /// <summary>
    /// Starts loading the card's monster model. The callback goes on only if no newer load has
    /// begun: with loads 5 and 6 in flight, load 5 finds m_currentSeq at 6 and stops.
    /// </summary>
    private void DsyncLoadCardModel()
    {
        ++m_currentSeq;
        int seq = m_currentSeq;
        zenrelin.ResMonster cardModelAsset = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResMonsterList>(m_currentCard.m_monsterID) as zenrelin.ResMonster;
        CABLoadSys.Instance.StartLoadAync(cardModelAsset.modelPath, RessType.RT_MonsterPrefab,
        () =>
        {
            if (seq == m_currentSeq) DelayInitCardModel();
        });
    }

    /// <summary>
    /// Puts the loaded model under cardModelRoot with zeroed position and rotation and unit scale,
    /// then adds drag rotation and applies the grade and wake-up effects.
    /// </summary>
    private void DelayInitCardModel()
    {
        CDragRotate eulerRotation = GetTrans("cardpersonRoot").GetComponent<CDragRotate>();
        if (eulerRotation != null)
        {
            // Any existing CDragRotate is disabled before AddCardDragRotation sets up a new one on
            // the same root.
            eulerRotation.enabled = false;
        }
        GameObject gb = Instantiate(CCardModelCache.GetCardModelByID(m_currentCard.m_id).m_modelGB) as GameObject;
        WindowRoot.AutoSizeParticle(gb, m_currentCard.m_modelSize);
        Transform t = gb.transform;
        SetActive(t, true);
        // The player root scales with screen height and model size: for example, a height of 720
        // and a size of 1.2 give 720/2*1.2 = 432.
        GetTrans("uiPlayerPrefab").localScale = TortaDorWindowMgr.Instance.GetScreenHeight() / 2 * m_currentCard.m_modelSize * Vector3.one;
        t.parent = GetTrans("cardModelRoot");
        t.localPosition = Vector3.zero;
        t.localScale = Vector3.one;
        t.localEulerAngles = Vector3.zero;
        m_cardModelTrans = t;
        Transform playerRoot = GetTrans("uiPlayerPrefab");
        // Sets the player root again to its own current layer, so children added with the new
        // model take it as well.
        NGUITools.SetLayer(playerRoot.gameObject, playerRoot.gameObject.layer);
        // 添加拖动转动
        m_dragRotate = AddCardDragRotation(GetTrans("cardpersonRoot"), m_currentCard.m_id);
        InitAdvLv();
        InitCardWakeUpEffect(t, m_currentCard.m_wakeUpSort, m_currentCard.m_modelSize, 3);
    }

    /// <summary>
    /// Activates the grade effect whose index equals the adv level's y value and tints its
    /// particles by the quality value x. An x outside 1 to 6 leaves the tint white.
    /// </summary>
    private void InitAdvLv()
    {
        int advBaseLevel = m_currentCard.m_advLevel;
        Vector2 starAndLeves = WindowRoot.GetQualityByAdvLevel(m_currentCard.m_advLevel);
        // For tinting, the effect index is capped at 2. The loop below compares with the uncapped
        // y value.
        Transform baseTrans = GetTrans("fx_pingjie_fujiang" + ((int)starAndLeves.y >= 2 ? 2 : (int)starAndLeves.y));
        for (int i = 0; i < 3; i++)
        {
            if (i != (int)starAndLeves.y)
            {
                SetActive(GetTrans("fx_pingjie_fujiang" + i), false);
            }
            else
            {
                SetActive(GetTrans("fx_pingjie_fujiang" + i), true);
            }
        }

        Color colorStar = Color.white;
        switch ((int)starAndLeves.x)
        {
            case 1:
                colorStar = new Color(99 / 255.0f, 99 / 255.0f, 99 / 255.0f);
                break;
            case 2:
                colorStar = Color.green;
                break;
            case 3:
                colorStar = new Color(40 / 255.0f, 134 / 255.0f, 255 / 255.0f);
                break;
            case 4:
                colorStar = new Color(109 / 255.0f, 39 / 255.0f, 255 / 255.0f);
                break;
            case 5:
                colorStar = new Color(255 / 255.0f, 164 / 255.0f, 28 / 255.0f);
                break;
            case 6:
                colorStar = new Color(255 / 255.0f, 41 / 255.0f, 41 / 255.0f);
                break;
        }

        ParticleSystem[] particleSyss = baseTrans.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < particleSyss.Length; ++i)
        {
            try
            {
                // Only the RGB of _TintColor is replaced, so each material keeps its own alpha.
                Color colorFinal = particleSyss[i].renderer.material.GetColor("_TintColor");
                colorFinal.r = colorStar.r;
                colorFinal.g = colorStar.g;
                colorFinal.b = colorStar.b;
                particleSyss[i].renderer.material.SetColor("_TintColor", colorFinal);
            }
            catch
            {

            }
        }
    }
    #endregion
    #endregion
}
