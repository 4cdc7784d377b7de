/*
 * Runs an equipment screen with four tabs: leveling an item by feeding it bag materials (the QH
 * page), the JX page with awake costs and attributes, and switches that open separate refine and
 * wash windows. When the static m_item has the pet-equipment type, a parallel path swaps the
 * leveling logic for CPetEquipSys and a Lua PetSys request. Tapping or long-pressing a bag cell
 * changes that entry's select count and queues the exp change in m_expList. Update, or
 * UpdatePetProcess for pet gear, drains that queue a little each frame to animate the bar and
 * preview the level. m_item must be set before InitWindow opens the window, because
 * InitWindowDetail reads its type at once.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tortador;
using zenrelin;

public class QiangHuaNewUIWindow : TopBarRoot
{
    /// <summary>
    /// Working copy of the item on the QH page. Update and UpdatePetProcess change m_lv and
    /// m_curExp as queued exp plays, so these fields can run ahead of the real equipment to preview
    /// the level the selection would reach. The regular path fills the EquipUpgrade configs and the
    /// pet path fills the ResPetEquipUpgrade configs.
    /// </summary>
    public class QHEquip
    {
        /// <summary>
        /// Set from the equipment's equip_id on the regular path and from the item's client ID on
        /// the pet path.
        /// </summary>
        public int m_ID;
        public ResItem m_equipConfig;
        public int m_lv;
        public EquipUpgrade m_upgradeConfig;
        /// <summary>
        /// A null previous or next config means there is no such level, and that is what stops the
        /// level roll-down and roll-up loops.
        /// </summary>
        public EquipUpgrade m_prevConfig;
        public EquipUpgrade m_nextConfig;

        public ResPetEquipUpgrade m_petEquipUpgrade;
        public ResPetEquipUpgrade m_petPrevEquipUpgrade;
        public ResPetEquipUpgrade m_petNextEquipUpgrade;

        public float m_curExp;// 当前已有经验
        public float m_fullExp;// 满级该把当前装备强化等级强化到的经验
        public ResItem m_item;// 宠物装备
    }

    #region 强化
    Transform m_qhTrans;// 强化的根节点
    Transform m_qhItem;// 强化装备的事例
    Transform m_qhBtnTrans;//强化按钮
    Transform m_bagScrollViewTrans;// 强化材料根节点
    TortaDorLimitScrollView m_bagScrollView;
    List<CScrollConstruct> m_bagScrollViewCS;
    Transform m_bagScrollViewItem;
    /// <summary>
    /// Entries are client IDs of the pet equipment chosen as material, added and removed in
    /// SetPetEquipExp through GetClientID and sent as one list with the level-up request.
    /// </summary>
    List<int> m_petEquipMatLst = new List<int>();// 宠物装备材料数量
    int m_curQHIndex;
    /// <summary>
    /// Cell size given to the CScrollConstruct that wraps the JX attribute label template in
    /// SetUIElement.
    /// </summary>
    Vector2 m_jxAttrScale = new Vector2(354, 5);
    #endregion

    #region 觉醒
    Transform m_jxTrans;// 觉醒的根节点
    Transform m_jxItem;// 觉醒装备的实例
    TortaDorScollView m_jxAttrscrollView;
    Transform m_jxAttrscrollViewRootNode;
    List<CScrollConstruct> m_jxAttrscrollViewCS;
    int m_curJXIndex;
    #endregion

    /// <summary>
    /// One list serves both the regular and the pet bag. An entry's position in it is the N in its
    /// scroll cell's name "item_N", which every click and press handler parses back into an index.
    /// </summary>
    List<WeaponBagItemSelect> m_bagItems;// 所有材料集合
    List<EquipData> m_qhEquips;
    List<EquipData> m_jxEquips;

    TortaDorButtonGroup m_buttonGroup;

    /// <summary>
    /// Index of the chosen tab, matched against the "tabN" names: 1 shows the QH page, 2 the JX
    /// page, 3 opens the refine window and 4 the wash window.
    /// </summary>
    int m_btnChooseIndex = 1;
    /// <summary>
    /// Horizontal distance between neighbouring visible tabs that AdaptedTabBtn uses.
    /// </summary>
    int N_TabBtnOffsetX = 149;

    /// <summary>
    /// Net exp of all selection changes since the last reset. The quality auto-add handlers zero it
    /// first and then check whether anything was added.
    /// </summary>
    float m_exp;
    /// <summary>
    /// Only ever set to false in this class; while it is false, every selection change clears
    /// m_stopQHAnim so the exp queue plays again.
    /// </summary>
    bool m_isPlayQHExpAnim;
    bool m_isPlayQHSucAnim;
    /// <summary>
    /// Bag index under an active long press, or -1 when there is none.
    /// </summary>
    int m_pressIndex = -1;
    bool m_canClickAwakeBtn = true;

    Transform m_clickOrPressTrans;
    /// <summary>
    /// Long-press mode: 0 for none, 1 while holding a cell (adds one unit per tick), 2 while
    /// holding its tick icon (removes one unit per tick).
    /// </summary>
    int m_isPressing;
    /// <summary>
    /// The three flags below let the delayed long-press timer in HandleWidgetPressed tell a real
    /// hold apart from a tap or a scroll drag that happened first.
    /// </summary>
    bool m_isClickHappen;
    bool m_isPressHappen;
    bool m_scrDraging;
    /// <summary>
    /// Handle of the repeating long-press coroutine, kept so a new press or a release can stop it.
    /// </summary>
    Coroutine m_pressAddCor;
    /// <summary>
    /// How much of the m_expList entry now playing has already been applied to the bar. m_passTime
    /// is the frame time used for the next step.
    /// </summary>
    float m_curStepUseExp;
    float m_passTime;

    #region 宠物装备升级部分
    int m_openQH;
    int m_openJX;
    /// <summary>
    /// While true, Update skips the exp animation and its else branch empties the queue, dropping
    /// any exp not yet shown.
    /// </summary>
    bool m_stopQHAnim = false;
    /// <summary>
    /// The item the window was opened for. RefreshRefinePage and RefreshWashBtn can replace it with
    /// the worn item at the same position.
    /// </summary>
    public static WeaponBagItem m_item = null;
    /// <summary>
    /// When true, HandleWidgetClick ignores every click in this window.
    /// </summary>
    public static bool m_disableAllBtn = false;
    /// <summary>
    /// Set in InitWindowDetail from m_item's type. It routes clicks, presses, the quality event,
    /// the scroll cell drawing and the Update branch to the pet methods.
    /// </summary>
    bool m_isPetEquipUp = false; // 是否是宠物装备升级
    QHEquip m_qhEquip;
    EquipData m_curEquipData = null;
    /// <summary>
    /// Total units of non-equipment pet materials selected, kept up to date by SetPetEquipExp and
    /// sent with the level-up request.
    /// </summary>
    int m_petMatNum = 0;

    /// <summary>
    /// Pet equipment uses only the first tab and a single item, so the other tabs and the
    /// item-switch arrows are hidden before the first refresh with the item's stored level.
    /// </summary>
    private void InitPetEquipUpgrade()
    {
        if (m_petEquipMatLst.Count > 0)
        {
            m_petEquipMatLst.Clear();
        }

        m_petMatNum = 0;

        // 关系按钮
        SetActive("tab/tab2", false);
        // Tab 2 and the arrows are hidden here and never shown again on the pet path.
        SetActive("tab/tab3", false);
        SetActive("tab/tab4", false);

        // 隐藏切装备箭头
        SetActive("qharrowL", false);
        SetActive("qharrowR", false);

        RefreshPetEquip(-1);
    }

    /// <summary>
    /// 刷新宠物装备界面
    /// </summary>
    public void RefreshPetEquip(int lv = -1)
    {
        // The bag is rebuilt below with every select count at zero, so the material ID list and
        // the count are cleared to match. The next two calls depend on this order: SetPetEquipInfo
        // reads the m_qhEquip that SetPetUpgradeEquip fills.
        m_petEquipMatLst.Clear() ;
        m_petMatNum = 0;
        SetPetUpgradeEquip(lv);  // 获取当前升级的装备
        SetPetEquipInfo();  // 设置当前装备信息
        RefreshPetQHBag();  // 设置可投喂的材料
    }

    /// <summary>
    /// 获取当前的装备
    /// </summary>
    /// <param name="lv">Lv.</param>
    void SetPetUpgradeEquip(int lv = -1)
    {
        // With no item, m_qhEquip keeps whatever it held before. A level of -1 means keep the
        // level stored on m_item, starting from config 0 when none is stored; any other level
        // replaces the item's config. For example, a stored config with ID 3 gives lv 3.
        if (m_item == null)
        {
            return;
        }

        if (lv == -1)
        {
            if (m_item.m_petEquipUpgrade == null)
            {
                lv = 0;
                m_item.m_petEquipUpgrade = CPetEquipSys.Instance.GetPetEquipUpgradeConfig(lv);
            }
            else
            {
                lv = m_item.m_petEquipUpgrade.ID;
            }
        }
        else
        {
            m_item.m_petEquipUpgrade = CPetEquipSys.Instance.GetPetEquipUpgradeConfig(lv);
        }

        // The QHEquip instance is reused between calls, so fields this path does not set keep
        // their earlier values.
        if (m_qhEquip == null)
        {
            m_qhEquip = new QHEquip();
        }

        var wbi = m_item;

        m_qhEquip.m_item = m_item.m_item;
        m_qhEquip.m_ID = m_item.m_clientID;
        m_qhEquip.m_equipConfig = m_item.m_item;
        m_qhEquip.m_lv = lv;

        m_qhEquip.m_petEquipUpgrade = m_item.m_petEquipUpgrade;
        // Looking up one level down and one level up gives null at either end of the table, which
        // later stops the roll loops in UpdatePetProcess.
        m_qhEquip.m_petPrevEquipUpgrade = CPetEquipSys.Instance.GetPetEquipUpgradeConfig(m_qhEquip.m_lv - 1);
        m_qhEquip.m_petNextEquipUpgrade = CPetEquipSys.Instance.GetPetEquipUpgradeConfig(m_qhEquip.m_lv + 1);
        m_qhEquip.m_curExp = wbi.m_petEquipExp;
        // m_upgradeConfig is assigned only by SetQHEquip and Update, so on a new QHEquip it is
        // null and m_fullExp becomes 0 here. UpdatePetProcess later writes the pet config's exp
        // into m_fullExp.
        if (m_qhEquip.m_upgradeConfig == null || m_qhEquip.m_equipConfig == null)
        {
            m_qhEquip.m_fullExp = 0;
        }
        else
        {
            // For example, a level exp of 100 with costc 1.5 gives 150. The cast truncates any
            // fraction.
            m_qhEquip.m_fullExp = (int)(m_qhEquip.m_petEquipUpgrade.exp * m_qhEquip.m_equipConfig.costc);
        }            
    }

    /// <summary>
    /// 设置当前需要升级的装备信息
    /// </summary>
    void SetPetEquipInfo()
    {
        // Draws the left panel from m_item and m_qhEquip, so m_qhEquip.m_petEquipUpgrade must
        // already be non-null.
        Transform leftTrans = GetTrans("qianghua/content_left");

        Transform iconTrans = GetTrans(leftTrans, "icon");
        Transform frameTrans = GetTrans(leftTrans, "frame2");
        Transform nameTrans = GetTrans(leftTrans, "name");
        Transform upIconAndNameTrans = GetTrans(leftTrans, "icon_up_root");
        Transform starTrans = GetTrans(leftTrans, "label_star");
        Transform lvTrans = GetTrans(leftTrans, "txt_upgrade_level");
        Transform attrlabel1Trans = GetTrans(leftTrans, "txt_equipment");
        Transform attrlabelNumTrans = GetTrans(attrlabel1Trans, "txt_num_title");
        Transform attrlabel1Trans1 = GetTrans(attrlabel1Trans, "attr1add");
        Transform sliderTrans = GetTrans(leftTrans, "slider");
        Transform costMoneyTrans = GetTrans(leftTrans, "cost_money");

        var resItem = m_item.m_item;

        LoadIcon(iconTrans, resItem.icon);
        SetQulity(frameTrans, resItem.quality);
        string name = "";
        // A "+level" suffix is added only above level 0, so level 3 shows the name followed by
        // "+3".
        if (m_qhEquip.m_lv > 0)
        {
            name = WindowRoot.GetqulityColor(resItem.quality) + TortaDorTools.AssembleStr(resItem.name, "+", m_qhEquip.m_lv);
        }
        else
        {
            name = WindowRoot.GetqulityColor(resItem.quality) + resItem.name;
        }
        SetLabel(nameTrans, name);
        SetLabel(starTrans, WindowRoot.GetEquipStarText(resItem.star));
        SetActive(upIconAndNameTrans, false);
        SetActive(attrlabel1Trans1, false);
        

        int mexp = m_qhEquip.m_petEquipUpgrade.exp;
        // The shown exp is capped at the level's requirement; for example, 130 owned with 100
        // needed shows (100/100).
        float exp = m_qhEquip.m_curExp > mexp ? mexp : m_qhEquip.m_curExp;
        string strText = "[05d300]" + TortaDorTools.AssembleStr(TextData.GetText(1062), ":", " ", "(", exp, "/", mexp, ")");
        SetLabel(lvTrans, strText);

        string text = "";
        GetPetEquipAttr(ref text, resItem, m_item.m_petEquipUpgrade);
        SetLabel(attrlabelNumTrans, text);
                

        // 设置进度条
        ResPetEquipUpgrade ec = m_qhEquip.m_petEquipUpgrade;
        // The bar fraction is not capped here, so exp above the requirement gives a value over 1.
        float percent = (float)m_qhEquip.m_curExp / ec.exp;
        SetSlider(sliderTrans, percent);

        //set_money
        SetLabel(costMoneyTrans, "[f6b202]0");
        // Every floating gain label is hidden so that PlaySingelEquipAnim can find inactive
        // children to reuse.
        Transform effectTrans = GetTrans(leftTrans, "AnimRoot");
        for (int i = 0; i < effectTrans.childCount; i++)
        {
            SetActive(effectTrans.GetChild(i), false);
        }
    }

    /// <summary>
    /// 获取装备属性
    /// </summary>
    /// <param name="text"></param>
    /// <param name="resItem"></param>
    /// <param name="equipUpgreadeCfg"></param>
    void GetPetEquipAttr(ref string text, ResItem resItem, ResPetEquipUpgrade equipUpgreadeCfg)
    {
        // Builds one line per stat the base item has above zero, each showing base plus upgrade
        // bonus, then appends the item's esdescrib text. For example, maxHP 100 with a bonus of 20
        // writes 120.
        if (resItem == null || equipUpgreadeCfg == null)
        {
            text = "";
            return;
        }
        LangEnum ln = MultilingualSys.Instance.GetLang();
        string space = " ";
        // These languages get no space after the colon; all others get one.
        if (ln == LangEnum.TH || ln == LangEnum.EN || LocalSys.Instance.IsArab || ln == LangEnum.TR)
        {
            space = "";
        }
                               

        text = "[f6b202]";
        if (resItem.maxHP > 0)
        {
            text += TextData.GetText(1014, ":" + space, (resItem.maxHP + equipUpgreadeCfg.maxHP).ToString());
            text += "\n";

        }
        if (resItem.attack > 0)
        {
            text += TextData.GetText(1016, ":" + space, (resItem.attack + equipUpgreadeCfg.attack).ToString());
            text += "\n";
        }
        if (resItem.defense > 0)
        {
            text += TextData.GetText(1018, ":" + space, (resItem.defense + equipUpgreadeCfg.defense).ToString());
            text += "\n";
        }
        if (resItem.magicDefense > 0)
        {
            text += TextData.GetText(1019, ":" + space, (resItem.magicDefense + equipUpgreadeCfg.magicDefense).ToString());
            text += "\n";
        }
        if (resItem.crit > 0)
        {
            text += TextData.GetText(1021, ":" + space, (resItem.crit + equipUpgreadeCfg.crit).ToString());
            text += "\n";
        }
        if (resItem.hit > 0)
        {
            text += TextData.GetText(1020, ":" + space, (resItem.hit + equipUpgreadeCfg.hit).ToString());

            text += "\n";
        }
        if (resItem.dodge > 0)
        {
            text += TextData.GetText(1015, ":" + space, (resItem.dodge + equipUpgreadeCfg.dodge).ToString());
            text += "\n";
        }

        text += resItem.esdescrib;
    }

    /// <summary>
    /// 刷新宠物背包
    /// </summary>
    void RefreshPetQHBag()
    {
        // The scroll view and its single cell template are created once. Both the pet and the
        // regular refresh share this setup and the HandleBagScrollItemCallBack callback, which
        // picks the drawing method by mode.
        if (m_bagScrollViewCS == null)
        {
            m_bagScrollViewCS = new List<CScrollConstruct>();
        }
        if (m_bagScrollView == null)
        {
            m_bagScrollViewCS.Add(new CScrollConstruct(m_bagScrollViewItem.gameObject as GameObject , new Vector3(80, 80, 0), 5));
            m_bagScrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(m_bagScrollViewTrans.gameObject);
            m_bagScrollView.Init(m_bagScrollViewTrans, m_bagScrollViewItem.gameObject, new InitItemCall(this.HandleBagScrollItemCallBack),
                new SelectItemCall(this.SelectedBagItem), new UnSelectItemCall(this.UnSelectedBagItem),
                new Vector2(80, 80), new Vector2(4, 6), LimitScrollViewDirection.SVD_Vertical, true, ScrDragCallback);
        }
        GetPetQHBagItems();
        // Sets the cell count to the freshly rebuilt list, and the selection index of -1 leaves no
        // cell highlighted.
        m_bagScrollView.InitItemCount(m_bagItems.Count, false);
        m_bagScrollView.SelectIndex = -1;
    }

    /// <summary>
    /// Draws bag cell "item_index". That name is what the click and press handlers parse with
    /// Substring(5) to find the list entry, so it has to stay in this form.
    /// </summary>
    void InitPetBagItem(Transform trans, int index)
    {
        trans.name = "item_" + index;
        Transform iconTrans = GetTrans(trans, "icon");
        Transform qualityTrans = GetTrans(trans, "quality");
        Transform tickTrans = GetTrans(trans, "icon_ticket");
        Transform starTrans = GetTrans(trans, "label_star");
        Transform qiangHuaLvTrans = GetTrans(trans, "equip_grade");

        SetActive(qiangHuaLvTrans, false);
      
        WeaponBagItemSelect w = m_bagItems[index];
        LoadIcon(iconTrans, w.m_icon);
        SetQulity(qualityTrans, w.m_quality);
        SetActive(tickTrans, w.m_select);
        Transform numTrans = GetTrans(trans, "num");

        Transform selectNumTrans = GetTrans(trans, "select_num");
        SetActive(selectNumTrans, false);

        // 宠物装备
        if (w.m_type == 31)
        {
            // Entries with m_type 31 are drawn here and return early. An upgraded entry (config ID
            // above 0) shows "+ID" and hides its count; any other shows "selected/owned" such as
            // "2/5" once something is picked, or the owned count alone.
            if (w.m_petEquipUpgrade != null && w.m_petEquipUpgrade.ID > 0)
            {
                SetActive(numTrans, true);
                SetLabel(numTrans, TortaDorTools.AssembleStr("+", w.m_petEquipUpgrade.ID));
            }
            else
            {
                SetActive(numTrans, false);
                SetActive(selectNumTrans, true);
                if (w.m_selectNum > 0)
                {
                    SetLabel(selectNumTrans, w.m_selectNum + "/" + w.m_num);
                }
                else
                {
                    SetLabel(selectNumTrans, w.m_num);
                }
            }

            SetActive(starTrans, false);
            SetActive(qiangHuaLvTrans, false);
            return;
        }

        if (w.m_item != null)
        {
            SetActive(starTrans, false);
            SetActive(numTrans, false);
            SetActive(selectNumTrans, true);
            if (w.m_selectNum > 0)
            {
                SetLabel(selectNumTrans, w.m_selectNum + "/" + w.m_num);
            }
            else
            {
                SetLabel(selectNumTrans, w.m_num);
            }
        }
    }

    /// <summary>
    /// 获取宠物材料
    /// </summary>
    void GetPetQHBagItems()
    {
        // Material items come first and pet equipment after them, and this order sets each entry's
        // cell index.
        if (m_bagItems == null)
        {
            m_bagItems = new List<WeaponBagItemSelect>();
        }
        m_bagItems.Clear();
        SetPetItems();
        SetPetEquipBagItems();
    }

    /// <summary>
    /// 设置未鉴定的宠物装备
    /// </summary>
    void SetPetEquipBagItems()
    {
        // Foldable pieces with the same m_petEquip.ID share one entry whose m_num counts them and
        // whose m_eqIdentifiers holds each client ID. Each non-foldable piece gets its own entry.
        // Lua PetSys.CheckPetEquipCanFold decides foldability per client ID, defaulting to true.
        List<WeaponBagItemSelect> eitems = CPetEquipSys.Instance.GetPetEquipUpgradeBag(m_item.m_clientID);
        if (eitems == null)
        {
            return;
        }
        for (int i = 0; i < eitems.Count; i++)
        {
            var ed = eitems[i];

            if (WindowBaseLua.GetValueFrom<bool>("PetSys", "CheckPetEquipCanFold", true ,ed.m_clientID))
            {
                // An entry matches only if it has a pet equipment reference, the same ID and is
                // itself foldable, so material entries from SetPetItems are never merged into.
                var wbi = m_bagItems.Find(item =>
                {
                    if (item.m_petEquip != null && ed.m_petEquip.ID == item.m_petEquip.ID && WindowBaseLua.GetValueFrom<bool>("PetSys", "CheckPetEquipCanFold", true, item.m_clientID))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                });
                if (wbi == null)
                {
                    wbi = ClonetWGI(ed);
                    wbi.m_eqIdentifiers.Add(ed.m_clientID);
                    m_bagItems.Add(wbi);
                }
                else
                {
                    wbi.m_num++;
                    wbi.m_eqIdentifiers.Add(ed.m_clientID);
                }
            }
            else
            {
                // A non-foldable entry gets no identifier in m_eqIdentifiers; GetClientID returns
                // its m_clientID instead.
                m_bagItems.Add(ClonetWGI(ed));
            }

            

        }

       
    }

    /// <summary>
    /// Makes a fresh entry for one piece with count 1 and nothing selected, taking icon, quality
    /// and type from the item config. The caller adds any identifiers.
    /// </summary>
    WeaponBagItemSelect ClonetWGI(WeaponBagItemSelect ed)
    {
        WeaponBagItemSelect bi = new WeaponBagItemSelect();
        bi.m_item = ed.m_item;
        bi.m_icon = ed.m_item.icon;
        bi.m_quality = ed.m_item.quality;
        bi.m_num = 1;
        bi.m_type = ed.m_item.type;
        bi.m_petEquip = ed.m_petEquip;
        bi.m_selectNum = 0;
        bi.m_petEquipUpgrade = ed.m_petEquipUpgrade;
        bi.m_petEquipExp = ed.m_petEquipExp;
        bi.m_clientID = ed.m_clientID;

        return bi;
    }

    /// <summary>
    /// 设置可消耗的宠物道具
    /// </summary>
    void SetPetItems()
    {
        // CPetEquipSys appends the consumable pet materials straight into m_bagItems, which
        // GetPetQHBagItems has just cleared.
        CPetEquipSys.Instance.AddPetMat(ref m_bagItems);
    }
    /// <summary>
    /// After a long press has fired, the click that comes with the release is ignored so that the
    /// unit is not counted twice. A tap on a cell adds one unit and a tap on its tick icon removes
    /// one, with the index read from the cell name "item_N".
    /// </summary>
    bool IsClickPetQHBagItem(GameObject go)
    {
        if (m_isPressHappen)
            return false;

        string gbName = go.name;
        if (gbName.Substring(0, 4).Equals("item"))
        {
            int index = int.Parse(gbName.Substring(5));
            OnPetQHBagItemClicked(index, go.transform, 1);
            return true;
        }
        else if (gbName.Equals("icon_ticket"))
        {
            Transform trans = go.transform.parent.transform;
            string transName = trans.name;
            int index = int.Parse(transName.Substring(5));
            OnPetQHBagItemClicked(index, trans, -1);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Checks with CanAddExp whether the current selection plus this change (negative for a
    /// removal) is allowed, and shows a tip and changes nothing when it is not. The cell transform
    /// is stored so that SetPetEquipExp redraws the right cell.
    /// </summary>
    void OnPetQHBagItemClicked(int index, Transform trans, int sign)
    {
        if (index >= m_bagItems.Count)
        {
            return;
        }
        WeaponBagItemSelect wbi = m_bagItems[index];
        
        int exp = GetPetProvideExp(wbi, sign == 1);
        if (!CPetEquipSys.Instance.CanAddExp(m_item, GetPetCurSelectedExp() + exp))
        {
            WindowRoot.ShowTips(TextData.GetText(105001));
            return;
        }

        m_clickOrPressTrans = trans;

        SetPetEquipExp(wbi, sign);
    }

    /// <summary>
    /// Upgraded pet gear gives exp through CalcPetExpProvide and every other entry gives attr[0] of
    /// its item. The value is negated for a removal, so attr[0] = 50 gives 50 or -50. An entry with
    /// no upgrade config must have a non-null m_item.
    /// </summary>
    int GetPetProvideExp(WeaponBagItemSelect bi, bool select)
    {
        int exp = 0;
        

        if (bi.m_petEquipUpgrade != null)
        {
            exp = CPetEquipSys.Instance.CalcPetExpProvide(bi);
        }
        else if (bi.m_item.attr.Count > 0)
        {
            exp = bi.m_item.attr[0];
        }
        else
        {
            exp = 0;
        }

        if (select)
            return exp;
        return -exp;
    }

    /// <summary>
    /// 获取当前选中材料的总经验值
    /// </summary>
    /// <returns>The current selected exp.</returns>
    int GetPetCurSelectedExp()
    {
        // Sums what CPetEquipSys credits each selected entry for its whole select count.
        int allExp = 0;
        for (int i = 0; i < m_bagItems.Count; i++)
        {
            WeaponBagItemSelect wbi = m_bagItems[i];
            if (wbi.m_select)
            {
                allExp += CPetEquipSys.Instance.GetPetEquipExp(wbi, wbi.m_selectNum);
            }
        }

        return allExp;
    }
        
    /// <summary>
    /// 设置经验
    /// </summary>
    /// <param name="bi">Bi.</param>
    /// <param name="addNum">Add number.</param>
    void SetPetEquipExp(WeaponBagItemSelect bi, int addNum)
    {        
        // Clamps the select count to the range 0 to m_num and does nothing when it did not change;
        // for example, with 3 owned and 3 selected, a +1 stays at 3 and returns. addNum is then
        // recomputed as the real change, so the exp and the material list move by exactly the
        // units that changed.
        if (bi == null)
        {
            return;
        }

        int pre = bi.m_selectNum;
        bi.m_selectNum += addNum;
        if (bi.m_selectNum < 0)
        {
            bi.m_selectNum = 0;
        }
        if (bi.m_selectNum > bi.m_num)
        {
            bi.m_selectNum = bi.m_num;
        }
        if (pre == bi.m_selectNum)
        {
            return;
        }

        #region 计算经验值
        // Exp for one unit, times the real change, goes both into the running total and into the
        // animation queue.
        int exp = CPetEquipSys.Instance.GetPetEquipExp(bi, 1);
        addNum = bi.m_selectNum - pre;
        m_exp += addNum * exp;
        AddExpToDeque(addNum * exp);
        #endregion

        #region 高级的强化经验点击的多个item合成时选到下一个item的时候更新到正确的index
        if (m_isPressing > 0 && m_clickOrPressTrans != null)
        {
            // A held press may have moved past the stored cell, so the cell is found again as the
            // sibling named "item_" plus m_pressIndex.
            string transName = m_clickOrPressTrans.name.Substring(0, 5) + m_pressIndex;
            m_clickOrPressTrans = GetTrans(m_clickOrPressTrans.parent.transform, transName);
        }
        #endregion

        Transform ticketTrans = GetTrans(m_clickOrPressTrans, "icon_ticket");
        SetActive(ticketTrans, bi.m_select);

        // Once the entry has nothing selected, the long press stops, so a held removal ends at
        // zero.
        if (!bi.m_select)
        {
            ResetPressState();
        }

        Transform selectNumTrans ;

        // 如果是装备强化数量大于0滚走该案素
        if (bi.m_petEquipUpgrade != null && bi.m_petEquipUpgrade.ID > 0)
        {
            // An upgraded piece hides the count label; any other entry shows "selected/owned" or
            // the owned count alone.
            selectNumTrans = GetTrans(m_clickOrPressTrans, "select_num");
            SetActive(selectNumTrans, false);
        }
        else
        {
            selectNumTrans = GetTrans(m_clickOrPressTrans, "select_num");
            SetActive(selectNumTrans, true);
            if (bi.m_selectNum > 0)
            {
                SetLabel(selectNumTrans, bi.m_selectNum + "/" + bi.m_num);
            }
            else
            {
                SetLabel(selectNumTrans, bi.m_num);
            }
        }

        // Pet equipment is tracked by client ID: the ID of the newly taken unit is added, or on
        // removal the ID of the unit just released. For example, going from 2 to 1 removes
        // identifier index 1. All other materials only change the count.
        if (bi.m_item.type == (int)ITEM_TYPE.PetEquipment)
        {
            if (addNum > 0)
            {
                m_petEquipMatLst.Add(GetClientID(bi , bi.m_selectNum));
            }
            else
            {
                m_petEquipMatLst.Remove(GetClientID(bi, bi.m_selectNum + 1));
            }
        }
        else
        {
            m_petMatNum += addNum;
        }
        
        // Any new change lets the exp queue animate again after a stop.
        if (!m_isPlayQHExpAnim)
        {
            m_stopQHAnim = false;
        }
    }

    /// <summary>
    /// For a foldable entry, index is the 1-based unit number in m_eqIdentifiers, so index 2
    /// returns m_eqIdentifiers[1]. A non-foldable entry always returns its own client ID.
    /// </summary>
    int GetClientID(WeaponBagItemSelect wb , int index)
    {            
        if (WindowBaseLua.GetValueFrom<bool>("PetSys", "CheckPetEquipCanFold", true, wb.m_clientID))
        {
            return wb.m_eqIdentifiers[index - 1];
        }
        else
        {
            return wb.m_clientID;
        }
    }
    /// <summary>
    /// 长按经验材料
    /// </summary>
    /// <returns>The press add pet equip upgrade item.</returns>
    IEnumerator DoingPressAddPetEquipUpgradeItem()
    {
        // Every 0.1 s, adds one unit (mode 1) or removes one (mode 2) from the held entry. It runs
        // until ResetPressState or a release sets m_isPressing to 0, or it breaks with a tip when
        // CanAddExp refuses.
        while (m_isPressing > 0)
        {            
            if (m_pressIndex >= 0 && m_pressIndex < m_bagItems.Count)
            {
                int sign = 1;
                if (m_isPressing == 2)
                {
                    sign = -1;
                }
                WeaponBagItemSelect card = m_bagItems[m_pressIndex];
                int exp = GetPetProvideExp(card, m_isPressing == 1);
                if (!CPetEquipSys.Instance.CanAddExp(m_item, GetPetCurSelectedExp() + exp))
                {
                    WindowRoot.ShowTips(TextData.GetText(105001));
                    break;
                }

                SetPetEquipExp(card, sign);
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// 刷新进度条
    /// </summary>
    void UpdatePetProcess()
    {
        // Pet version of the exp animation in Update. Each frame applies part of the queue entry
        // now playing, carries the level up or down across boundaries, and redraws the panel, cost
        // and bar.
        Transform expSliderTrans = GetTrans(m_qhItem, "slider");
        if (m_curPlayIndex < 0)
        {
            m_curPlayIndex = 0;
        }
        if (m_curPlayIndex < m_expList.Count)
        {                        
            // The three configs are looked up again from m_lv, which earlier frames may have
            // moved.
            m_qhEquip.m_petEquipUpgrade = CPetEquipSys.Instance.GetPetEquipUpgradeConfig(m_qhEquip.m_lv);
            m_qhEquip.m_petPrevEquipUpgrade = CPetEquipSys.Instance.GetPetEquipUpgradeConfig(m_qhEquip.m_lv - 1);
            m_qhEquip.m_petNextEquipUpgrade = CPetEquipSys.Instance.GetPetEquipUpgradeConfig(m_qhEquip.m_lv + 1);

            float exp = m_expList[m_curPlayIndex];
            m_passTime += Time.deltaTime;
            // The step is the entry times the frame fraction of m_durTime. For example, 100 queued
            // exp with a 0.02 s frame, 0.5 s duration and speed 1 gives 4 per frame, so about 25
            // frames.
            float step = (float)(exp * m_passTime / m_durTime * m_speed);
            // A step that would overshoot is cut to the exact remainder, and the result is rounded
            // so that fractional exp does not build up across entries.
            if (Mathf.Abs(m_curStepUseExp + step) > Mathf.Abs(m_expList[m_curPlayIndex]))
            {
                step = m_expList[m_curPlayIndex] - m_curStepUseExp;

                m_qhEquip.m_curExp += step;
                m_qhEquip.m_curExp = Mathf.RoundToInt(m_qhEquip.m_curExp);
            }
            else
            {
                m_qhEquip.m_curExp += step;
            }

            m_curStepUseExp += step;
            // On the pet path the level requirement is the config's exp as is, with no costc
            // factor.
            m_qhEquip.m_fullExp = m_qhEquip.m_petEquipUpgrade.exp;
            // Level roll-up: while exp fills the level and a next level exists, the requirement is
            // subtracted and the configs shift. For example, 130 exp at a 100 requirement moves up
            // one level with 30 left.
            while (m_qhEquip.m_curExp >= m_qhEquip.m_fullExp)
            {
                if (m_qhEquip.m_petNextEquipUpgrade == null)
                    break;
                m_qhEquip.m_lv += 1;
                m_qhEquip.m_curExp = m_qhEquip.m_curExp - m_qhEquip.m_petEquipUpgrade.exp;
                // The next config's exp is read before the configs shift, so it is the requirement
                // of the new current level.
                m_qhEquip.m_fullExp = m_qhEquip.m_petNextEquipUpgrade.exp;
                m_qhEquip.m_petEquipUpgrade = CPetEquipSys.Instance.GetPetEquipUpgradeConfig(m_qhEquip.m_lv);
                m_qhEquip.m_petPrevEquipUpgrade = CPetEquipSys.Instance.GetPetEquipUpgradeConfig(m_qhEquip.m_lv - 1);
                m_qhEquip.m_petNextEquipUpgrade = CPetEquipSys.Instance.GetPetEquipUpgradeConfig(m_qhEquip.m_lv + 1);
            }

            // Level roll-down for removals: negative exp borrows the previous level's requirement.
            // For example, -20 with a previous requirement of 100 moves down one level with 80.
            while (m_qhEquip.m_petPrevEquipUpgrade != null && m_qhEquip.m_curExp < 0)
            {
                m_qhEquip.m_lv -= 1;
                m_qhEquip.m_curExp = m_qhEquip.m_petPrevEquipUpgrade.exp + m_qhEquip.m_curExp;
                m_qhEquip.m_fullExp = m_qhEquip.m_petPrevEquipUpgrade.exp;
                m_qhEquip.m_petEquipUpgrade = CPetEquipSys.Instance.GetPetEquipUpgradeConfig(m_qhEquip.m_lv);
                m_qhEquip.m_petPrevEquipUpgrade = CPetEquipSys.Instance.GetPetEquipUpgradeConfig(m_qhEquip.m_lv - 1);
                m_qhEquip.m_petNextEquipUpgrade = CPetEquipSys.Instance.GetPetEquipUpgradeConfig(m_qhEquip.m_lv + 1);
            }
            float percent = m_qhEquip.m_curExp / m_qhEquip.m_fullExp;
            RefreshPetQHScrollViewExp();
            SetSlider(expSliderTrans, percent);
            // Once the whole entry is applied it is removed, so the next queued entry moves into
            // the same index.
            if (Mathf.Abs(m_curStepUseExp) >= Mathf.Abs(m_expList[m_curPlayIndex]))
            {
                m_curStepUseExp = 0;
                m_expList.RemoveAt(m_curPlayIndex);
            }

            // Cleared every frame, so each step uses only that frame's delta time.
            m_passTime = 0;
        }
    }

    /// <summary>
    /// 刷新宠物装备强化面板
    /// </summary>
    void RefreshPetQHScrollViewExp()
    {
        // SetPetEquipInfo first redraws the panel from the current state, then the preview
        // attribute values, exp text, name and cost are laid over it.
        if (m_qhEquip == null)
            return;
        Transform itemTrans = m_qhItem;
        SetPetEquipInfo();
        Transform attrlabel1Trans = GetTrans(itemTrans, "txt_equipment");
        Transform attrlabel1Trans1 = GetTrans(attrlabel1Trans, "attr1add");
        Transform nameTrans = GetTrans(itemTrans, "icon_up_root");
        Transform lvTrans = GetTrans(itemTrans, "txt_upgrade_level");
        Transform name_l = GetTrans(itemTrans, "name");
        string text = "";
        bool show = GetPetEquipAttr2(ref text, m_qhEquip);
        SetActive(attrlabel1Trans1, show);
        SetActive(nameTrans, show);
        SetLabel(attrlabel1Trans1, text);
        float exp = m_qhEquip.m_curExp > m_qhEquip.m_fullExp ? m_qhEquip.m_fullExp : m_qhEquip.m_curExp;
        string strText = "[05d300]" + TortaDorTools.AssembleStr(TextData.GetText(1062), ": ", "(", (int)exp, "/", (int)m_qhEquip.m_fullExp, ")");
        SetLabel(lvTrans, strText);
        // Below level 1 the name is left as SetPetEquipInfo drew it.
        if (m_qhEquip.m_lv > 0)
        {
            string name = WindowRoot.GetqulityColor(m_qhEquip.m_equipConfig.quality) + TortaDorTools.AssembleStr(m_qhEquip.m_equipConfig.name, "+", m_qhEquip.m_lv);
            SetLabel(name_l, name);
        }

        RefreshPetQHMoney(itemTrans);
    }

    /// <summary>
    /// 刷新装备强化需要的金钱
    /// </summary>
    /// <param name="trans">Trans.</param>
    void RefreshPetQHMoney(Transform trans)
    {
        Transform lbMoneyTrans = GetTrans(trans, "cost_money");

        // The cost is floored at 0. The color prefix depends on whether the cost is zero, above
        // the player's money, or affordable.
        int cost = CaculateCostMoney();

        if (cost < 0)
        {
            cost = 0;
        }

        string color = "";
        if (cost == 0)
        {
            color = "[f6b202]";
        }
        else if (cost > PackSys.CreateInstance().GetMoney())
        {
            color = "[ff0e0e]";
        }
        else
        {
            color = "[05d300]";
        }

        if (LocalSys.Instance.IsArab == true)
        {
            SetLabel(lbMoneyTrans, color + TortaDorTools.AssembleStr("x", GetShowNumber(cost)));
        }
        SetLabel(lbMoneyTrans, color + GetShowNumber(cost));
    }

    /// <summary>
    /// 计算消耗金钱
    /// </summary>
    /// <returns>The cost money.</returns>
    int CaculateCostMoney()
    {
        // Adds up the exp of the selected units: pet equipment through CalcPetExpProvide and other
        // items through attr[0], each times its select count.
        int exp = 0;

        for (int i = 0; i < m_bagItems.Count; i++)
        {            
            if (m_bagItems[i].m_select)
            {
                if (m_bagItems[i].m_item.type == (int)ITEM_TYPE.PetEquipment)
                {
                    exp += CPetEquipSys.Instance.CalcPetExpProvide(m_bagItems[i]) * m_bagItems[i].m_selectNum;
                }
                else if (m_bagItems[i].m_item!=null && m_bagItems[i].m_item.attr.Count > 0)
                {
                    exp += m_bagItems[i].m_item.attr[0] * m_bagItems[i].m_selectNum;
                }                
            }
        }
        // Turns that exp into a fee based on m_qhEquip, which may already hold the previewed
        // level, then subtracts the sell value of the selected upgraded pet gear. A fee of 500
        // with a sell value of 120 gives 380; a sell value of 600 gives 0.
        int money = CPetEquipSys.Instance.CalcPetEquipStrengthMoney(exp, m_qhEquip);
        List<WeaponBagItemSelect> sellItems = new List<WeaponBagItemSelect>();
        for (int i = 0; i < m_bagItems.Count; i++)
        {
            WeaponBagItemSelect bi = m_bagItems[i];
            if (bi.m_select)
            {
                if (bi.m_petEquipUpgrade != null)
                {
                    sellItems.Add(bi);
                }
            }
        }
        money -= CPetEquipSys.Instance.CalcPetEquipSellPrice(sellItems, false);
        if (money < 0)
        {
            money = 0;
        }
        return money;
    }

    /// <summary>
    /// 获取宠物装备的属性
    /// </summary>
    /// <returns><c>true</c>, if equip attr2 was gotten, <c>false</c> otherwise.</returns>
    /// <param name="text">Text.</param>
    /// <param name="ed">Ed.</param>
    bool GetPetEquipAttr2(ref string text, QHEquip ed)
    {
        // Returns value-only lines (base plus upgrade bonus) for the preview column. show is
        // overwritten by each stat written, so the result follows the last such stat in the order
        // hp, attack, defense, magicDefense, crit, hit, dodge.
        if (ed == null)
        {
            return false;
        }
        bool show = false;       

        text = "[05d300]";
        ResItem ec = ed.m_equipConfig;       
        if (ec == null)
        {
            return false;
        }
        if (ec.maxHP > 0 && ed.m_petEquipUpgrade != null)
        {
            int hp = ec.maxHP + ed.m_petEquipUpgrade.maxHP;
            text += hp;
            text += "\n";
            show = hp > 0;
        }
        if (ec.attack > 0 && ed.m_petEquipUpgrade != null)
        {
            int attr = ec.attack + ed.m_petEquipUpgrade.attack;
            text += attr;
            text += "\n";
            show = attr > 0;
        }
        if (ec.defense > 0 && ed.m_petEquipUpgrade != null)
        {
            int attr = ec.defense + ed.m_petEquipUpgrade.defense;
            text += attr;
            text += "\n";
            show = attr > 0;
        }
        if (ec.magicDefense > 0 && ed.m_petEquipUpgrade != null)
        {
            int attr = ec.magicDefense + ed.m_petEquipUpgrade.magicDefense;
            text += attr;
            text += "\n";
            show = attr > 0;
        }
        if (ec.crit > 0 && ed.m_petEquipUpgrade != null)
        {
            int attr = ec.crit + ed.m_petEquipUpgrade.crit;
            text += attr;
            text += "\n";
            show = attr > 0;
        }
        if (ec.hit > 0 && ed.m_petEquipUpgrade != null)
        {
            int attr = ec.hit + ed.m_petEquipUpgrade.hit;
            text += attr;
            text += "\n";
            show = attr > 0;
        }
        if (ec.dodge > 0 && ed.m_petEquipUpgrade != null)
        {
            int attr = ec.dodge + ed.m_petEquipUpgrade.dodge;
            text += attr;
            text += "\n";
            show = attr > 0;
        }
        return show;
    }
        
    /// <summary>
    /// 点击一键强化
    /// </summary>
    void OnClickPetEquipLvUP()
    {
        // Needs at least one selected material of either kind.
        if (m_petEquipMatLst.Count <= 0 && m_petMatNum <= 0)
        {
            WindowRoot.ShowTips(TextData.GetText(103050));
            return;
        }

        // m_lv here is the previewed level after any queued exp has played. It may be at most
        // twice the player level, so level 20 allows up to 40.
        if (m_qhEquip.m_lv > CAccMgr.Instance.Level * 2)
        {
            WindowRoot.ShowTips(TextData.GetText(105001));
            return;
        }
        int needMoney = CaculateCostMoney();
        if (needMoney > PackSys.CreateInstance().GetMoney())
        {
            // 提示金币不足
            WindowRoot.HandleCoinNotEngough();
            return;
        }
        // The request goes to the Lua PetSys system with the item's client ID, the selected
        // equipment IDs and the consumable count. Without that system nothing is sent.
        LuaSystemRoot petsys = GameRoot.Instance.GetLuaSystem("PetSys");
        if (petsys == null)
        {
            return;
        }
        petsys.CallLuaFunc("RequesetPetEquipLvUp", m_item.m_clientID, m_petEquipMatLst, m_petMatNum);
    }

    /// <summary>
    /// Handles the auto-add quality choice on the pet path, acting only when the window is open and
    /// param2 is 2. param1 is the quality bitmask read by CheckQuality. Selections are reset first,
    /// then each matching unit is added while the exp cap and the money check allow it.
    /// </summary>
    void OnSelectQualityTipsPetEuquip(object param1, object param2)
    {
        if (!m_open)
        {
            return;
        }
        if ((int)param2 != 2)
            return;
        int quality = (int)param1;
        EquipSys.Instance.m_strength_quality = quality;
        m_exp = 0f;
        bool quip = false;
        bool not_enough = false;
        RefreshPetEquip();
        int exp = 0;
        // Caps how many units one auto-add can select, at around 300, so that one choice does not
        // call SetPetEquipExp without limit.
        int count = 0;  // 防止一次性添加计数过大 
        for (int i = 0; i < m_bagItems.Count; i++)
        {
            if (count >= 300)
            {
                break;
            }
            WeaponBagItemSelect wb = m_bagItems[i];                        
            bool returnflag = CheckQuality(wb.m_item.quality, quality);
            if (returnflag)
            {
                quip = true;
                for (int j = 0; j < wb.m_num; j++)
                {
                    if (count > 300)
                    {
                        break;
                    }
                    int per_exp = CPetEquipSys.Instance.GetPetEquipExp(wb, 1);
                    // exp starts from zero because RefreshPetEquip has just cleared all
                    // selections, so it tracks exactly what this loop added.
                    if (!CPetEquipSys.Instance.CanAddExp(m_item, exp + per_exp))
                    {
                        // A unit that would break the exp cap or the money limit is skipped with
                        // continue, so later entries can still be tried.
                        continue;
                    }
                    if (!CPetEquipSys.Instance.CheckHasEnoughMoneyStrength((exp + per_exp), m_item))
                    {
                        not_enough = true;
                        continue;
                    }
                    exp += per_exp;
                    SetPetEquipExp(wb, 1);
                    count++;
                }
            }
        }

        // A mask of 0 matches nothing and shows no tip. Otherwise a tip appears only when matching
        // materials existed but none were added, with the money tip taking priority.
        if (quality != 0)
        {
            if (quip && m_exp <= 0f)
            {
                if (not_enough)
                {
                    WindowRoot.ShowTips(TextData.GetText(1782));
                }
                else
                {
                    WindowRoot.ShowTips(TextData.GetText(105001));

                }
            }
        }
        // Redraws all cells so that the new tick marks and counts show.
        m_bagScrollView.InitItemCount(m_bagItems.Count, true);
        m_bagScrollView.SelectIndex = -1;
    }
    #endregion

    /// <summary>
    /// On open, resets indices and animation flags, uses state as the chosen tab, then highlights
    /// the tab, builds the top bar and the page, and lays the tabs out. On close it stops every
    /// coroutine, including any long press and the success animation.
    /// </summary>
    public override void InitWindow(bool open = true, int state = (int)EStatus.OpenUIWindow_1)
    {
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            m_openJX = 0;
            m_openQH = 0;
            m_curQHIndex = 0;
            m_curJXIndex = 0;
            m_btnChooseIndex = state;
            m_isPlayQHExpAnim = false;
            m_isPlayQHSucAnim = false;
            m_stopQHAnim = false;
            if (m_qhEquips == null)
            {
                m_qhEquips = new List<EquipData>();
            }
            if (m_jxEquips == null)
            {
                m_jxEquips = new List<EquipData>();
            }
          
            
            RefreshBtnGroup();
            InitTopBar();
            InitWindowDetail();
            AdaptedTabBtn();
        }
        else
        {

            m_exp = 0;
            StopAllCoroutines();
            m_isPlayQHSucAnim = false;
        }
    }

    /// <summary>
    /// Chooses the item by reference in both lists. With no break, a later match would win, and an
    /// item missing from a list leaves that index as it was. Only tab visibility and the refine and
    /// wash state are refreshed; the QH panel is not redrawn.
    /// </summary>
    public void SetSelEquip(EquipData equip)
    {
        for (int i = 0; i < m_qhEquips.Count; i++)
        {
            if (m_qhEquips[i] == equip)
                m_curQHIndex = i;
        }

        for (int i = 0; i < m_jxEquips.Count; i++)
        {
            if (m_jxEquips[i] == equip)
                m_curJXIndex = i;
        }
        RefreshRefinePage(equip);
        RefreshWashBtn(equip);
        SetActive(GetTrans(GetTrans("tab"), "tab2"), EquipSys.CheckCanAwakeInConfig(equip));
        AdaptedTabBtn();
    }

    /// <summary>
    /// For regular equipment, calling both setups with false closes the refine and wash windows
    /// when this one is disabled.
    /// </summary>
    protected override void OnDisable()
    {
        base.OnDisable();
        if (!m_isPetEquipUp)
        {
            SetupRefine(false);
            SetupWash(false);
        }
    }

    /// <summary>
    /// Opens the refine window only when tab 3 is chosen and open is true, hiding both page roots
    /// and handing it m_item. The tab3 button's visibility is updated on every call.
    /// </summary>
    void SetupRefine(bool open)
    {
        open = m_btnChooseIndex == 3 && open;
        if (open)
        {
            SetActive(m_qhTrans, false);
            SetActive(m_jxTrans, false);
            LSharpRefineSys.Instance.SetSelectItem(m_item);
        }
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.refine_ui_window, open);
        SetActive(GetTrans(GetTrans("tab"), "tab3"), DidShowRefine());
    }

    /// <summary>
    /// Shown when the player level reaches ConditionLevel of the feature config fetched with key 57
    /// and the equipment passes either the combined quality and star thresholds or the second
    /// quality threshold alone, both read from ConstantsData. With no argument, m_item's equipment
    /// is checked.
    /// </summary>
    bool DidShowRefine( EquipData equip = null)
    {
        ResOpenNewFunctionAdvance cfg =(ResOpenNewFunctionAdvance) GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResOpenNewFunctionAdvanceList>(57);
        equip = equip == null ? m_item.m_equip : equip;
        if (CAccMgr.Instance.Level >= cfg.ConditionLevel)
        {
            if (equip.m_tableData.quality >= ConstantsData.GetValue(810310) && equip.m_tableData.star >= ConstantsData.GetValue(810305))
            {
                return true;
            }
            else if (equip.m_tableData.quality >= ConstantsData.GetValue(810413))
            {
                return true;
            }
            else
            {
                return false;
            }
            


        }
        else { return false; }
              
    }
    /// <summary>
    /// Same pattern as SetupRefine, but for tab 4 and the wash window, which receives m_item's
    /// equipment.
    /// </summary>
    void SetupWash(bool open)
    {
        open = m_btnChooseIndex == 4 && open;
        if (open)
        {
            SetActive(m_qhTrans, false);
            SetActive(m_jxTrans, false);
            EquipWashSys.Instance.SetSelectItem(m_item.m_equip);
        }
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_wash_ui_window, open);
        SetActive(GetTrans(GetTrans("tab"), "tab4"), DidShowWash());
    }

    bool DidShowWash(EquipData equip = null)
    {
        // Hidden below the EquipWash unlock level; above it, it depends only on the equipment's
        // quality against a ConstantsData threshold.
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.EquipWash))
        {
            return false;
        }
        equip = equip == null ? m_item.m_equip : equip;
        if (equip.m_tableData.quality >= ConstantsData.GetValue(810815))
        {
            return true;
        }
        else
        {
            return false;
        }


    }
    /// <summary>
    /// Besides setting tab4's visibility, when the tab is shown it replaces the static m_item with
    /// the worn item at that equipment's position, if there is one. Later refreshes then read that
    /// item.
    /// </summary>
    void RefreshWashBtn(EquipData equip = null)
    {
        bool isShow = DidShowWash(equip);
        SetActive(GetTrans(GetTrans("tab"), "tab4"), isShow);

        if (isShow)
        {
            equip = equip == null ? m_item.m_equip : equip;
            var item = EquipSys.Instance.GetBodyWeaponBagItemByPos(equip.m_pos);
            m_item = item != null ? item : m_item;
            EquipWashSys.Instance.SetSelectItem(m_item.m_equip);
        }

        AdaptedTabBtn();
    }

    protected override void CreateWindow()
    {
        // Element lookups have to come before the event handler and labels, since later code
        // relies on the cached transforms.
        base.CreateWindow();
        SetUIElement();
        SetEventHandler();
        SetLabel(GetTrans("txt_upgrade_level_tips"), TextData.GetText(600008));
        SetLabelVN("txt_upgrade_level01", 500106);//强化等级
        SetLabelVN("cost", 500107, true);
        SetLabelForce("tab3/Label", 500085);//精炼
        SetLabelForce("tab4/Label", 192802);
    }

    /// <summary>
    /// Caches the page roots and templates. The bag cell template and the JX attribute label are
    /// hidden because they serve only as patterns for the scroll views.
    /// </summary>
    void SetUIElement()
    {
        m_buttonGroup = new TortaDorButtonGroup(GetTrans("tab"), true);

        m_qhTrans = GetTrans("qianghua");
        m_qhItem = GetTrans(m_qhTrans, "content_left");
        m_bagScrollViewTrans = GetTrans(m_qhTrans, "ScrollView");
        Transform contentRightTrans = GetTrans(m_qhTrans, "content_right");
        m_bagScrollViewItem = GetTrans(GetTrans(contentRightTrans, "items"), "icon_equip");
        SetActive(m_bagScrollViewItem, false);

        m_qhBtnTrans = GetTrans(m_qhTrans, "btn_qianghua");

        m_jxTrans = GetTrans("juexing");
        m_jxItem = GetTrans(m_jxTrans, "content_left");
        m_jxAttrscrollViewRootNode = GetTrans(GetTrans(m_jxTrans, "content_right"), "scroll_view_root");
        Transform actLabel = GetTrans(m_jxTrans, "attrlabel");
        SetActive(actLabel, false);
        CScrollConstruct actCC = new CScrollConstruct(actLabel.gameObject, m_jxAttrScale, 1);

        m_jxAttrscrollViewCS = new List<CScrollConstruct>();
        m_jxAttrscrollViewCS.Add(actCC);
    }

    void SetEventHandler()
    {
        // One handler serves both paths and picks by the mode at the time the event arrives, not
        // when it was registered.
        EventSys.Instance.AddHander(EEventType.SelectQualityTips, (id, p1, p2) =>
        {            
            if (m_isPetEquipUp)
            {
                OnSelectQualityTipsPetEuquip(p1, p2);
            }
            else
            {
                OnSelectQualityTips(id, p1, p2);
            }
        });
    }

    /// <summary>
    /// Regular-equipment version of the auto-add choice. It resets the item and its selections,
    /// then adds matching units one at a time, rechecking the exp cap and money against the full
    /// current selection for each unit.
    /// </summary>
    void OnSelectQualityTips(EEventType eventId, object param1, object param2)
    {
        if (!m_open)
        {
            return;
        }
        if ((int)param2 != 2)
            return;
        if (m_qhEquips.Count <= m_curQHIndex)
        {
            return;
        }
        int quality = (int)param1;
        EquipSys.Instance.m_strength_quality = quality;
        m_exp = 0f;
        bool quip = false;
        bool not_enough = false;
        // SetQHEquip, redraw and ClearSelect together put the item panel and the bag back to an
        // unselected state before the loop.
        SetQHEquip();
        RefreshQHScrollView(m_curQHIndex);
        ClearSelect();
        int count = 0;  // 防止一次性添加计数过大
        for (int i = 0; i < m_bagItems.Count; i++)
        {
            if (count >= 300)
            {
                break;
            }
			WeaponBagItemSelect wb = m_bagItems [i];
			// Equipment entries take their quality from the equipment's table data, and item
			// entries from the item. Apart from that the two branches work the same way.
			if (wb.m_equip != null) {
                
				bool returnflag = CheckQuality (wb.m_equip.m_tableData.quality ,  quality);
				if (returnflag) {
					quip = true;
					for (int j = 0; j < wb.m_num; ++j) {
                        if (count > 300)
                        {
                            break;
                        }
						int exp = GetProvideExp (wb, true);
						if (!EquipSys.CanAddExp (m_qhEquips [m_curQHIndex], GetCurSelectedExp () + exp)) {
							continue;
						}
						bool enough = EquipSys.CheckHasEnoughMoneyStrength (GetCurSelectedExp () + exp, m_qhEquips [m_curQHIndex]);
						if (!enough) {
							not_enough = true;
							continue;
						}
						SetExp (wb, 1);
                        count++;
					}
				} 
			} else if (wb.m_item != null) {
				bool returnflag = CheckQuality (wb.m_item.quality ,  quality);
				if (returnflag) {
					quip = true;
					for (int j = 0; j < wb.m_num; ++j) {
                        if (count > 300)
                        {
                            break;
                        }
						int exp = GetProvideExp (wb, true);
						if (!EquipSys.CanAddExp (m_qhEquips [m_curQHIndex], GetCurSelectedExp () + exp)) {
							continue;
						}
						bool enough = EquipSys.CheckHasEnoughMoneyStrength (GetCurSelectedExp () + exp, m_qhEquips [m_curQHIndex]);
						if (!enough) {
							not_enough = true;
							continue;
						}
                        SetExp(wb, 1);
                        count++;
					}
				}

			}
        }

        if (quality != 0)
        {
            if (quip && m_exp <= 0f)
            {
                if (not_enough)
                {
                    WindowRoot.ShowTips(TextData.GetText(1782));
                }
                else
                {
                    WindowRoot.ShowTips(TextData.GetText(105001));

                }
            }
        }
        m_bagScrollView.InitItemCount(m_bagItems.Count, true);
        m_bagScrollView.SelectIndex = -1;
    }

    /// <summary>
    /// 获取选中材料的经验总和
    /// </summary>
    /// <returns>The current selected exp.</returns>
    int GetCurSelectedExp()
    {
        // Adds up the exp of every selected unit; an entry with neither equipment nor item adds
        // nothing.
        int allExp = 0;
        for (int i = 0; i < m_bagItems.Count; i++)
        {
            WeaponBagItemSelect wbi = m_bagItems[i];
            if (wbi.m_equip != null)
            {
                if (wbi.m_select)
                {
                    allExp += GetProvideExp(wbi, true) * wbi.m_selectNum;
                }
            }
            else if (wbi.m_item != null)
            {
                if (wbi.m_select)
                {
                    allExp += GetProvideExp(wbi, true) * wbi.m_selectNum;
                }
            }
        }

        return allExp;
    }

    bool CheckQuality(int quality, int flag)
    {
        // The flag is a bitmask: bit 0 matches quality 0, bit 1 quality 1, bit 2 quality 3 and bit
        // 3 quality 5. For example, flag 5 (bits 0 and 2) matches qualities 0 and 3, and any other
        // quality never matches.
        if ((flag & (1 << 0)) != 0 && quality == 0)
        {
            return true;
        }
        if ((flag & (1 << 1)) != 0 && quality == 1)
        {
            return true;
        }
        if ((flag & (1 << 2)) != 0 && quality == 3)
        {
            return true;
        }
        if ((flag & (1 << 3)) != 0 && quality == 5)
        {
            return true;
        }
        return false;
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks are dropped while either static lock is set, and any automatic refine is stopped
        // before a click is handled.
        if (m_disableAllBtn || HandleRefineWindow.m_disableOtherAutoBtn)
            return;
        LSharpRefineSys.Instance.StopAuto(false);
        // Marking a click makes any pending long-press timer from the same touch do nothing.
        m_isClickHappen = true;
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "btn_qianghua":
                if (m_isPetEquipUp)
                {
                    OnClickPetEquipLvUP();
                }
                else
                {
                    OnQHClicked();
                }
                break;
            case "btn_auto_add":
                OnAutoAddClicked();
                break;
            case "btn_awake":
                OnAwakeClicked();
                break;
            case "qharrowL":
                OnQHArrowClicked(-1);
                break;
            case "qharrowR":
                OnQHArrowClicked(1);
                break;
            case "jxarrowL":
                OnJXArrowClicked(-1);
                break;
            case "jxarrowR":
                OnJXArrowClicked(1);
                break;
            default:
                {
                    // A tab click is checked first, then a bag cell on the page for the current
                    // mode.
                    if (IsClickBtnGroup(gb))
                        return;

                    if (m_isPetEquipUp)
                    {
                        if (IsClickPetQHBagItem(gb))
                            return;
                    }
                    else
                    {
                        if (IsClickQHBagItem(gb))
                            return;
                    }                    
                }
                break;
        }
    }

    protected override void HandleWidgetPressed(UIButtonMessage.PressObject pressObj)
    {
        // Resets the gesture flags and arms a 0.5 s timer. If no click or drag happens first, it
        // starts the long press: mode 1 for a cell, mode 2 for its tick icon. Any running press
        // coroutine is stopped first, so only one ever runs.
        base.HandleWidgetPressed(pressObj);
        string pressName = pressObj.m_GameObject.name;
        m_isClickHappen = false;
        m_scrDraging = false;
        m_isPressHappen = false;
        if (pressName.Substring(0, 4).Equals("item"))
        {            
            TimerSys.Instance.AddTimerEventByLeftTime(
                delegate()
                {
                    if (!m_scrDraging && !m_isClickHappen)
                    {
                        m_isPressing = 1;
                        m_isPressHappen = true;
                        // The index comes from the pressed cell's "item_N" name, which was
                        // captured when the press began.
                        int index = int.Parse(pressName.Substring(5));
                        m_pressIndex = index;
                        m_clickOrPressTrans = pressObj.m_GameObject.transform;
                        if (m_pressAddCor != null)
                        {
                            StopCoroutine(m_pressAddCor);
                            m_pressAddCor = null;
                        }
                        if (m_isPetEquipUp)
                        {
                            m_pressAddCor = StartCoroutine(DoingPressAddPetEquipUpgradeItem());
                        }
                        else
                        {
                            m_pressAddCor = StartCoroutine(DoingPressAddItem());
                        }
                    }
                }
            , 0.5f);

        }
        else if (pressName.Equals("icon_ticket"))
        {
            TimerSys.Instance.AddTimerEventByLeftTime(
                delegate ()
                {
                    if (!m_scrDraging && !m_isClickHappen)
                    {
                        m_isPressing = 2;
                        m_isPressHappen = true;
                        m_clickOrPressTrans = pressObj.m_GameObject.transform.parent;
                        int index = int.Parse(m_clickOrPressTrans.gameObject.name.Substring(5));
                        m_pressIndex = index;
                        if (m_pressAddCor != null)
                        {
                            StopCoroutine(m_pressAddCor);
                            m_pressAddCor = null;
                        }
                        if (m_isPetEquipUp)
                        {
                            m_pressAddCor = StartCoroutine(DoingPressAddPetEquipUpgradeItem());
                        }
                        else
                        {
                            m_pressAddCor = StartCoroutine(DoingPressAddItem());
                        }
                    }
                }
            , 0.5f);

        }

    }

    protected override void HandleWidgetRelease(UIButtonMessage.PressObject pressObj)
    {
        // A release marks a click so a pending timer stays idle, and ends any running long press.
        base.HandleWidgetRelease(pressObj);
        string pressName = pressObj.m_GameObject.name;
        if (pressName.Substring(0, 4).Equals("item") || pressName.Equals("icon_ticket"))
        {
            m_isClickHappen = true;
            ResetPressState();
        }
    }

    void ResetPressState()
    {
        // Clears the press index and mode and stops the coroutine; the coroutine loops also end
        // when m_isPressing reaches 0.
        m_pressIndex = -1;
        m_isPressing = 0;
        if (m_pressAddCor != null)
        {
            StopCoroutine(m_pressAddCor);
            m_pressAddCor = null;
        }
        
    }
    #region 背包材料
    /// <summary>
    /// Any scroll drag blocks a pending long press from starting.
    /// </summary>
    void ScrDragCallback(GameObject gb)
    {
        m_scrDraging = true;
    }

    /// <summary>
    /// Regular version of the long-press loop, checking the cap against the item now shown on the
    /// QH page.
    /// </summary>
    IEnumerator DoingPressAddItem()
    {
        while (m_isPressing > 0)
        {
            if (m_pressIndex >= 0 && m_pressIndex < m_bagItems.Count)
            {
                int sign = 1;
                if (m_isPressing == 2)
                {
                    sign = -1;
                }
                WeaponBagItemSelect card = m_bagItems[m_pressIndex];
                int exp = GetProvideExp(card, m_isPressing == 1);
                if (!EquipSys.CanAddExp(m_qhEquips[m_curQHIndex], GetCurSelectedExp() + exp))
                {
                    WindowRoot.ShowTips(TextData.GetText(105001));
                    break;
                }

                SetExp(card, sign);
            }
            yield return new WaitForSeconds(0.1f);
        }
    }

    #endregion

    /// <summary>
    /// Moves to the next or previous worn item, clamped to the list. Nothing happens when the index
    /// does not change. Otherwise coroutines stop, the new item is loaded, selections are cleared,
    /// and the arrows, refine and wash state and tab2 visibility are updated.
    /// </summary>
    void OnQHArrowClicked(int dir)
    {
        int newIndex = m_curQHIndex + dir;
        if (newIndex < 0)
        {
            newIndex = 0;
        }
        else if (newIndex >= m_qhEquips.Count)
        {
            newIndex = m_qhEquips.Count - 1;
        }
        if (m_curQHIndex == newIndex)
        {
            return;
        }
        StopAllCoroutines();
        m_isPlayQHExpAnim = false;
        m_curQHIndex = newIndex;
        SetQHEquip();
        RefreshQHScrollView(m_curQHIndex);
        ClearSelect();
        RefreshQHArrow();
        RefreshRefinePage(m_curEquipData);
        RefreshWashBtn(m_curEquipData);
        SetActive(GetTrans(GetTrans("tab"), "tab2"), EquipSys.CheckCanAwakeInConfig(m_curEquipData));
        AdaptedTabBtn();
    }

    /// <summary>
    /// Clamps like the QH arrows but has no early return, so even an unchanged index redraws the JX
    /// page.
    /// </summary>
    void OnJXArrowClicked(int dir)
    {
        int newIndex = m_curJXIndex + dir;
        if (newIndex < 0)
        {
            newIndex = 0;
        }
        else if (newIndex >= m_jxEquips.Count)
        {
            newIndex = m_jxEquips.Count - 1;
        }
        m_curJXIndex = newIndex;
        RefreshJXScrollView(m_curJXIndex);
        RefreshJXAttrScrollView();
        RefreshJXMats();
        RefreshJXArrow();
        RefreshRefinePage(m_curEquipData);
        RefreshWashBtn(m_curEquipData);
        AdaptedTabBtn();
    }

    /// <summary>
    /// Builds the request. Each selected equipment unit becomes a copy carrying the identifier at
    /// the same position in m_eqIdentifiers, and item entries are merged by item ID, so 2 and 3 of
    /// the same ID become one BagItem with num 5.
    /// </summary>
    void OnQHClicked()
    {
        if (m_curQHIndex >= m_qhEquips.Count)
        {
            return;
        }
        List<EquipData> list = new List<EquipData>();
        List<tortador.BagItem> booklist = new List<tortador.BagItem>();
        for (int i = 0; i < m_bagItems.Count; i++)
        {
            WeaponBagItemSelect wb = m_bagItems[i];
            if (wb.m_select)
            {
                if (wb.m_equip != null)
                {
                    for (int j = 0; j < wb.m_selectNum; ++j)
                    {                        
                        EquipData matEquip = new EquipData(wb.m_equip);
                        matEquip.m_identifier = wb.m_eqIdentifiers[j];
                        list.Add(matEquip);
                    }
                }
                else
                {
                    bool join = false;
                    for (int j = 0; j < booklist.Count; j++)
                    {
                        if (booklist[j].id == wb.m_item.ID)
                        {
                            booklist[j].num += wb.m_selectNum;
                            join = true;
                            break;
                        }
                    }

                    if (!join)
                    {
                        tortador.BagItem bagitem = new tortador.BagItem();
                        bagitem.id = wb.m_item.ID;
                        bagitem.num = wb.m_selectNum;
                        booklist.Add(bagitem);
                    }
                }

            }
        }

        if (list.Count <= 0 && booklist.Count <= 0)
        {
            WindowRoot.ShowTips(TextData.GetText(103050));
            return;
        }
        EquipData ed = m_qhEquips[m_curQHIndex];
        ResItem ec = ed.m_tableData;
        // The level and a copy of the equipment are saved before the request, so the success
        // animation can compare old and new values.
        int beforeLv = ed.m_strengthLv;
        EquipData beforeED = new EquipData(ed);
        EquipSys.Instance.ReqStrengthEquip(ed, list, booklist, delegate (SCPackage msg)
        {
            // Stopping the animation drops the queued preview, which the reload below replaces
            // with server data.
            m_stopQHAnim = true;
            RefreshQHBag();
            RefreshQHScrollView(m_curQHIndex);
            SetQHEquip();
            // Switching the effect off and on again restarts it when it is already showing.
            SetActive(GetTrans("fx_qianghuachenggong_ui"), false);
            SetActive(GetTrans("fx_qianghuachenggong_ui"), true);
            int afterLv = ed.m_strengthLv;
            // Coroutines cannot start on an inactive object, so the gain labels are skipped when
            // the window is hidden.
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(PlayQHSucAnim(beforeLv, afterLv, beforeED, ec));
            }
            ed.UpdateSelfWashValue();
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange);
            SoundManager.instance.PlaySounds(EnumUISounds.UI_zhenfa_qianghua);
            SetPlayerWindowTabRedPoint();
        });

    }

    /// <summary>
    /// Index in m_expList of the entry now playing; Update sets it to 0 on first use, and a stop
    /// sets it back to -1.
    /// </summary>
    int m_curPlayIndex = -1;
    /// <summary>
    /// m_speed and m_durTime scale how fast each queued exp entry is applied.
    /// </summary>
    float m_speed = 1;
    float m_durTime = 0.5f;
    /// <summary>
    /// Queue of pending exp changes: the entry being played, then at most one merged entry built by
    /// AddExpToDeque.
    /// </summary>
    List<float> m_expList = new List<float>();
    /// <summary>
    /// For each stat the old equipment has, shows a "+gain" label and waits 0.3 s. The gain is the
    /// base stat times the new level's multiplier minus 1, less the old strengthen bonus. For
    /// example, base attack 100, multiplier 1.5 and an old bonus of 30 give +20.
    /// </summary>
    IEnumerator PlayQHSucAnim(int beforeLv, int afterLv, EquipData ed, ResItem ec)
    {
        m_isPlayQHSucAnim = true;
        ++beforeLv;
        {
            float anim_OneTime = 0.3f;
            string expText = "";
            EquipUpgrade upData = EquipSys.GetEquipUpgradeConfig(afterLv);
            if (ed.m_totalAttr.hp > 0)
            {
                float hp = 0;
                if (upData != null)
                {
                    hp += upData.hp - 1;
                }
                int addValue = (int)(ec.maxHP * hp) - ed.m_strengthAttr.hp;
                expText = TextData.GetText(1014, "+", addValue.ToString());
                PlaySingelEquipAnim(expText);
                yield return new WaitForSeconds(anim_OneTime);
            }
            if (ed.m_totalAttr.attack > 0)
            {
                float atk = 0;
                if (upData != null)
                {
                    atk += upData.attack - 1;
                }
                int addValue = (int)(ec.attack * atk) - ed.m_strengthAttr.attack;
                expText = TextData.GetText(1016, "+", addValue.ToString());
                PlaySingelEquipAnim(expText);
                yield return new WaitForSeconds(anim_OneTime);
            }
            if (ed.m_totalAttr.defense > 0)
            {
                float def = 0;
                if (upData != null)
                {
                    def += upData.defense - 1;
                }
                int addValue = (int)(ec.defense * def) - ed.m_strengthAttr.defense;
                expText = TextData.GetText(1018, "+", addValue.ToString());
                PlaySingelEquipAnim(expText);
                yield return new WaitForSeconds(anim_OneTime);
            }
            if (ed.m_totalAttr.magicDefense > 0)
            {
                float mdef = 0;
                if (upData != null)
                {
                    mdef += upData.magicDefense - 1;
                }
                int addValue = (int)(ec.magicDefense * mdef) - ed.m_strengthAttr.magicDefense;
                expText = TextData.GetText(1019, "+", addValue.ToString());
                PlaySingelEquipAnim(expText);
                yield return new WaitForSeconds(anim_OneTime);
            }
            if (ed.m_totalAttr.crit > 0)
            {
                float crit = 0;
                if (upData != null)
                {
                    crit += upData.crit - 1;
                }
                int addValue = (int)(ec.crit * crit) - ed.m_strengthAttr.crit;
                expText = TextData.GetText(1021, "+", addValue.ToString());
                PlaySingelEquipAnim(expText);
                yield return new WaitForSeconds(anim_OneTime);
            }
            if (ed.m_totalAttr.hit > 0)
            {
                float hit = 0;
                if (upData != null)
                {
                    hit += upData.hit - 1;
                }
                int addValue = (int)(ec.hit * hit) - ed.m_strengthAttr.hit;
                expText = TextData.GetText(1020, "+", addValue.ToString());
                PlaySingelEquipAnim(expText);
                yield return new WaitForSeconds(anim_OneTime);
            }
            if (ed.m_totalAttr.dodge > 0)
            {
                float dodge = 0;
                if (upData != null)
                {
                    dodge += upData.dodge - 1;
                }
                int addValue = (int)(ec.dodge * dodge) - ed.m_strengthAttr.dodge;
                expText = TextData.GetText(1015, "+", addValue.ToString());
                PlaySingelEquipAnim(expText);
                yield return new WaitForSeconds(anim_OneTime);
            }
            m_isPlayQHSucAnim = false;
        }
    }
    void OnAutoAddClicked()
    {
        // Opens the quality chooser; the choice comes back through the SelectQualityTips event
        // handled in SetEventHandler.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.sale_quality_tips_ui_window, true, (int)TortaDorWindowDialogResult.BUTTON2);
    }

    void OnAwakeClicked()
    {
        // The flag blocks repeat requests. Success, failure or a 3 s timer turns it back on, so a
        // lost reply cannot lock the button.
        if (!m_canClickAwakeBtn)
        {
            return;
        }
        if (m_curJXIndex >= m_jxEquips.Count)
        {
            return;
        }
        if (!EquipSys.Instance.CheckCanAwake(m_jxEquips[m_curJXIndex]))
        {
            return;
        }
        m_canClickAwakeBtn = false;
        // A copy taken before the request gives the result window the before state, and the list
        // entry, updated by the request, gives the after state.
        EquipData beforeByInde = new EquipData(m_jxEquips[m_curJXIndex]);
        EquipSys.Instance.ReqAwakeEquip(m_jxEquips[m_curJXIndex],
        delegate (SCPackage msg)
        {
            RefreshJXScrollView(m_curJXIndex);
            RefreshJXAttrScrollView();
            RefreshJXMats();
            HandleEquipAdvUpWindow.m_JXBeforeEquip = beforeByInde;
            HandleEquipAdvUpWindow.m_JXAfterEquip = m_jxEquips[m_curJXIndex];
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.New_EquipAdvUp_ui_window, true, (int)TortaDorWindowDialogResult.BUTTON2);
            SoundManager.instance.PlaySounds(EnumUISounds.UI_Synthesis_Gem_1);
            SetPlayerWindowTabRedPoint();
            m_canClickAwakeBtn = true;
            RefreshRefinePage();
            AdaptedTabBtn();
        },
        delegate (SCPackage msg)
        {
            m_canClickAwakeBtn = true;
            return;
        });
        TimerSys.Instance.AddTimerEventByLeftTime(
            () =>
            {
                m_canClickAwakeBtn = true;
            }
        , 3.0f);

    }

    /// <summary>
    /// 刷新精炼界面
    /// </summary>
    /// <param name="equip"></param>
    void RefreshRefinePage(EquipData equip = null)
    {
        // Shows tab3 by DidShowRefine, and when it is shown may replace the static m_item with the
        // worn item at that equipment's position.
        Transform refineBtn = GetTrans(GetTrans("tab"), "tab3");
        bool isShow = DidShowRefine(equip);
        if (isShow)
        {
            SetActive(refineBtn, true);
            equip = equip == null ? m_item.m_equip : equip;
            var item = EquipSys.Instance.GetBodyWeaponBagItemByPos(equip.m_pos);
            m_item = item != null ? item : m_item;
        }
        else
        {

            SetActive(refineBtn, false);
        }
    }

    #region 按钮组
    bool IsClickBtnGroup(GameObject gb)
    {
        // Only a parent named "tab" plus one character counts, so "tab3" gives index 3. A click on
        // the tab already chosen is consumed without rebuilding.
        string btnGroupName = gb.transform.parent.name;
        if (btnGroupName.Length == 4 && btnGroupName.Substring(0, 3).Equals("tab"))
        {
            int btnIndex = int.Parse(btnGroupName.Substring(3));
            if (btnIndex == m_btnChooseIndex)
            {
                return true;
            }
            else
            {
                m_btnChooseIndex = btnIndex;
                OnBtnGroupClicked();
                return true;
            }
        }
        return false;
    }
    void OnBtnGroupClicked()
    {
        // Rebuilds the page for the new m_btnChooseIndex after highlighting its button.
        RefreshBtnGroup();
        InitWindowDetail();
    }

    #endregion

    bool IsClickQHBagItem(GameObject go)
    {
        // Same tap handling as the pet version: ignored after a long press, add on the cell,
        // remove on its tick icon.
        if (m_isPressHappen)
            return false;

        string gbName = go.name;
        if (gbName.Substring(0, 4).Equals("item"))
        {
            int index = int.Parse(gbName.Substring(5));
            OnQHBagItemClicked(index, go.transform, 1);
            return true;
        }
        else if (gbName.Equals("icon_ticket"))
        {
            Transform trans = go.transform.parent.transform;
            string transName = trans.name;
            int index = int.Parse(transName.Substring(5));
            OnQHBagItemClicked(index, trans, -1);
            return true;
        }
        return false;
    }

    void OnQHBagItemClicked(int index, Transform trans, int sign)
    {
        // Uses the item shown on the QH page for the cap, so m_qhEquips must contain m_curQHIndex.
        if (index >= m_bagItems.Count)
        {
            return;
        }
        WeaponBagItemSelect wbi = m_bagItems[index];
        int exp = GetProvideExp(wbi, sign == 1);
        if (!EquipSys.CanAddExp(m_qhEquips[m_curQHIndex], GetCurSelectedExp() + exp))
        {
            WindowRoot.ShowTips(TextData.GetText(105001));
            return;
        }
        m_clickOrPressTrans = trans;
        SetExp(wbi, sign);
    }

    /// <summary>
    /// 获取装备经验
    /// </summary>
    /// <returns>The provide exp.</returns>
    /// <param name="bi">Bi.</param>
    /// <param name="select">If set to <c>true</c> select.</param>
    int GetProvideExp(WeaponBagItemSelect bi, bool select)
    {
        // Equipment gives EquipSys.CalcExpProvide, items give attr[0], and anything else gives 0;
        // the value is negated for a removal. An entry without equipment must have an item.
        int exp = 0;
        if (bi.m_equip != null)
        {
            exp = EquipSys.CalcExpProvide(bi.m_equip);
        }
        else if (bi.m_item.attr.Count > 0)
        {
            exp = bi.m_item.attr[0];
        }
        else
        {
            exp = 0;
        }
        if (select)
            return exp;
        return -exp;
    }

    /// <summary>
    /// 设置经验
    /// </summary>
    /// <param name="bi">Bi.</param>
    /// <param name="addNum">Add number.</param>
    void SetExp(WeaponBagItemSelect bi, int addNum)
    {
        // Same flow as SetPetEquipExp without the material ID list: clamp the count to the range 0
        // to m_num, return if it did not change, then queue the real change in exp.
        if (bi == null)
        {
            return;
        }

        int pre = bi.m_selectNum;
        bi.m_selectNum += addNum;
        if (bi.m_selectNum < 0)
        {
            bi.m_selectNum = 0;
        }
        if (bi.m_selectNum > bi.m_num)
        {
            bi.m_selectNum = bi.m_num;
        }
        if (pre == bi.m_selectNum)
        {
            return;
        }
        #region 计算经验值
        int exp = 0;
        if (bi.m_equip != null)
        {
            exp = EquipSys.CalcExpProvide(bi.m_equip);
        }
        else if (bi.m_item.attr.Count > 0)
        {
            exp = bi.m_item.attr[0];
        }
        else
        {
            exp = 0;
        }
        // addNum becomes the change actually made, so a clamped +1 at the limit adds nothing.
        addNum = bi.m_selectNum - pre;
        m_exp += addNum * exp;
        AddExpToDeque(addNum * exp);
        #endregion

        #region 高级的强化经验点击的多个item合成时选到下一个item的时候更新到正确的index
        if (m_isPressing > 0 && m_clickOrPressTrans != null)
        {
            string transName = m_clickOrPressTrans.name.Substring(0, 5) + m_pressIndex;
            m_clickOrPressTrans = GetTrans(m_clickOrPressTrans.parent.transform, transName);
        }
        #endregion
        // A quality auto-add can call this with no stored cell, so the cell redraw is skipped; the
        // full redraw after the loop covers it.
        if (m_clickOrPressTrans != null)
        {
            Transform ticketTrans = GetTrans(m_clickOrPressTrans, "icon_ticket");
            SetActive(ticketTrans, bi.m_select);

            if (!bi.m_select)
            {
                ResetPressState();
            }

            Transform selectNumTrans;
            //装备没有强化过的时候显示适当时候的将装备合并上去了
            if (bi.m_equip != null && bi.m_equip.m_strengthLv > 0)
            {
                // Strengthened equipment is never merged into shared entries, so its count label
                // is hidden.
                selectNumTrans = GetTrans(m_clickOrPressTrans, "select_num");
                SetActive(selectNumTrans, false);
            }
            else
            {
                selectNumTrans = GetTrans(m_clickOrPressTrans, "select_num");
                SetActive(selectNumTrans, true);
                if (bi.m_selectNum > 0)
                {
                    SetLabel(selectNumTrans, bi.m_selectNum + "/" + bi.m_num);
                }
                else
                {
                    SetLabel(selectNumTrans, bi.m_num);
                }
            }
        }
        if (!m_isPlayQHExpAnim)
        {
            m_stopQHAnim = false;
        }
    }

    /// <summary>
    /// Keeps the entry now playing and folds every later entry plus the new amount into one pending
    /// entry, dropped when the sum is 0. For example, [40 playing, 30, -10] with +20 becomes [40,
    /// 40]; with -20 the sum is 0 and it becomes [40]. At index -1, every entry is folded.
    /// </summary>
    void AddExpToDeque(float exp)
    {
        float expTemp = exp;
        for (int i = m_curPlayIndex + 1; i < m_expList.Count; i++)
        {
            expTemp += m_expList[i];
        }
        if (m_curPlayIndex + 1 < m_expList.Count)
        {
            m_expList.RemoveRange(m_curPlayIndex + 1, m_expList.Count - m_curPlayIndex - 1);
        }
        if (expTemp != 0)
        {
            m_expList.Add(expTemp);
        }
                       

    }

    void Update()
    {
        // The regular path animates only when a QH item exists, the panel is set up, nothing
        // stopped it and the mode is not pet.
        if (m_curQHIndex < m_qhEquips.Count && m_qhItem != null && !m_stopQHAnim && (m_isPetEquipUp == false))
        {
            Transform expSliderTrans = GetTrans(m_qhItem, "slider");
            if (m_curPlayIndex < 0)
            {
                m_curPlayIndex = 0;
            }
            if (m_curPlayIndex < m_expList.Count)
            {
                // Configs are looked up again from m_lv, which earlier frames may have moved.
                m_qhEquip.m_upgradeConfig = EquipSys.GetEquipUpgradeConfig(m_qhEquip.m_lv);
                m_qhEquip.m_prevConfig = EquipSys.GetEquipUpgradeConfig(m_qhEquip.m_lv - 1);
                m_qhEquip.m_nextConfig = EquipSys.GetEquipUpgradeConfig(m_qhEquip.m_lv + 1);
                
                float exp = m_expList[m_curPlayIndex];
                m_passTime += Time.deltaTime;
                // Same step rule as UpdatePetProcess: the entry times the frame fraction of
                // m_durTime times m_speed, cut to the remainder when it would overshoot.
                float step = (float)(exp * m_passTime / m_durTime * m_speed);
                if (Mathf.Abs(m_curStepUseExp + step) > Mathf.Abs(m_expList[m_curPlayIndex]))
                {
                    step = m_expList[m_curPlayIndex] - m_curStepUseExp;

                    m_qhEquip.m_curExp += step;
                    m_qhEquip.m_curExp = Mathf.RoundToInt(m_qhEquip.m_curExp);
                }
                else
                {
                    m_qhEquip.m_curExp += step;
                }

                m_curStepUseExp += step;
                // The requirement is the level exp times the item's costc, truncated; for example,
                // 200 with costc 1.5 gives 300.
                m_qhEquip.m_fullExp = (int)(m_qhEquip.m_upgradeConfig.exp * m_qhEquip.m_equipConfig.costc);
                while (m_qhEquip.m_curExp >= m_qhEquip.m_fullExp)
                {
                    if (m_qhEquip.m_nextConfig == null)
                        break;
                    m_qhEquip.m_lv += 1;
                    // Roll-up subtracts the current level's full requirement, so 350 exp at 300
                    // moves up one level with 50 left.
                    m_qhEquip.m_curExp = m_qhEquip.m_curExp - (int)(m_qhEquip.m_upgradeConfig.exp * m_qhEquip.m_equipConfig.costc);
                    m_qhEquip.m_fullExp = (int)(m_qhEquip.m_nextConfig.exp * m_qhEquip.m_equipConfig.costc);
                    m_qhEquip.m_upgradeConfig = EquipSys.GetEquipUpgradeConfig(m_qhEquip.m_lv);
                    m_qhEquip.m_prevConfig = EquipSys.GetEquipUpgradeConfig(m_qhEquip.m_lv - 1);
                    m_qhEquip.m_nextConfig = EquipSys.GetEquipUpgradeConfig(m_qhEquip.m_lv + 1);
                }
                while (m_qhEquip.m_prevConfig != null && m_qhEquip.m_curExp < 0)
                {
                    m_qhEquip.m_lv -= 1;
                    // Roll-down adds the previous level's requirement to the negative exp, so -50
                    // with a previous requirement of 300 moves down with 250.
                    m_qhEquip.m_curExp = (int)(m_qhEquip.m_prevConfig.exp * m_qhEquip.m_equipConfig.costc) + m_qhEquip.m_curExp;
                    m_qhEquip.m_fullExp = (int)(m_qhEquip.m_prevConfig.exp * m_qhEquip.m_equipConfig.costc);
                    m_qhEquip.m_upgradeConfig = EquipSys.GetEquipUpgradeConfig(m_qhEquip.m_lv);
                    m_qhEquip.m_prevConfig = EquipSys.GetEquipUpgradeConfig(m_qhEquip.m_lv - 1);
                    m_qhEquip.m_nextConfig = EquipSys.GetEquipUpgradeConfig(m_qhEquip.m_lv + 1);
                }
                float percent = m_qhEquip.m_curExp / m_qhEquip.m_fullExp;
                // Redraws the panel from real data, then lays the preview level, attributes and
                // cost over it.
                RefreshQHScrollViewExp();
               
                SetSlider(expSliderTrans, percent);
                if (Mathf.Abs(m_curStepUseExp) >= Mathf.Abs(m_expList[m_curPlayIndex]))
                {
                    m_curStepUseExp = 0;
                    m_expList.RemoveAt(m_curPlayIndex);
                }

                m_passTime = 0;
            }
        }
        else
        {
            // Pet mode runs its own animation. A stop in either mode empties the queue, resets the
            // play index and clears the stop flag.
            if (m_isPetEquipUp && (m_qhItem != null) && !m_stopQHAnim)
            {
                UpdatePetProcess();
            }
            else if (m_stopQHAnim)
            {
                m_isPlayQHExpAnim = false;
                m_stopQHAnim = false;
                m_curPlayIndex = -1;
                m_expList.Clear();
            }
        }
    }

    #region 界面初始化
    void InitWindowDetail()
    {
        // Shared labels are set and the success effect is hidden before the page for the chosen
        // tab is built. The help button shows only on tab 4.
        SetLabel(GetTrans("txt_upgrade_level1"), TextData.GetText(303427));
        SetActive(GetTrans("fx_qianghuachenggong_ui"), false);
        SetActive(GetTrans("helpBtn"), m_btnChooseIndex == 4);


        // Decided here from m_item on every rebuild, so every branch below uses the current mode.
        m_isPetEquipUp = m_item.m_type == (int)ITEM_TYPE.PetEquipment;

        if (m_btnChooseIndex == 1)
        {
            SetActive(m_qhTrans, true);
            SetActive(m_jxTrans, false);
            if (m_isPetEquipUp)
            {
                InitPetEquipUpgrade();
            }
            else
            {
                RefreshQHScrollView();
                RefreshQHBag();
            }
            
        }
        else if (m_btnChooseIndex == 2)
        {
            // Leaving for the JX page clears the running exp total and stops any running
            // animations.
            m_exp = 0f;
            StopAllCoroutines();
            m_isPlayQHSucAnim = false;
            m_isPlayQHExpAnim = false;
            SetActive(m_qhTrans, false);
            SetActive(m_jxTrans, true);
            // The bag is rebuilt here as well, so m_bagItems matches the current item when the QH
            // page is shown again.
            RefreshQHBag();
            RefreshJXScrollView();
            RefreshJXAttrScrollView();
            RefreshJXMats();
        }

        if (!m_isPetEquipUp)
        {
            // Only regular equipment sets up refine and wash, opening their windows only when tab
            // 3 or tab 4 is chosen.
            SetupRefine(m_open);
            SetActive(GetTrans(GetTrans("tab"), "tab2"), EquipSys.CheckCanAwakeInConfig(m_item.m_equip));
            SetupWash(m_open);
        }
    }

    void RefreshJXMats()
    {
        // Fills up to two cost slots named "icon_equip0" and "icon_equip1". At the first slot with
        // no matching cost entry it hides that slot and stops.
        if (m_curJXIndex >= m_jxEquips.Count)
        {
            return;
        }
        EquipData ed = m_jxEquips[m_curJXIndex];

        Transform contentRightTrans = GetTrans(m_jxTrans, "content_right");
        Transform itemsTrans = GetTrans(contentRightTrans, "items");
        for (int i = 0; i < 2; i++)
        {
            Transform trans = GetTrans(itemsTrans, "icon_equip" + i);
            if (ed.m_tableData.equip.Count <= i)
            {
                SetActive(trans, false);
                break;
            }
            AwakeCost ac = ed.m_tableData.equip[i];
            RefreshJXMat(trans, ac);
        }
        // A getequip of 0 swaps in the title from the existing comment and hides the awake button;
        // otherwise the title and button are shown.
        if (ed.m_tableData.getequip == 0)
        {
            SetLabel(GetTrans(contentRightTrans, "txt_title_jx_mat"), TextData.GetText(189409));//祭祀装备已达成最高级，而更多的宝箱还在旅途中
            SetActive(GetTrans(contentRightTrans, "btn_awake"), false);
        }
        else
        {
            SetLabel(GetTrans(contentRightTrans, "txt_title_jx_mat"), TextData.GetText(600009));//获取材料
            SetActive(GetTrans(contentRightTrans, "btn_awake"), true);
        }

        // Remembers the shown item so the arrow handlers can refresh the refine and wash state for
        // it.
        m_curEquipData = ed;
    }

    void RefreshJXMat(Transform trans, AwakeCost ac)
    {
        // A cost whose equipment config is missing hides its slot.
        ResItem re = EquipSys.GetEquipConfig(ac.id);
        if (re == null)
        {
            SetActive(trans, false);
            return;
        }
        SetActive(trans, true);
        Transform iconTrans = GetTrans(trans, "icon");
        Transform qualityTrans = GetTrans(trans, "quality");
        Transform starTrans = GetTrans(trans, "label_star");
        Transform numTrans = GetTrans(trans, "txt_num");
        Transform nameTrans = GetTrans(trans, "name");
        LoadIcon(iconTrans, re.icon);
        SetQulity(qualityTrans, re.quality);
        SetLabel(starTrans, WindowRoot.GetEquipStarText(re.star));
        string numText = "";
        int ownCount = 0;
        // Important-type items count from the pack. Other items count unequipped pieces with that
        // ID, passing m_item's equipment to the count.
        if (re.type == (int)ITEM_TYPE.Important)
        {
            ownCount = PackSys.CreateInstance().GetItemByID(re.ID).num;
        }
        else
        {
            ownCount = EquipSys.Instance.GetUnEquipedEquipNum(re.ID, m_item.m_equip);
        }
        // With enough owned, the label shows need over need, so 5 owned of 3 shows "3/3".
        // Otherwise the owned count is colored apart, as in "1/3".
        if (ownCount >= ac.num)
        {
            numText = "[ffe1ad]" + ac.num.ToString() + "/" + ac.num;
        }
        else
        {
            numText = "[ff0e0e]" + ownCount + "[ffe1ad]/" + ac.num;
        }
        SetLabel(numTrans, numText);
        string nameText = WindowRoot.GetqulityColor(re.quality) + re.name;
        SetLabel(nameTrans, nameText);


        InitToolShowItem(trans, re , re == null);
    }

    void RefreshQHScrollView()
    {
        // An unworn item (position 0) is the only entry; otherwise the list is every worn item,
        // matched to m_item by equip_id. When nothing matches, m_curQHIndex keeps its earlier
        // value.
        if (m_qhEquips == null)
        {
            m_qhEquips = new List<EquipData>();
        }
        m_qhEquips.Clear();
        if (m_item.m_equip.m_pos == 0)
        {
            m_qhEquips.Add(m_item.m_equip);
        }
        else
        {
            EquipSys.Instance.GetEquipedEquips(ref m_qhEquips);
        }
        if (m_qhEquips.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < m_qhEquips.Count; i++)
        {
            if (m_item.m_equip.m_equipID.equip_id == m_qhEquips[i].m_equipID.equip_id)
            {
                m_curQHIndex = i;
                break;
            }
        }
        RefreshQHArrow();
        SetQHEquip();
        RefreshQHScrollView(m_curQHIndex);
    }

    #region 该ScrollView的数据 在RefreshJXAttrScrollView 为数据 currentData , 在 m_jxAttrscrollView.GetScrollView(list, false); 显示数据，并通过Transform trans把相应数据设置在Transform 身上去


    void RefreshJXAttrScrollView()
    {
        // The scroll view is created on first use. Both rows come back as callbacks that draw into
        // the label transforms the view gives them.
        if (m_curJXIndex >= m_jxEquips.Count)
        {
            return;
        }
        EquipData ed = m_jxEquips[m_curJXIndex];
        if (ed == null)
        {
            return;
        }
        if (m_jxAttrscrollView == null)
        {
            m_jxAttrscrollView = new TortaDorScollView(m_jxAttrscrollViewRootNode, m_jxAttrscrollViewCS, ScrollViewDirection.SVD_Vertical);
            m_jxAttrscrollView.m_hasShowd = false;
        }
        List<CScrollGet> list = new List<CScrollGet>();
        // The activated-attribute row is added only for items with stars; the unlock row is always
        // added.
        if (ed.m_tableData.star > 0)
        {
            list.Add(new CScrollGet(0, 1, this.RefreshAttrActived));
            list.Add(new CScrollGet(0, 1, this.RefreshAttrUnActived));
        }
        else
        {
            list.Add(new CScrollGet(0, 1, this.RefreshAttrUnActived));
        }
        m_jxAttrscrollView.GetScrollView(list, false);
        m_jxAttrscrollView.ResetScrollView();
    }

    void RefreshAttrActived(Transform trans, int transIndex)
    {
        if (m_curJXIndex >= m_jxEquips.Count)
        {
            return;
        }
        EquipData ed = m_jxEquips[m_curJXIndex];
        bool attrShow = false;
        string attrText = "[ffe1ad]";
        attrText += "[" + TextData.GetText(103029) + "]\n"; //已激活属性
        attrText += "[f6b202]";
        // Lists the remark of each buff after the first that resolves to a config; the label is
        // emptied when none do.
        ResItem re = ed.m_tableData;//第一个buff是觉醒中装备数量为0的属性
        for (int i = 1; i < re.buff.Count; i++)
        {
            ResBuff rb = ResourceSys.Instance.GetEntry<ResBuffList>(re.buff[i]) as ResBuff;
            if (rb != null)
            {
                attrText += rb.remark;
                attrText += "\n";
                attrShow = true;
            }
        }
        if (!attrShow)
        {
            attrText = "";
        }
        SetLabel(trans, attrText);
    }

    void RefreshAttrUnActived(Transform trans, int transIndex)
    {
        if (m_curJXIndex >= m_jxEquips.Count)
        {
            return;
        }
        EquipData ed = m_jxEquips[m_curJXIndex];
        bool attrShow = false;
        string attrText = "[05d300]";
        attrText += "[" + TextData.GetText(103030) + "]\n";//解锁属性
        attrText += "[f6b202]";
        ResItem re = ed.m_tableData;
        // re follows the getequip chain to the last config, the final form, whose star bounds the
        // list on the lower-quality branch.
        while (re != null && re.getequip > 0)
        {
            re = EquipSys.GetEquipConfig(re.getequip);
        }
        // Purple and above: walks the chain one step at a time and shows the last buff of the
        // first config with more non-zero buffs than the current one, then stops.
        if (ed.m_tableData.quality >= (int)ItemQultyType.PURPLE)
        {
            ResItem ec = ed.m_tableData;
            int index = GetLegalBuffCount(ed.m_tableData.buff);
            while (ec != null && ec.getequip > 0 && !attrShow)
            {
                ec = EquipSys.GetEquipConfig(ec.getequip);

                int nextIndex = GetLegalBuffCount(ec.buff);
                if (nextIndex > index)
                {
                    ResBuff rcfg = ResourceSys.Instance.GetEntry<ResBuffList>(ec.buff[nextIndex - 1]) as ResBuff;
                    if (rcfg == null)
                    {
                        break;
                    }
                    attrText += rcfg.remark;
                    attrText += "\n";
                    attrText += "[a1a1a1]";
                    attrShow = true;
                }
            }
        }
        else
        {
            // Below purple: lists each buff from current star plus 1 up to the final star, bounded
            // by the buff count, each tagged with its star number. Star 2 with a final star 4
            // shows buff[3] and buff[4].
            for (int i = ed.m_tableData.star + 1; i <= re.star && i < re.buff.Count; i++)
            {
                ResBuff rb = ResourceSys.Instance.GetEntry<ResBuffList>(re.buff[i]) as ResBuff;
                if (rb != null)
                {
                    attrText += i;
                    attrText += TextData.GetText(103031); //星解锁属性
                    attrText += ": ";
                    attrText += rb.remark;
                    attrText += "\n";
                    attrText += "[a1a1a1]";
                    attrShow = true;
                }
            }
        }
        if (!attrShow)
        {
            attrText = "";
        }
        SetLabel(trans, attrText);
    }

    int GetLegalBuffCount(List<int> idLs)
    {
        // Counts non-zero IDs, so [5, 0, 7] gives 2; the caller uses that count to find the last
        // real buff.
        int buffCount = 0;
        for (int i = 0; i < idLs.Count; i++)
        {
            if (idLs[i] != 0)
            {
                buffCount += 1;
            }
        }
        return buffCount;
    }
    void RefreshJXScrollView()
    {
        // Builds the list like the QH page, then keeps only available equipment whose getequip is
        // not -1.
        if (m_jxEquips == null)
        {
            m_jxEquips = new List<EquipData>();
        }
        m_jxEquips.Clear();
        if (m_item.m_equip.m_pos == 0)
        {
            m_jxEquips.Add(m_item.m_equip);
        }
        else
        {
            EquipSys.Instance.GetEquipedEquips(ref m_jxEquips);
        }

        List<EquipData> tempEquip = new List<EquipData>();
        for (int i = 0; i < m_jxEquips.Count; i++)
        {
            EquipData eq = m_jxEquips[i];
            if (EquipSys.CheckEquipAvailable(eq))
            {
                if (eq.m_tableData.getequip != -1)
                    tempEquip.Add(eq);
            }
        }
        m_jxEquips = tempEquip;

        // With nothing left to show, the window switches back to tab 1 and rebuilds there instead.
        if (m_jxEquips.Count <= 0)
        {
            m_btnChooseIndex = 1;
            OnBtnGroupClicked();
            return;
        }
        for (int i = 0; i < m_jxEquips.Count; i++)
        {
            if (EquipSys.CheckEquipAvailable(m_jxEquips[i]))
            {
                if (m_item.m_equip.m_equipID.equip_id == m_jxEquips[i].m_equipID.equip_id)
                {
                    m_curJXIndex = i;
                    break;
                }
            }

        }
        RefreshJXArrow();
        RefreshJXMats();
        RefreshJXScrollView(m_curJXIndex);
    }

    void RefreshQHArrow()
    {
        // The left arrow is hidden on the first item and the right arrow on the last, so a single
        // item hides both.
        Transform arrowLTrans = GetTrans(m_qhTrans, "qharrowL");
        Transform arrowRTrans = GetTrans(m_qhTrans, "qharrowR");
        SetActive(arrowLTrans, m_curQHIndex > 0);
        SetActive(arrowRTrans, m_curQHIndex < m_qhEquips.Count - 1);
    }

    void RefreshJXArrow()
    {
        Transform arrowLTrans = GetTrans(m_jxTrans, "jxarrowL");
        Transform arrowRTrans = GetTrans(m_jxTrans, "jxarrowR");
        SetActive(arrowLTrans, m_curJXIndex > 0);
        SetActive(arrowRTrans, m_curJXIndex < m_jxEquips.Count - 1);
    }

    /// <summary>
    /// 刷新card强化面板
    /// </summary>
    void RefreshQHScrollViewExp()
    {
        // The base panel is redrawn from real equipment data, and the preview at m_qhEquip.m_lv is
        // laid over it.
        if (m_curQHIndex >= m_qhEquips.Count || m_qhEquip == null)
        {
            return;
        }
        Transform itemTrans = m_qhItem;
        RefreshQHScrollView(m_curQHIndex);
        EquipData ed = m_qhEquips[m_curQHIndex];
        if (ed == null)
        {
            return;
        }
        Transform attrlabel1Trans = GetTrans(itemTrans, "txt_equipment");
        Transform attrlabelNumTrans = GetTrans(attrlabel1Trans, "txt_num_title");
        Transform attrlabel1Trans1 = GetTrans(attrlabel1Trans, "attr1add");
        Transform nameTrans = GetTrans(itemTrans, "icon_up_root");
        Transform lvTrans = GetTrans(itemTrans, "txt_upgrade_level");
        Transform name_l = GetTrans(itemTrans, "name");
        string text = "";
        bool show = GetAttr2(ref text, ed, m_qhEquip.m_lv);
        SetActive(attrlabel1Trans1,  show);
        SetActive(nameTrans, show);
        SetLabel(attrlabel1Trans1 , text);
        float exp = m_qhEquip.m_curExp > m_qhEquip.m_fullExp ? m_qhEquip.m_fullExp : m_qhEquip.m_curExp;
        string strText = "[05d300]" + TortaDorTools.AssembleStr(TextData.GetText(1062), ": ", "(", (int)exp, "/", (int)m_qhEquip.m_fullExp, ")");
        SetLabel(lvTrans, strText);
        if (m_qhEquip.m_lv > 0)
        {
            string name = WindowRoot.GetqulityColor(ed.m_tableData.quality) + TortaDorTools.AssembleStr(ed.m_tableData.name, "+", m_qhEquip.m_lv);
            SetLabel(name_l, name);
        }

        RefreshQHMoney(itemTrans, ed);

    }

    /// <summary>
    /// 刷新装备强化需要的金钱
    /// </summary>
    /// <param name="trans">Trans.</param>
    /// <param name="equip">Equip.</param>
    void RefreshQHMoney(Transform trans, EquipData equip)
    {
        // Adds up the selected exp, checking items before equipment, then turns it into a fee and
        // subtracts the sell value of the selected equipment. The result is floored at 0 and
        // colored like the pet cost.
        int exp = 0;
        for (int i = 0; i < m_bagItems.Count; i++)
        {
            if (m_bagItems[i].m_select)
            {
                if (m_bagItems[i].m_item != null && m_bagItems[i].m_item.attr.Count > 0)
                {
                    exp += m_bagItems[i].m_item.attr[0] * m_bagItems[i].m_selectNum;
                }
                else if (m_bagItems[i].m_equip != null)
                {
                    exp += EquipSys.CalcExpProvide(m_bagItems[i].m_equip) * m_bagItems[i].m_selectNum;
                }
            }
        }

        Transform lbMoneyTrans = GetTrans(trans, "cost_money");

        int cost = EquipSys.CalcStrengthMoney(exp, equip);
        List<EquipData> equipList = new List<EquipData>();
        for (int i = 0; i < m_bagItems.Count; i++)
        {
            WeaponBagItemSelect wb = m_bagItems[i];
            if (wb.m_select && wb.m_equip != null)
            {
                equipList.Add(wb.m_equip);
            }
        }
        cost -= EquipSys.CalcSellPrice(equipList, false);
        if (cost < 0)
        {
            cost = 0;
        }

        string color = "";
        if (cost == 0)
        {
            color = "[f6b202]";
        }
        else if (cost > PackSys.CreateInstance().GetMoney())
        {
            color = "[ff0e0e]";
        }
        else
        {
            color = "[05d300]";
        }

        if (LocalSys.Instance.IsArab == true)
        {
            SetLabel(lbMoneyTrans, color + TortaDorTools.AssembleStr("x", GetShowNumber(cost)));
        }

        SetLabel(lbMoneyTrans, color + GetShowNumber(cost));
    }

    void RefreshQHScrollView(int transIndex)
    {
        // Draws the QH panel from the equipment's real level and exp. It draws nothing when the
        // entry, its table data or the config for its current level is missing.
        if (m_qhEquips.Count <= transIndex)
        {
            return;
        }
        EquipData ed = m_qhEquips[transIndex];
        if (ed == null)
        {
            return;
        }
        ResItem ec = ed.m_tableData;
        if (ec == null)
        {
            return;
        }
        EquipUpgrade upData = EquipSys.GetEquipUpgradeConfig(ed.m_strengthLv);
        if (upData == null)
        {
            return;
        }
        Transform itemTrans = m_qhItem;

        Transform iconTrans = GetTrans(itemTrans, "icon");
        Transform frameTrans = GetTrans(itemTrans, "frame2");
        Transform nameTrans = GetTrans(itemTrans, "name");
        Transform upIconAndNameTrans = GetTrans(itemTrans, "icon_up_root");
        Transform starTrans = GetTrans(itemTrans, "label_star");
        Transform lvTrans = GetTrans(itemTrans, "txt_upgrade_level");
        Transform attrlabel1Trans = GetTrans(itemTrans, "txt_equipment");
        Transform attrlabelNumTrans = GetTrans(attrlabel1Trans, "txt_num_title");
        Transform attrlabel1Trans1 = GetTrans(attrlabel1Trans, "attr1add");
        Transform sliderTrans = GetTrans(itemTrans, "slider");
        Transform costMoneyTrans = GetTrans(itemTrans, "cost_money");

        // 设置Icon
        LoadIcon(iconTrans, ec.icon);
        SetQulity(frameTrans, ec.quality);
        string name = "";
        if (ed.m_strengthLv > 0)
        {
            name = WindowRoot.GetqulityColor(ec.quality) + TortaDorTools.AssembleStr(ec.name, "+", ed.m_strengthLv);
        }
        else
        {
            name = WindowRoot.GetqulityColor(ec.quality) + ec.name;
        }
        SetLabel(nameTrans, name);
        SetLabel(starTrans, WindowRoot.GetEquipStarText(ec.star));
        SetActive(upIconAndNameTrans, false);
        SetActive(attrlabel1Trans1, false);
        // The requirement is truncated, but the bar below divides by the untruncated exp times
        // costc.
        int mexp = (int)(upData.exp * ed.m_tableData.costc);
        float exp = ed.m_exp > mexp ? mexp : ed.m_exp;
        string strText = "[05d300]" + TortaDorTools.AssembleStr(TextData.GetText(1062), ":", " ", "(", exp, "/", mexp, ")");
        SetLabel(lvTrans, strText);

        string text = "";
        GetAttr(ref text, ed);
        SetLabel(attrlabelNumTrans, text);

        // 设置进度条
        EquipUpgrade ec2 = EquipSys.GetEquipUpgradeConfig(ed.m_strengthLv);
        float percent = ed.m_exp / (ec2.exp * ed.m_tableData.costc);
        SetSlider(sliderTrans, percent);

        //set_money
        SetLabel(costMoneyTrans, "[f6b202]0");
        // Floating gain labels are hidden so PlaySingelEquipAnim can reuse them.
        Transform effectTrans = GetTrans(itemTrans, "AnimRoot");
        for (int i = 0; i < effectTrans.childCount; i++)
        {
            SetActive(effectTrans.GetChild(i), false);
        }

    }

    /// <summary>
    /// The left icon shows the current form. The right icon shows the getequip form, named with the
    /// current strengthen level and colored by the current quality. GetAttr1 previews the next
    /// form's stats at the same strengthen and refine levels.
    /// </summary>
    void RefreshJXScrollView(int transIndex)
    {
        if (m_jxEquips.Count <= transIndex)
        {
            return;
        }
        EquipData ed = m_jxEquips[transIndex];
        if (ed == null)
        {
            return;
        }
        ResItem ec = ed.m_tableData;
        if (ec == null)
        {
            return;
        }
        Transform itemsTrans = m_jxItem;
        string name = "";
        if (ed.m_strengthLv > 0)
        {
            name = WindowRoot.GetqulityColor(ec.quality) + TortaDorTools.AssembleStr(ec.name, "+", ed.m_strengthLv);
        }
        else
        {
            name = WindowRoot.GetqulityColor(ec.quality) + ec.name;
        }
        RefreshJXEquipIcon(GetTrans(itemsTrans, "icon_equip1"), ed.m_tableData, name);
        ResItem cur = EquipSys.GetEquipConfig(ec.getequip);
        name = "";
        if (cur != null)
        {
            if (ed.m_strengthLv > 0)
            {
                name = WindowRoot.GetqulityColor(ec.quality) + TortaDorTools.AssembleStr(cur.name, "+", ed.m_strengthLv);
            }
            else
            {
                name = WindowRoot.GetqulityColor(ec.quality) + cur.name;
            }
        }
        RefreshJXEquipIcon(GetTrans(itemsTrans, "icon_equip2"), cur, name);

        Transform txt_equipTrans = GetTrans(itemsTrans, "txt_equipment");
        Transform iconupTrans = GetTrans(itemsTrans, "icon_up");
        Transform attrlabelNumTrans = GetTrans(txt_equipTrans, "txt_num_title");
        Transform attrlabel1Trans1 = GetTrans(txt_equipTrans, "attr1add");
        string text = "";
        GetAttr(ref text, ed);
        SetLabel(attrlabelNumTrans, text);

        // The show result hides the arrow, the "to" icon and the preview column when there is no
        // next form.
        bool show = GetAttr1(ref text, cur, ed.m_strengthLv, ed.m_refine_level);
        SetActive(attrlabel1Trans1, show);
        SetActive(iconupTrans, show);
        SetLabel(attrlabel1Trans1, text);
        SetActive(GetTrans(itemsTrans, "icon_to"), show);
    }

    void GetAttr(ref string text, EquipData ed)
    {
        if (ed == null)
        {
            text = "";
            return;
        }
        // Recalculates attributes and score before reading m_totalAttr, so the text matches the
        // current strengthen and refine state.
        LangEnum ln = MultilingualSys.Instance.GetLang();
        string space = " ";
        if (ln == LangEnum.TH || ln == LangEnum.EN || LocalSys.Instance.IsArab || ln == LangEnum.TR)
        {
            space = "";
        }
        ed.CalcAttr();

        ed.CalcScore();


        text = "[f6b202]";
        if (ed.m_totalAttr.hp > 0)
        {
            text += TextData.GetText(1014, ":"+space, ed.m_totalAttr.hp.ToString());
            text += "\n";

        }
        if (ed.m_totalAttr.attack > 0)
        {

            text += TextData.GetText(1016, ":" + space, ed.m_totalAttr.attack.ToString());
            text += "\n";
        }
        if (ed.m_totalAttr.defense > 0)
        {
            text += TextData.GetText(1018, ":" + space, ed.m_totalAttr.defense.ToString());
            text += "\n";
        }
        if (ed.m_totalAttr.magicDefense > 0)
        {
            text += TextData.GetText(1019, ":" + space, ed.m_totalAttr.magicDefense.ToString());
            text += "\n";
        }
        if (ed.m_totalAttr.crit > 0)
        {
            text += TextData.GetText(1021, ":" + space, ed.m_totalAttr.crit.ToString());
            text += "\n";
        }
        if (ed.m_totalAttr.hit > 0)
        {
            text += TextData.GetText(1020, ":" + space, ed.m_totalAttr.hit.ToString());
            text += "\n";
        }
        if (ed.m_totalAttr.dodge > 0)
        {
            text += TextData.GetText(1015, ":" + space, ed.m_totalAttr.dodge.ToString());
            text += "\n";
        }

        text += ed.m_tableData.esdescrib;
    }

    bool GetAttr1(ref string text, ResItem ec, int lv, int refineLevel)
    {
        // Each value is base times the level multiplier times (refine percent + 1), truncated. For
        // example, base 100, multiplier 1.2 and refine 0.1 give 132. The result is true whenever a
        // config is given.
        if (ec == null)
        {
            text = "";
            return false;
        }
        EquipUpgrade upData = EquipSys.GetEquipUpgradeConfig(lv);

        float refinePercent = EquipSys.Instance.GetRefinePercent(refineLevel) + 1;

        text = "[05d300]";
        if (ec.maxHP > 0)
        {
            text += (int)(ec.maxHP * upData.hp * refinePercent);
            text += "\n";
        }
        if (ec.attack > 0)
        {
            text += (int)(ec.attack * upData.attack * refinePercent);
            text += "\n";
        }
        if (ec.defense > 0)
        {
            text += (int)(ec.defense * upData.defense * refinePercent);
            text += "\n";
        }
        if (ec.magicDefense > 0)
        {
            text += (int)(ec.magicDefense * upData.magicDefense * refinePercent);
            text += "\n";
        }
        if (ec.crit > 0)
        {
            text += (int)(ec.crit * upData.crit * refinePercent);
            text += "\n";
        }
        if (ec.hit > 0)
        {
            text += (int)(ec.hit * upData.hit * refinePercent);
            text += "\n";
        }
        if (ec.dodge > 0)
        {
            text += (int)(ec.dodge * upData.dodge * refinePercent);
            text += "\n";
        }

        return true;
    }


    bool GetAttr2(ref string text, EquipData ed, int lv)
    {
        // Preview value per stat: (base times (level multiplier - 1) + base attribute) times (1 +
        // refine percent), truncated. For example, 100 base with multiplier 1.5, base attribute
        // 100 and no refine gives 150. Without a config for lv only the base attribute part
        // remains. show follows the last stat written.
        if (ed == null)
        {
            return false;
        }
        ed.CalcAttr();
        ed.CalcScore();
        bool show = false;
        text = "[05d300]";
        ResItem ec = ed.m_tableData;
        if (ec == null)
        {
            return false;
        }
        float refinePercent = EquipSys.Instance.GetRefinePercent(ed.m_refine_level) + 1;
        if (ec.maxHP > 0)
        {
            float hp = 0;
            EquipUpgrade upData = EquipSys.GetEquipUpgradeConfig(lv);
            if (upData != null)
            {
                hp += upData.hp - 1;
            }
            int showHp = ((int)((ec.maxHP * hp + ed.m_baseAttr.hp) * refinePercent));
            text += showHp;
            text += "\n";
            show = showHp > 0;
        }
        if (ec.attack > 0)
        {
            float atk = 0;
            EquipUpgrade upData = EquipSys.GetEquipUpgradeConfig(lv);
            if (upData != null)
            {
                atk += upData.attack - 1;
            }
            int showAtk = ((int)((ec.attack * atk + ed.m_baseAttr.attack) * refinePercent));
            text += showAtk;
            text += "\n";
            show = showAtk > 0;
        }
        if (ec.defense > 0)
        {
            float def = 0;
            EquipUpgrade upData = EquipSys.GetEquipUpgradeConfig(lv);
            if (upData != null)
            {
                def += upData.defense - 1;
            }
            int showDef = ((int)((ec.defense * def + ed.m_baseAttr.defense) * refinePercent));
            text += showDef;
            text += "\n";
            show = showDef > 0;
        }
        if (ec.magicDefense > 0)
        {
            float mdef = 0;
            EquipUpgrade upData = EquipSys.GetEquipUpgradeConfig(lv);
            if (upData != null)
            {
                mdef += upData.magicDefense - 1;
            }
            int showMdef = ((int)((ec.magicDefense * mdef + ed.m_baseAttr.magicDefense) * refinePercent));
            text += showMdef;
            text += "\n";
            show = showMdef > 0;
        }
        if (ec.crit > 0)
        {
            float crit = 0;
            EquipUpgrade upData = EquipSys.GetEquipUpgradeConfig(lv);
            if (upData != null)
            {
                crit += upData.crit - 1;
            }
            int showCrit = ((int)((ec.crit * crit + ed.m_baseAttr.crit) * refinePercent));
            text += showCrit;
            text += "\n";
            show = showCrit > 0;
        }
        if (ec.hit > 0)
        {
            float hit = 0;
            EquipUpgrade upData = EquipSys.GetEquipUpgradeConfig(lv);
            if (upData != null)
            {
                hit += upData.hit - 1;
            }
            int showHit = ((int)((ec.hit * hit + ed.m_baseAttr.hit) * refinePercent));
            text += showHit;
            text += "\n";
            show = showHit > 0;
        }
        if (ec.dodge > 0)
        {
            float dodge = 0;
            EquipUpgrade upData = EquipSys.GetEquipUpgradeConfig(lv);
            if (upData != null)
            {
                dodge += upData.dodge - 1;
            }
            int showDodge = ((int)((ec.dodge * dodge + ed.m_baseAttr.dodge) * refinePercent));
            text += showDodge;
            text += "\n";
            show = showDodge > 0;
        }
        return show;
    }

    /// <summary>
    /// Hides the slot when there is no config, so a missing next form leaves its icon empty.
    /// </summary>
    void RefreshJXEquipIcon(Transform trans, ResItem ed, string nameText)
    {
        if (ed == null)
        {
            SetActive(trans, false);
            return;
        }
        SetActive(trans, true);
        Transform frameTrans = GetTrans(trans, "frame2");
        Transform iconTrans = GetTrans(trans, "icon");
        Transform starTrans = GetTrans(trans, "label_star");
        Transform nameTrans = GetTrans(trans, "name");
        SetQulity(frameTrans, ed.quality);
        LoadIcon(iconTrans, ed.icon);
        SetLabel(starTrans, WindowRoot.GetEquipStarText(ed.star));
        SetLabel(nameTrans, nameText);
    }
    #endregion
    #endregion

    #region 强化材料
    /// <summary>
    /// The cell callback is registered once, so the mode is checked each time a cell is drawn.
    /// </summary>
    void HandleBagScrollItemCallBack(Transform trans, int index)
    {
        if (m_isPetEquipUp)
        {
            InitPetBagItem(trans , index);
        }
        else
        {

            InitBagItem(trans, index);
        }
    }

    /// <summary>
    /// Regular bag cell named "item_index" for the index parsing. Strengthened equipment shows
    /// "+level" instead of a count, and equipment also shows stars and its wash grade icon.
    /// </summary>
    void InitBagItem(Transform trans, int index)
    {
        trans.name = "item_" + index;
        Transform iconTrans = GetTrans(trans, "icon");
        Transform qualityTrans = GetTrans(trans, "quality");
        Transform tickTrans = GetTrans(trans, "icon_ticket");
        Transform starTrans = GetTrans(trans, "label_star");
        Transform qiangHuaLvTrans = GetTrans(trans, "equip_grade");
        SetActive(qiangHuaLvTrans, false);

        WeaponBagItemSelect w = m_bagItems[index];
        LoadIcon(iconTrans, w.m_icon);
        SetQulity(qualityTrans, w.m_quality);
        SetActive(tickTrans, w.m_select);
        Transform numTrans = GetTrans(trans, "num");

        Transform selectNumTrans = GetTrans(trans, "select_num");
        SetActive(selectNumTrans, false);
        if (w.m_equip != null)
        {
            if (w.m_equip.m_strengthLv > 0)
            {
                SetActive(numTrans, true);
                SetLabel(numTrans, TortaDorTools.AssembleStr("+", w.m_equip.m_strengthLv));
            }
            else
            {
                SetActive(numTrans, false);
                SetActive(selectNumTrans, true);
                if (w.m_selectNum > 0)
                {
                    SetLabel(selectNumTrans, w.m_selectNum + "/" + w.m_num);
                }
                else
                {
                    SetLabel(selectNumTrans, w.m_num);
                }
            }

            if (w.m_equip.m_tableData.star > 0)
            {
                SetActive(starTrans, true);
                SetLabel(starTrans, WindowRoot.GetEquipStarText(w.m_equip.m_tableData.star));
            }
            else
            {
                SetActive(starTrans, false);
            }

            SetActive(qiangHuaLvTrans, true);
            EquipWashSys.Instance.SetWashGradeIcon(this, qiangHuaLvTrans, w.m_equip.m_wash_Grade, true);
        }
        else if (w.m_item != null)
        {
            SetActive(starTrans, false);
            SetActive(numTrans, false);
            SetActive(selectNumTrans, true);
            if (w.m_selectNum > 0)
            {
                SetLabel(selectNumTrans, w.m_selectNum + "/" + w.m_num);
            }
            else
            {
                SetLabel(selectNumTrans, w.m_num);
            }
        }
    }

    /// <summary>
    /// The scroll view's Init requires select callbacks; selection is handled by the click and
    /// press handlers instead.
    /// </summary>
    void SelectedBagItem(Transform trans, int index)
    {

    }

    void UnSelectedBagItem(Transform trans, int index)
    {

    }

    void RefreshQHBag()
    {
        if (m_bagScrollViewCS == null)
        {
            m_bagScrollViewCS = new List<CScrollConstruct>();
        }
        // Created once with the same setup as RefreshPetQHBag, and shared by both paths.
        if (m_bagScrollView == null)
        {
            m_bagScrollViewCS.Add(new CScrollConstruct(m_bagScrollViewItem.gameObject as GameObject, new Vector3(80, 80, 0), 5));
            m_bagScrollView = TortaDorTools.GetOrAddComponent<TortaDorLimitScrollView>(m_bagScrollViewTrans.gameObject);
            m_bagScrollView.Init(m_bagScrollViewTrans, m_bagScrollViewItem.gameObject, new InitItemCall(this.HandleBagScrollItemCallBack),
                new SelectItemCall(this.SelectedBagItem), new UnSelectItemCall(this.UnSelectedBagItem),
                new Vector2(80, 80), new Vector2(4, 6), LimitScrollViewDirection.SVD_Vertical, true, ScrDragCallback);
        }
        GetQHBagItems();
        m_bagScrollView.InitItemCount(m_bagItems.Count, false);
        m_bagScrollView.SelectIndex = -1;
    }

    void GetQHBagItems()
    {
        if (m_bagItems == null)
        {
            m_bagItems = new List<WeaponBagItemSelect>();
        }
        // Items first and equipment after, then one sort sets the final cell order.
        m_bagItems.Clear();
        GetOtherBagItems();
        GetEquipBagItems();
        SortQHBagItem();
    }

    /// <summary>
    /// Entries with m_type 7 come first. Within each group, higher quality comes first. Equipment
    /// then goes by higher set, star and table ID, then by higher score, and other materials by
    /// higher item ID. Every entry whose m_type is not 7 is read through m_equip. Each e and t
    /// result is -1 or +1.
    /// </summary>
    void SortQHBagItem()
    {
        const int materialType = 7;
        int e = -1;
        int t = 1;
        m_bagItems.Sort((wbis1, wbis2) =>
        {
            return wbis1.m_type != materialType ? 
            wbis2.m_type != materialType ?
            wbis1.m_equip.m_tableData.quality <= wbis2.m_equip.m_tableData.quality ? 
            wbis1.m_equip.m_tableData.quality >= wbis2.m_equip.m_tableData.quality ? 
            wbis1.m_equip.m_tableData.set <= wbis2.m_equip.m_tableData.set ? 
            wbis1.m_equip.m_tableData.set >= wbis2.m_equip.m_tableData.set ? 
            wbis1.m_equip.m_tableData.star <= wbis2.m_equip.m_tableData.star ? 
            wbis1.m_equip.m_tableData.star >= wbis2.m_equip.m_tableData.star ?
            wbis1.m_equip.m_tableData.ID <= wbis2.m_equip.m_tableData.ID ? 
            wbis1.m_equip.m_tableData.ID >= wbis2.m_equip.m_tableData.ID ? 
            wbis2.m_equip.m_score - wbis1.m_equip.m_score : t : e : t : e : t : e : t : e : t :
            wbis2.m_type != materialType ? e :
            wbis2.m_item.quality >= wbis1.m_item.quality ?
            wbis2.m_item.quality <= wbis1.m_item.quality ?
            wbis2.m_item.ID - wbis1.m_item.ID : t : e;
        });
    }

    void GetEquipBagItems()
    {
        // The item shown on the QH page, or m_item's equipment, is left out so it cannot be fed to
        // itself.
        EquipData currentItem = null;
        if (m_qhEquips != null && m_curQHIndex >= 0 && m_qhEquips.Count > m_curQHIndex)
        {
            currentItem = m_qhEquips[m_curQHIndex];
        }
        else 
        {
            currentItem = m_item.m_equip;
        }

        EquipSys.Instance.ForeachEquip((ed) =>
        {
            // Only equipment with a non-zero case_id is listed. Pieces merge into one entry only
            // when both are unstrengthened with the same case_id and equip_id and the new piece
            // has no wash grade.
            if (ed.m_equipID.case_id != 0)
            {
                if (currentItem != null && EquipSys.CheckEquipEqual(ed, currentItem))
                    return;
                var wbi = m_bagItems.Find(item =>
                {
                    return item.m_equip != null &&
                        ed.m_equipID.case_id == item.m_equip.m_equipID.case_id &&
                        ed.m_equipID.equip_id == item.m_equip.m_equipID.equip_id &&
                        ed.m_strengthLv <= 0 &&
                        item.m_equip.m_strengthLv <= 0 &&
                        ed.m_wash_Grade <= 0;
                });

                if (wbi.IsNull())
                {
                    wbi = new WeaponBagItemSelect();
                    wbi.m_equip = ed;
                    ResItem res = ed.m_tableData;
                    wbi.m_icon = res.icon;
                    wbi.m_quality = res.quality;
                    wbi.m_num = 1;
                    wbi.m_type = res.type;
                    wbi.m_selectNum = 0;
                    m_bagItems.Add(wbi);
                }
                else
                {
                    wbi.m_num++;
                }
                // Every piece, new or merged, adds its identifier, so m_eqIdentifiers lines up
                // with units for OnQHClicked.
                wbi.m_eqIdentifiers.Add(ed.m_identifier);
            }
        });
    }


    void GetOtherBagItems()
    {
        // One entry per pack item whose type EquipSys accepts as upgrade material, with the owned
        // count from the pack.
        List<ResItem> res = PackSys.CreateInstance().GetResItemList();
        for (int i = 0; i < res.Count; i++)
        {
            int type = res[i].type;
            if (EquipSys.CheckTypeIsUpgradeMaterial((ITEM_TYPE)type))
            {
                int ownCount = PackSys.CreateInstance().GetItemByID(res[i].ID).num;
                WeaponBagItemSelect wb = new WeaponBagItemSelect();
                wb.m_item = res[i];
                wb.m_icon = wb.m_item.icon;
                wb.m_quality = wb.m_item.quality;
                wb.m_num = ownCount;
                wb.m_type = wb.m_item.type;
                wb.m_selectNum = 0;
                m_bagItems.Add(wb);

            }
        }
    }

    #endregion

    #region 刷新按钮状态
    void RefreshBtnGroup()
    {
        // Presses the chosen tab's button in the group, passing false.
        Transform tab = GetTrans("tab" + m_btnChooseIndex);
        m_buttonGroup.ClickButton(tab, false);
    }
    #endregion
    void SetQHEquip(int lv = -1)
    {
        // A level of -1 loads the item's real strengthen level. An unavailable item leaves
        // m_qhEquip unchanged.
        if (m_qhEquips == null || m_curQHIndex >= m_qhEquips.Count)
        {
            return;
        }
        if (lv == -1)
        {
            lv = m_qhEquips[m_curQHIndex].m_strengthLv;
        }
        if (m_qhEquip == null)
        {
            m_qhEquip = new QHEquip();
        }
        EquipData ed = m_qhEquips[m_curQHIndex];
        if (!EquipSys.CheckEquipAvailable(ed))
        {
            return;
        }
        m_qhEquip.m_ID = ed.m_equipID.equip_id;
        m_qhEquip.m_equipConfig = ed.m_tableData ;
        m_qhEquip.m_lv = lv;
        m_qhEquip.m_upgradeConfig = EquipSys.GetEquipUpgradeConfig(m_qhEquip.m_lv);
        m_qhEquip.m_prevConfig = EquipSys.GetEquipUpgradeConfig(m_qhEquip.m_lv - 1);
        m_qhEquip.m_nextConfig = EquipSys.GetEquipUpgradeConfig(m_qhEquip.m_lv + 1);
        m_qhEquip.m_curExp = ed.m_exp;
        if (m_qhEquip.m_upgradeConfig == null || m_qhEquip.m_equipConfig == null)
        {
            m_qhEquip.m_fullExp = 0;
        }
        else
        {
            // The requirement is the level exp times costc, truncated, and 0 when the config is
            // missing.
            m_qhEquip.m_fullExp = (int)(m_qhEquip.m_upgradeConfig.exp * m_qhEquip.m_equipConfig.costc);
        }

        m_curEquipData = ed;
    }

    void ClearSelect()
    {
        // Zeroes the count of every selected entry and the running exp, rebuilding the bag only
        // when something was selected. The animation queue is not touched.
        bool hasClear = false;
        for (int i = 0; i < m_bagItems.Count; i++)
        {
            if (m_bagItems[i].m_select)
            {
                hasClear = true;
                m_bagItems[i].m_selectNum = 0;
            }
        }
        m_exp = 0f;
        if (hasClear)
        {
            RefreshQHBag();
        }
    }

    void PlaySingelEquipAnim(string str , bool isDoubleSpeed =false)
    {
        // Uses the first inactive child of AnimRoot as the floating label, so at most childCount
        // labels show at once and nothing shows when all are busy. Tweens run for 0.5 s, or 0.35 s
        // at double speed.
        Transform fxRoot = GetTrans(m_qhItem, "AnimRoot");
        for (int i = 0; i < fxRoot.childCount; i++)
        {
            Transform fx = fxRoot.GetChild(i);
            if (!NGUITools.GetActive(fx.gameObject))
            {
                SetActive(fx, true);
                SetLabel(fx, str);
                UITweener[] tweeners = fx.GetComponents<UITweener>();
                for (int j = 0; j < tweeners.Length; j++)
                {
                    tweeners[j].duration = 0.5f;
                    if (isDoubleSpeed)
                    {
                        tweeners[j].duration = 0.35f;
                    }
                    tweeners[j].ResetToBeginning();
                    tweeners[j].Play();
                }
                break;
            }
        }
    }

    protected override void OnFucus()
    {
        base.OnFucus();
        // Back in focus on the QH tab with regular equipment, the cost is recolored against the
        // current money and tab2 visibility is checked again.
        if (m_btnChooseIndex == 1)
        {
            Transform itemTrans = m_qhItem;
            if (m_curQHIndex >= 0 && m_curQHIndex < m_qhEquips.Count && (m_isPetEquipUp == false))
            {
                EquipData ed = m_qhEquips[m_curQHIndex];

                RefreshQHMoney(itemTrans, ed);
                SetActive(GetTrans(GetTrans("tab"), "tab2"), EquipSys.CheckCanAwakeInConfig(m_qhEquips[m_curQHIndex]));
            }

        }
    }

    #region 引导
    /// <summary>
    /// 用于引导
    /// </summary>
    /// <returns>The guide button.</returns>
    public Transform GetGuideBtn()
    {
        // Looks for the button under the QH item panel and returns null before the panel is
        // cached.
        Transform itemTrans = m_qhItem;
        if (itemTrans == null)
        {
            return null;
        }
        Transform btn = GetTrans(itemTrans, "btn_qianghua");
        return btn;

    }
    #endregion

    public override void SetScrollViewCanDrag(bool canDrag)
    {
        base.SetScrollViewCanDrag(canDrag);
        // The bag scroll view follows the same drag lock as the base class's views.
        if (m_bagScrollView != null)
        {
            m_bagScrollView.SetCanDrag(canDrag);
        }
    }

    void AdaptedTabBtn()
    {
        // Places each active tab after child 0 in one row from tab1's position, at a fixed spacing
        // per visible tab. With tab2 hidden, tab3 sits at +149 and tab4 at +298. The loop assumes
        // child 0 is tab1.
        Transform fristTabTrans = GetTrans("tab1");
        Transform tabBtnGroup = GetTrans("tab");

        for (int i = 1, j = 1; i < tabBtnGroup.childCount; i++)
        {
            Transform indexAbleTabChild = tabBtnGroup.GetChild(i);

            if(indexAbleTabChild.gameObject.activeSelf)
            {
                indexAbleTabChild.localPosition = new Vector3(fristTabTrans.localPosition.x+j*N_TabBtnOffsetX , fristTabTrans.localPosition.y, fristTabTrans.localPosition.z);

                j++;
            }
        }
    }
}
