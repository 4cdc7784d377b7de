/*
 * Shows a horizontal, scrollable list of weapon cards and keeps each card in step with that
 * weapon's skill tree. Opening the window or regaining focus runs InitWindowDetial, which picks
 * the weapons to show, builds their cards and fills m_weaponCardList (skill tree to card). It then
 * fills the cards and moves the scroll camera toward an equipped weapon whose skill can level up.
 * The two events registered in CreateWindow refresh the cards, but only while the window is open.
 * Clicking a card sets PSkillSys.Instance.m_currentTree and opens the second skill window; the
 * unlock button passes the weapon's id to the unlock window.
 */
using UnityEngine;


using System.Collections.Generic;



public class HandleFirstSkillWindow : TopBarRoot
{
    /// <summary>
    /// Cleared and refilled on every InitWindowDetial; RefreshData, SetStaticText, GetSkillTree and
    /// the centering indices all enumerate it.
    /// </summary>
    public Dictionary<PSkillSys.PSkillTree, Transform> m_weaponCardList = new Dictionary<PSkillSys.PSkillTree, Transform>();    
    /// <summary>
    /// Name of the UI item prefab that CreateWindow loads and that every card is built from.
    /// </summary>
    string m_weaponName = "weapon_card";
    /// <summary>
    /// Created only the first time InitWindowDetial runs, then reused on every later open or focus.
    /// </summary>
    TortaDorScollView m_weaponScrollView;
    /// <summary>
    /// Passed to the TortaDorScollView constructor; only x is nonzero, which suits the horizontal
    /// layout.
    /// </summary>
    Vector2 m_scale = new Vector2(296.4f, 0);

    GameObject m_weaponGB;


    /// <summary>
    /// Camera settings are applied before base.InitWindow; the card list is built only when open is
    /// true.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {

        // 根据需求对相机进行定制

        InitCamera(
            open,  // 打开
            true,  // 开启模糊
            true,  // 开启序列角色
            true   // 开启序列摄像机
        );
        base.InitWindow(open, state);

        if ( open )
        {
            InitWindowDetial();
            StartCoroutine(YieldResetCameraEnbaled());
        }
            
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();  

