/*
 * Holds per-weapon skill trees (PSkillTree) and separate QTE and dodge slots, and answers lookups
 * by skill id, by weapon and key, or by weapon level. InitPSkill fills them either from a player's
 * existing tree list or from the combo table. The table path generates the "skill_weapon_map",
 * "weapon_key_map" and "weapon_map" maps that AddSkill and GetSkillLvById read. Skill points are
 * requested by SendGetSkillpointMsg and stored by SetPoint. GetSkillById and SkillLevelUp work on
 * m_currentTree, which must be assigned before they are called.
 */
using System.Collections;
using System.Collections.Generic;
using NewResourceSolution;
using tortador;
using zenrelin;
using ProtoBuf;
using static PSkillSys;
using UnityEngine;
using Debug = System.Diagnostics.Debug;



public class PMonsterSkillSys : ISystem
{
    public List<PSkillTree> m_weaponList = new List<PSkillTree>();
    public PPSkill m_qteSkill = new PPSkill();
    public PPSkill m_dodgeSkill = new PPSkill();
    public int m_remainSkillPoint;
    public long m_addPointTime;
    public int m_buyTimes;

    public static int PEERLESS_INDEX = 4;
    public static int PASSIVE_INDEX = 5;
    public static int QTE_INDEX = 6;
    public static int DODGE_INDEX = 7;

    /// <summary>
    /// Maps slot index to key. Indices 0 to 5 are tree slots, 6 (QTE_INDEX) is "8" and 7
    /// (DODGE_INDEX) is "5"; KeyToIndex scans only the first six.
    /// </summary>
    public static string[] index_to_key = { "X", "1", "2", "3", "6", "7", "8", "5" };

    /// <summary>
    /// Six entries, one per tree slot, left at -1 until GetUnlockLevel fills them. The unlock entry
    /// gets the ID of the first level-up row giving the slot a level above 0; skill_max_level gets
    /// the slot's level in the highest-ID row.
    /// </summary>
    public int[] skill_unlock_level = new int[] {-1, -1, -1, -1, -1, -1};
    public int[] skill_max_level = new int[] {-1, -1, -1, -1, -1, -1};

    bool is_get_unlock_level = false;

    /// <summary>
    /// Index 0 gates the QTE slot and index 1 the dodge slot in AddSkill; at the default 0, any
    /// player level of 0 or more unlocks both.
    /// </summary>
    public int[] qte_dodge_unlock_lv = new int[2];

    private string[] weapon_nameIcon = new string[]{ "tittle_skill_dd","tittle_skill_ys",
    "tittle_skill_sr","tittle_skill_dd","tittle_skill_ys","tittle_skill_sr"};
    private string[] weapon_icon = new string[] { "ico_skill_dd", "ico_skill_ys","ico_skill_sr",
    "ico_skill_dd","ico_skill_ys","ico_skill_sr" };

    public PSkillTree m_currentTree;

    int m_justLvlUpedSkillId = 0;

    public override void Init()
    {
        base.Init();

    }

    public override void SysUpdate()
    {
        base.SysUpdate();

    }

    public override void Release()
    {
        base.Release();
    }


