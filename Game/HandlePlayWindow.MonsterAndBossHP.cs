/*
 * Draws the battle HUD pieces that follow creatures and bosses: overhead HP bars, the layered boss
 * bar, the wave counter, drop tips, pickup popups, door and object flags, and a pool of
 * damage-number objects. Overhead bars are created once per creature by GetMonsterHpTrans, cached
 * in m_monsterHPList and filled by AddMonsterHp, which also forwards boss hits to
 * SetBossAttackedEffect. The boss bar counts HP in layers: InitBossHP sets the layer count and
 * m_singelHPValue (HP per layer) before SetBossHP draws it. SetBossAttackedEffect sets a target
 * and speed, and UpdateBossData moves m_currentHP toward that target each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using zenrelin;

public partial class HandlePlayWindow : WindowRoot
{
    //--------------------
    //怪物，玩家(PVP)血条相关
    //--------------------
    Transform AddMonsterHp(Creature creature,object p2=null)
    {
        // In team-boss mode a call without a second argument gets no bar at all; this check runs
        // before the null check on the creature.
        if (RealTimePVPSys.Instance.CheckIsPveTeamBoss() && p2 == null) return null;
        if (creature == null)
            return null;
        // Gets or creates the bar for this creature and records the time of the hit on it.
        Transform trans = GetMonsterHpTrans(creature);
        
        // Each monster-like type shows an HP fraction. For example, 300 of 1200 HP sets the slider
        // to 0.25.
        if (creature is CMonster || creature is CNpcPeople || creature is CBeautyGrilBroken || creature is NoBoneCreatureBroken || creature is CRTMonster)
        {
            long currentHP = creature.m_creatureData.m_currentHP;
            long maxHP = (long)creature.m_creatureData.m_maxHP.m_totalValue;
            CPVESys.Instance.PVEDebug(creature.name, currentHP, maxHP);
            SetSlider(trans, (float)(currentHP * 1.0 / maxHP));
            // The cast assumes every type in the test above carries MonsterData.
            MonsterData monsterData = (MonsterData)creature.m_creatureData;
            // Only a CMonster at or above the boss quality drives the big boss bar from its own
            // data, so no HP argument is passed here.
            if (monsterData.m_quality >= Constants.BOSS_MIN_QUALITY&&creature is CMonster)
            {
                SetBossAttackedEffect();
            }
            else if(RealTimePVPSys.Instance.CheckIsPveTeamBoss() && creature is CRTMonster && (CPveTeamRuningMap.Instance.m_currentWar).CheckisBoos(monsterData.m_ID))
            {
                SetBossAttackedEffect((CPveTeamRuningMap.Instance.m_currentWar).GetCurrentBossHP());
            }
            else if(creature is CRTMonster && CPVESys.Instance.CheckIsBoss(monsterData.m_ID))
            {
                SetBossAttackedEffect(CPVESys.Instance.m_dataManager.m_bossCurrentHP);
            }
            else if (creature is CRTMonster && monsterData.m_ID == CPVESys.Instance.m_dataManager.GetCurGuardResID())
            {
                string weaponName = CPVESys.Instance.GetSpriteNameBytWeaponSet((creature as CRTMonster).m_hurtedDoubleWeaponSet);
                LoadIcon(GetTrans(trans, "Icon"), weaponName);
            }
        }
        else if (creature is CPlayerMonster)
        {
            long currentHP = creature.m_creatureData.m_currentHP;
            long maxHP = (long)creature.m_creatureData.m_maxHP.m_totalValue;

            SetSlider(trans, (float)(currentHP * 1.0 / maxHP));
        }
        else if (creature is CRTPVPPlayer || RealTimePVPSys.Instance.CheckIs3V3())
        {
            CRTPVPPlayerData player = RealTimePVPSys.Instance.m_data.GetPlayerByRid(creature.m_rid);

            // Without player data the bar keeps its slider and name from earlier calls.
            if (player != null)
            {
                {
                    long currentHP = creature.m_creatureData.m_currentHP;
                    long maxHP = (long)creature.m_creatureData.m_maxHP.m_totalValue;
                    SetSlider(trans, (float)(currentHP * 1.0 / maxHP));
                    SetLabel(trans, player.GetColorName());
                    // Allies get one fixed colour on the "value" child and everyone else another,
                    // so the two sides can be told apart.
                    if (RealTimePVPSys.Instance.m_data.CheckIsFriend(creature.m_rid))
                    {
                        SetColor(GetTrans(trans, "value"),new Color(5.0f/255.0f,(float)(213.0/255),0));
                    }
                    else
                    {
                        SetColor(GetTrans(trans, "value"), new Color((float)(246.0/255) ,(float)(57.0/255),32.0f / 255.0f));
                    }
                }
            }
        }
        // In ladder-tournament and real-time guild-war modes the bar's background, value and name
        // are hidden, leaving only the root and any other children.
        if (GameState.IsLadderTournamentState() || RealTimePVPSys.Instance.CheckIsRTGuildWar() )
        {
            SetActive(GetTrans(trans,"backBG"),false);
            SetActive(GetTrans(trans,"value"),false);
            SetActive(GetTrans(trans,"name"),false);
        }
         // The rage pips are shown only in 3v3 and hidden in every other mode.
         if (RealTimePVPSys.Instance.CheckIs3V3())
        {
            SetActive(GetTrans(trans,"rage"),true);
        }
        else
        {
            SetActive(GetTrans(trans,"rage"),false);
        }
        return trans;
    }

    /// <summary>
    /// Updates the five rage pips on a creature's bar; it does nothing outside 3v3 or when the
    /// creature has no bar.
    /// </summary>
    void RefreshCreatureRage(long rid, int nRage)
    {
        Creature ce = RealTimePVPSys.Instance.m_data.GetCreatureByRid(rid);
        if (ce == null || !RealTimePVPSys.Instance.CheckIs3V3())
        {
            return;
        }
        // Passing false keeps a rage update from counting as an attack on the bar's last-attacked
        // time.
        Transform monsterHp = GetMonsterHpTrans(ce, false);
        if ( null == monsterHp )
        {
            return;
        }
        Transform rage = GetTrans(monsterHp, "rage");
        // Pip i is lit when i <= nRage. For nRage = 3, value1 to value3 are on and value4 and
        // value5 are off.
        for (int i = 1; i <= 5; ++i)
        {
            SetActive(GetTrans(rage, string.Format("value{0}",i)), i<=nRage );
        }

        // The full-rage effect turns on at 5 and off at 0; values in between leave it as it was.
        if ( 5 == nRage )
        {
            SetActive(GetTrans(rage, "fx_baqi_man"), true);
        }
        else if (0 == nRage)
        {
            SetActive(GetTrans(rage, "fx_baqi_man"), false);
        }
    }

    /// <summary>
    /// Returns the cached bar for a creature, building one on first use. When bUpdateAttackTime is
    /// true, a cached bar gets a fresh last-attacked time.
    /// </summary>
    Transform GetMonsterHpTrans(Creature creature, bool bUpdateAttackTime = true)
    {
        Transform trans = null;
        if (!m_monsterHPList.ContainsKey(creature))
        {
            // The prefab name is the base name plus a suffix chosen by creature type. A monster of
            // quality 3 gets base+"2", quality 5 or more gets base+"3", and the current PVE guard
            // gets "_pve_guard" whatever its quality.
            string name = m_monsterHPPrefabName;
            
            if (creature is CMonster || creature is CBeautyGrilBroken || creature is NoBoneCreatureBroken || creature is CRTMonster)
            {
                MonsterData monsterData = (MonsterData)creature.m_creatureData;
                if (creature is CRTMonster && monsterData.m_ID == CPVESys.Instance.m_dataManager.GetCurGuardResID())
                {
                    name += "_pve_guard";
                }
                else if (monsterData.m_quality <= 2)
                {
                    name += "1";
                }
                else if(monsterData.m_quality <= 4)
                {
                    name+="2";
                }
                else
                {
                    name+="3";
                }
            }
            else if(creature is CNpcPeople)
            {
                // CNpcPeople is tested after the monster branch, so it only gets "_meiren" when it
                // is not one of the monster types above.
                name += "_meiren";
            }
            else if (creature is CPlayerMonster)
            {
                name += "1";
            }
            else if (creature is CRTPVPPlayer || RealTimePVPSys.Instance.CheckIs3V3())
            {
                name += "_rtpvp";
            }

            GameObject hpBarGo = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, name, RessStorgeType.RST_Never, false);
            trans = hpBarGo.transform;
            SetAllActive(trans);
            // All bars are parented under "monsterHPList" with their scale reset to one after
            // reparenting.
            trans.parent = GetTrans("monsterHPList");
            trans.localScale = Vector3.one;
            // Real-time PVP bars start with the pips matching the player's current rage (0 when no
            // player data exists), and the full-rage effect starts off.
            if (name.Contains("_rtpvp"))
            {
                int nRage = 0;
                CRTPVPPlayerData player = RealTimePVPSys.Instance.m_data.GetPlayerByRid(creature.m_rid);
                if (player != null)
                {
                    nRage = player.m_nCurrRage;
                }
                
                Transform rage = GetTrans(trans, "rage");
                for (int i = 1; i <= 5; ++i)
                {
                    SetActive(GetTrans(rage, string.Format("value{0}",i)), i <= nRage);
                }
                SetActive(GetTrans(rage, "fx_baqi_man"), false);
            }

		
            // The creature is added to the cache with the creation time before the expedition
            // adjustment, so the early return below still leaves it registered.
            CreatureHP newHP = new CreatureHP(trans, GameRoot.m_gameTime);
            m_monsterHPList.Add(creature, newHP);



          
            //ExpeditionSys
        if (GameState.GetGameType() == GameType.TYPE_Expedition)
            {
                var PlayerMonsterNameDatas = ExpeditionSys.Instance.GetPlayerMonsterNameDatas();
                if(PlayerMonsterNameDatas == null)
                    return trans;

                for (int i = 0; i < PlayerMonsterNameDatas.Count; i++)
                {
                    if (PlayerMonsterNameDatas[i].m_VIPLevel > 0)
                    {
                        if (PlayerMonsterNameDatas[i].m_creature.m_creatureData.m_name.Equals(creature.m_creatureData.m_name))
                        {
                            for (int j = 0; j < trans.childCount; ++j)
                            {
                                Transform child = trans.GetChild(j);
                                if( child == null)
                                   continue;
                           
                                child.localPosition = new Vector3(child.localPosition.x, child.localPosition.y +20,child.localPosition.z);
                            }
                            
                            break;
                        }
                    }
                    
                }
                
                
            }
            

        }
        else
        {
            // Stores the updated record back under the same key after changing the time.
            CreatureHP tmpHP = (CreatureHP)m_monsterHPList[creature];
            if (bUpdateAttackTime)
                tmpHP.m_lastAttackedTime = GameRoot.m_gameTime;
            m_monsterHPList[creature] = tmpHP;
            trans = tmpHP.m_trans;
        }
        return trans;
    }
    /// <summary>
    /// Hides a creature's bar and keeps it in the cache, so HandleDisplayMonsterHp can show it
    /// again.
    /// </summary>
    void HandleHideMonsterHp(Creature creature)
    {
        foreach (KeyValuePair<Creature, CreatureHP> pair in m_monsterHPList)
        {
            if (pair.Key == creature)
                NGUITools.SetActive(pair.Value.m_trans.gameObject, false);
        }
    }

    /// <summary>
    /// Deactivates every bar and empties the cache. The objects are only deactivated here, and the
    /// next GetMonsterHpTrans for any creature creates a new one.
    /// </summary>
    void HandleHideAllMonsterHp()
    {
        foreach (KeyValuePair<Creature, CreatureHP> pair in m_monsterHPList)
        {
            NGUITools.SetActive(pair.Value.m_trans.gameObject, false);
        }
        m_monsterHPList.Clear();
    }

    void HandleDisplayMonsterHp(Creature creature)
    {
        foreach (KeyValuePair<Creature, CreatureHP> pair in m_monsterHPList)
        {
            if (pair.Key == creature)
                NGUITools.SetActive(pair.Value.m_trans.gameObject, true);
        }
    }

    //-----------------------------------------------
    //--------boss血条相关----------
    //-----------------------------------------------
    void InitBossHPSp()
    {
        // Caches the three boss-bar sprites that SetBossHP uses. This must run before any
        // SetBossHP call.
        m_TopBossHp = GetTrans("BossTopHP").GetComponent<UISprite>();
        m_bottomBossHp = GetTrans("BossBottomHP").GetComponent<UISprite>();
        m_coverBossHp = GetTrans("BossCoverHP").GetComponent<UISprite>();
    }


    void ClearBossData()
    {
        m_bossData = null;
    }

    /// <summary>
    /// A non-null argument replaces the stored settings. A call with no argument reuses the last
    /// ones, and with none stored the boss root stays hidden.
    /// </summary>
    void InitBossHP(BossHPClass obj = null)
    {
        if (obj != null)
        {
            m_BossHPClassObj = obj;
        }

        if (m_BossHPClassObj == null || (m_BossHPClassObj != null && !m_BossHPClassObj.m_isShowHP))
        {
            SetActive(GetTrans("BossRoot"), false);
            return;
        }
        SetActive(GetTrans("BossRoot"), true);

        // Each setup routine sets m_currentHP and m_singelHPValue, which SetBossHP(true) below
        // divides by. The order matters.
        switch (m_BossHPClassObj.m_type)
        {
            case BossHPDataType.FromCreature:
                InitBossHP_FC();
                InitBossHPForTower(m_BossHPClassObj.m_isShowHP, m_BossHPClassObj.m_isShowAppearAnim);
                break;
            case BossHPDataType.InputData:
                InitBossHP_ID();
                break;
        }
        // forceInit snaps the shown value to the real HP, so the bar starts without a drain
        // animation.
        SetBossHP(true);
        UpdateBatchPos();
        UpdateNPCParaPos();
        SetCardFightEffectState(m_BossHPClassObj.m_isShowHP);
    }

    /// <summary>
    /// Sets up the boss bar from a live CMonster found by the "Boss" tag.
    /// </summary>
    void InitBossHP_FC()
    {
        if ((!m_BossHPClassObj.m_isShowHP && m_bossData == null)
            || GameState.GetGameType()==GameType.TYPE_Expedition
            )
        {
            SetActive(GetTrans("BossRoot"), false);
        }
        m_isCallBoos = false;

        GameObject bossObj = null;
        // The loop does not break, so when several living tagged monsters exist the last one wins.
        // Each one that was summoned by a skill raises the stop-duration event with its ID.
        GameObject[] bs = GameObject.FindGameObjectsWithTag("Boss");
        for (int i = 0; i < bs.Length; i++)
        {
            CMonster tmpM = bs[i].GetComponent<CMonster>();
            if (tmpM != null && tmpM.CreatureState != Creature.CreatureGameState.CGS_Death)
            {
                bossObj = bs[i];
                if (tmpM.IsSkillCallEnemy())
                {
                    m_isCallBoos = true;
                    m_eventSystem.AddEventNow(EEventType.MonsterCallBossStopDurtionTime, tmpM.m_monsterData.m_ID);
                }
            }
        }
        if (bossObj == null)
        {
            return;
        }

        m_bossCreature = TortaDorTools.GetComponent<CMonster>(bossObj);
        m_bossData = m_bossCreature.m_creatureData as MonsterData;
        SetActive(GetTrans("BossRoot"), true);

        // The appear banner and warning sound are skipped when a boss-appear plot exists or the
        // boss is the skill type.
        if (CPlotSys.Instance.CheckHasBossAppearPlot() || m_bossData.m_type == (int)MonsterType.JiNengType)
        {
            SetActive(GetTrans("bossAppearAnim"), false);
        }
        else
        {
            SoundManager.instance.PlaySounds(EnumFightCommonSounds.ES_Warning);
            SetActive(GetTrans("bossAppearAnim"), true);
            ResetTweenAnim(GetTrans("bossAppearAnim"));
            PlayTweenAnim(GetTrans("bossAppearAnim"));
            SetLabel(GetTrans("bossAppearLabel"), TextData.GetText(EnumText.TextBossName,new string[]{m_bossData.m_name}));
        }

        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        // The HP-layer table row is looked up by the boss's level.
        ResBossHP bossHpData = (ResBossHP)resourceSys.GetEntry<ResBossHPList>(m_bossData.m_level);
        if (GameRoot.GetGameSystem<CFightInfoSys>().getFightType() != FightType.TYPE_Guild_FuBen)
        {
            //扩散到gameType相关都算,另外有个世界boss需要配血
            if (GameState.m_currentGameType == GameType.TYPE_WorldBoss)
                m_currentHP = (ConstantsData.GetValue(EnumConstants.EC_WB_BOSS_HP_NUM)) - .01f;
            else if (GameState.m_currentGameType == GameType.TYPE_GuildWarAttackCity)//公会战攻城
            {
                // In guild-war city attack the bar has a single layer of 0.99.
                m_currentHP = 0.99f;
            }
            else
                m_currentHP = bossHpData.pip[0] - .01f;
            m_targetHP = m_currentHP;

            // HP per layer. For example, 1000 max HP over 4.99 layers is about 200.4, so an HP
            // value divided by this gives layers.
            m_singelHPValue = m_bossData.m_maxHP.m_totalValue / m_currentHP;
        }
        else
        {
            //GameState.m_currentGameType,这个类型只是用来检测当前游戏是否在这个类型内的，但会跟随场景类型的变化而变化，所以直接使用场景类型
            //单值血量(公会副本中的boss单值血量的含义与pve和mmorpg副本中的含义不同，)
            m_singelHPValue = m_bossData.m_maxHP.m_totalValue / Constants.GUILD_BOSS_MIN_QUALITY;
            m_currentHP = ((float)(m_bossData.m_currentHP / m_singelHPValue)) - .01f;//小于亿
            m_targetHP = m_currentHP;
        }
        SetLabel(GetTrans("bossName"), m_bossData.m_name);
    }
    /// <summary>
    /// Sets up the boss bar from supplied totals rather than a creature. The layer count comes from
    /// the guild PVE level, the team-boss constant or a default of 5 (4.99 shown).
    /// </summary>
    void InitBossHP_ID()
    {
        ResGuildPVELevel resGuildPVELevelInfo = CPVESys.Instance.GetCurResGuildPVELevelInfo();
        if(resGuildPVELevelInfo!=null&& RealTimePVPSys.Instance.CheckIsRTPVE())
        {
            m_currentHP = resGuildPVELevelInfo.BloodNum - .01f;
        }
        else if (RealTimePVPSys.Instance.CheckIsPveTeamBoss())
        {
            m_currentHP = ConstantsData.GetValue(810926) - .01f;
        }
        else
            m_currentHP = 5 - .01f;
        m_targetHP = m_currentHP;
        if(m_BossHPClassObj!=null)
        {
            // HP per layer is the supplied total divided by the layer count, which matches the
            // FromCreature path.
            m_singelHPValue = m_BossHPClassObj.m_totalHP / m_currentHP;
            if (RealTimePVPSys.Instance.CheckIsRTPVE())
            {
                ResGuildPVEGroup resGpInfo = CPVESys.Instance.GetCurResGuildPVEGroupInfo();
                if(resGpInfo!=null)
                    SetLabel(GetTrans("bossName"), resGpInfo.name);
            }else
                SetLabel(GetTrans("bossName"), CPveTeamRuningMap.Instance.m_currentWar.GetBossName());
            SetActive(GetTrans("bossAppearAnim"), m_BossHPClassObj.m_isShowAppearAnim);
        }
               
    }
    /// <summary>
    /// Applies only in tower mode: it shows the boss root with the appear animation set by show1,
    /// or hides both.
    /// </summary>
    void InitBossHPForTower(bool show=false, bool show1=true)
    {
        if (show)
        {
            if (GameState.GetGameType() == GameType.TYPE_Tower)
            {
				Transform tf = GetTrans ("BossRoot");
				SetActive(tf, true);
                SetActive(GetTrans(tf,"bossAppearAnim"), show1);
            }
        }
        else if (!show)
        {
            if (GameState.GetGameType() == GameType.TYPE_Tower)
            {
				Transform tf = GetTrans ("BossRoot");
				SetActive (tf, show);
				SetActive (GetTrans (tf, "bossAppearAnim"), false);
            }
        }
    }

    /// <summary>
    /// Called on every boss hit. It sets the target in layers and picks a drain speed, and
    /// UpdateBossData animates toward that target.
    /// </summary>
    void SetBossAttackedEffect(long curHP = -1)
    {
        if (m_BossHPClassObj == null)
        {
            return;
        }

        if ((m_BossHPClassObj.m_type == BossHPDataType.FromCreature && m_bossData == null )|| (m_BossHPClassObj.m_type == BossHPDataType.InputData && m_BossHPClassObj.m_totalHP < 0))
        {
            return;
        }

        long mHp = 0;
        // For supplied data a non-negative curHP also becomes the stored current HP, so a later
        // forced SetBossHP starts from it.
        if (m_BossHPClassObj.m_type == BossHPDataType.InputData)
        {
            if (curHP >= 0)
            {
                m_BossHPClassObj.m_currentHP = curHP;
                mHp = curHP;
            }
        }
        else
        {
            mHp = m_bossData.m_currentHP;
        }
        // HP converted to layers. With about 200.4 HP per layer, 600 HP gives a target near 2.99.
        m_targetHP = (float)(mHp / m_singelHPValue);

        float distance = Mathf.Abs(m_currentHP - m_targetHP);
        // The speed grows with the gap between shown and target values, and the coefficients shape
        // the curve. At a gap of exactly 1 the denominator is 1, so the speed is
        // m_baseSpeed*(1+m_speedCoef2).
        m_currentSpeed = m_baseSpeed * (distance + m_speedCoef2) / (1 + (distance - 1) * m_speedCoef1);

        CheckNeedShakeHP();
        // Unity cannot start a coroutine on an inactive object, so the delayed hide is only
        // scheduled while this window is active.
        if (gameObject.activeSelf)
            StartCoroutine(DelayStopShake());
    }
    /// <summary>
    /// Real-time PVE and team-boss modes leave the bar still. Other modes tween the boss root from
    /// its resting position to a random point within 20 units and back.
    /// </summary>
    void CheckNeedShakeHP()
    {
        if (RealTimePVPSys.Instance.CheckIsRTPVE())
        {

        }
		else if(RealTimePVPSys.Instance.CheckIsPveTeamBoss()){
			
		}
        else
        {
            Vector2 shakeDis = UnityEngine.Random.insideUnitCircle * 20;

            TweenPosition tp = GetTrans("BossRoot").GetComponent<TweenPosition>();
            // m_bossHPOriginalPos is captured by SetBoosRootPos. Using it as the fixed start keeps
            // repeated shakes from drifting.
            tp.from = m_bossHPOriginalPos;
            tp.to = m_bossHPOriginalPos + new Vector3(shakeDis.x, shakeDis.y, 0);
            tp.ResetToBeginning();
            tp.Play(true);
        }
    }
    IEnumerator DelayStopShake()
    {
        yield return new WaitForSeconds(.2f);
        SetActive(GetTrans("BossShakeEffect"), false);
    }

    /// <summary>
    /// Draws the layered bar from m_currentHP in layers: the whole part picks the sprites and the
    /// fraction fills the top layer.
    /// </summary>
    void SetBossHP(bool forceInit = false)
    {
        if ((m_BossHPClassObj.m_type == BossHPDataType.FromCreature && m_bossData == null) || (m_BossHPClassObj.m_type == BossHPDataType.InputData && m_BossHPClassObj.m_totalHP < 0))
        {
            SetActive(GetTrans("BossRoot"), false);
            return;
        }
        if (forceInit)
        {
            long mHp = 0;
            if (m_BossHPClassObj.m_type == BossHPDataType.InputData)
            {
                mHp = m_BossHPClassObj.m_currentHP;
            }
            else
            {
                mHp = m_bossData.m_currentHP;
            }
            m_targetHP = (float)(mHp / m_singelHPValue);
            m_currentHP = m_targetHP;
        }
        float bosshp = m_currentHP;
        // With one layer or less no lower layer shows. For 0.6 the top fill is 0.6, the cover uses
        // sprite 0 and the count label is empty.
        if (bosshp <= 1)
        {
            SetActive(m_bottomBossHp.transform, false);
            m_coverBossHp.spriteName = m_bossHPSpriteNameArray[0];
            m_TopBossHp.fillAmount = bosshp;
        }
        else
        {
            SetActive(m_bottomBossHp.transform, true);
            // Sprites cycle through the name array. For 3.4 layers and a 5-name array the cover
            // uses index 3, the lower layer index 2, and the top fill is 0.4.
            int curShieldNumindex = (int)bosshp % m_bossHPSpriteNameArray.Length;
            int upShieldNumindex = ((int)bosshp - 1) % m_bossHPSpriteNameArray.Length;
            m_coverBossHp.spriteName = m_bossHPSpriteNameArray[curShieldNumindex];
            m_bottomBossHp.spriteName = m_bossHPSpriteNameArray[upShieldNumindex];
            m_TopBossHp.fillAmount = bosshp - (int)bosshp;
        }
        //当前血和目标血大于1的情况下
        if (((int)m_currentHP - (int)m_targetHP) < 1)
        {
            m_coverBossHp.fillAmount = m_targetHP - (int)m_targetHP;
        }
        else
        {
            m_coverBossHp.fillAmount = 0;
        }

        // The marker counts started layers. 3.4 shows "X4"; 1 or less shows nothing.
        int markNum = Mathf.CeilToInt(bosshp);
        if (markNum < 2)
            SetLabel(GetTrans("bossHPNums"), "");
        else
            SetLabel(GetTrans("bossHPNums"), TortaDorTools.AssembleStr("X", markNum));
    }

    /// <summary>
    /// Per-frame step for the boss bar; it returns early under the same missing-data rules as
    /// SetBossHP.
    /// </summary>
    void UpdateBossData()
    {
        if (m_BossHPClassObj == null)
        {
            return;
        }
        if ((m_BossHPClassObj.m_type == BossHPDataType.FromCreature && m_bossData == null) || (m_BossHPClassObj.m_type == BossHPDataType.InputData && m_BossHPClassObj.m_totalHP < 0))
        {
            return;
        }
        if (Time.timeScale <= 0f)
        {
            // While the game is paused the shown value holds where it is.
        }
        else if (m_targetHP < m_currentHP)
        {
            // Dividing by Time.timeScale keeps the drain speed the same in real time during slow
            // motion or speed-up.
            m_currentHP -= ((Time.deltaTime * m_currentSpeed) / Time.timeScale);
            SetBossHP();
        }
        else if(m_targetHP > (m_currentHP+0.01f))
        {
            m_currentHP += ((Time.deltaTime * m_currentSpeed) / Time.timeScale);            
        }
        else
        {
            // Once the value has reached the target, the cover fill matches the shown fraction.
            m_coverBossHp.fillAmount = m_currentHP - (int)m_currentHP;
        }
        //破本的值
        if (m_BossHPClassObj.m_type == BossHPDataType.FromCreature)
        {
            float bpValue = m_bossData.m_currentPABodyValue * (1.0f) / m_bossData.m_maxPABodyValue;
            SetFillSprite(GetTrans("BossPAValue"), bpValue);

            SetActive(GetTrans("fx_bossbengkui"), m_bossCreature.CreatureState == Creature.CreatureGameState.CGS_Collapse);
        }
       
    }
    /// <summary>
    /// Captures the boss root's resting position 0.1 seconds after the coroutine starts, for the
    /// shake tween to use.
    /// </summary>
    IEnumerator SetBoosRootPos()
    {
        yield return new WaitForSeconds(.1f);
        m_bossHPOriginalPos = GetTrans("BossRoot").localPosition;
    }
    //------------------
    void InitBatch()
    {
        //血量批次,血量扣减UI
        if (GameState.GetGameType() == GameType.TYPE_Blood || GameState.GetGameType() == GameType.TYPE_Defend || GameState.GetGameType() == GameType.TYPE_ActivityGold)
        {
            // Both calls use isInit, so the wave labels are filled without the pop animation. The
            // widget is then hidden again, and only blood, defend and gold-activity modes show it.
            ShowBatch(true, true);
            UpdateBatchPos();
            SetActive(GetTrans("BatchWidget"),false);
        }
        else if(GameState.GetGameType() == GameType.TYPE_Expedition)//远征
        {
            ShowBatch(false, true);
            UpdateBatchPos();
            SetActive(GetTrans("BatchWidget"),false);
        }
        else
        {
            SetActive(GetTrans("BatchWidget"), false);
        }
    }
    /// <summary>
    /// Fills the wave widget's labels and, for a real wave change (ifShow true and not init),
    /// replays the tweens on "gold_batch". Snatch and tower modes always hide it.
    /// </summary>
    void ShowBatch(bool ifShow,bool isInit = false)
    {
        if (GameState.GetGameType() == GameType.TYPE_Snatch || GameState.GetGameType() == GameType.TYPE_Tower)
        {
            SetActive(GetTrans("BatchWidget"), false);
            return;
        }
        if (!NGUITools.GetActive(GetTrans("BatchWidget").gameObject))
        {
            if (ifShow)
                SetActive(GetTrans("BatchWidget"), ifShow);
        }
        //出现动画关闭
        SetActive(GetTrans(GetTrans("BatchWidget"),"Label"), false);
        
        if (!NGUITools.GetActive(GetTrans(GetTrans("BatchWidget"), "gold_batch").gameObject))
        {
            if (ifShow)
                SetActive(GetTrans(GetTrans("BatchWidget"), "gold_batch"), true);
        }

        GameState curState;
        // Team dungeons move "gold_batch" 70 units down and blank the total-wave label. Other
        // modes reset the position and show the total from GetMaxBatch(1).
        if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
        {
            curState =(GameState)(GameRoot.Instance.GetState(EGameStateType.GameState));
            GetTrans (GetTrans ("BatchWidget"), "gold_batch").localPosition = new Vector3 (0f, -70f, 0f);
            SetLabel(GetTrans(GetTrans("BatchWidget"), "txt_total_batch"), "");
        }
        else
        {
            curState =(GameState)(GameRoot.Instance.GetState(EGameStateType.GameState));
            GetTrans (GetTrans ("BatchWidget"), "gold_batch").localPosition = new Vector3 (0f, 0f, 0f);
            SetLabel(GetTrans(GetTrans("BatchWidget"), "txt_total_batch"), TextData.GetText(400115) + GameTargetManager.CreateInstance().GetMaxBatch(1) + TextData.GetText(400116)); //共x波
        }

        string waveString = TextData.GetText(400032) + curState.getCurrentState().batch + TextData.GetText(400118);
        // English and Turkish put the wave number after the text, so the string is rebuilt in that
        // order.
        if(MultilingualSys.Instance.GetLang() == LangEnum.EN || MultilingualSys.Instance.GetLang() == LangEnum.TR)
        {              
            waveString = TortaDorTools.AssembleStr(TextData.GetText(400118), " ", curState.getCurrentState().batch);
        }
        SetLabel(GetTrans(GetTrans("BatchWidget"), "txt_cur_batch"), waveString); //波次
        
        //动画
        if (ifShow&&!isInit)
        {
            UITweener[] tweeners = GetTrans(GetTrans("BatchWidget"), "gold_batch").GetComponents<UITweener>();
            for (int i = 0; i < tweeners.Length; i++)
            {
                tweeners[i].ResetToBeginning();
                tweeners[i].Play(true);
            }
        }
    }
    /// <summary>
    /// With the boss bar visible, the widget sits 32.44 right and 95 below the boss root. Otherwise
    /// it sits 50 units below the top edge, as half the screen height minus 50.
    /// </summary>
    void UpdateBatchPos()
    {
        if (NGUITools.GetActive(GetTrans("BossRoot").gameObject))
        {
            Vector3 pos = GetTrans("BossRoot").localPosition;
            pos.x += 32.44f;
            pos.y -= 95;
            GetTrans("BatchWidget").localPosition = pos;
        }
        else
        {
            Vector3 pos = Vector3.zero;
            pos.x = 32.44f;
            pos.y = (TortaDorWindowMgr.Instance.GetScreenHeight() / 2) - 50;
            GetTrans("BatchWidget").localPosition = pos;
        }
    }
    /// <summary>
    /// Only the first tweener found gets the handler. Clearing it first keeps repeated calls from
    /// stacking several hide callbacks.
    /// </summary>
    void SetTweenEndFunc(Transform trans)
    {
        UITweener[] tweeners = trans.GetComponentsInChildren<UITweener>();
        if (tweeners != null && tweeners.Length > 0)
        {
            tweeners[0].onFinished.Clear();
            tweeners[0].onFinished.Add(new EventDelegate(delegate { SetActive(trans, false); }));
        }
    }
    //尾表掉落动画
    void SetTipData(DropTipInfo info)
    {
        PlayDropItemAnim(GetTrans("drop_tip_root"), info.m_item);
    }

    /// <summary>
    /// Shows drop tips one at a time. The first call shows the head at once; after m_gapTime the
    /// head is removed and the next is shown; an empty list resets the start time to 0 so the next
    /// added tip shows at once.
    /// </summary>
    void UpdateDropTips()
    {
        if (m_dropTipList.Count > 0)
        {
            if (m_startPlayTime <= 0 || (m_startPlayTime > 0 && (GameRoot.m_gameTime - m_startPlayTime) > m_gapTime))
            {
                if (m_startPlayTime > 0)
                    m_dropTipList.Remove(m_dropTipList[0]);
                m_startPlayTime = GameRoot.m_gameTime;
                if (m_dropTipList.Count > 0)
                    SetTipData(m_dropTipList[0]);
                else
                    m_startPlayTime = 0;
            }
        }
    }

    void AddTeamFuBenReward()
    {
    }
    //三种类型 1.monstergroup的item,2.monster的gold,3item,gold
    void AddPickupPopup(DropItem item)
    {
        if (GameState.m_currentGameType == GameType.TYPE_CutScene)
            return;
        if (item.m_isItem)
        {
            // The gap between tips is read from constants once, the first time an item arrives.
            if(m_gapTime<=0)
                m_gapTime = ConstantsData.GetValue(30005);
            m_dropTipList.Add(new DropTipInfo(item.m_showText,item.m_item ));
        }
        else
        {
            if (item.m_gb == null)
                return;
            GameObject prefabObj = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, "pick_label", RessStorgeType.RST_Never, false);
            if (prefabObj == null || prefabObj.transform == null)
                return;
            Transform trans = prefabObj.transform;
            SetActive(trans, true);

            Transform label;
            // The experience item uses the "item" label with an "Exp" prefix and a colour tag;
            // every other value uses the "gold" label.
            if (item.m_item.ID == (int)Constants.InstanceType.ExpItemId)
            {
                label = GetTrans(trans, "item");
                SetActive(label, true);
                SetActive(GetTrans(trans, "gold"), false);
                SetLabel(label, "[05d300]Exp" + item.m_showText);
            }
            else
            {
                label = GetTrans(trans, "gold");
                SetActive(label, true);
                SetActive(GetTrans(trans, "item"), false);
                SetLabel(label, item.m_showText);
            }
            PlayTweensInChildren(label);
            trans.parent = GetTrans("PickupPopupList");
            trans.localScale = Vector3.one;

            // The anchor is the player's position shifted by up to 2 units on X and Z, from two
            // separate random angles. Only popups created with a player are tracked and moved
            // later.
            if (CPlayer.GetSelf() != null && CPlayer.GetSelf().m_player != null && CPlayer.GetSelf().m_player.transform != null)
            {
                Vector3 popupPos = CPlayer.GetSelf().m_player.transform.position;
                float offsetX = Mathf.Sin(UnityEngine.Random.Range(0f, Mathf.PI * 2)) * 2f;
                float offsetZ = Mathf.Cos(UnityEngine.Random.Range(0f, Mathf.PI * 2)) * 2f;
                popupPos += new Vector3(offsetX, 0f, offsetZ);
                trans.localPosition = WorldToScreenPos(popupPos);
                m_pickupPopupList.Add(new PickupPopup(trans, popupPos, GameRoot.m_gameTime));
            }
        }
    }

    /// <summary>
    /// Each tracked popup follows its world point on screen and is hidden and dropped after 5
    /// seconds of game time. Removal happens after the loop so the list is not changed while it is
    /// being enumerated.
    /// </summary>
    void UpdatePickupPopup()
    {
        needRemovePickupPPList.Clear();
        foreach (PickupPopup popup in m_pickupPopupList)
        {
            if ((GameRoot.m_gameTime - popup.start_time) >= 5f)
            {
                needRemovePickupPPList.Add(popup);
                SetActive(popup.trans, false);
            }
            else
            {
                popup.trans.localPosition = WorldToScreenPos(popup.position);
            }
        }
        for (int i = 0; i < needRemovePickupPPList.Count; ++i)
        {
            m_pickupPopupList.Remove(needRemovePickupPPList[i]);
        }
    }

    //-----------------------------------------------
    //--------关门，传送到一个地方 标志----------
    //-----------------------------------------------
    void AddDoorFlag(Creature creature)
    {
        Transform trans = null;
        if (!m_doorFlagList.ContainsKey(creature))
        {
            string name = "fx_kanmen_ui";
            GameObject flagGo = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, name, RessStorgeType.RST_Never, false);
            trans = flagGo.transform;
            SetAllActive(trans);
            trans.parent = GetTrans("monsterHPList");

            NGUITools.SetLayer(flagGo, GetTrans("monsterHPList").gameObject.layer);

            trans.localScale = Vector3.one;
            m_doorFlagList.Add(creature, trans);
        }
    }

    /// <summary>
    /// Same as AddDoorFlag but keyed by GameObject, using the "StropFlag" prefab; duplicates are
    /// ignored.
    /// </summary>
    void AddGameObjectFlag(GameObject gb)
    {
        Transform trans = null;
        if (!m_gbFlagList.ContainsKey(gb))
        {
            string name = "StropFlag";
            GameObject flagGo = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, name, RessStorgeType.RST_Never, false);
            trans = flagGo.transform;
            SetAllActive(trans);
            trans.parent = GetTrans("monsterHPList");
            trans.localScale = Vector3.one;
            m_gbFlagList.Add(gb, trans);
        }
    }
    //-----------------------------------------------
    //--------伤害数字对象池----------
    //-----------------------------------------------
    public GameObject GetDamagePopup(int type)
    {
        if (!m_MovedPopList.ContainsKey(type))
        {
            return (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, m_damagePopupPrefabName, RessStorgeType.RST_Never, false);
        }
        if (m_MovedPopList[type].Count == 0)
        {
            return (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, m_damagePopupPrefabName, RessStorgeType.RST_Never, false);
        }
        return m_MovedPopList[type].Pop();
    }

    /// <summary>
    /// Returns a popup to its type's stack, creating the stack on first use.
    /// </summary>
    public void PutDamagePopup(int type, Transform trans)
    {
        if (!m_MovedPopList.ContainsKey(type))
        {
            m_MovedPopList.Add(type, new Stack<GameObject>());
        }

        // Parked popups are moved far off screen instead of being deactivated, so the caller must
        // set the position again after GetDamagePopup.
        trans.localPosition = new Vector3(int.MaxValue, int.MaxValue, 0);
        m_MovedPopList[type].Push(trans.gameObject);
    }
}