        // Loaded once when the window is created; each scroll view card is made from this prefab.
        m_weaponGB = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem , m_weaponName , RessStorgeType.RST_Never );

        // Both handlers call RefreshData, which returns at once while the window is closed.
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_RefreshFirstSkillWindow, delegate(EEventType eventId, object p1, object p2) { RefreshData(); });
        GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.UI_Msg_OnSkillPointChange, delegate(EEventType eventId, object p1, object p2) { RefreshData(); });
    }

    void InitWindowDetial()
    {
        // Sorting comes first, so card order follows the sorted m_weaponList.
        PSkillSys.Instance.SortSkillTreeList();
        // Needed because this method runs again on focus; Dictionary.Add throws on a duplicate
        // key.
        m_weaponCardList.Clear();
 
        if(m_weaponScrollView == null)
        {
            Transform weaponRootView = GetTrans("scroll_view_root");

            BoxCollider boxCC = weaponRootView.GetComponent<BoxCollider>();
            // Widens the drag collider to the maximum UI screen width and keeps its height and
            // depth.
            boxCC.size = new Vector3(TortaDorWindowMgr.Instance.GetScreenUIMaxScreenWidth(), boxCC.size.y, boxCC.size.z);
            
            m_weaponScrollView = new TortaDorScollView(weaponRootView , m_weaponGB ,  m_scale , ScrollViewDirection.SVD_Horizontal , 1 , 0 );
        }

        // Holds indices into m_weaponList, not ids. A weapon is listed if it is unlocked or the
        // player's level reaches its m_displayLevel; a locked weapon with display level 10 stays
        // hidden at player level 9.
        List<int> allWeaponidList = new List<int>();
        for (int i = 0; i < PSkillSys.Instance.m_weaponList.Count; i++)
        {
            if (EquipSys.Instance.CheckHasUnlockWeapon(PSkillSys.Instance.m_weaponList[i].m_id)
                || CPlayer.GetSelf().m_level >= PSkillSys.Instance.m_weaponList[i].m_displayLevel) 
            {
                allWeaponidList.Add(i);
            }
        }
        
        var allWeaponCount = allWeaponidList.Count;
        // Asks for one card per listed weapon; card i belongs to m_weaponList[allWeaponidList[i]].
        List<Transform> weaponCardList = m_weaponScrollView.GetScrollView(allWeaponCount);

        if (weaponCardList.Count > 0)//用来战士标识下，是否可用
        {
            // Only the first card gets its fillWidget turned on.
            SetActive(weaponCardList[0].Find("fillWidget"), true);
        }
        
        Vector3 basePos = m_weaponScrollView.GetCamera().transform.localPosition;
        // Shifts the camera right by 170 for Arab layout and left by 100 otherwise; any later
        // branch that assigns mainDefalutOffset replaces this position.
        if (LocalSys.Instance.IsArab)
        {
            m_weaponScrollView.GetCamera().transform.localPosition = new Vector3(basePos.x + 170f, basePos.y, basePos.z);
        }
        else
        {
            m_weaponScrollView.GetCamera().transform.localPosition = new Vector3(basePos.x - 100, basePos.y, basePos.z);
        }

        //添加字典里
        for (int i = 0; i < allWeaponCount; i++)
        {
            var weaponCard = weaponCardList[i];
            // Throws if the same skill tree object appears twice among the listed weapons.
            m_weaponCardList.Add(PSkillSys.Instance.m_weaponList[allWeaponidList[i]], weaponCard);
        }
        
        // Runs after the dictionary is filled, because both calls enumerate it.
        SetStaticText();
        RefreshData();

        InitTopBar();

        // These indices are 1-based, since they are incremented before the id test; an equipped
        // weapon that is third in the dictionary gives 3.
        int mainWeaponIndex = 0;
        int secondWeaponIndex = 0;
        bool hasShowedMaxwearpon = false;//已设置第一把武器
        bool hasShownWeaponCanUp = false;//第一把武器可升级
        bool hasShowedMaxSwearpon = false;//已设置第二把武器
        bool hasShownSWeaponCanUp = false;//第二把武器可升级

        var mainDefalutOffset = new Vector3(-100, 0, 0);
        var mainDefalutOffset2 = new Vector2(100, 0); //武器可升级滚到中间

        
        // With neither weapon slot set, the camera simply goes to the default offset.
        if (EquipSys.Instance.GetCurMainWeaponSet() == 0 && EquipSys.Instance.GetCurSecondaryWeaponSet() ==0)
        {
            m_weaponScrollView.GetCamera().transform.localPosition = mainDefalutOffset;
        }
        else
        {
            if (EquipSys.Instance.GetCurMainWeaponSet() != 0)
            {
                hasShowedMaxwearpon = true;
                foreach (var pair in m_weaponCardList)
                {
                    ++mainWeaponIndex;
                    if (pair.Key.m_id == EquipSys.Instance.GetCurMainWeaponSet())
                    {
                        if (!PSkillSys.Instance.IsWeaponHasSkillCanLvUp(pair.Key))
                        {
                            break;
                        }
                        hasShownWeaponCanUp = true;
                        break;
                    }
                }
            }
            if (EquipSys.Instance.GetCurSecondaryWeaponSet() != 0)
            {
                hasShowedMaxSwearpon = true;
                foreach (var pair in m_weaponCardList)
                {
                    ++secondWeaponIndex;
                    if (pair.Key.m_id == EquipSys.Instance.GetCurSecondaryWeaponSet())
                    {
                        if (!PSkillSys.Instance.IsWeaponHasSkillCanLvUp(pair.Key))
                        {
                            break;
                        }
                        hasShownSWeaponCanUp = true;
                        break;
                    }
                }
            }
            
            //第一把武器有，则在第一把武器中，第二次为次，其他的为原始位置。
            if (hasShowedMaxwearpon)
            {
                // Order of choice: center the main weapon if it has a skill that can level up,
                // otherwise the secondary weapon if it can, otherwise use the default offset.
                if (hasShownWeaponCanUp)
                {
                    // Receives the card count, the 1-based index and a (100, 0) horizontal offset.
                    m_weaponScrollView.SetIndexCenterWithHorizontalOffset(m_weaponCardList.Count, mainWeaponIndex, mainDefalutOffset2);
                }
                else if (hasShowedMaxSwearpon)
                {
                    if (hasShownSWeaponCanUp)
                    {
                        m_weaponScrollView.SetIndexCenterWithHorizontalOffset(m_weaponCardList.Count, secondWeaponIndex, mainDefalutOffset2);
                    }
                    else
                    {
                        m_weaponScrollView.GetCamera().transform.localPosition = mainDefalutOffset;
                    }
                }
                else
                {
                    m_weaponScrollView.GetCamera().transform.localPosition = mainDefalutOffset;
                }
            }
            else if (hasShowedMaxSwearpon)
            {
                //第一把武器没有，则在第二把武器中，第二期为次，其他的为原始位置。
                if (hasShownSWeaponCanUp)
                {
                    m_weaponScrollView.SetIndexCenterWithHorizontalOffset(m_weaponCardList.Count, secondWeaponIndex, mainDefalutOffset2);
                }
                else
                {
                    m_weaponScrollView.GetCamera().transform.localPosition = mainDefalutOffset;
                }
            }
            else
            {
                m_weaponScrollView.GetCamera().transform.localPosition = mainDefalutOffset;
            }
        }
        
        
        // Called after the layout and camera position are settled.
        TriggerNewPlayerGuideUIWindow();

        // The title is hidden when IsMIRALIO is true and shown otherwise.
        if (LocalSys.Instance.IsMIRALIO)
        {
            SetActive(GetTrans("window_title"), false);
        }
        else
        {
            SetActive(GetTrans("window_title"), true);
        }
    }

    /// <summary>
    /// Gives every card's button_name label the ET_S_Unlock text.
    /// </summary>
    void SetStaticText()
    {
        foreach (var pair in m_weaponCardList)
        {
            Transform weaponCard = pair.Value;
            SetLabel(GetTrans(weaponCard, "button_name"), TextData.GetText(EnumText.ET_S_Unlock));
        }
    }

    void RefreshData()
    {
        // Event handlers may fire while the window is closed; the refresh is skipped then.
        if(!m_open)
        {
            return;
        }

        foreach (var pair in m_weaponCardList)
        {
            SetDataToPrefab(pair.Key, pair.Value);
        }
    }

    void SetDataToPrefab(PSkillSys.PSkillTree tree, Transform trans)
    {
        bool hasUnlock = EquipSys.Instance.CheckHasUnlockWeapon(tree.m_id);
        // The red dot appears only on the equipped main or secondary weapon, and only when one of
        // its skills can level up or advance.
        if (tree.m_id == EquipSys.Instance.GetCurMainWeaponSet() || tree.m_id == EquipSys.Instance.GetCurSecondaryWeaponSet())
        {
            SetActive(GetTrans(trans, "red"), PSkillSys.Instance.IsWeaponHasSkillCanLvUp(tree) || PSkillSys.Instance.IsWeaponHasSkillCanAdvUp(tree));
        }
        else
        {
            SetActive(GetTrans(trans, "red"), false);
        }

        SetSprite(GetTrans(trans, "name"), tree.m_nameIcon);
        SetSprite(GetTrans(trans, "weapon_pic"), tree.m_weaponIcon);
        SetLabel(GetTrans(trans, "note"), tree.m_attackType);
        SetLabel(GetTrans(trans, "label_hardness"), tree.m_hardness);

        SetGray(GetTrans(trans, "name"), !hasUnlock);
        UIWidget uiWidGray = GetTrans(trans, "note").gameObject.GetComponent<UIWidget>();
        if(uiWidGray != null)
        {
            if (hasUnlock)
            { 
                // Unlocked cards get a dark brown note color and locked cards get black.
                uiWidGray.color = new Color( 53 / 255.0f , 34 / 255.0f , 19 / 255.0f , 1);
            }
            else
            {
                uiWidGray.color = new Color(0 / 255.0f, 0 / 255.0f, 0 / 255.0f, 1);
            }
             
        }
   
        SetActive(GetTrans(trans, "btm"), hasUnlock);
        SetActive(GetTrans(trans, "lock_btm"), !hasUnlock);

        SetGray(GetTrans(trans, "bg"), !hasUnlock, false);
        SetGray(GetTrans(trans, "weapon_pic"), !hasUnlock, false);

        if (!hasUnlock)
        {
            //检查是否折扣
            float discount = EquipSys.Instance.GetdiscountInfo(tree.m_id)*10;
            // The discount is scaled by 10: 0.8 becomes 8 and shows "8", while 1.0 becomes 10 and
            // hides the label, as does any value above 1.
            if (discount >= 10)
            {
                SetActive(GetTrans(trans, "discountlabel"), false);
            }
            else
            {
                SetActive(GetTrans(trans, "discountlabel"), true);
                SetLabel(GetTrans(trans, "discount_value"), discount.ToString());
            }
            
            // Locked cards show the unlock text, formatted with the weapon's name.
            SetLabel(GetTrans(trans, "unlock_info"), TextData.GetText(EnumText.ET_S_Unlock, tree.m_name));
        }
        
        if (hasUnlock)
        {
            // An m_buffId of -1 means the weapon has no current buff, so the no_buff label is
            // shown.
            if (tree.m_buffId == -1) // 没有BUFF
            {
                SetActive(GetTrans(trans, "current_buff"), false);
                SetActive(GetTrans(trans, "no_buff"), true);
                SetLabel(GetTrans(trans, "no_buff"), TextData.GetText(EnumText.ET_S_NOBUFF));
            }
            else
            {
                SetActive(GetTrans(trans, "no_buff"), false);
                SetActive(GetTrans(trans, "current_buff"), true);

                SetLabel(GetTrans(trans, "attr_topic"), TextData.GetText(EnumText.ET_S_BUFF_TITLE));
                SetLabel(GetTrans(trans, "level_value"), tree.m_level.ToString());
                ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
                // Looks up the buff row by m_buffId in the ResBuffList table and shows its remark
                // text.
                zenrelin.ResBuff res = (zenrelin.ResBuff)resourceSys.GetEntry<zenrelin.ResBuffList>(tree.m_buffId);
                SetLabel(GetTrans(trans, "attr_value"), res.remark);

                SetMiddle(GetTrans(trans, "curr_buffDesc"), new Vector2(-4, 0), 0);
            }

            // An m_ownPointOfNextBuff of -1 means there is no next buff; the bar is shown full.
            if (tree.m_ownPointOfNextBuff == -1) // 没有下一个BUFF
            {
                SetActive(GetTrans(trans, "next_buff"), false);
                SetSlider(GetTrans(trans, "progress_bar"), 1);
            }
            else
            {
                SetActive(GetTrans(trans, "next_buff"), true);
             
                SetLabel(GetTrans(trans, "next_attr_topic"), tree.m_ownPointOfNextBuff);
                SetLabel(GetTrans(trans, "next_attr_value"), TextData.GetText(EnumText.ET_S_CommanderPass, tree.m_needPointOfNextBuff.ToString()));            
                // Float division gives the progress fraction: 3 owned of 5 needed sets the slider
                // to 0.6.
                SetSlider(GetTrans(trans, "progress_bar"), tree.m_ownPointOfNextBuff * 1.0f / tree.m_needPointOfNextBuff);
            }
        }
    }

    /// <summary>
    /// Finds a tree by a linear search over the values; it returns null when the transform is not a
    /// card.
    /// </summary>
    PSkillSys.PSkillTree GetSkillTree(Transform trans)
    {
        foreach (var pair in m_weaponCardList)
        {
            if (pair.Value == trans)
                return pair.Key;
        }

        return null;
    }
    
    //==================================================================
    // 每个界面都会有一些回调，解除封装，使程序独立
    //==================================================================
    protected override void HandleWidgetClick(GameObject gb)
    {
        // 以下的拦截，必须有，不然Touch穿透了，回调函数会有问题
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string sName = gb.name;

        // Cards are clones of the weapon_card prefab, so Unity gives them the "(Clone)" suffix.
        if (("weapon_card(Clone)" == sName))
        {
            // m_currentTree is set before the unlock check, so it keeps its new value even when a
            // locked card is clicked.
            PSkillSys.Instance.m_currentTree = GetSkillTree(gb.transform);
            if (!EquipSys.Instance.CheckHasUnlockWeapon(PSkillSys.Instance.m_currentTree.m_id))
                return;            
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.second_skill_ui_window, true);            
        }
        else if ("btn_unlock" == sName)
        {
            // The unlock button sits two levels below its card, so parent.parent is the card
            // transform.
            WeaponUnlockUIWindow.SetData(GetSkillTree(gb.transform.parent.parent).m_id);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.weapon_unlock_ui_window, true);            
        }
    }

   

    protected override void OnFucus()
    {
        base.OnFucus();
        // Rebuilds the whole list on focus, so weapons unlocked in another window show up here.
        InitWindowDetial();//托管武器的解锁
    }

    public override void SetScrollViewCanDrag(bool canDrag)
    {
        // Only forwarded once the scroll view exists, which is after InitWindowDetial has run.
        base.SetScrollViewCanDrag(canDrag);
        if(m_weaponScrollView!=null)
        {
            m_weaponScrollView.SetCanDrag(canDrag);
        }
    }     
}