    /// <summary>
    /// Looks up the skill's combo row in "skill_weapon_map", so InitPSkill's map generation must
    /// have run. QTE and dodge keys ignore skill_level and store level 1 once the player reaches
    /// the unlock level, else 0. Other keys write into every tree with the combo's NeedWeapon; if
    /// there is none, a new tree is added only when it reports m_available.
    /// </summary>
    private void AddSkill(int skill_id,int skill_level,string key) {
        bool is_exist = false;

        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();

        zenrelin.ResCombo comboRow = (zenrelin.ResCombo)resourceSys
       .GetEntryFromMap("skill_weapon_map", skill_id);

        zenrelin.ResSkill skillRow = (zenrelin.ResSkill)resourceSys
         .GetEntry<zenrelin.ResSkillList>(skill_id);

        int weapon_id = comboRow.NeedWeapon;
        int keyIndex = KeyToIndex(key);

        if (key == index_to_key[6])
        {
            if (CPlayer.GetSelf().m_level >= qte_dodge_unlock_lv[0])
                m_qteSkill.data = new PSkill(skill_id, 1, 6, 0);
            else
                m_qteSkill.data = new PSkill(skill_id, 0, 6, 0);
            return;
        }
        else if (key == index_to_key[7]) {
            if (CPlayer.GetSelf().m_level >= qte_dodge_unlock_lv[1])
                m_dodgeSkill.data = new PSkill(skill_id, 1, 7, 0);
            else
                m_dodgeSkill.data = new PSkill(skill_id, 0, 7, 0);
            return;
        }

        foreach (PSkillTree tree in m_weaponList)
        {
            if (tree.m_id == weapon_id)
            {
                tree.m_skillList[keyIndex].data = new PSkill(skill_id, skill_level, keyIndex, 0);
                is_exist = true;
            }
        }

        if (!is_exist)
        {
            PSkillTree tree = new PSkillTree(weapon_id);
            if (tree.m_available)
            {
                tree.m_skillList[keyIndex].data = new PSkill(skill_id, skill_level, keyIndex, 0);
                m_weaponList.Add(tree);
            }
        }
    }

    public void RefreshData()
    {
        foreach (PSkillTree tree in m_weaponList)
        {
            tree.UpdateData();
        }
    }

    /// <summary>
    /// Runs once per instance. Example, with rows met in order ID 1 (slot 2 level 0), ID 2 (slot 2
    /// level 1), ID 3 (slot 2 level 4): slot 2 unlocks at 2 and its max becomes 4. A row whose ID
    /// is below the highest seen so far never sets a max.
    /// </summary>
    void GetUnlockLevel() {
        if (!is_get_unlock_level)
           is_get_unlock_level = true;
        else
            return;

        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();

        Dictionary<object, IExtensible> playerSkillLvUpTable = resourceSys
           .GetTable<zenrelin.ResPlayerSkillLevelUpList>();

        int lastTypeId = 0;

        foreach (KeyValuePair<object, IExtensible> kv in playerSkillLvUpTable)
        {
            zenrelin.PlayerSkillLevelUp record = (zenrelin.PlayerSkillLevelUp)kv.Value;

            for (int key = 0; key < 6; key++)
            {
                if (record.skill[key].level > 0 && skill_unlock_level[key] == -1)
                {
                    skill_unlock_level[key] = record.ID;
                }

                if (record.ID >= lastTypeId)
                {
                    lastTypeId = record.ID;
                    skill_max_level[key] = record.skill[key].level;
                }
            }
        }
    }

    /// <summary>
    /// 刷新技能点
    /// </summary>
    /// <param name="body">刷新内容，包括目前点数和下一次刷新时间</param>
    public void SetPoint(tortador.SCSkillUpdataUIRsp body)
    {
        m_remainSkillPoint = body.skillpoint;
        // Stores an absolute time: the reply's nextaddsecs added to the value from
        // TimerSys.GetCurrentDateTime.
        m_addPointTime = body.nextaddsecs + TimerSys.Instance.GetCurrentDateTime();

    }

