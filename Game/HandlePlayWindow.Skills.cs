/*
 * Drives the battle HUD's skill area: consume-skill charge pips, the weapon-swap animations and
 * the icon and charge refreshes they trigger, the peerless (rage) button, and HP bars and name
 * plates for the player and player-like creatures. InitConsumeSkillValue stores the shared
 * m_consumeSkillList and gives each entry the names of its UI nodes; later refreshes read and
 * rewrite those names. ChangeWeaponBtnBg starts tweens, and their finish callbacks
 * (MainWeaponPlayOver, OffHandPlayOver, ChangeWeaponSkillIcon, ChangePeerlessBg1/2) do the work
 * once the animation ends. InitChangeWeaponRoot must run before any swap, because the swap reads
 * the tween fields it fills. Flags such as m_needSelectCur, m_isMain, m_IsMainWeapon and
 * m_changCount carry state between these calls.
 */
using System;
using System.Collections.Generic;
using zenrelin;
using UnityEngine;

public partial class HandlePlayWindow : WindowRoot
{
    /// <summary>
    /// Gives each consume skill its button, cover and energy node names. Key "5" is the defense
    /// button. Any other key is parsed as a slot number, and weapon type 1 moves it to the second
    /// row by adding 5, so key "2" with type 1 becomes "skill7Root". A key that is not numeric
    /// makes int.Parse throw.
    /// </summary>
    void InitConsumeSkillValue(List<ConsumeSkillData> consumeSkillList)
    {
        // The list is kept by reference, so the name and charge changes made later in this class
        // land on these same entries.
        m_consumeSkillList = consumeSkillList;
        Transform bt_right = GetTrans("bt_right");
        for (int i = 0; i < consumeSkillList.Count; i++)
        {
            int key = 0;
            if (consumeSkillList[i].m_skillKey != "5")
            {
                if (consumeSkillList[i].m_weaponType == 1)
                {
                    key = int.Parse(consumeSkillList[i].m_skillKey) + 5;
                }
                else
                {
                    key = int.Parse(consumeSkillList[i].m_skillKey);
                }
                consumeSkillList[i].m_uiButtonRoot = "skill" + key + "Root";
                consumeSkillList[i].m_uiButtonConver = "skill" + key + "Cover";
                consumeSkillList[i].m_energyBtn = "skill" + key + "energy";

                OnSetConsumeTime(consumeSkillList[i]);
            }
            else
            {
                // Flags that a defense consume skill was set up from this list.
                m_isInitDefenseCSkill = true;
                consumeSkillList[i].m_uiButtonRoot = "defenseRoot";
                consumeSkillList[i].m_uiButtonConver = "defenseCover";
                consumeSkillList[i].m_energyBtn = "defenseEnergy";

                // m_consumeSkillList is the same list as the parameter after the assignment above.
                // Pips are drawn for the defense entry only if it belongs to the main weapon set
                // now in hand. Otherwise its energy node under bt_right is hidden.
                if (m_consumeSkillList[i].m_weaponSet == EquipSys.Instance.GetCurMainWeaponSet())
                {
                    OnSetConsumeTime(consumeSkillList[i]);
                }
                else
                {
                    SetActive(GetTrans(bt_right, consumeSkillList[i].m_energyBtn), false);
                }
            }
        }
    }

