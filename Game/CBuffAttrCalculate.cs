using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using tortador;
using zenrelin;

public class CBuffAttrCalculate
{
    public class CBuffAttrTable
    {
        public double m_maxHP;  //测试Buff加的血上限在打到万亿级别时会为负数

        public float m_attack;

        public float m_defense;
        public float m_magicDefense;

        public float m_crit;

        public float m_hit;
        public float m_dodge;

        public float m_avoidHurt;

        public float m_easyHurt;
        public float m_parryNew;
        public float m_breakUp;

        public float m_critRate;
        public float m_critValueRate;

        public float m_attackedDamagedAddRate;
        public float m_attackerDamagedAddRate;
        public float m_physicAttackerAddRate;
        public float m_magicAttackerAddRate;

        public float m_dodgeRate;
        public float m_hitRate;

        public float m_moveSpeedRate;


        public float m_maxHPRate;
        public float m_defenseRate;
        public float m_magicDefenseRate;

        public float m_hurtSuperArmorRate;
    }

    public static CBuffAttrTable GetSelfBuffAttrTable()
    {
        List<int> buffList = new List<int>();
        var suitData = EquipSys.Instance.GetSelfEquipSuitBuffItem();
        if (suitData != null && suitData.ID != null && suitData.ID.quality != 0)
        {
            buffList.Add(suitData.addbuff);
        }
        var washSuitData = EquipWashSys.Instance.GetPlayerEquipWashSuit();

        if (!NullUtil.IsNull(washSuitData) && washSuitData.ID != 0 && washSuitData.addbuff != 0) {
            buffList.Add(washSuitData.addbuff);
        }

        EquipSys.Instance.ForeachEquip(delegate(EquipData ed)
        {
            if (ed != null && ed.m_equipID.case_id == 0 && ed.m_tableData != null && ed.m_tableData.buff != null)
            {
                buffList.AddRange(ed.m_tableData.buff);
            }
        });
        List<int> clothesBufs = CClothesSys.Instance.GetWingAndClothesAddBuffID();
        if (clothesBufs != null)
        {
            buffList.AddRange(clothesBufs);
        }
        List<int> pendantBufs = new List<int>();
        PhalanxSys.Instance.GetBuffs(ref pendantBufs);
        if (pendantBufs != null)
        {
            buffList.AddRange(pendantBufs);
        }
        CCardSys cSys = GameRoot.GetGameSystem<CCardSys>();
        if (cSys != null)
        {
            List<CCardSys.CCard> cardList = CCardSys.Instance.GetCombatUseCardLs();
            List<int> cardBufList = GetCardBufList(cardList);
            buffList.AddRange(cardBufList);
        }

        if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Pet))
        {
            LuaSystemRoot petSkillLua = GameRoot.Instance.GetLuaSystem("PetSys_skill");
            LuaSystemRoot petLua = GameRoot.Instance.GetLuaSystem("PetSys");
            int curSelectedPetID = petLua.GetLuaIntData("GetCurFollowPetID");
            if (curSelectedPetID != 0)
            {
                Hashtable skillIDs = petSkillLua.GetLuaTableData("GetOpenSkillList", curSelectedPetID);
                foreach (double id in skillIDs.Values)
                {
                    int idInt = (int)id;
                    ResourceSys rSys = GameRoot.GetGameSystem<ResourceSys>();
                    ResPetSkill resPetSkill = rSys.GetEntry<ResPetSkillList>(idInt) as ResPetSkill;
                    if (resPetSkill != null)
                    {
                        buffList.AddRange(resPetSkill.buff);
                    }
                }
            }
        }

        EquipData mainWeaponEquipData = EquipSys.Instance.GetEquipedEquip((int)EquipPos.MainWeapon);
        EquipData SecondaryWeaponEquipData = EquipSys.Instance.GetEquipedEquip((int)EquipPos.SecondaryWeapon);
        
        buffList.AddRange(CPlayerTitleSys.Instance.GetCurEquipTitleBufList());
        if (null != mainWeaponEquipData && null != mainWeaponEquipData.m_tableData && PSkillSys.Instance.m_weaponList.Count > mainWeaponEquipData.m_tableData.set)
        {
            foreach (PSkillSys.PSkillTree skillTree in PSkillSys.Instance.m_weaponList)
            {
                if (skillTree.m_id == mainWeaponEquipData.m_tableData.set)
                {
                    if (skillTree.m_buffId <= 0)
                    {
                        break;
                    }
                    else
                    {
                        buffList.Add(skillTree.m_buffId);
                        break;
                    }
                }
            }
        }
        if (null != SecondaryWeaponEquipData && null != SecondaryWeaponEquipData.m_tableData && PSkillSys.Instance.m_weaponList.Count > SecondaryWeaponEquipData.m_tableData.set)
        {
            foreach (PSkillSys.PSkillTree skillTree in PSkillSys.Instance.m_weaponList)
            {
                if (skillTree.m_id == SecondaryWeaponEquipData.m_tableData.set)
                {
                    if (skillTree.m_buffId <= 0)
                    {
                        break;
                    }
                    else
                    {
                        buffList.Add(skillTree.m_buffId);
                        break;
                    }
                }
            }
        }

        if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Ride))
        {
            LuaSystemRoot rideSys = GameRoot.Instance.GetLuaSystem("RideSys");
            int skillID = (int)rideSys.GetLuaDoubleData("GetData", "GetCurSysSkillID");
            if (skillID != -1 && skillID != 0)
            {
                ResourceSys rSys = GameRoot.GetGameSystem<ResourceSys>();
                var resPetSkill = rSys.GetEntry<ResPetSkillList>(skillID) as ResPetSkill;
                buffList.AddRange(resPetSkill.buff);
            }
        }

        //魔器的属性值
        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.MagicWeapon))
        {
            LuaSystemRoot magicWeaponSystem = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
            Hashtable hashTable = magicWeaponSystem.GetLuaTableData("GetSelfMagicWeaponAllBuffList");
            for (int i = 1; i <= hashTable.Count; i++)
            {
                buffList.Add((int)((double)hashTable[i.ToString()]));
            }
        }

        if (null != mainWeaponEquipData && null != mainWeaponEquipData.m_tableData)
        {
            buffList.AddRange(WeaponAvatarSys.Instance.GetSetActivateBuffList(mainWeaponEquipData.m_tableData.set));
        }

        if (null != SecondaryWeaponEquipData && null != SecondaryWeaponEquipData.m_tableData)
        {
            buffList.AddRange(WeaponAvatarSys.Instance.GetSetActivateBuffList(SecondaryWeaponEquipData.m_tableData.set));
        }
        
        return GetBuffAttrTable(buffList);
    }

    public static CBuffAttrTable GetOtherPlayerBuffAttrTable(Opponent basicInfo, DetailInfo detailInfo, int level)
    {
        List<int> buffList = new List<int>();

        ResEquipSuitBuff suitData = EquipSys.Instance.GetElsePlayerEquipSuitBuffItem(detailInfo);
        if (suitData.ID != null)
        {
            buffList.Add(suitData.addbuff);
        }

        for (int i = 1; i <= 10; i++)
        {
            EquipData ed = EquipSys.GetEquipFromDetailInfo((EquipPos)i, detailInfo);
            if (ed != null && ed.m_tableData != null && ed.m_tableData.buff != null)
            {
                buffList.AddRange(ed.m_tableData.buff);
            }
        }

        PlayerData fakePd = new PlayerData(basicInfo.name, basicInfo.level);
        EquipData mainWeaponEquipData = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, detailInfo);
        EquipData SecondaryWeaponEquipData = EquipSys.GetEquipFromDetailInfo(EquipPos.SecondaryWeapon, detailInfo);
        fakePd.m_skill_tree_list = new List<PSkillSys.PSkillTree>();
        //武器帕尔萨初始化
        if (mainWeaponEquipData != null)
        {
            int weaponSet = mainWeaponEquipData.m_tableData.set;
            PSkillSys.Instance.InitSkillWithSkillList(fakePd.m_skill_tree_list, detailInfo.mainweaponSkills, weaponSet, false, basicInfo.level);
        }
        if (SecondaryWeaponEquipData != null)
        {
            int weaponSet = SecondaryWeaponEquipData.m_tableData.set;
            PSkillSys.Instance.InitSkillWithSkillList(fakePd.m_skill_tree_list, detailInfo.secondaryweaponSkills, weaponSet, false, basicInfo.level);
        }
        List<int> skillBufList = new List<int>();
        for (int i = 0; i < fakePd.m_skill_tree_list.Count; i++)
        {
            fakePd.m_skill_tree_list[i].UpdateEnmyData(basicInfo.level);
            if (fakePd.m_skill_tree_list[i].m_buffId != -1)
            {
                skillBufList.Add(fakePd.m_skill_tree_list[i].m_buffId);
            }
        }
        buffList.AddRange(skillBufList);
        if (detailInfo != null)
        {
            ResWingID wingData = new ResWingID(detailInfo.wing.lev, detailInfo.wing.adv);
            buffList.AddRange(
                CClothesSys.Instance.GetWingAndClothesAddBuffID(detailInfo.avatar.pos_lev, detailInfo.allAvatars, wingData));
        }

        List<CCardSys.CCard> cardList = CCardSys.GetTotalCombatValueTeamList(detailInfo.cards, level);
        List<int> cardBufList = GetCardBufList(cardList);
        buffList.AddRange(cardBufList);
        List<int> pendantBufs = new List<int>();
        PhalanxSys.Instance.GetBuffs(detailInfo, ref pendantBufs);
        if (pendantBufs != null)
        {
            buffList.AddRange(pendantBufs);
        }

        if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Pet))
        {
            List<int> petSkillList = new List<int>();
            if (detailInfo.pet != null)
            {
                int petID = detailInfo.pet.follow_pet;
                foreach (PetInfo pet in detailInfo.pet.pets)
                {
                    if (pet.petID == petID)
                    {
                        petSkillList.AddRange(pet.skills);
                        break;
                    }
                }
            }
            ResourceSys rSys = GameRoot.GetGameSystem<ResourceSys>();
            for (int i = 0; i < petSkillList.Count; i++)
            {
                ResPetSkill resPetSkill = rSys.GetEntry<ResPetSkillList>(petSkillList[i]) as ResPetSkill;
                buffList.AddRange(resPetSkill.buff);
            }
        }

        if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Ride))
        {
            ResourceSys rSys = GameRoot.GetGameSystem<ResourceSys>();
            int skillID = MountSys.Instance.GetOtherHorseSkillID(detailInfo.horses);
            ResPetSkill resPetSkill = rSys.GetEntry<ResPetSkillList>(skillID) as ResPetSkill;
            if (resPetSkill != null)
            {
                buffList.AddRange(resPetSkill.buff);
            }
        }

        List<int> titleBufList = CPlayerTitleSys.GetTitleBufListOther(detailInfo);
        buffList.AddRange(titleBufList);

        if (level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.MagicWeapon))
        {
            if (detailInfo.fabao != null && detailInfo.fabao.fabaos.Count > 0)
            {
                LuaSystemRoot magicWeaponSystem = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
                for (int i = 0; i < detailInfo.fabao.fabaos.Count; i++)
                {
                    FabaoInfo fabaodata = detailInfo.fabao.fabaos[i];
                    if (fabaodata != null)
                    {
                        List<int> equipidlist = new List<int>();
                        for (int j = 0; j < fabaodata.equips.Count; j++)
                        {
                            equipidlist.Add(fabaodata.equips[j].ID);
                        }
                        //取法宝Buff
                        Hashtable hashTable = magicWeaponSystem.GetLuaTableData("GetTargetMagicWeaponBuffList", fabaodata.ID, fabaodata.level, equipidlist);
                        for (int j = 1; j <= hashTable.Count; j++)
                        {
                            buffList.Add((int)((double)hashTable[j.ToString()]));
                        }
                    }
                }
            }
        }

        if (null != mainWeaponEquipData && null != mainWeaponEquipData.m_tableData)
        {
            buffList.AddRange(WeaponAvatarSys.Instance.GetSetActivateBuffList(mainWeaponEquipData.m_tableData.set));
        }

        if (null != SecondaryWeaponEquipData && null != SecondaryWeaponEquipData.m_tableData)
        {
            buffList.AddRange(WeaponAvatarSys.Instance.GetSetActivateBuffList(SecondaryWeaponEquipData.m_tableData.set));
        }

        return GetBuffAttrTable(buffList);
    }
    public static CBuffAttrTable GetBuffAttrTable(List<int> buffList)
    {
        CBuffAttrTable table = new CBuffAttrTable();
        for (int i = 0; i < buffList.Count; ++i)
        {
            CBuff buff = new CBuff(buffList[i]);
            CBuffSys.BuffEffectType effectType = (CBuffSys.BuffEffectType)buff.m_effectType;
            if (effectType == CBuffSys.BuffEffectType.BET_Attribute && 0 == buff.m_effectTarget)
            {
                CBuffSys.BuffEffectIdType id = (CBuffSys.BuffEffectIdType)buff.m_effectId;
                switch (id)
                {
                    case CBuffSys.BuffEffectIdType.BEIdT_MaxHp:
                        HandleMaxHp(ref table, buff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIdT_PhysicalAttack:
                        HandlePhysicalAttack(ref table, buff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIdT_PhysicalDefense:
                        HandleDefense(ref table, buff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIdT_MagicDefense:
                        HandleMagicDefense(ref table, buff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIdT_Hit:
                        HandleHit(ref table, buff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIdT_Dodge:
                        HandleDodge(ref table, buff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIdT_Critical:
                        HandleCrit(ref table, buff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIdT_AttackedBuffDamageAdd:
                        HandleAttackedBuffDamageAdd(ref table, buff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIdT_AttackerBuffDamageAdd:
                        HandleAttackerBuffDamageAdd(ref table, buff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIdT_DodgeRate:
                        HandleDodgeRate(ref table, buff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIdT_HitRate:
                        HandleHitRate(ref table, buff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIdT_ChangeCritRate:
                        HandleCritRate(ref table, buff);
                        break;
                    case CBuffSys.BuffEffectIdType.BEIDT_CritValueRate:
                        HandleCritValueRate(ref table, buff);
                        break;
                }
            }
            else  if (effectType == CBuffSys.BuffEffectType.BET_BloodReturn)
            {
                if (buff.m_effectTarget == 0)
                {
                    HandleMaxHp(ref table, buff);
                }
            }
            else if(effectType == CBuffSys.BuffEffectType.BET_ChangeMoveSpeed)
            {
                if (buff.m_effectTarget == 0)
                {
                    HandleMoveSpeed(ref table, buff);
                }
            }
            else if(effectType == CBuffSys.BuffEffectType.BET_SuperArmorDamage)
            {
                if (buff.m_effectTarget == 0)
                {
                    HandleHurtSuperArmorRate(ref table, buff);
                }
            }
        }
        return table;
    }
    static void HandleMaxHp(ref CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1.0f)
        {
            if (buf.m_effectValueType == 0)
            {
                table.m_maxHPRate += buf.m_effectMiscValue1;
            }
            else
            {
                table.m_maxHP += buf.m_effectMiscValue1;
            }
        }
    }
    static void HandlePhysicalAttack(ref CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1.0f)
        {
            if (buf.m_effectValueType == 0)
            {
                table.m_physicAttackerAddRate += buf.m_effectMiscValue1;
            }
            else
            {
                table.m_attack  += buf.m_effectMiscValue1;
            }
        }
    }
    static void HandleDefense(ref CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1.0f)
        {
            if (buf.m_effectValueType == 0)
            {
                table.m_defenseRate += buf.m_effectMiscValue1;
            }
            else
            {
                table.m_defense  += buf.m_effectMiscValue1;
            }
        }
    }
    static void HandleMagicDefense(ref CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1.0f)
        {
            if (buf.m_effectValueType == 0)
            {
                table.m_magicDefenseRate += buf.m_effectMiscValue1;
            }
            else
            {
                table.m_magicDefense  += buf.m_effectMiscValue1;
            }
        }
    }
    static void HandleCrit(ref CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1.0f)
        {
            if (buf.m_effectValueType == 0)
            {
                table.m_critRate += buf.m_effectMiscValue1;
            }
            else
            {
                table.m_crit  += buf.m_effectMiscValue1;
            }
        }
    }
    static void HandleHit(ref CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1.0f)
        {
            if (buf.m_effectValueType == 0)
            {
                table.m_hitRate += buf.m_effectMiscValue1;
            }
            else
            {
                table.m_hit  += buf.m_effectMiscValue1;
            }
        }
    }
    static void HandleDodge(ref CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1.0f)
        {
            if (buf.m_effectValueType == 0)
            {
                table.m_dodgeRate += buf.m_effectMiscValue1;
            }
            else
            {
                table.m_dodge  += buf.m_effectMiscValue1;
            }
        }
    }
    static void HandleAttackedBuffDamageAdd(ref CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1.0f && buf.m_effectValueType == 0)
        {
            table.m_attackedDamagedAddRate += buf.m_effectMiscValue1;
        }
    }
    static void HandleAttackerBuffDamageAdd(ref CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1.0f && buf.m_effectValueType == 0)
        {
            if (buf.m_damageType == 0)
            {
                table.m_attackerDamagedAddRate += buf.m_effectMiscValue1;
            }
            else if (buf.m_damageType == 1)
            {
                table.m_physicAttackerAddRate += buf.m_effectMiscValue1;
            }
            else
            {
                table.m_magicAttackerAddRate += buf.m_effectMiscValue1;
            }
        }
    }
    static void HandleDodgeRate(ref CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1.0f && buf.m_effectValueType == 0)
        {
            table.m_dodgeRate += buf.m_effectMiscValue1;
        }
    }
    static void HandleHitRate(ref CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1.0f && buf.m_effectValueType == 0)
        {
            table.m_hitRate += buf.m_effectMiscValue1;
        }
    }
    static void HandleCritRate(ref CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1.0f && buf.m_effectValueType == 0)
        {
            table.m_critRate += buf.m_effectMiscValue1;
        }
    }
    static void HandleCritValueRate(ref CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1.0f && buf.m_effectValueType == 0)
        {
            table.m_critValueRate += buf.m_effectMiscValue1;
        }
    }
    static void HandleMoveSpeed(ref CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1.0f && buf.m_effectValueType == 0)
        {
            table.m_moveSpeedRate += buf.m_effectMiscValue1;
        }
    }

    static void HandleHurtSuperArmorRate(ref CBuffAttrTable table, CBuff buf)
    {
        if (buf.m_duration == float.PositiveInfinity && buf.m_effectRate == 1.0f && buf.m_effectValueType == 0)
        {
            table.m_hurtSuperArmorRate += buf.m_effectMiscValue1;
        }
    }

    static List<int> GetCardBufList(List<CCardSys.CCard> cardList)
    {
        List<int> buffList = new List<int>();
        CCardSys.CCard card = null;
        if (cardList != null)
        {
            for (int i = 0; i < cardList.Count; ++i)
            {
                card = cardList[i];
                for (int j = 0; j < card.m_skillList.Count; ++j) // skill buff
                {
                    if (card.m_starLevel >= card.m_skillList[j].m_openStarLv)
                        buffList.AddRange(card.m_skillList[j].m_skill.buff);
                }

                List<int> wakeUpSkilid = CCardSys.Instance.GetOtherCardWakeUPSkillList(card.m_id, card.m_wakeUpSort);
                for (int j = 0; j < wakeUpSkilid.Count; ++j)  // skill buff
                {
                    CardSkill res = CCardSys.Instance.GetResCardSkill(wakeUpSkilid[j]);
                    buffList.AddRange(res.buff);
                }

                List<int> burnSkillList = new List<int>();
                if (card.m_soulTime == (int)CCardSys.CCardSoulTime.ProgressBurnSoul)
                {
                    burnSkillList = CCardSys.Instance.GetOtherCardBurnSoulSkillList(card.m_id,
                        card.m_soulType, card.m_soulGrade);
                }
                else if (card.m_soulGrade > 1)
                {
                    burnSkillList = CCardSys.Instance.GetOtherCardBurnSoulSkillList(card.m_id,
                        card.m_soulType, card.m_soulGrade - 1);
                }
                for (int j = 0; j < burnSkillList.Count; ++j)
                {
                    CardSkill res = CCardSys.Instance.GetResCardSkill(burnSkillList[j]);
                    buffList.AddRange(res.buff);
                }
            }
        }
        return buffList;
    }
}