    /// <summary>
    /// 更新技能点
    /// </summary>
    public void SendGetSkillpointMsg() {
        // Sends the request with no body. A reply lacking a body or SkillUpdataUIRsp is logged and
        // leaves the points unchanged; otherwise the points are stored and
        // UI_Msg_AttackCombatValueChange is raised.
        GameRoot.GetGameSystem<CNetSys>()
            .SendNetMsg(
            tortador.CS_CMD.CS_LOGIC_CMD_SKILL_UPDATAUI,
            null,
            delegate(tortador.SCPackage msg)
            {
                if (msg.body == null || msg.body.SkillUpdataUIRsp == null)
                {
                    CDebug.LogError("CS_LOGIC_CMD_SKILL_UPDATAUI receive null");
                    return;
                }

                SetPoint(msg.body.SkillUpdataUIRsp);
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange);
            }
        );
    }

    /// <summary>
    /// 初始化每个武器的技能
    /// </summary>
    public void InitPSkill(List<tortador.SkillInfo> skills, bool is_first, PlayerData playerData = null)
    {
        
        // With player data the list reference itself is adopted, so this object and playerData
        // share one list. On this path the maps are not generated and GetUnlockLevel does not run.
        if (playerData != null)
        {
            m_weaponList = playerData.m_skill_tree_list;
            RefreshData();
            return;
        }

        List<tortador.SkillInfo> player_skills = skills;

        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();

        resourceSys.GenMap<zenrelin.ResComBoList>("skill_weapon_map", "SkillID");
        resourceSys.GenMap<zenrelin.ResComBoList>("weapon_key_map", "NeedWeapon", "Key");
        resourceSys.GenMap<zenrelin.ResComBoList>("weapon_map", "NeedWeapon");
        resourceSys.GetTable<zenrelin.ResComBoList>();

        int closestLevel;

        System.Collections.ArrayList weaponList = resourceSys.GetKeysFromMap("weapon_map", null);

        //装备时，技能表会根据装备类型，自动规划为两行
        //      component skill 1          peerless skill    passive skill 1    

        bool passive_has_generated = false;

        GetUnlockLevel();

        foreach (var weaponIdObj in weaponList) {
            int weaponId = (int)weaponIdObj;
            // Indices 6 and 7 pass this test only for the first weapon, since
            // passive_has_generated is set after it. Index 6 queries weapon 0 and index 7 the
            // first weapon's ID.
            for (int index = 0; index < 8; index++) {
                if (index <= 5 || !passive_has_generated)
                {
                    //根据不同的index，来计算对应的技能
                    //宣生的武器技能是在0武器下进行的，所以开始时的查询方式需要变更
                    int CurrentLevel = 0;
                    closestLevel = 0;
                    int flag = 0;
                    List<object> result = new List<object>();

                    zenrelin.ResCombo fittedSkill = null;

                    result = resourceSys.GetListFromMap("weapon_key_map", (index == 6 ? 0 : weaponId), index_to_key[index]);

                    // A weapon and key with no combo rows leaves that slot unset.
                    if (result == null)
                    {
                        continue;
                    }

                    foreach (object resultObj in result)
                    {
                        ResComboID comboId = (ResComboID)resultObj;
                        zenrelin.ResCombo combo = (zenrelin.ResCombo)resourceSys.GetEntry<zenrelin.ResComBoList>(comboId);

                        //保证能连击到的技能是武器默认技能或者当前解锁的技能
                        if (combo.SkillID < closestLevel || closestLevel == 0)
                        {
                            closestLevel = combo.SkillID;
                            fittedSkill = combo;
                            if (index >= 6)
                            {//QTE和闪躲键只存储一行，层次较高的技能会覆盖层次较低的
                                break;
                            }
                        }

                        foreach (tortador.SkillInfo info in player_skills)
                        {
                            if (info.id == combo.SkillID)
                            {
                                fittedSkill = combo;
                                CurrentLevel = info.lev;
                                flag = 1;
                                break;
                            }
                        }
                        if (flag == 1)
                        {
                            break;
                        }
                    }
                    AddSkill(fittedSkill.SkillID, CurrentLevel, index_to_key[index]);
                    
                }

            }
            passive_has_generated = true;
        }

        RefreshData();
    }

    /// <summary>
    /// Returns -1 for any key outside the first six, such as "8" or "5"; AddSkill returns for those
    /// before using the index.
    /// </summary>
    private int KeyToIndex(string key) {
        for (int i = 0; i < 6; i++) {
            if (key == index_to_key[i])
                return i;
        }
        return -1;
    }

    /// <summary>
    /// Read-once: the stored ID is returned and cleared, so a second call returns 0 until the next
    /// level-up.
    /// </summary>
    public int GetJustLvlUpedSkillId() {
        int id = m_justLvlUpedSkillId;
        m_justLvlUpedSkillId = 0;
        return id;
    }

    /// <summary>
    /// Replaces each slot in m_currentTree whose skill ID matches with a new PSkill at the reply's
    /// level, keeping the ID and slot index. It sends one skill-point request per matching slot.
    /// </summary>
    public void SkillLevelUp(tortador.SCLevupSkillRsp body) {

       foreach(PSkillSys.PPSkill pskill in m_currentTree.m_skillList)
        {
           //当前技能列表
            if (pskill.data != null)
            {
                if (pskill.data.m_id == body.id)
                {//是目标技能
                    m_justLvlUpedSkillId = body.id;

                    pskill.data = new PSkillSys.PSkill(pskill.data.m_id, body.lev, pskill.data.m_index, 0);

                    //刷新技能栏
                    SendGetSkillpointMsg();
                }
            }
        }
    }

    /// <summary>
    /// Searches only m_currentTree and returns null when no slot holds that ID.
    /// </summary>
    public PSkill GetSkillById(int id) {
        foreach (PPSkill pskill in m_currentTree.m_skillList)
        {
            if (pskill.data != null && pskill.data.m_id == id)
            {
                return pskill.data;
            }
        }
        return null;
    }

    /// <summary>
    /// First searches the tree of the current main weapon set, taking the last tree with that ID if
    /// several match. It then falls back to the skill's combo row to search that row's weapon and
    /// key. Each failure logs an error and yields 0.
    /// </summary>
    public int GetSkillLvById(int id) {
        int weapon_id = EquipSys.Instance.GetCurMainWeaponSet();
        PSkillTree currentTree=null;
        foreach (PSkillTree tree in m_weaponList) {
            if (tree.m_id == weapon_id)
            {
                currentTree = tree;
            }
        }
        if (currentTree == null)
        {
            CDebug.LogError("[SKILL SYS] can't get skill tree by weapon id " + id);
            return 0;
        }

        foreach (PPSkill skill in currentTree.m_skillList) {
            if (skill.data != null && skill.data.m_id == id)
            {
                return skill.data.m_level;
            }
        }

        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();

        zenrelin.ResCombo combo = (zenrelin.ResCombo)resourceSys
       .GetEntryFromMap("skill_weapon_map", id);

        if (combo == null)
        {
            CDebug.LogError("[SKILL SYS] can't get skill by id " + id);
            return 0;
        }

        PSkill skill_n = GetSkillByWeaponAndKey(combo.NeedWeapon, combo.Key);

        if (skill_n == null)
        {
            CDebug.LogError(string.Format("[SKILL SYS] can't get skill by weapon {0} and key{1} ", combo.NeedWeapon, combo.Key));
            return 0;
        }

        return skill_n.m_level;
    }

    /// <summary>
    /// Returns the first slot with that key across all trees with this weapon ID. QTE and dodge
    /// skills sit outside the trees and are never found here.
    /// </summary>
    public PSkill GetSkillByWeaponAndKey(int weapon, string key) {
        foreach (PSkillTree tree in m_weaponList) {
            if (tree.m_id == weapon) {
                foreach (PPSkill skill in tree.m_skillList) {
                    // Skips empty slots and keeps searching the rest of the tree.
                    if (skill.data == null)
                    {
                        continue;
                    }
                    else if (skill.data.m_key == key)
                    {
                        return skill.data;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// The first tree with this ID wins; returns 0 when none exists.
    /// </summary>
    public int GetWeaponLevelById(int id) {
        foreach (PSkillTree tree in m_weaponList) {
            if (tree.m_id == id) {
                return tree.m_level;
            }
        }
        return 0;
    }
}