    /// <summary>
    /// Draws up to three charge pips, named "0" to "2", under the skill's energy node. A pip is
    /// shown if its index is below m_totalConsumeTime, and its "on" child is lit if the index is
    /// below m_currentConsumeTime. With total 2 and current 1: pip 2 is hidden, pip 1 is shown but
    /// unlit, and pip 0 is shown and lit. A total above 3 still shows only three pips.
    /// </summary>
    void OnSetConsumeTime(ConsumeSkillData SkillBuffData)
    {
        Transform root1 = null;
        // The energy node is looked up under the skill's own root. If either node is missing,
        // nothing is changed.
        root1 = GetTrans(GetTrans(SkillBuffData.m_uiButtonRoot), SkillBuffData.m_energyBtn);
        if (root1 != null)
        {
            SetActive(root1, true);
            // Going from the highest index down gives the same result as going up, because each
            // pip is decided only from its own index.
            for (int index = 2; index >= 0; index--)
            {
                Transform child1 = TortaDorUITools.GetTrans(root1, index.ToString());
                if (child1 != null)
                {
                    // A pip within the total is reactivated here, since an earlier refresh may
                    // have hidden it.
                    if (index <= SkillBuffData.m_totalConsumeTime - 1)
                    {
                        SetActive(child1, true);
                    }
                    // Indexes at or above the current count are unlit. Those also at or above the
                    // total are hidden, which undoes any activation by the earlier check.
                    if (index > SkillBuffData.m_currentConsumeTime - 1)
                    {
                        SetActive(TortaDorUITools.GetTrans(child1, "on"), false);
                        if (index > SkillBuffData.m_totalConsumeTime - 1)
                        {
                            SetActive(child1, false);
                        }
                    }
                    else
                    {
                        SetActive(TortaDorUITools.GetTrans(child1, "on"), true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Refreshes one consume skill's button. The method returns at once unless the main weapon set
    /// is 6. The button root is grayed when no charges are left and ungrayed otherwise, then the
    /// pips are redrawn.
    /// </summary>
    void ChangeConsumeSkillValue(ConsumeSkillData consumeSkillData, bool isChangeWeapon = false)
    {
        if (EquipSys.Instance.GetCurMainWeaponSet() != 6)
        {
            return;
        }

        // The root is searched under bt_right. A missing node only skips the gray toggle, and the
        // pips are still redrawn.
        Transform root = TortaDorUITools.GetTrans(GetTrans("bt_right"), consumeSkillData.m_uiButtonRoot);

        if (consumeSkillData.m_currentConsumeTime <= 0)
        {
            if (root != null)
            {
                SetGrayConsumeSkill(root, true, false, true);
            }
        }
        else
        {
            if (root != null)
            {
                SetGrayConsumeSkill(root, false, false, true);
            }

        }
        OnSetConsumeTime(consumeSkillData);

        // On a weapon change while auto-attack is running, the energy node is shown only for
        // entries that belong to the current main set. Entries of the other set are hidden right
        // after their pips were drawn.
        if (isChangeWeapon && AutoAttackSys.instance.m_currentAAT != AutoAttackSys.AutoAttackType.AAT_None)
        {
            Transform root1 = null;
            root1 = GetTrans(GetTrans(consumeSkillData.m_uiButtonRoot), consumeSkillData.m_energyBtn);
            if (root1 != null)
            {
                if (consumeSkillData.m_weaponSet != EquipSys.Instance.GetCurMainWeaponSet())
                {
                    SetActive(root1, false);
                    return;
                }
                SetActive(root1, true);
            }
        }
    }

    /// <summary>
    /// Runs after a weapon swap finishes. It refills every consume skill to its total, clears
    /// m_recoveryValue, and moves auto-attack slots between rows. Then it refreshes each entry and
    /// shows the defense energy node only if a defense skill belongs to the chosen set.
    /// </summary>
    void HandleConsumeSkillChangeWeapon(bool isAutoAttack = false, bool isMain = false)
    {
        bool haveDefense = false;
        Transform defenseRoot = GetTrans("defenseRoot");
        // The secondary set is used by default. After a swap started with type 1, m_needSelectCur
        // switches this one refresh to the main set and clears the flag, so the next refresh uses
        // the secondary set again.
        int currentSet = EquipSys.Instance.GetCurSecondaryWeaponSet();

        if (m_needSelectCur)
        {
            currentSet = EquipSys.Instance.GetCurMainWeaponSet();
            m_needSelectCur = false;
        }
        for (int i = 0; i < m_consumeSkillList.Count; i++)
        {
            if (m_consumeSkillList[i].m_skillKey == "5" && m_consumeSkillList[i].m_weaponSet == currentSet)
            {
                haveDefense = true;
            }
            // Charges are refilled for all entries, defense included, whatever their weapon set.
            m_consumeSkillList[i].m_currentConsumeTime = m_consumeSkillList[i].m_totalConsumeTime;
            m_consumeSkillList[i].m_recoveryValue = 0;
            // In auto-attack mode each slot changes rows, because the hands swap without the
            // rotation animation. The old slot is reset before the entry is renamed.
            if (isAutoAttack && m_consumeSkillList[i].m_skillKey != "5")
            {
                string tmpStr = m_consumeSkillList[i].m_uiButtonRoot;
                // Reads the single digit after the five-letter "skill" prefix, for example
                // "skill2Root" gives "2". A slot of 1 to 4 moves up by 5 (2 becomes 7) and 6 to 9
                // moves down by 5 (8 becomes 3). A two-digit slot would be read wrongly, and a
                // name shorter than six characters throws.
                string currentStr = tmpStr.Substring(5, 1);
                int content = int.Parse(currentStr);
                if (content < 5)
                {
                    int content1 = int.Parse(currentStr) + 5;
                    currentStr = content1.ToString();
                }
                else if (content > 5)
                {
                    currentStr = (int.Parse(currentStr) - 5).ToString();
                }

                Transform skillRoot = GetTrans(m_consumeSkillList[i].m_uiButtonRoot);
                // The old slot is ungrayed, its energy node hidden and its cover label shown, so
                // no stale charge display stays behind.
                SetGrayConsumeSkill(skillRoot, false, false, true);

                Transform skillEnergyBtn = GetTrans(m_consumeSkillList[i].m_energyBtn);
                SetActive(skillEnergyBtn, false);

                Transform cover = GetTrans(m_consumeSkillList[i].m_uiButtonConver);
                if (cover != null)
                {
                    SetActive(TortaDorUITools.GetTrans(cover, "label"), true);
                }
                // The new names point at the other row. ChangeConsumeSkillValue below therefore
                // draws the pips and gray state on the slot the skill now occupies.
                m_consumeSkillList[i].m_uiButtonRoot = "skill" + currentStr + "Root";
                m_consumeSkillList[i].m_uiButtonConver = "skill" + currentStr + "Cover";
                m_consumeSkillList[i].m_energyBtn = "skill" + currentStr + "energy";

                SetActive(GetTrans(m_consumeSkillList[i].m_energyBtn), true);
            }
            // Passing true lets ChangeConsumeSkillValue hide energy nodes of entries from the
            // other set while auto-attack is on.
            ChangeConsumeSkillValue(m_consumeSkillList[i], true);
        }

        if (haveDefense)
        {
            SetActive(GetTrans(defenseRoot, "defenseEnergy"), true);
        }
        else
        {
            SetActive(GetTrans(defenseRoot, "defenseEnergy"), false);
        }
    }

    /// <summary>
    /// Fills both summon slots, 4 and 9 (one in each row), with the icon of the combo bound to key
    /// "4". If no combo is found, nothing changes.
    /// </summary>
    void SetSummonSkill()
    {
        CCombo combo = CComboMgr.GetComboByWeaponAndKey(PSkillSys.Instance.m_weaponList, 0, "4", 0, "self");
        if (combo != null)
        {
            Transform bt_right = GetTrans("bt_right");
            // The loop runs twice, once for index 4 and once for index 9.
            for (int i = 0; i < 2; i++)
            {
                int index = 4;
                if (i == 1)
                {
                    index = 9;
                }
                string iconname = combo.m_skill.m_iconName;

                string skillBtn = "skill" + index + "Btn";
                Transform skillBtnTra = GetTrans(skillBtn);
                // FindChild throws if the skill button node itself is missing.
                Transform btn = skillBtnTra.FindChild("btn_bg");
                Transform skillRoot = GetTrans(bt_right, "skill" + index + "Root");
                // The slot is unlocked once the account level reaches the configured opening
                // level, or during a cutscene. Below that level the lock and an "Lv.N" label are
                // shown. The icon is loaded in both cases, so a locked slot still shows which
                // skill it holds.
                if (CAccMgr.Instance.Level >= ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount1Lv) || GameState.GetGameType() == GameType.TYPE_CutScene)
                {
                    SetActive(GetTrans(skillRoot, "label"), false);
                    SetActive(GetTrans("skill" + index + "Lock"), false);
                    LoadIcon(btn, iconname);
                }
                else
                {
                    SetActive(GetTrans("skill" + index + "Lock"), true);
                    SetActive(GetTrans(skillRoot, "label"), true);
                    SetLabel(GetTrans(skillRoot, "label"), "Lv." +
                        ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount1Lv).ToString());
                    LoadIcon(btn, iconname);
                }
            }
        }
    }

    /// <summary>
    /// Sets up skill rows and buttons when the window opens. The swap button is hidden first and
    /// shown again by InitWeaponChangeBg only if a second set exists.
    /// </summary>
    void InitSkillBg()
    {
        SetActive(GetTrans("changeWeaponRoot"), false);

        SetSummonSkill();

        int set = EquipSys.Instance.GetCurMainWeaponSet();
        // A cutscene always uses set 1, whatever is equipped.
        if (GameState.GetGameType() == GameType.TYPE_CutScene)
        {
            set = 1;
        }
        // m_IsMainWeapon decides which set gets the row starting at slot 1 and which gets the row
        // starting at slot 6. The secondary set below always takes the other row.
        if (set != 0)
        {
            if (m_IsMainWeapon)
            {
                SetSkillList(set, 1);
            }
            else
            {
                SetSkillList(set, 6);
            }
        }

        // Called even when the set is 0. InitPeerlessBg then changes icons only if a key "6" skill
        // exists for that set.
        InitPeerlessBg(set);

        set = EquipSys.Instance.GetCurSecondaryWeaponSet();

        // With no offhand equipped, a temp UI value that equals true.ToString() ("True") makes the
        // offhand row use the set read from the equipment table entry built here.
        if (set == 0)
        {
            string str = UITempDataPool.GetData(EnumUITempData.ETD_OffhandUseDefaultWeapon) as string;
            if (!NullUtil.IsNull(str))
            {
                if (str.Equals(true.ToString()))
                {
                    EquipData equipData = new EquipData(809000);
                    set = equipData.m_tableData.set;
                }
            }
        }

        // The second row is also built when no set was found but the finished level data lists
        // more than one weapon id.
        if (set != 0 || (set == 0 && CFightInfoSys.Instance.m_finishLevelData.m_useWeaponIDList.Count > 1))
        {
            if (m_IsMainWeapon)
            {
                SetSkillList(set, 6);
            }
            else
            {
                SetSkillList(set, 1);
            }
            InitWeaponChangeBg();
        }

        InitDefenseBtnBg();
    }

    /// <summary>
    /// Hides the defense button's cover so the button starts uncovered.
    /// </summary>
    void InitDefenseBtnBg(int set = -1)
    {
        Transform defense = GetTrans("defenseRoot");
        SetActive(GetTrans(defense, "defenseCover"), false);
    }

    /// <summary>
    /// Loads the icon of the weapon set's key "6" skill into both the enabled and the disabled
    /// peerless buttons, so both states show the same skill. In a cutscene the skill tree comes
    /// from the "Player" scene object, and GameObject.Find returns null if that object is absent,
    /// so the next call would throw.
    /// </summary>
    void InitPeerlessBg(int weaponSet)
    {
        PSkillSys.PSkill peerlessSkill = null;
        if (GameState.m_currentGameType == GameType.TYPE_CutScene)
        {
            Creature m_cutSceneHero = GameObject.Find("Player").GetComponent<Creature>();
            peerlessSkill = PSkillSys.Instance.GetSkillByWeaponAndKey(
                    m_cutSceneHero.m_creatureData.m_skill_tree_list,
                    weaponSet, "6");
        }
        else
        {
            peerlessSkill = PSkillSys.Instance.GetSkillByWeaponAndKey(PSkillSys.Instance.m_weaponList,
                weaponSet, "6");
        }

        if (peerlessSkill != null)
        {
            Transform peerlessBtn = GetTrans("peerlessBtn");
            Transform peerlessBtnBg = peerlessBtn.FindChild("btn_bg");
            this.LoadIcon(peerlessBtnBg, peerlessSkill.m_icon);
            Transform peerlessBtnDisable = GetTrans("peerlessDisable");
            Transform peerlessBtnDisableBg = peerlessBtnDisable.FindChild("btn_bg");
            this.LoadIcon(peerlessBtnDisableBg, peerlessSkill.m_icon);
        }
    }

    /// <summary>
    /// Shows the weapon-swap button with the icon of the combo bound to key "10", uncovered and
    /// ungrayed. It does nothing in a cutscene or when no combo is found.
    /// </summary>
    void InitWeaponChangeBg()
    {
        if (GameState.GetGameType() == GameType.TYPE_CutScene)
        {
            return;
        }
        CCombo combo = CComboMgr.GetComboByWeaponAndKey(PSkillSys.Instance.m_weaponList,
            0, "10", 0, "self");
        if (combo != null)
        {
            string iconname = combo.m_skill.m_iconName;

            Transform changeWeaponBtn = GetTrans("changeWeaponBtn");
            Transform changeWeaponBtnBg = changeWeaponBtn.FindChild("btn_bg");
            SetActive(GetTrans("changeWeaponRoot"), true);
            SetActive(GetTrans("changeWeaponCover"), false);
            SetGray(GetTrans("changeWeaponBtn"), false);

            UISprite sp = changeWeaponBtnBg.GetComponent<UISprite>();
            if (sp != null)
            {
                sp.spriteName = iconname;
            }
        }
    }

    /// <summary>
    /// Caches the hand nodes and picks their tweens by exact duration. A 0.3 s rotation is used for
    /// manual swaps. For auto-attack swaps, a 0.21 s position tween is the first leg and a 0.22 s
    /// one the second. If several tweens share a duration, the last one wins, and if none matches,
    /// the field stays unset.
    /// </summary>
    private void InitChangeWeaponRoot()
    {
        mainWeapon = GetTrans("mainhand");
        offhandWeapon = GetTrans("offhand");
        autoOffHand = GetTrans("autooffhand");
        autoMainHand = GetTrans("automainhand");

        // Rotation arrays are read only on the first call, while the position arrays below are
        // read again on every call.
        if (mainWeaponRotations == null)
            mainWeaponRotations = mainWeapon.GetComponents<TweenRotation>();
        if (offHandWeaponRotations == null)
            offHandWeaponRotations = offhandWeapon.GetComponents<TweenRotation>();
        for (int i = 0; i < mainWeaponRotations.Length; i++)
        {
            if (mainWeaponRotations[i].duration == 0.3f)
            {
                mainWeaponRotation = mainWeaponRotations[i];
            }
        }
        for (int i = 0; i < offHandWeaponRotations.Length; i++)
        {
            if (offHandWeaponRotations[i].duration == 0.3f)
            {
                offhandWeaponRotation = offHandWeaponRotations[i];
            }
        }
        autoMainHandPos = autoMainHand.GetComponents<TweenPosition>();
        autoOffHandPos = autoOffHand.GetComponents<TweenPosition>();
        for (int i = 0; i < autoMainHandPos.Length; i++)
        {
            if (autoMainHandPos[i].duration == 0.21f)
            {
                autoMainHandPos1 = autoMainHandPos[i];
            }
            else if (autoMainHandPos[i].duration == 0.22f)
            {
                autoMainHandPos2 = autoMainHandPos[i];
            }
        }
        for (int i = 0; i < autoOffHandPos.Length; i++)
        {
            if (autoOffHandPos[i].duration == 0.21f)
            {
                autoOffHandPos1 = autoOffHandPos[i];
            }
            else if (autoOffHandPos[i].duration == 0.22f)
            {
                autoOffHandPos2 = autoOffHandPos[i];
            }
        }

    }

    /// <summary>
    /// Starts a weapon-swap animation. m_isInChangeState stays true for 0.8 s through a timer. Type
    /// 1 makes the next consume refresh use the main set.
    /// </summary>
    void ChangeWeaponBtnBg(int type)
    {
        m_isInChangeState = true;
        TimerSys.Instance.AddTimerEventByLeftTime(delegate()
        {
            m_isInChangeState = false;
        }, 0.8f);
        // With auto-attack off, both hands rotate and the peerless button uses its 0.15 s tween.
        // MainWeaponPlayOver and OffHandPlayOver run when the rotations finish.
        if (AutoAttackSys.instance.m_currentAAT == AutoAttackSys.AutoAttackType.AAT_None)
        {
            mainWeaponRotation.ResetToBeginning();
            mainWeaponRotation.PlayForward();
            mainWeaponRotation.AddOnFinished(MainWeaponPlayOver);
            offhandWeaponRotation.ResetToBeginning();
            offhandWeaponRotation.PlayForward();
            if (type == 1)
            {
                m_needSelectCur = true;
            }
            offhandWeaponRotation.AddOnFinished(OffHandPlayOver);
            HandlePeerlessAnim(0.15f);

            // m_changCount counts manual swaps in pairs: the first swap sets it to 1 and
            // m_IsMainWeapon to false, the second sets it back to 0 and m_IsMainWeapon to true.
            // m_IsMainWeapon is therefore true after an even number of manual swaps.
            m_changCount++;
            if (m_changCount == 2)
            {
                m_IsMainWeapon = true;
                m_changCount = 0;
            }
            else
            {
                m_IsMainWeapon = false;
            }
        }
        else
        {
            // m_isMain is copied from m_IsMainWeapon only while m_isFirstChange is set. Otherwise
            // the value from the previous auto swap is reused.
            if (m_isFirstChange)
            {
                if (m_IsMainWeapon)
                {
                    m_isMain = true;
                }
                else
                {
                    m_isMain = false;
                }
            }
            // The first leg of the matching hand's slide plays. ChangeWeaponSkillIcon runs when it
            // ends, and the peerless button uses its 0.21 s tween.
            if (!m_isMain)
            {
                autoOffHandPos1.ResetToBeginning();
                autoOffHandPos1.PlayForward();
                autoOffHandPos1.AddOnFinished(ChangeWeaponSkillIcon);
                HandlePeerlessAnim(0.21f);
            }
            else
            {
                autoMainHandPos1.ResetToBeginning();
                autoMainHandPos1.PlayForward();
                autoMainHandPos1.AddOnFinished(ChangeWeaponSkillIcon);
                HandlePeerlessAnim(0.21f);
            }
        }

    }

    /// <summary>
    /// Sets the flag so the next auto-attack swap copies m_isMain from m_IsMainWeapon again.
    /// </summary>
    private void ChangeWeaponState()
    {
        m_isFirstChange = true;
    }


    /// <summary>
    /// Second stage of an auto-attack swap. It plays the 0.22 s return slide of the same hand,
    /// moves the consume skills to the other row, then swaps the button icons between rows.
    /// </summary>
    void ChangeWeaponSkillIcon()
    {
        if (!m_isMain)
        {
            autoOffHandPos2.ResetToBeginning();
            autoOffHandPos2.PlayForward();
        }
        else
        {
            autoMainHandPos2.ResetToBeginning();
            autoMainHandPos2.PlayForward();
        }
        HandleConsumeSkillChangeWeapon(isAutoAttack: true);
        ChangeSkillIcon();
    }

    /// <summary>
    /// Swaps icon sprites between slots 1 and 6, 2 and 7, and 3 and 8. Both sprite names are read
    /// before either icon is loaded, so neither is lost. A slot whose button or btn_bg node is
    /// missing throws on GetComponent.
    /// </summary>
    void ChangeSkillIcon()
    {
        for (int i = 1; i <= 3; i++)
        {
            string skillBtn = string.Format("skill{0}Btn", i);
            Transform bg = TortaDorUITools.GetTrans(GetTrans(skillBtn), "btn_bg");
            string iconName1 = bg.GetComponent<UISprite>().spriteName;

            int key = i + 5;
            string nskillBtn = string.Format("skill{0}Btn", key);
            Transform nbg = TortaDorUITools.GetTrans(GetTrans(nskillBtn), "btn_bg");
            string iconName2 = nbg.GetComponent<UISprite>().spriteName;

            LoadIcon(bg, iconName2);
            LoadIcon(nbg, iconName1);

            string energyBtn = string.Format("skill{0}energy", i);
            Transform skillRoot = GetTrans(string.Format("skill{0}Root", i));
            Transform energyBtn_1 = null;
            if (skillRoot != null)
            {
                energyBtn_1 = TortaDorUITools.GetTrans(skillRoot, energyBtn);
            }

            // After the swap, slot i hides its energy node if no consume skill with key i belongs
            // to the current secondary set.
            if (!IsHasConsumeSkill(i) && energyBtn_1 != null)
            {
                SetActive(energyBtn_1, false);
            }


        }
    }

    /// <summary>
    /// Returns true if any consume skill has this key and belongs to the current secondary set. The
    /// scan does not stop early, which gives the same result.
    /// </summary>
    bool IsHasConsumeSkill(int key)
    {
        bool isHas = false;
        for (int i = 0; i < m_consumeSkillList.Count; i++)
        {
            if (m_consumeSkillList[i].m_skillKey == key.ToString() && m_consumeSkillList[i].m_weaponSet == EquipSys.Instance.GetCurSecondaryWeaponSet())
            {
                isHas = true;
            }
        }
        return isHas;
    }

    /// <summary>
    /// Moves the main-hand rotation on by half a turn after each swap and keeps it within a full
    /// turn. For example, from -180 and to -360 become from 0 (wrapped from -360) and to -180
    /// (wrapped from -540). The same steps applied to 0 and -180 give -180 and -360.
    /// </summary>
    void MainWeaponPlayOver()
    {
        mainWeaponRotation.from.z += -180;
        if (mainWeaponRotation.from.z == -360)
            mainWeaponRotation.from.z = 0;

        mainWeaponRotation.to.z += -180;
        if (mainWeaponRotation.to.z < -360)
            mainWeaponRotation.to.z = -180;
    }

    /// <summary>
    /// Applies the same half-turn step to the offhand. It also flips the offhand easing between
    /// EaseIn and EaseOut and swaps the two hands' animation curves, so the hands trade curves on
    /// the next swap. The consume refresh then runs once per manual swap, using the set that
    /// m_needSelectCur selects.
    /// </summary>
    void OffHandPlayOver()
    {
        offhandWeaponRotation.from.z += -180;
        if (offhandWeaponRotation.from.z == -360)
            offhandWeaponRotation.from.z = 0;

        offhandWeaponRotation.to.z += -180;
        if (offhandWeaponRotation.to.z < -360)
            offhandWeaponRotation.to.z = -180;
        if (offhandWeaponRotation.method == UITweener.Method.EaseOut)
        {
            offhandWeaponRotation.method = UITweener.Method.EaseIn;
        }
        else
        {
            offhandWeaponRotation.method = UITweener.Method.EaseOut;
        }
        AnimationCurve animationCurve = mainWeaponRotation.animationCurve;
        mainWeaponRotation.animationCurve = offhandWeaponRotation.animationCurve;
        offhandWeaponRotation.animationCurve = animationCurve;
        HandleConsumeSkillChangeWeapon();
    }

    /// <summary>
    /// Plays forward every peerless-root position tween with exactly this duration. Each one
    /// reverses when it finishes: 0.15 s tweens, from manual swaps, through ChangePeerlessBg1, and
    /// 0.21 s tweens, from auto swaps, through ChangePeerlessBg2. Other durations get no finish
    /// handler.
    /// </summary>
    void HandlePeerlessAnim(float time)
    {
        TweenPosition[] tps = GetTrans("peerlessRoot").GetComponents<TweenPosition>();
        for (int i = 0; i < tps.Length; i++)
        {
            if (tps[i].duration == time)
            {
                tps[i].PlayForward();
                if (time == 0.15f)
                {
                    tps[i].AddOnFinished(ChangePeerlessBg1);
                }
                else if (time == 0.21f)
                {
                    tps[i].AddOnFinished(ChangePeerlessBg2);
                }
            }
        }
    }

    /// <summary>
    /// Runs at the end of the auto-swap slide. It loads the peerless icon of the current secondary
    /// set, clears skill cooldowns and slides the button back by reversing the 0.21 s tweens.
    /// </summary>
    void ChangePeerlessBg2()
    {
        int set = EquipSys.Instance.GetCurSecondaryWeaponSet();

        InitPeerlessBg(set);

        TweenPosition[] tps = GetTrans("peerlessRoot").GetComponents<TweenPosition>();
        ClearCurrentSkillDic();

        for (int i = 0; i < tps.Length; i++)
        {
            if (tps[i].duration == 0.21f)
            {
                tps[i].PlayReverse();
            }
        }
    }

    /// <summary>
    /// Same as ChangePeerlessBg2 for the manual swap, reversing the 0.15 s tweens instead.
    /// </summary>
    void ChangePeerlessBg1()
    {
        int set = EquipSys.Instance.GetCurSecondaryWeaponSet();

        InitPeerlessBg(set);

        TweenPosition[] tps = GetTrans("peerlessRoot").GetComponents<TweenPosition>();
        ClearCurrentSkillDic();

        for (int i = 0; i < tps.Length; i++)
        {
            if (tps[i].duration == 0.15f)
            {
                tps[i].PlayReverse();
            }
        }
    }

    /// <summary>
    /// Removes every cooldown from the player's fight logic except keys "10" and "4", which this
    /// class uses for the swap and summon combos. The fight logic is cast to PlayerController, so
    /// any other type throws InvalidCastException.
    /// </summary>
    void ClearCurrentSkillDic()
    {
        Dictionary<string, EvalueVector2> tmpcoolDownDic = ((PlayerController)CPlayer.GetSelf().m_player.m_fightLogic).m_coolDownSkillDic;
        // Keys are collected first, because removing entries while the foreach is enumerating the
        // dictionary would throw.
        List<string> tmpKeyList = new List<string>();
        foreach (KeyValuePair<string, EvalueVector2> kv in tmpcoolDownDic)
        {
            if (kv.Key != "10" && kv.Key != "4")
            {
                tmpKeyList.Add(kv.Key);
            }
        }
        for (int i = 0; i < tmpKeyList.Count; i++)
        {
            tmpcoolDownDic.Remove(tmpKeyList[i]);
        }
    }

    /// <summary>
    /// Refreshes the player's HP bar when isPlayer is true, otherwise the escort or defend NPC
    /// panel.
    /// </summary>
    void UpdateHP(bool isPlayer)
    {
        if (isPlayer)
        {
            long totalValue = (long)CPlayer.GetSelf().m_maxHP.m_totalValue;
            long curValue = CPlayer.GetSelf().m_currentHP;
            Transform progressTra = this.GetTrans(this.GetTrans("top_left"), "HPValue");
            // The fill is current over max HP, for example 300 of 1000 gives 0.3.
            SetFillSprite(progressTra, curValue * 1.0f / totalValue);
            // The low-HP overlay is always shown in real-time PvP. Elsewhere it appears at or
            // below 30 %, so 300 of 1000 shows it and 301 does not.
            if (RealTimePVPSys.Instance.CheckIsRTPVPState())
            {
                SetActive(GetTrans("Residualblood"), true);
            }
            else
            {
                if (curValue * 1.0f <= totalValue * 0.3f)
                {
                    SetActive(GetTrans("Residualblood"), true);
                }
                else
                {
                    SetActive(GetTrans("Residualblood"), false);
                }
            }

            // In 3v3 the player's own bar in the creature HP list is refreshed too.
            if (RealTimePVPSys.Instance.CheckIs3V3())
            {
                AddMonsterHp(RealTimePVPSys.Instance.m_data.GetCreatureByRid(CAccMgr.Instance.RID), null);
            }
            return;
        }

        // Only convoy and defend modes have the NPC panel, which shows the NPC's head from the
        // ResMonster table and its HP slider.
        if ((GameState.GetGameType() == GameType.TYPE_Convoy) ||
            (GameState.GetGameType() == GameType.TYPE_Defend))
        {
            if (GameState.GetLastLevelStateType() == GameState.ELevelStateType.Level_NPCDie ||
                GameState.GetLastLevelStateType() == GameState.ELevelStateType.Level_Complete)
            {
                if (GetTrans("NPC_root").gameObject.activeSelf)
                {
                    SetActive(GetTrans("NPC_root"), false);
                }
            }

            SetActive(GetTrans("NPC_root"), true);
            Transform ClickObjPanel = GetTrans("NPC_root");
            MonsterData monsterData = (MonsterData)GameTargetManager.CreateInstance().GetNPC().m_creatureData;

            int idTmp = monsterData.m_ID;
            ResMonster resMonster = (ResMonster)ResourceSys.Instance.GetEntry<ResMonsterList>(idTmp);
            this.SetSprite(this.GetTrans(ClickObjPanel, "horse"), resMonster.head);

            long totalValue = (long)monsterData.m_maxHP.m_totalValue;
            long curValue = monsterData.m_currentHP;
            Transform progressTra1 = this.GetTrans(ClickObjPanel, "HPRoot");
            this.SetSlider(progressTra1, curValue * 1.0f / totalValue);

            // The danger effect is decided only while it is inactive. Once shown at or below 30 %
            // HP, this method does not hide it again.
            if (!this.GetTrans(ClickObjPanel, "fx_husong_pingsi").gameObject.activeSelf)
            {
                if (curValue * 1.0f <= totalValue * 0.3f)
                {
                    this.SetActive(this.GetTrans(ClickObjPanel, "fx_husong_pingsi"), true);
                }
                else
                {
                    this.SetActive(this.GetTrans(ClickObjPanel, "fx_husong_pingsi"), false);
                }
            }
            // Progress counts passed doors. With 2 of 4 passed, the slider is 0.5 and the light2
            // marker sits at x = 0.5 × 125 = 62.5. With no doors, the whole NPC panel is hidden.
            List<CNPCPassDoor> doors = GameRoot.GetGameSystem<CFuBenSys>().getNPCPassDoor();
            int complete = 0;
            for (int i = 0; i < doors.Count; i++)
            {
                if (doors[i].m_isPassed)
                {
                    complete++;
                }
            }
            if (GameState.GetGameType() == GameType.TYPE_Convoy)
            {
                this.SetActive(this.GetTrans(ClickObjPanel, "WayRoot"), true);
                if (doors.Count > 0)
                {
                    this.SetSlider(this.GetTrans(ClickObjPanel, "WayRoot"), complete * 1.0f / doors.Count);
                    this.GetTrans(ClickObjPanel, "light2").localPosition = Vector3.right * (complete * 1.0f / doors.Count) * 125.0f;
                }
                else
                {
                    this.SetActive(GetTrans("NPC_root"), false);
                }
            }
            else
            {
                this.SetActive(this.GetTrans(ClickObjPanel, "WayRoot"), false);
            }
        }
    }

    /// <summary>
    /// Listeners add up on the multicast delegate, and each one runs on every
    /// UpdatePlayerMonsterBlood call.
    /// </summary>
    void AddPlayerMonsterHPListener(UIEventListener.VoidDelegate listener)
    {
        m_playerMonsterHPListener += listener;
    }

    /// <summary>
    /// Animates the HP bar of a creature that already has one in m_monsterHPList. Creatures without
    /// a bar are ignored.
    /// </summary>
    void SetPlayerMonsterHP(CPlayerMonster pm)
    {
        long totalValue = (long)pm.m_pmData.m_maxHP.m_totalValue;
        long curValue = pm.m_pmData.m_currentHP;
        Creature tempCreature = pm;

        if (m_monsterHPList.ContainsKey(tempCreature))
        {
            CreatureHP creatureHp = m_monsterHPList[tempCreature];
            float hpPercent = curValue * 1f / totalValue;
            float startPercent = 0f;
            float speed = 0.08f;

            // Each call registers a new closure whose bar starts at 0 and rises by at most 0.08
            // per tick. For a target of 0.3 the ticks give 0.08, 0.16, 0.24, then 0.3 (the
            // remaining 0.06 is within one step), and the next tick sees equality, sets m_isEnd
            // and calls MonsterHPCallback. A target of 0 ends on the first tick.
            AddPlayerMonsterHPListener((GameObject go) =>
            {
                if (creatureHp.m_isEnd)
                {
                    MonsterHPCallback(null);
                }

                if (startPercent < hpPercent)
                {
                    float tmpValue = hpPercent - startPercent;
                    if (tmpValue <= speed)
                    {
                        startPercent = hpPercent;
                    }
                    else
                    {
                        startPercent += speed;
                    }

                    SetSliderSprite(creatureHp.m_hpParentTransform, "value", startPercent);
                }
                else if (hpPercent == startPercent)
                {
                    creatureHp.m_isEnd = true;
                    MonsterHPCallback(null);
                }
                else
                {
                    MonsterHPCallback(null);
                }
            });
        }
    }

    /// <summary>
    /// Advances every registered HP closure by one step. Nothing happens while none are registered.
    /// </summary>
    void UpdatePlayerMonsterBlood()
    {
        if (m_playerMonsterHPListener != null)
        {
            m_playerMonsterHPListener(null);
        }
    }

    /// <summary>
    /// Updates the rage bar and the peerless button. Guild war modes, PvE team boss and Tiger vs
    /// Dragon disable rage: the bar is zeroed and both peerless buttons and the full-rage effect
    /// are hidden.
    /// </summary>
    void UpdateRage()
    {
        if (GameState.GetGameType() == GameType.TYPE_GuildWarBattle || GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity
            || RealTimePVPSys.Instance.CheckIsPveTeamBoss() || RealTimePVPSys.Instance.CheckIsTigerVsDragon())
        {
            isRage = false;
            SetSlider(GetTrans("MPRoot"), 0);
            SetActive(GetTrans("peerlessDisable"), false);
            SetActive(GetTrans("peerlessBtn"), false);
            SetActive(GetTrans("fx_nuqiman"), false);
            return;
        }

        int cur = (int)CPlayer.GetSelf().m_rage.GetValue();

        float max = ConstantsData.GetValue(EnumConstants.EC_MaxRageValue);

        float num = cur * 1.0f / max;

        // The ratio is capped at 1, so 150 rage against a maximum of 100 still gives a full bar.
        num = num > 1 ? 1 : num;

        SetSlider(GetTrans("MPRoot"), num);

        if (num >= 1)
        {
            // isRage makes the full-rage sound play once each time the bar fills. Dropping below
            // full resets it. The effect is switched on through a 0.05 s timer that is queued on
            // every call while rage is full.
            if (!isRage)
            {
                SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_Rage);
                isRage = true;
            }
            SetActive(GetTrans("peerlessBtn"), true);
            SetActive(GetTrans("peerlessDisable"), false);

            TimerSys.Instance.AddTimerEventByLeftTime(delegate()
            {
                SetActive(GetTrans("fx_nuqiman"), true);
            }, 0.05f);
        }
        else
        {
            isRage = false;
            SetActive(GetTrans("peerlessDisable"), true);
            SetActive(GetTrans("peerlessBtn"), false);
            SetActive(GetTrans("fx_nuqiman"), false);
        }
    }

    /// <summary>
    /// Adds head data for each expedition enemy. It returns without doing anything when the
    /// expedition has no list.
    /// </summary>
    void AddPlayerMonsterHeadDataForExpedition()
    {
        List<CFightInfoSys.CEnemyMonsterData> list = ExpeditionSys.Instance.GetPlayerMonsterNameDatas();
        if (list == null)
        {
            return;
        }
        for (int i = 0; i < list.Count; i++)
        {
            AddPlayerMonsterHeadData(list[i]);
        }
    }

    /// <summary>
    /// Handles player monsters, friends, pets and real-time PvP players only. The name plate is
    /// built once per creature and stored in m_PlayerMonsterHeadData, so a repeated call skips the
    /// build but still refreshes the HP bar.
    /// </summary>
    void AddPlayerMonsterHeadData(CFightInfoSys.CEnemyMonsterData monsterPlayerData)
    {
        if (monsterPlayerData.m_creature is CPlayerMonster || monsterPlayerData.m_creature is CFriend
         || monsterPlayerData.m_creature is CPet || monsterPlayerData.m_creature is CRTPVPPlayer)
        {
            Transform trans = null;
            if (!m_PlayerMonsterHeadData.ContainsKey(monsterPlayerData.m_creature))
            {
                GameObject go = null;

                // In team dungeons, player monsters use the plain "label_playername" item.
                // Everything else uses PlayerMonsterHeadDataPrefab.
                if (GameState.GetGameType() == GameType.TYPE_TeamFuBen && monsterPlayerData.m_creature is CPlayerMonster)
                {
                    go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem,
                        "label_playername", RessStorgeType.RST_Never, false);
                }
                else
                {
                    go = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem,
                        PlayerMonsterHeadDataPrefab, RessStorgeType.RST_Never, false);
                }

                trans = go.transform;

                SetAllActive(trans);

                trans.parent = GetTrans("monsterHPList");
                trans.localScale = Vector3.one;

                ResChengHao crthTable = CPlayerTitleSys.GetResChengHaoByID(monsterPlayerData.m_titleID);
                Transform chengHaoTra = GetTrans(trans, "ico_title");
                // The title is shown only if it has a table entry and is not hidden.
                if (crthTable != null && monsterPlayerData.m_hideTitle == false)
                {
                    SetActive(chengHaoTra, true);
                    CPlayerTitleSys.SetTitle(chengHaoTra, crthTable, 153, false, true);
                }
                else
                {
                    SetActive(chengHaoTra, false);
                }

                monsterPlayerData.m_nameTrans = trans;
                // NGUI colour prefixes: [ffe1ad] marks allies and [ea0c0c] marks foes. A pet owner
                // type other than 0, 1 or 2 leaves the name uncoloured.
                string color = "";

                if (monsterPlayerData.m_creature is CFriend)
                {
                    color = "[ffe1ad]";
                }
                else if (monsterPlayerData.m_creature is CPet)
                {
                    switch (monsterPlayerData.m_petOwnerType)
                    {
                        case 0:
                            color = "[ffe1ad]";
                            break;
                        case 1:
                            if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
                            {
                                color = "[ffe1ad]";
                            }
                            else
                            {
                                color = "[ea0c0c]";
                            }
                            break;
                        case 2:
                            color = "[ffe1ad]";
                            break;
                    }
                }
                else
                {
                    // Player monsters and real-time PvP players count as allies only in team
                    // dungeons.
                    if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
                    {
                        color = "[ffe1ad]";
                    }
                    else
                    {
                        color = "[ea0c0c]";
                    }
                }

                SetTweenLabel(GetTrans(trans, "uname"), color + monsterPlayerData.m_name, false);

                Transform levelTra = GetTrans(trans, "level");
                // A nonzero VIP level shows the badge and shifts the name right by half the badge
                // width, for example 20 units for a 40-wide badge. VIP level 0 hides the badge.
                if (monsterPlayerData.m_VIPLevel == 0)
                {
                    SetActive(levelTra, false);
                }
                else
                {
                    int viplv = monsterPlayerData.m_VIPLevel;
                    zenrelin.VIP vip = ResourceSys.Instance.
                        GetEntry<ResVIPList>(viplv) as zenrelin.VIP;
                    SetSprite(GetTrans(levelTra, "bg"), vip.headicon);
                    SetLabel(GetTrans(levelTra, "num"), "V" + viplv);
                    UISprite spr = GetTrans(levelTra, "bg").GetComponent<UISprite>();
                    int dis = spr.width / 2;
                    GetTrans(trans, "uname").localPosition += new Vector3(dis, 0, 0);
                }

                // A null or empty guild name hides the guild label. Otherwise it is shown in angle
                // brackets, such as "<Name>".
                if (monsterPlayerData.m_guildName == null || monsterPlayerData.m_guildName.Equals(""))
                {
                    SetActive(GetTrans(trans, "guildname"), false);
                }
                else
                {
                    SetLabel(GetTrans(trans, "guildname"), "<" + monsterPlayerData.m_guildName + ">");
                }

                m_PlayerMonsterHeadData.Add(monsterPlayerData.m_creature, monsterPlayerData);
            }

            Transform backTF = AddMonsterHp(monsterPlayerData.m_creature, null);
            // For team-dungeon player monsters, the bar's background and value nodes returned by
            // AddMonsterHp are raised 30 units. This runs on every call, not only when the plate
            // is first built.
            if (GameState.GetGameType() == GameType.TYPE_TeamFuBen && monsterPlayerData.m_creature is CPlayerMonster
                && backTF != null)
            {
                Transform backBGTF = GetTrans(backTF, "backBG");
                Transform valueTF = GetTrans(backTF, "value");

                backBGTF.localPosition = backBGTF.localPosition + new Vector3(0, 30, 0);
                valueTF.localPosition = valueTF.localPosition + new Vector3(0, 30, 0);
            }
        }
    }
}
