/*
 * Keeps the client-side card roster: cards the player owns (the enable list), cards not yet owned
 * (the dsb lists), saved teams per CardTeamType, and each card's stats split into layers. A CCard
 * is built from config rows in ResourceSys plus the levels the server sends. A change such as a
 * summon, star up, advance, equip, wake or soul step builds a fresh CCard and passes it to
 * AddEnableCard. That method replaces any entry with the same id in all three roster lists and
 * copies wake and soul progress into two side dictionaries. InitCard must run on a server reply
 * before the roster and teams mean anything, and CheckNeedReq reports when it has not run or a
 * network error was flagged. Later regions compute relationship bonuses, per-mille wake and soul
 * ratios, the fight lists used in battle, and enemy lists for PvP.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CCardSys : ISystem
{
    #region init

    /// <summary>
    /// Set in Init and static so the nested CCard and CCardSkill classes can reach the system. The
    /// CCard constructor calls BaseGetCardAttributeAddRatio and BaseGetCardSoulAttrAddRatio through
    /// it, and CCardSkill reads m_cardSkillIDDic through it, so Init must run before any CCard is
    /// built.
    /// </summary>
    public static CCardSys Instance;
    /// <summary>
    /// Relationship star levels top out at 5. The score formulas in saveCardRelationshipNetData and
    /// updateRelationLevel divide by a literal 5 rather than by this constant.
    /// </summary>
    public const int RELATIONSTARMAX = 5;

    // 魂的进度 (CCard.m_soulTime), 满10为燃魂
    public enum CCardSoulTime
    {
        ProgressBurnSoul = 10,
    }

    public override void Init()
    {
        // Instance is assigned before base.Init and the table setup, so any code reached during
        // setup that goes through CCardSys.Instance already finds this object.
        Instance = GameRoot.GetGameSystem<CCardSys>();
        base.Init();

        // The skill map has to exist before cards are constructed, because every CCardSkill looks
        // up its opening star level in it.
        this.InitSkillIDMap();
        InitCardRealationShipStaticData();
        this.InitWakeUpSys();

        // Relationship names are copied from the config table at build time, so a language switch
        // rebuilds the whole dictionary. The rebuild also resets every relationship's star level,
        // active flag and score to their defaults until the server data is saved again.
        EventSys.Instance.AddHander(EEventType.Lang_Switch, delegate { InitCardRealationShipStaticData(); });
    }

    public override void Reset()
    {
        // Runs when the system is reset. It empties the rosters, teams and fight lists, and
        // clearing m_hasInit makes CheckNeedReq request card data again before the card window
        // next opens.
        base.Reset();
        this._enableCardList.Clear();
        this._dsbCardList.Clear();
        this._dsbCardListExceptNoDisplay.Clear();
        this.m_cardTeamList.Clear();
        this.m_hasInit = false;
        this.m_currentFightCardLs.Clear();
        this.m_canCallCardLs.Clear();
        this.m_hasNetErr = false;
        // The relationship dictionary is rebuilt from static data rather than cleared, so lookups
        // by relationship id keep working after a reset.
        InitCardRealationShipStaticData();
        this.m_sortCardRelationshipIdList.Clear();

        this.ResetWakeUpSys();
    }

    public override void SysUpdate()
    {
        base.SysUpdate();
    }

    public override void Release()
    {
        base.Release();
    }

    #endregion

    #region class define

    /// <summary>
    /// Values are used as int keys into m_cardTeamList. InitCard adds an empty list for every value
    /// from 0 up to ECCT_Num, so ECCT_Num must stay last. ECTT_Fuben is the fallback team that
    /// UpdateCurrentFightCard uses when a team is empty.
    /// </summary>
    public enum CardTeamType
    {
        ECTT_None = 0,
        ECTT_Fuben = 1,   //副本
        ECTT_MoneyAC,     //每日副本
        ECTT_EXPAC,       //经验副本
        ECTT_ProtectGirl1,    //每日副本1
        ECTT_Arena,       //竞技场
        ECTT_EXCEPTION,   //异常
        ECTT_ArenaDefence,    //竞技场防守
        ECTT_ProtectGirl2,    //每日副本2
        ECTT_ProtectGirl3,    //每日副本3
        ECTT_WorldBoss,   //世界boss
        ECTT_GuildFuBen, //仙盟副本
        ECTT_Snatch, //大屠杀
        ECCT_TeamFuben, // 组队副本
        ECCT_Equip, // 水晶商店
        ECCT_YunBiao, // 云镖
        ECCT_GuildWar_AttackCity, //仙盟战-攻击城池
        ECCT_YunBiao_Defense, // 云镖防守
        ECCT_Tower,	// 华山论剑
        ECCT_RTPVP, // 王城争霸
        ECCT_LADDER1, // 群雄争霸
        ECCT_RTPVE, //限时pve
        ECCT_GUILD_FIGHT, //仙盟战斗
        ECCT_PveTeam, //剑圣遗迹
        ECCT_TigerVsDragon      // 龙虎
        , ECCT_Num
    }

    /// <summary>
    /// Holds one card's state as of construction. The system never edits stats in place: a star up,
    /// advance, equip, wake or soul step builds a new CCard and swaps it into the roster through
    /// AddEnableCard.
    /// </summary>
    public class CCard
    {
        public int m_id;
        public string m_name;
        public string m_icon;
        public int m_initStarLv;
        public int m_initAdvLv;
        public int m_country;
        /// <summary>
        /// Reads and writes the value held in an EvalueInit wrapper instead of a plain field.
        /// m_starLevel and the CCardPP layers follow the same pattern.
        /// </summary>
        public int m_advLevel
        {
            set { _m_advLevel.m_value = value; }
            get { return _m_advLevel.m_value; }
        }

        public int m_starLevel
        {
            set
            {
                _m_starLevel.m_value = value;
            }

            get
            {
                return _m_starLevel.m_value;
            }
        }

        public CSkill m_showSkill;

        /// <summary>
        /// Each stat is a CCardPP, so the star base, advance bonus, worn gear, consumed gear, wake
        /// bonus and soul bonus are stored apart and summed on demand.
        /// </summary>
        public CCardPP m_maxHP = new CCardPP();
        public CCardPP m_attack = new CCardPP();
        public CCardPP m_defense = new CCardPP();
        public CCardPP m_magicDefense = new CCardPP();
        public CCardPP m_hit = new CCardPP();
        public CCardPP m_dodge = new CCardPP();
        public CCardPP m_crit = new CCardPP();

        /// <summary>
        /// Both levels start at 1 until the constructor assigns them.
        /// </summary>
        private EvalueInit _m_advLevel = new EvalueInit(1);
        private EvalueInit _m_starLevel = new EvalueInit(1);

        public int m_monsterID;
        public int m_robId;
        public int m_sex;
        public int m_wakeUpSort;
        public int m_wakeUpInputTime;
        public int m_soulGrade;
        public int m_soulTime;
        public int m_soulType;

        public int m_combatValue;
        public string m_describ;
        public List<CCardSkill> m_skillList = new List<CCardSkill>();
        /// <summary>
        /// Item ids needed for the equipment slots at the current advance level, taken from the
        /// CardEquip row for (id, advLevel). Slot keys in m_equiped are 1-based, so m_equipment[i]
        /// belongs to slot i + 1.
        /// </summary>
        public List<int> m_equipment = new List<int>();
        /// <summary>
        /// Holds the items currently worn, followed by every item required by each advance level
        /// the card has already passed.
        /// </summary>
        public List<zenrelin.ResItem> m_allEquipmentsList = new List<zenrelin.ResItem>();
        /// <summary>
        /// Maps slot index to the id of the item worn there. Equip adds to it with Dictionary.Add,
        /// so a slot that is already filled cannot be filled again through that path.
        /// </summary>
        public Dictionary<int, int> m_equiped = new Dictionary<int, int>();

        /// <summary>
        /// Cost of the next star for an owned card, or the total summon cost for an unowned one.
        /// CaculateStarUpCost fills it and CheckCanCall reads it.
        /// </summary>
        public zenrelin.ResItem m_starUpItem;
        public int m_starUpItemNum;
        public int m_starUpCoinNum;
        /// <summary>
        /// True for owned cards. It decides whether levels come from the constructor arguments or
        /// from the table's initial values, and which branch of CaculateStarUpCost runs.
        /// </summary>
        public bool m_hasEnable;

        public float m_modelSize = 1f;

        public float m_fightCombat;

        public float m_attributeAddition;

        public int m_cardType;
        public int m_quility;
        public List<string> m_cardvideoList = new List<string>();
        public string m_cardTypeIcon = "";
        /// <summary>
        /// Cleared when the table's display field is nonzero. InitCard leaves such unowned cards
        /// out of _dsbCardListExceptNoDisplay.
        /// </summary>
        public bool m_display = true;

        /// <summary>
        /// Maps the server fields onto the main constructor: jiang_type becomes the wake sort,
        /// jiang_adv the wake input time, soul_adv the soul grade, soul_level the soul time and
        /// soul_type the soul type. The card is always marked as owned.
        /// </summary>
        public CCard(tortador.CardInfo_one info)
            : this(info.id, info.adv_level, info.star_level, info.equips, true, info.jiang_type, info.jiang_adv, info.soul_adv, info.soul_level, info.soul_type)
        {
        }

        /// <summary>
        /// Builds stats in a fixed order: base stats from the star row, advance bonuses and
        /// consumed gear for each passed advance level, then worn gear, then the wake bonus, then
        /// the soul bonus. Each bonus reads sums of the layers before it, so the order matters. The
        /// CardState row for id must exist, and CCardSys.Instance must be set.
        /// </summary>
        public CCard(int id, int advLevel = 0, int starLevel = 1, List<tortador.equipinfo> equips = null, bool isSummond = false, int wakeSort = 0, int wakeInputTime = 0, int soulGrade = 0, int soulTime = 0, int type = 0)
        {
            ResourceSys resSys = ResourceSys.Instance;

            //states
            zenrelin.CardState res_cardState = resSys.GetEntry<zenrelin.ResCardStateList>(id) as zenrelin.CardState;

            //advances
            m_id = id;
            // The row keyed by (id, advLevel) lists the items needed at this advance level. When
            // the row is missing, an error is logged and m_equipment stays the empty list it was
            // created with.
            zenrelin.CardEquip res_cardEquip = resSys.GetEntry<zenrelin.ResCardEquipList>(new zenrelin.CardEquipID(m_id, advLevel)) as zenrelin.CardEquip;
            if (NullUtil.IsNull(res_cardEquip))
            {
                object[] objArray = new object[4] { "[INVALID ID]", m_id, "[INVALID LV]", advLevel };
                CDebug.LogError((object)string.Concat(objArray));
            }
            else
            {
                m_equipment = res_cardEquip.equipments;
            }

            m_allEquipmentsList.Clear();
            m_equiped.Clear();
            // Copies the server's slot list into m_equiped and records each worn item's config
            // row. Dictionary.Add throws if the server list repeats a slot index.
            if (equips != null)
            {
                for (int index = 0; index < equips.Count; ++index)
                {
                    tortador.equipinfo equip = equips[index];
                    m_equiped.Add(equip.index, equip.equip);
                    m_allEquipmentsList.Add(resSys.GetEntry<zenrelin.ResItemsList>(equip.equip) as zenrelin.ResItem);
                }
            }

            //save
            m_hasEnable = isSummond;
            // An unowned card ignores the level arguments and shows the table's initial advance
            // and star levels. For example, new CCard(id) takes initAdvLevel and initStarLevel
            // whatever the defaults say.
            m_advLevel = m_hasEnable ? advLevel : res_cardState.initAdvLevel;
            m_starLevel = m_hasEnable ? starLevel : res_cardState.initStarLevel;
            m_quility = res_cardState.quality;
            m_cardvideoList = res_cardState.cardaudio;

            // Looked up at the star level just chosen. It supplies base stats and the fight and
            // attribute fields set near the end of the constructor.
            zenrelin.CardStar res_cardStar = resSys.GetEntry<zenrelin.ResCardStarUpList>(new zenrelin.CardStarID(id, m_starLevel)) as zenrelin.CardStar;

            m_name = res_cardState.name;
            m_icon = res_cardState.icon;
            m_initStarLv = res_cardState.initStarLevel;
            m_initAdvLv = res_cardState.initAdvLevel;
            m_country = res_cardState.country;
            m_describ = res_cardState.describ;
            m_monsterID = res_cardState.monsterID;
            m_robId = res_cardState.robID;
            m_sex = res_cardState.sex;
            m_cardType = res_cardState.cardType;
            
            // Table value 0 means the card is shown in the unowned list, and any other value hides
            // it.
            m_display = res_cardState.display == 0?true:false;

            // Picks the icon name from the card type. A type outside the five listed gets an empty
            // icon name.
            switch (m_cardType) { 
                case (int)zenrelin.CARDTYPE.CARDTYPE_QUAN:
                    m_cardTypeIcon = "ico_fujiang_quan";
                    break;
                case (int)zenrelin.CARDTYPE.CARDTYPE_JING:
                    m_cardTypeIcon = "ico_fujiang_jing";
                    break;
                case (int)zenrelin.CARDTYPE.CARDTYPE_GONG:
                    m_cardTypeIcon = "ico_fujiang_gong";
                    break;
                case (int)zenrelin.CARDTYPE.CARDTYPE_LIAO:
                    m_cardTypeIcon = "ico_fujiang_liao";
                    break;
                case (int)zenrelin.CARDTYPE.CARDTYPE_FU:
                    m_cardTypeIcon = "ico_fujiang_fu";
                    break;
                default:
                    m_cardTypeIcon = "";
                    break;
            }

            m_maxHP.m_basicValue = res_cardStar.maxHP;
            m_attack.m_basicValue = res_cardStar.attack;
            m_defense.m_basicValue = res_cardStar.defense;
            m_magicDefense.m_basicValue = res_cardStar.magicDefense;
            m_hit.m_basicValue = res_cardStar.hit;
            m_dodge.m_basicValue = res_cardStar.dodge;
            m_crit.m_basicValue = res_cardStar.crit;
            // Each advance level below advLevel counts as finished, so all items that level
            // required are added to the consumed layer (m_equipedValue) and to
            // m_allEquipmentsList. For example, advLevel 2 sums the rows (id,0) and (id,1). The
            // loop uses the advLevel argument, and it expects a CardEquip row for every level it
            // visits.
            for (int _advLevel = 0; _advLevel < advLevel; ++_advLevel)
            {
                zenrelin.CardEquipID res_cardEquipID = new zenrelin.CardEquipID(m_id, _advLevel);
                zenrelin.CardEquip _res_cardEquip = resSys.GetEntry<zenrelin.ResCardEquipList>(res_cardEquipID) as zenrelin.CardEquip;
                for (int index = 0; index < _res_cardEquip.equipments.Count; ++index)
                {
                    int equipId = _res_cardEquip.equipments[index];
                    zenrelin.ResItem res_item = resSys.GetEntry<zenrelin.ResItemsList>(equipId) as zenrelin.ResItem;
                    m_allEquipmentsList.Add(res_item);
                    m_maxHP.m_equipedValue += res_item.maxHP;
                    m_attack.m_equipedValue += res_item.attack;
                    m_defense.m_equipedValue += res_item.defense;
                    m_magicDefense.m_equipedValue += res_item.magicDefense;
                    m_hit.m_equipedValue += res_item.hit;
                    m_dodge.m_equipedValue += res_item.dodge;
                    m_crit.m_equipedValue += res_item.crit;
                }

                // Only HP and attack receive a flat advance bonus. The other stats grow through
                // equipment alone.
                m_maxHP.m_advanceValue += _res_cardEquip.hp;
                m_attack.m_advanceValue += _res_cardEquip.attack;
            }
            // Items worn in the current slots go to m_equipValue, kept apart from the consumed
            // items counted above, so m_weaponValue can add the two together.
            foreach (KeyValuePair<int, int> pair in m_equiped)
            {
                zenrelin.ResItem item = ResourceSys.Instance.GetEntry<zenrelin.ResItemsList>(pair.Value) as zenrelin.ResItem;
                m_maxHP.m_equipValue += item.maxHP;
                m_attack.m_equipValue += item.attack;
                m_defense.m_equipValue += item.defense;
                m_magicDefense.m_equipValue += item.magicDefense;
                m_hit.m_equipValue += item.hit;
                m_dodge.m_equipValue += item.dodge;
                m_crit.m_equipValue += item.crit;
            }

            m_wakeUpSort = wakeSort;
            m_wakeUpInputTime = wakeInputTime;
            m_soulTime = soulTime;
            m_soulGrade = soulGrade;
            m_soulType = type;

            // A woken card without a soul type takes the name from its wake row, and a card with a
            // soul type takes the name from its soul row. If the row is missing, the table name
            // stays.
            if (wakeSort > 0 && m_soulType == 0)
            {
                zenrelin.ResCardWakeUp res_cardWakeUP = resSys.GetEntry<zenrelin.ResCardWakeUpList>(new zenrelin.CardWakeUpID(id, wakeSort)) as zenrelin.ResCardWakeUp;
                if (res_cardWakeUP != null)
                {
                    m_name = res_cardWakeUP.name;
                }
            }
            else if (m_soulType > 0)
            {
                zenrelin.ResCardSoul res_cardSoul = (resSys.GetEntry<zenrelin.ResCardSoulList>(new zenrelin.CardSoulID(id, type, soulGrade)) as zenrelin.ResCardSoul);
                if (res_cardSoul != null)
                {
                    m_name = res_cardSoul.name;
                }
            }

            // The wake ratio is in thousandths and is applied to m_wakeUpBasicValue (base +
            // advance + worn + consumed). wakeSort + 1 is passed because
            // BaseGetCardAttributeAddRatio expects the stage being worked on. For example, a ratio
            // of 150 gives 0.15, and an attack wake basic of 1000 gains 150. The layer starts at
            // 0, so += here just sets it.
            if (wakeSort != 0 || wakeInputTime != 0)
            {
                float wakeUpValue = (float)CCardSys.Instance.BaseGetCardAttributeAddRatio(id, wakeSort + 1, wakeInputTime) / 1000f;
                m_maxHP.m_wakeUpValue += (int)(m_maxHP.m_wakeUpBasicValue * wakeUpValue);
                m_attack.m_wakeUpValue += (int)(m_attack.m_wakeUpBasicValue * wakeUpValue);
                m_defense.m_wakeUpValue += (int)(m_defense.m_wakeUpBasicValue * wakeUpValue);
                m_magicDefense.m_wakeUpValue += (int)(m_magicDefense.m_wakeUpBasicValue * wakeUpValue);
                m_hit.m_wakeUpValue += (int)(m_hit.m_wakeUpBasicValue * wakeUpValue);
                m_dodge.m_wakeUpValue += (int)(m_dodge.m_wakeUpBasicValue * wakeUpValue);
                m_crit.m_wakeUpValue += (int)(m_crit.m_wakeUpBasicValue * wakeUpValue);
            }
            // Soul bonuses apply only after three wake stages and with a soul type set. Each is a
            // per-mille ratio of m_soulBasicValue, which already includes the wake bonus, so this
            // block must run after the wake block. For example, a soul basic of 2000 at ratio 50
            // adds 100. The flag numbers match those used in GetCardSoulAddAtrrDic.
            if (wakeSort >= 3 && m_soulType != 0)
            {
                m_maxHP.m_soulValue = (int)(m_maxHP.m_soulBasicValue * CCardSys.Instance.BaseGetCardSoulAttrAddRatio(id, type, soulGrade, soulTime, 0) / 1000f);
                m_attack.m_soulValue = (int)(m_attack.m_soulBasicValue * CCardSys.Instance.BaseGetCardSoulAttrAddRatio(id, type, soulGrade, soulTime, 1) / 1000f);
                m_defense.m_soulValue = (int)(m_defense.m_soulBasicValue * CCardSys.Instance.BaseGetCardSoulAttrAddRatio(id, type, soulGrade, soulTime, 2) / 1000f);
                m_magicDefense.m_soulValue = (int)(m_magicDefense.m_soulBasicValue * CCardSys.Instance.BaseGetCardSoulAttrAddRatio(id, type, soulGrade, soulTime, 3) / 1000f);
                m_dodge.m_soulValue = (int)(m_dodge.m_soulBasicValue * CCardSys.Instance.BaseGetCardSoulAttrAddRatio(id, type, soulGrade, soulTime, 4) / 1000f);
                m_crit.m_soulValue = (int)(m_crit.m_soulBasicValue * CCardSys.Instance.BaseGetCardSoulAttrAddRatio(id, type, soulGrade, soulTime, 5) / 1000f);
                m_hit.m_soulValue = (int)(m_hit.m_soulBasicValue * CCardSys.Instance.BaseGetCardSoulAttrAddRatio(id, type, soulGrade, soulTime, 6) / 1000f);
            }

            // Collects the skills from star rows 1 to 5 whatever the card's current star, so the
            // list holds every star skill. Each CCardSkill carries the star level at which it
            // opens. A skill id missing from config is logged.
            m_skillList.Clear();
            for (int _starLevel = 1; _starLevel <= 5; ++_starLevel)
            {
                zenrelin.CardStar _res_cardStar = resSys.GetEntry<zenrelin.ResCardStarUpList>(new zenrelin.CardStarID(id, _starLevel)) as zenrelin.CardStar;
                foreach (int _skillId in _res_cardStar.skill)
                {
                    zenrelin.CardSkill skill = resSys.GetEntry<zenrelin.ResCardSkillList>(_skillId) as zenrelin.CardSkill;
                    if (NullUtil.IsNull(skill))
                    {
                        UnityEngine.Debug.LogError("cardSkillId not in config : " + _skillId);
                    }
                    m_skillList.Add(new CCardSkill(skill, id));
                }
            }
            m_showSkill = new CSkill(res_cardState.skillID, 0);

            // Computed after m_starLevel and m_hasEnable are final, because both choose the cost
            // rows.
            CaculateStarUpCost(m_starLevel);

            m_fightCombat = res_cardStar.startattack * Constants.VALUE_RATIO;
            m_attributeAddition = res_cardStar.attributeAddition * Constants.VALUE_RATIO;
            m_modelSize = res_cardState.modlesize;

            // The soul-inclusive combat formula is used only when a soul type is set. Several
            // callers compute the value again after AddEnableCard, using the same choice.
            if (m_soulType > 0)
            {
                m_combatValue = CombatValue.GetCardAddSoulCombatByCard(this);
            }
            else
            {
                m_combatValue = CombatValue.GetCardCombatByCard(this);
            }
        }

        /// <summary>
        /// For an owned card, takes the next star row (m_starLevel + 1): cost[0] is the item and
        /// amount, and cost[1] supplies the coin amount. At the top star there is no row, so the
        /// item stays null and CheckCanCall returns false. For an unowned card, the costs of rows
        /// lv down to 1 are added up recursively, and the item from the last row visited (row 1) is
        /// kept. For example, lv 2 gives amounts of row 2 + row 1.
        /// </summary>
        private void CaculateStarUpCost(int lv)
        {
            ResourceSys resSys = ResourceSys.Instance;
            if (m_hasEnable)
            {
                zenrelin.CardStar res_cardStar = resSys.GetEntry<zenrelin.ResCardStarUpList>(new zenrelin.CardStarID(m_id, m_starLevel + 1)) as zenrelin.CardStar;
                if (res_cardStar != null)
                {
                    m_starUpItem = resSys.GetEntry<zenrelin.ResItemsList>(res_cardStar.cost[0].id) as zenrelin.ResItem;
                    m_starUpItemNum = res_cardStar.cost[0].num;
                    m_starUpCoinNum = res_cardStar.cost[1].num;
                }
            }
            else
            {
                zenrelin.CardStar _res_cardStar = resSys.GetEntry<zenrelin.ResCardStarUpList>(new zenrelin.CardStarID(m_id, lv)) as zenrelin.CardStar;
                m_starUpItem = resSys.GetEntry<zenrelin.ResItemsList>(_res_cardStar.cost[0].id) as zenrelin.ResItem;
                m_starUpItemNum += _res_cardStar.cost[0].num;
                m_starUpCoinNum += _res_cardStar.cost[1].num;

                --lv;
                if (lv > 0)
                {
                    this.CaculateStarUpCost(lv);
                }
            }
        }

        /// <summary>
        /// For an owned card this means a star up is affordable, and for an unowned card that a
        /// summon is. Only the held item count is compared with m_starUpItemNum.
        /// </summary>
        public bool CheckCanCall()
        {
            if (NullUtil.IsNull(m_starUpItem))
            {
                return false;
            }
            int resItemNum = PackSys.CreateInstance().GetItemByID(m_starUpItem.ID).num;
            return (resItemNum >= this.m_starUpItemNum);
        }

        /// <summary>
        /// Needs star 5 and fewer than three finished wake stages. The next stage's row sets the
        /// account level required. While input time is within wakeNum, below 10 the input items are
        /// checked and from 10 the wake items are checked. Past wakeNum no items are checked and
        /// the result is true. CheckCardCanInputOrWake and WakeUpCheck apply the same rules by id.
        /// </summary>
        public bool CheckCanWake()
        {
            if (this.m_starLevel < 5 || this.m_wakeUpSort >= 3)
            {
                return false;
            }
            zenrelin.ResCardWakeUp res_cardWakeUp = CCardSys.Instance.GetResCardWakeUp(m_id, m_wakeUpSort + 1);
            if (CAccMgr.Instance.Level < res_cardWakeUp.level)
            {
                return false;
            }
            if (m_wakeUpInputTime <= res_cardWakeUp.wakeNum)
            {
                if (m_wakeUpInputTime < 10)
                {
                    for (int i = 0; i < res_cardWakeUp.inputItem.Count; ++i)
                    {
                        int ownNum = PackSys.CreateInstance().GetItemByID(res_cardWakeUp.inputItem[i].id).num;
                        if (ownNum < res_cardWakeUp.inputItem[i].num)
                        {
                            return false;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < res_cardWakeUp.wakeItem.Count; ++i)
                    {
                        int ownNum = PackSys.CreateInstance().GetItemByID(res_cardWakeUp.wakeItem[i].id).num;
                        if (ownNum < res_cardWakeUp.wakeItem[i].num)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Turns a slot dictionary back into the server list shape so a card can be rebuilt with
        /// the same gear. A null dictionary gives an empty list.
        /// </summary>
        public List<tortador.equipinfo> GetEquipInfoLs(Dictionary<int, int> equip)
        {
            List<tortador.equipinfo> list = new List<tortador.equipinfo>();
            if (equip != null)
            {
                foreach (KeyValuePair<int, int> pair in equip)
                {
                    tortador.equipinfo item = new tortador.equipinfo();
                    item.index = pair.Key;
                    item.equip = pair.Value;
                    list.Add(item);
                }
            }
            return list;
        }

        /// <summary>
        /// Reports whether the card has something to act on: it can star up or summon, or all slots
        /// are filled below advance 10, or, when checkEquip is set, an empty slot's item is within
        /// the player's level and is either held or can be combined.
        /// </summary>
        public bool CheckHasQuest(bool checkEquip)
        {
            if (CheckCanCall())
            {
                return true;
            }
            // Uses a literal cap of 10. CheckCardCanAdvUp compares against a config constant
            // instead.
            if (this.m_equiped.Count == this.m_equipment.Count && this.m_advLevel < 10)
            {
                return true;
            }
            if (checkEquip)
            {
                for (int i = 0; i < this.m_equipment.Count; ++i)
                {
                    if (!m_equiped.ContainsKey(i + 1))
                    {
                        int itemId = m_equipment[i];
                        Item item = PackSys.CreateInstance().GetItem(itemId);
                        if (item.m_resItem != null && item.m_resItem.equiplevel <= CAccMgr.Instance.Level)
                        {
                            if (item.m_own >= 1)
                            {
                                return true;
                            }
                            else
                            {
                                if (PackSys.CreateInstance().CheckCanCombain(itemId))
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        private int GetCardAttributeAddRatio(int cardId, int sort, int inputTime)
        {
            int ratio = 0;
            bool isMaxGrade = false;
            int curSort = sort;
            if (curSort > 3)
            {
                curSort = 3;
                isMaxGrade = true;
            }
            for (int i = 1; i <= curSort; i++)
            {
                zenrelin.CardWakeUpID wakeUpID = new zenrelin.CardWakeUpID();
                wakeUpID.card = cardId;
                wakeUpID.wakeSort = curSort;
                zenrelin.ResCardWakeUp wakeUp = ResourceSys.Instance.GetEntry<zenrelin.ResCardWakeUpList>(wakeUpID) as zenrelin.ResCardWakeUp;
                if (i == curSort)
                {
                    if (inputTime <= wakeUp.wakeNum && !isMaxGrade)
                    {
                        ratio += (inputTime * wakeUp.inputPropertyRatio);
                    }
                    else
                    {
                        ratio += (wakeUp.wakeNum * wakeUp.inputPropertyRatio + wakeUp.wakePropertyRatio);
                    }
                }
                else
                {
                    ratio += (wakeUp.wakeNum * wakeUp.inputPropertyRatio + wakeUp.wakePropertyRatio);
                }
            }
            return ratio;
        }

        /// <summary>
        /// Recomputes without the soul part. Called after AddEnableCard on rebuilt cards, and it
        /// overwrites the value the constructor set.
        /// </summary>
        public void CalculateCombatValue()
        {
            this.m_combatValue = CombatValue.GetCardCombatByCard(this);
        }
        public void CalculateAddSoulCombatValue()
        {
            this.m_combatValue = CombatValue.GetCardAddSoulCombatByCard(this);
        }
    }

    /// <summary>
    /// Per-stat layers. Basic comes from the star row, advance from advance rows, equip from worn
    /// items, equiped from items consumed by past advances, then wake and soul bonuses. Example:
    /// 100, 20, 30, 10, 16, 9 give total 185, wake basic 160, soul basic 176, weapon 40 and show
    /// basic 155.
    /// </summary>
    public class CCardPP
    {
        public int m_basicValue
        {
            set { _m_basicValue.m_value = value; }
            get { return _m_basicValue.m_value; }
        }
        public int m_advanceValue
        {
            set { _m_advanceValue.m_value = value; }
            get { return _m_advanceValue.m_value; }
        }
        public int m_equipValue
        {
            set { _m_equipValue.m_value = value; }
            get { return _m_equipValue.m_value; }
        }
        public int m_equipedValue
        {
            set { _m_equipedValue.m_value = value; }
            get { return _m_equipedValue.m_value; }
        }
        public int m_wakeUpValue
        {
            set { _m_wakeUpValue.m_value = value; }
            get { return _m_wakeUpValue.m_value; }
        }
        public int m_soulValue
        {
            set { _m_soulValue.m_value = value; }
            get { return _m_soulValue.m_value; }
        }
        public int m_starAdvanceValue
        {
            get
            {
                return this.m_advanceValue + this.m_basicValue;
            }
        }
        public int m_totalValue
        {
            get
            {
                return this.m_advanceValue + this.m_basicValue + this.m_equipValue + this.m_equipedValue + this.m_wakeUpValue + this.m_soulValue;
            }
        }

        public int m_weaponValue
        {
            get
            {
                return this.m_equipValue + this.m_equipedValue;
            }
        }

        /// <summary>
        /// The base the wake ratio multiplies: every layer except wake and soul.
        /// </summary>
        public int m_wakeUpBasicValue
        {
            get
            {
                return this.m_advanceValue + this.m_basicValue + this.m_equipValue + this.m_equipedValue;
            }
        }

        /// <summary>
        /// The base the soul ratio multiplies. Because it includes m_wakeUpValue, a higher wake
        /// bonus also raises the soul bonus.
        /// </summary>
        public int m_soulBasicValue
        {
            get
            {
                return this.m_wakeUpBasicValue + this.m_wakeUpValue;
            }
        }

        public int m_showBasicValue
        {
            get
            {
                // Leaves out m_equipValue, the currently worn items, and includes every other
                // layer.
                return (int)(this.m_basicValue + this.m_equipedValue + this.m_advanceValue + this.m_wakeUpValue + this.m_soulValue);
            }
        }

        private EvalueInit _m_basicValue = new EvalueInit(0);
        private EvalueInit _m_advanceValue = new EvalueInit(0);
        private EvalueInit _m_equipValue = new EvalueInit(0);
        private EvalueInit _m_equipedValue = new EvalueInit(0);
        private EvalueInit _m_wakeUpValue = new EvalueInit(0);
        private EvalueInit _m_soulValue = new EvalueInit(0);

        public CCardPP()
        {
        }
    }

    /// <summary>
    /// Dictionary key pairing a card with a skill. Equality compares both ids, so two different
    /// pairs with the same hash, such as skill ids of 1000 or more, still stay separate keys.
    /// </summary>
    public class CCardSkillID
    {
        public int m_cardID;
        public int m_skillID;

        public CCardSkillID(int cardID, int skillID)
        {
            m_cardID = cardID;
            m_skillID = skillID;
        }

        public bool Equals(CCardSkillID clone)
        {
            return m_cardID == clone.m_cardID && m_skillID == clone.m_skillID;
        }

        public override int GetHashCode()
        {
            // Example: card 12 with skill 34 hashes to 12034. Large ids wrap in unchecked int
            // arithmetic, which affects only hash spreading.
            return m_cardID * 1000 + m_skillID;
        }

        /// <summary>
        /// Dictionary equality goes through this override, which forwards to the typed overload
        /// above after the null and type checks.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            CCardSkillID p = obj as CCardSkillID;
            if ((object)p == null)
            {
                return false;
            }

            return Equals(p);
        }
    };

    /// <summary>
    /// Wraps a config skill together with the star level at which it opens. That level comes from
    /// m_cardSkillIDDic and defaults to 1 when the pair is not mapped.
    /// </summary>
    public class CCardSkill
    {
        public zenrelin.CardSkill m_skill;
        public int m_openStarLv = 1;
        public CCardSkill(zenrelin.CardSkill skill, int cardID)
        {
            m_skill = skill;
            int skillID = skill.ID;
            CCardSkillID cardSkillID = new CCardSkillID(cardID, skillID);
            if (CCardSys.Instance.m_cardSkillIDDic.ContainsKey(cardSkillID))
            {
                m_openStarLv = CCardSys.Instance.m_cardSkillIDDic[cardSkillID];
            }
        }
    };

    /// <summary>
    /// Static fields come from the relation table, while m_starLevel, m_curStarLevelIsActived and
    /// m_curScore come from the server. m_levelRatioList is indexed by star level minus one.
    /// m_curStarLevelIsActived is used as a 0/1 flag, and only 1 counts toward power, ratios and
    /// the active count.
    /// </summary>
    public class CCardRelationshipItem
    {
        public int m_ID;
        public string m_name = "";
        public List<int> m_cardIdList = new List<int>();
        public int m_propertyId;
        public List<int> m_levelRatioList = new List<int>();
        public int m_openLevel;
        public int m_curStarLevelIsActived;
        public int m_starLevel
        {
            set { _m_starLevel.m_value = value; }
            get { return _m_starLevel.m_value; }
        }
        public int m_totalScore
        {
            set { _m_totalScore.m_value = value; }
            get { return _m_totalScore.m_value; }
        }
        public int m_curScore
        {
            set { _m_curScore.m_value = value; }
            get { return _m_curScore.m_value; }
        }
        private EvalueInit _m_starLevel = new EvalueInit(1);
        private EvalueInit _m_totalScore = new EvalueInit(0);
        private EvalueInit _m_curScore = new EvalueInit(0);
    };
    /// <summary>
    /// Soul progress for one card, with the config row for its current type and grade. The row is
    /// null when no such row exists.
    /// </summary>
    public class CCardSoul
    {
        public int m_cardID;
        public int m_soulGrade;
        public int m_soulTime;
        public int m_type;

        public zenrelin.ResCardSoul m_data;

        public CCardSoul(int cardID, int type, int soulGrade = 0, int soulTime = 0)
        {
            m_cardID = cardID;
            m_soulGrade = soulGrade;
            m_soulTime = soulTime;
            m_type = type;

            zenrelin.CardSoulID id = new zenrelin.CardSoulID();
            id.card = cardID;
            id.grade = soulGrade;
            id.type = type;
            m_data = ResourceSys.Instance.GetEntry<zenrelin.ResCardSoulList>(id) as zenrelin.ResCardSoul;
        }
    }

    /// <summary>
    /// Wake progress for one card, with the config row for its current sort. At sort 0 the row may
    /// be absent, leaving m_data null.
    /// </summary>
    public class CCardWakeUp
    {
        public int m_cardID;
        public int m_wakeSort;
        public int m_inputTime;
        public zenrelin.ResCardWakeUp m_data;

        public CCardWakeUp(int cardID, int wakeSort = 0, int inputTime = 0)
        {
            m_cardID = cardID;
            m_wakeSort = wakeSort;
            m_inputTime = inputTime;

            zenrelin.CardWakeUpID id = new zenrelin.CardWakeUpID();
            id.card = cardID;
            id.wakeSort = wakeSort;
            m_data = ResourceSys.Instance.GetEntry<zenrelin.ResCardWakeUpList>(id) as zenrelin.ResCardWakeUp;
        }
    }

    #endregion

    #region InitSkillMap

    /// <summary>
    /// Card and skill pair mapped to the star level whose row first lists that skill. CCardSkill
    /// reads it, so it must be filled before any card is built.
    /// </summary>
    public Dictionary<CCardSkillID, int> m_cardSkillIDDic = new Dictionary<CCardSkillID, int>();

    /// <summary>
    /// Scans every star row. For each card and skill pair, it keeps the level of the first row seen
    /// in the table's enumeration order and ignores later rows with the same pair.
    /// </summary>
    private void InitSkillIDMap()
    {
        this.m_cardSkillIDDic.Clear();
        Dictionary<object, ProtoBuf.IExtensible> dic = GameRoot.GetGameSystem<ResourceSys>().GetTable<zenrelin.ResCardStarUpList>();
        foreach (KeyValuePair<object, ProtoBuf.IExtensible> pair in dic)
        {
            zenrelin.CardStar cardStar = (zenrelin.CardStar)pair.Value;
            int skillID = 0;
            foreach (int _skillID in cardStar.skill)
            {
                skillID = _skillID;
                CCardSkillID cardSkillID = new CCardSkillID(cardStar.ID.id, skillID);
                if (!m_cardSkillIDDic.ContainsKey(cardSkillID))
                {
                    m_cardSkillIDDic.Add(cardSkillID, cardStar.ID.level);
                }
            }

        }
    }

    #endregion

    #region CardList

    /// <summary>
    /// Owned cards. AddEnableCard removes any entry with the same id before appending, so each id
    /// appears at most once, and a rebuilt card moves to the end.
    /// </summary>
    private List<CCard> _enableCardList = new List<CCard>();

    /// <summary>
    /// Unowned cards for every card-state row not in the server's owned list. The ExceptNoDisplay
    /// list is the subset with m_display set, and AddEnableCard takes a card out of both lists once
    /// it is owned.
    /// </summary>
    private List<CCard> _dsbCardList = new List<CCard>();
    private List<CCard> _dsbCardListExceptNoDisplay = new List<CCard>();

    /// <summary>
    /// Team type as an int, mapped to member card ids. The lists are the message's own list
    /// objects, and after InitCard every CardTeamType value has a key.
    /// </summary>
    public Dictionary<int, List<int>> m_cardTeamList = new Dictionary<int, List<int>>();
    /// <summary>
    /// Filled by InitEnemyCard or InitSnatchEnemyCard and emptied by ClearEnemyCard. The can-call
    /// list shrinks as the enemy summons in battle.
    /// </summary>
    private List<int> m_enemyCanCallCardIdList = new List<int>();
    private List<int> m_enemyCardIdList = new List<int>();
    private List<CCard> m_enemyCardList = new List<CCard>();

    /// <summary>
    /// May be the same list object as a team in m_cardTeamList, because UpdateCurrentFightCard
    /// stores the reference. m_canCallCardLs is always a separate copy that shrinks as cards are
    /// summoned.
    /// </summary>
    private List<int> m_currentFightCardLs = new List<int>();
    private List<int> m_canCallCardLs = new List<int>();

    public Dictionary<int, CCardRelationshipItem> m_CardRelationshipList = new Dictionary<int, CCardRelationshipItem>();
    /// <summary>
    /// Returns the wake row for (card, sort), or null when no row exists. Many wake helpers rely on
    /// the null to stop their loops.
    /// </summary>
    public zenrelin.ResCardWakeUp GetResCardWakeUp(int cardId, int sort)
    {
        zenrelin.CardWakeUpID id = new zenrelin.CardWakeUpID();
        id.card = cardId;
        id.wakeSort = sort;
        zenrelin.ResCardWakeUp resTable = (zenrelin.ResCardWakeUp)ResourceSys.Instance.GetEntry<zenrelin.ResCardWakeUpList>(id);
        return resTable as zenrelin.ResCardWakeUp;
    }
    public zenrelin.CardSkill GetResCardSkill(int skillId)
    {
        return ResourceSys.Instance.GetEntry<zenrelin.ResCardSkillList>(skillId) as zenrelin.CardSkill;
    }

    /// <summary>
    /// 普通武将添加，比如宝箱abc，和born
    /// </summary>
    /// <param name="body"></param>
    public CCard SummonCard(tortador.SCPackageBody body)
    {
        // Rejects a reply missing any link in body, response or card, and returns null. Only the
        // wake fields are passed to the constructor, so the new card has no soul progress.
        // AddEnableCard moves the card out of the unowned lists.
        if (body == null || body.cardSummonRsp == null || body.cardSummonRsp.card == null)
        {
            return null;
        }
        tortador.CardInfo_one info = body.cardSummonRsp.card;
        CCard card = new CCard(info.id, info.adv_level, info.star_level, info.equips, true, info.jiang_type, info.jiang_adv);

        AddEnableCard(card);
        card.CalculateCombatValue();

        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.RePortEvent, RePortEventType.Type_Employ);
        return card;
    }

    /// <summary>
    /// 加入武将，不算是收录，让武将能直接使用
    /// </summary>
    /// <param name="id"></param>
    public void AddCard(int id)
    {
        // Only an id present in the unowned list is promoted. The new owned card keeps the table's
        // initial advance and star levels and has no equipment.
        CCard card = GetDsbCardByID(id);

        if (card != null)
        {
            CCard changeCard = new CCard(card.m_id, card.m_initAdvLv, card.m_initStarLv, null, true);
            AddEnableCard(changeCard);
            changeCard.CalculateCombatValue();
        }
    }

    public List<CCard> GetEnableCardList(int country = 0, bool needSort = false)
    {
        List<CCard> list = new List<CCard>();
        if (country == 0)
        {
            list = this._enableCardList;
        }
        for (int i = 0; i < this._enableCardList.Count; ++i)
        {
            CCard card = this._enableCardList[i];
            if (card.m_country == country)
            {
                list.Add(card);
            }
        }

        if (needSort)
        {
            // Orders by combat value descending, then star level descending, then id ascending.
            // For example, two cards at combat 500 with stars 4 and 5 put the star 5 card first.
            // With country 0 the live owned list is sorted in place, so the order persists.
            list.Sort(delegate(CCard x, CCard y)
            {
                if (x.m_combatValue == y.m_combatValue)
                {
                    if (x.m_starLevel == y.m_starLevel)
                    {
                        return x.m_id - y.m_id;
                    }
                    return -(x.m_starLevel - y.m_starLevel);
                }
                else
                {
                    return -(x.m_combatValue - y.m_combatValue);
                }

            });
        }

        return list;
    }

    /// <summary>
    /// Works on a copy, so removing cards does not touch the owned roster. Cards with three or more
    /// finished wake stages are dropped, and the i-- keeps the next element from being skipped.
    /// </summary>
    public List<CCard> GetWakeUpCardList(int country = 0, bool needSort = false)
    {
        List<CCard> list = new List<CCard>();
        list = new List<CCard>(GetEnableCardList(country, needSort));

        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].m_wakeUpSort >= 3)
            {
                list.Remove(list[i]);
                i--;
            }
        }
        return list;
    }

    /// <summary>
    /// The complement of GetWakeUpCardList: only cards with three or more finished wake stages, the
    /// only ones that can take a soul.
    /// </summary>
    public List<CCard> GetSoulCardList(int country = 0, bool needSort = false)
    {
        List<CCard> list = new List<CCard>();
        List<CCard> searchList = GetEnableCardList(country, needSort);
        for (int i = 0; i < searchList.Count; i++)
        {
            if (searchList[i].m_wakeUpSort >= 3)
            {
                list.Add(searchList[i]);
            }
        }
        return list;
    }

    /// <summary>
    /// Returns the live list, so changes made by the caller affect the roster.
    /// </summary>
    public List<CCard> getOwnCardList()
    {
        return this._enableCardList;
    }

    /// <summary>
    /// 可出战的武将，战斗时根据等级自动进行分配
    /// </summary>
    /// <returns></returns>
    public List<CCard> GetCombatUseCardLs()
    {
        // The number of cards allowed in battle depends on account level against three config
        // thresholds, checked from the highest down. For example, a level that meets the two-card
        // threshold but not the three-card one takes the top two cards by combat order.
        List<CCard> result = new List<CCard>();

        List<CCard> list = GetEnableCardList(0, true);
        int maxCombatCount = 0;
        if (CAccMgr.Instance.Level >= (int)ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount3Lv))
        {
            maxCombatCount = 3;
        }
        else if (CAccMgr.Instance.Level >= (int)ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount2Lv))
        {
            maxCombatCount = 2;
        }
        else if (CAccMgr.Instance.Level >= (int)ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount1Lv))
        {
            maxCombatCount = 1;
        }

        for (int i = 0; i < list.Count && i < maxCombatCount; ++i)
        {
            result.Add(list[i]);
        }

        return result;
    }

    /// <summary>
    /// With country 0 the stored display list is sorted in place and returned. A nonzero country
    /// gives a filtered copy.
    /// </summary>
    public List<CCard> GetDsbCardList(int country = 0)
    {
        List<CCard> list = new List<CCard>();
        if (country == 0)
        {
            list = this._dsbCardListExceptNoDisplay;
        }
        else
        {
            for (int i = 0; i < this._dsbCardListExceptNoDisplay.Count; ++i)
            {
                CCard card = this._dsbCardListExceptNoDisplay[i];
                if (card.m_country == country)
                {
                    list.Add(card);
                }
            }
        }

        // Cards the player can already afford to summon come first, and ties are broken by
        // ascending id.
        list.Sort(delegate(CCard x, CCard y)
        {
            if (x.CheckCanCall() != y.CheckCanCall())
            {
                if (x.CheckCanCall())
                {
                    return -1;
                }
                else
                    return 1;
            }

            return x.m_id - y.m_id;
        });

        return list;
    }

    /// <summary>
    /// Builds a Lua table literal from a saved team. For example, team [101] holding a card with
    /// adv 2 and star 3 gives "{\n{\n id = 101,\n adv = 2,\n starLevel  = 3,\n},\n}". A team type
    /// with no key gives "{\n}". Every member id must be an owned card.
    /// </summary>
    public string GetSelectCardsInfoForLua(int teamType)
    {
        string str = "{\n";
        List<int> his_list = new List<int>();
        if (this.m_cardTeamList.ContainsKey(teamType))
        {
            his_list = this.m_cardTeamList[teamType];
        }
        for (int i = 0; i < his_list.Count; ++i)
        {
            str += "{\n";
            CCard hisCard = this.GetEnableCardByID(his_list[i]);
            str += " id = " + hisCard.m_id + ",\n";
            str += " adv = " + hisCard.m_advLevel + ",\n";
            str += " starLevel  = " + hisCard.m_starLevel + ",\n";
            str += "},\n";
        }
        str += "}";
        return str;
    }

    /// <summary>
    /// Same format as above, but built from another player's detail info. A null cards list gives
    /// "{\n}".
    /// </summary>
    public string GetSelectCardsInfoByDetailInfoForLua(tortador.DetailInfo info)
    {
        List<tortador.CardInfo_one> cards = info.cards;

        string str = "{\n";
        if (cards != null)
        {
            for (int i = 0; i < cards.Count; ++i)
            {
                str += "{\n";
                str += " id = " + cards[i].id + ",\n";
                str += " adv = " + cards[i].adv_level + ",\n";
                str += " starLevel  = " + cards[i].star_level + ",\n";
                str += "},\n";
            }
        }

        str += "}";
        return str;
    }

    #endregion

    #region HandleNet

    /// <summary>
    /// Set by InitCard and cleared by Reset. Together with m_hasNetErr it decides in CheckNeedReq
    /// whether card data must be requested again.
    /// </summary>
    private bool m_hasInit = false;
    private bool m_hasNetErr = false;

    /// <summary>
    /// Rebuilds the whole roster from the server reply. Every card-state row becomes either an
    /// owned card with its server progress or an unowned card at table defaults. Server cards with
    /// no card-state row are left out. Roster order follows the table's enumeration, and the teams
    /// are then replaced.
    /// </summary>
    public void InitCard(tortador.SCCardData_one_Rsp body)
    {
        this.m_hasInit = true;
        this.m_hasNetErr = false;
        List<tortador.CardInfo_one> list = body.cards;

        ResourceSys resSys = ResourceSys.Instance;

        Dictionary<object, ProtoBuf.IExtensible> srcList = resSys.GetTable<zenrelin.ResCardStateList>();
        Dictionary<int, tortador.CardInfo_one> ownList = new Dictionary<int, tortador.CardInfo_one>();

        //add own
        for (int i = 0; i < list.Count; ++i)
        {
            // Dictionary.Add throws if the server lists the same card id twice.
            ownList.Add(list[i].id, list[i]);
        }

        this._enableCardList.Clear();
        this._dsbCardList.Clear();
        this._dsbCardListExceptNoDisplay.Clear();
        foreach (KeyValuePair<object, ProtoBuf.IExtensible> pair in srcList)
        {
            zenrelin.CardState cardState = (zenrelin.CardState)pair.Value;
            if (ownList.ContainsKey(cardState.ID))
            {
                tortador.CardInfo_one info = ownList[cardState.ID];
                int id = info.id;
                int advLevel = info.adv_level;
                int starLevel = info.star_level;
                List<tortador.equipinfo> equips = info.equips;
                CCard card = new CCard(id, advLevel, starLevel, equips, true, info.jiang_type, info.jiang_adv, info.soul_adv, info.soul_level, info.soul_type);

                AddEnableCard(card);
                // Combat value is recomputed after AddEnableCard, using the same soul or non-soul
                // choice the constructor made.
                if (info.soul_type > 0)
                {
                    card.CalculateAddSoulCombatValue();
                }
                else
                {
                    card.CalculateCombatValue();
                }
            }
            else
            {
                // Default arguments make this an unowned card. It shows table levels, and its
                // star-up fields hold the summed summon cost.
                CCard card = new CCard(cardState.ID);
                this._dsbCardList.Add(card);
                if (card.m_display)
                    this._dsbCardListExceptNoDisplay.Add(card);
            }
        }

        this.m_cardTeamList.Clear();
        if (body.teams != null)
        {
            for (int one = 0; one < body.teams.Count; ++one)
            {
                tortador.CardTeam_one teamOne = body.teams[one];
                // Stores the message's member list object directly. A repeated team_id makes
                // Dictionary.Add throw.
                this.m_cardTeamList.Add(teamOne.team_id, teamOne.members);
            }
        }

        #region 初始化所有列表
        // Adds an empty list for any team type the server left out, so lookups by CardTeamType do
        // not need a ContainsKey check.
        for (int i = 0; i < (int)CardTeamType.ECCT_Num; ++i)
        {
            if (!this.m_cardTeamList.ContainsKey(i))
            {
                this.m_cardTeamList.Add(i, new List<int>());
            }
        }
        #endregion            

        // Whenever the card page refresh event fires, the new-player guide for obtaining a card is
        // triggered if it is still pending.
        EventSys.Instance.AddHander(EEventType.UI_Msg_CardPageRefreshList, delegate(EEventType eventId, object p1, object p2)
            {
                if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.ObtainCard))
                {
                    NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.ObtainCard);
                }
            });
    }

    #region equip fetterList
    /// <summary>
    /// Only relationship ids already loaded from static data are updated, and unknown ids are
    /// ignored. The score scales with stars out of 5 using integer division. For example, total 300
    /// at star 3 gives 180.
    /// </summary>
    public void saveCardRelationshipNetData(tortador.SCFetterInfoRsp msg)
    {
        foreach (tortador.FetterInfo item in msg.fetters)
        {
            if (this.m_CardRelationshipList.ContainsKey(item.id))
            {
                this.m_CardRelationshipList[item.id].m_starLevel = item.star;
                this.m_CardRelationshipList[item.id].m_curStarLevelIsActived = 1;
                this.m_CardRelationshipList[item.id].m_curScore = this.m_CardRelationshipList[item.id].m_totalScore * item.star / 5;
            }
        }
    }

    /// <summary>
    /// Clears and rebuilds every relationship from the config table, so star level returns to 1,
    /// the active flag to 0 and the current score to 0. Member ids of 0, or ids with no card-state
    /// row, are dropped from the member list.
    /// </summary>
    public void InitCardRealationShipStaticData()
    {
        int myLevel = GameRoot.GetGameSystem<CAccMgr>().Level;
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();

        Dictionary<object, ProtoBuf.IExtensible> srcList = resSys.GetTable<zenrelin.ResCardRelationList>();
        this.m_CardRelationshipList.Clear();

        foreach (KeyValuePair<object, ProtoBuf.IExtensible> pair in srcList)
        {
            CCardRelationshipItem pData = new CCardRelationshipItem();
            zenrelin.ResCardRelationItem rItem = (zenrelin.ResCardRelationItem)pair.Value;

            pData.m_ID = rItem.ID;
            pData.m_name = rItem.name;
            // 获取 对应cardIdList
            foreach (int cardId in rItem.card)
            {
                zenrelin.CardState cardState = (zenrelin.CardState)resSys.GetEntry<zenrelin.ResCardStateList>(cardId);

                if (cardId != 0 && cardState != null)
                {
                    pData.m_cardIdList.Add(cardId);
                }
            }

            pData.m_openLevel = rItem.playerlevel;
            pData.m_propertyId = rItem.property;

            foreach (int score in rItem.level)
            {
                pData.m_levelRatioList.Add(score);
            }

            pData.m_totalScore = rItem.score;

            this.m_CardRelationshipList.Add(pData.m_ID, pData);
        }
    }

    /// <summary>
    /// Returns the live dictionary, not a copy.
    /// </summary>
    public Dictionary<int, CCardRelationshipItem> getCardRelationshipList()
    {
        return this.m_CardRelationshipList;
    }

    public int getActivedCardRelationNum()
    {
        int count = 0;
        foreach (CCardRelationshipItem element in this.m_CardRelationshipList.Values)
        {
            if (element.m_curStarLevelIsActived == 1)
                count++;
        }

        return count;
    }

    /// <summary>
    /// Looks only at relationships whose open level is strictly below the account level. An
    /// inactive one is reported when all members reach star 1, and an active one when all members
    /// reach the next star.
    /// </summary>
    public bool HasRelationsNeedTips()
    {
        foreach (var item in m_CardRelationshipList)
        {
            if (item.Value.m_openLevel < CAccMgr.Instance.Level)
            {
                if (item.Value.m_curStarLevelIsActived == 0)
                {
                    if (checkRelationIsActived(item.Value.m_ID, 1))
                    {
                        return true;
                    }
                }
                else
                {
                    if (checkRelationIsActived(item.Value.m_ID, item.Value.m_starLevel + 1))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// True when every member is owned at or above starLevel, stopping at the first member that is
    /// not. An empty member list gives true. An unknown relationId makes the dictionary indexer
    /// throw.
    /// </summary>
    public bool checkRelationIsActived(int relationId, int starLevel)
    {
        List<int> cardlist = this.m_CardRelationshipList[relationId].m_cardIdList;
        bool isActived = true;
        for (int i = 0; i < cardlist.Count; i++)
        {
            CCard icard = GameRoot.GetGameSystem<CCardSys>().GetEnableCardByID(cardlist[i]);
            if (icard != null && icard.m_starLevel >= starLevel)
            {
                isActived = isActived && true;
                continue;
            }

            {
                isActived = false;
                break;
            }
        }

        return isActived;
    }

    /// <summary>
    /// Takes the lowest star among members. An owned member contributes its own star, and an
    /// unowned one contributes its table initial star from the dsb list. 10000 is only a starting
    /// value, and if no member is found the result is 1.
    /// </summary>
    public int findMinStarLevelOfRelation(int relationId)
    {
        List<int> cardlist = this.m_CardRelationshipList[relationId].m_cardIdList;
        int minStarLevel = 10000;
        for (int i = 0; i < cardlist.Count; i++)
        {
            CCard icard = GameRoot.GetGameSystem<CCardSys>().GetEnableCardByID(cardlist[i]);
            if (icard != null)
            {
                if (icard.m_starLevel < minStarLevel)
                {
                    minStarLevel = icard.m_starLevel;
                }
                continue;
            }

            {
                icard = GameRoot.GetGameSystem<CCardSys>().GetDsbCardByID(cardlist[i]);
                if (icard != null && icard.m_starLevel < minStarLevel)
                {
                    minStarLevel = icard.m_starLevel;
                }
            }
        }

        if (minStarLevel == 10000)
        {
            minStarLevel = 1;
        }
        return minStarLevel;
    }

    public int getRelationLevelAddRatio(int relationId, int starLevel)
    {
        // Star 1 reads index 0, so starLevel must be between 1 and the length of the list.
        return this.m_CardRelationshipList[relationId].m_levelRatioList[starLevel - 1];
    }

    //根据当前id获取 宿缘数据
    public CCardRelationshipItem getRelationInfo(int relationId)
    {
        if (this.m_CardRelationshipList.ContainsKey(relationId))
        {
            return this.m_CardRelationshipList[relationId];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Marks the relationship active and sets the score to totalScore × star / 5, the same rule
    /// saveCardRelationshipNetData uses.
    /// </summary>
    public void updateRelationLevel(int relationId, int newStarLevel)
    {
        this.m_CardRelationshipList[relationId].m_curStarLevelIsActived = 1;
        this.m_CardRelationshipList[relationId].m_starLevel = newStarLevel;
        this.m_CardRelationshipList[relationId].m_curScore = this.m_CardRelationshipList[relationId].m_totalScore * newStarLevel / 5;
    }

    public CardRelationProperty getRelationProperty(int relationId)
    {
        return (CardRelationProperty)m_CardRelationshipList[relationId].m_propertyId;
    }
    #endregion

    #region sortCardRelationIdList
    private List<int> m_sortCardRelationshipIdList = new List<int>();

    /// <summary>
    /// Sorts opened relationships into buckets: active at star 5 is type5; active and able to reach
    /// the next star is type2; other active ones are type4; inactive at star 1 is type1 when all
    /// members qualify, otherwise type3. Relationships not yet open go to type6. The buckets are
    /// sorted and then joined in order 1 to 6.
    /// </summary>
    public void sortCardRelationIdList()
    {
        m_sortCardRelationshipIdList.Clear();
        List<int> type1List = new List<int>();
        List<int> type2List = new List<int>();
        List<int> type3List = new List<int>();
        List<int> type4List = new List<int>();
        List<int> type5List = new List<int>();
        List<int> type6List = new List<int>();

        int myLevel = GameRoot.GetGameSystem<CAccMgr>().Level;

        foreach (var item in m_CardRelationshipList)
        {
            if (myLevel >= item.Value.m_openLevel)
            {
                if (item.Value.m_curStarLevelIsActived == 1)
                {
                    if (item.Value.m_starLevel == 5)
                    {
                        type5List.Add(item.Value.m_ID);
                        continue;
                    }

                    {
                        if (checkRelationIsActived(item.Value.m_ID, item.Value.m_starLevel + 1))
                        {
                            type2List.Add(item.Value.m_ID);
                            continue;
                        }

                        {
                            type4List.Add(item.Value.m_ID);
                            continue;
                        }
                    }
                }

                if (item.Value.m_starLevel == 1)
                {
                    if (checkRelationIsActived(item.Value.m_ID, item.Value.m_starLevel))
                    {
                        type1List.Add(item.Value.m_ID);
                        continue;
                    }

                    {
                        type3List.Add(item.Value.m_ID);
                    }
                }
                continue;
            }

            {
                type6List.Add(item.Value.m_ID);
            }
        }

        // Buckets 1 and 2 sort by member count, 3 by share of members owned, 4 by the advance
        // match ratio, and 5 and 6 by open level.
        resortListByType(type1List, 1);
        resortListByType(type2List, 1);
        resortListByType(type3List, 2);
        resortListByType(type4List, 4);
        resortListByType(type5List, 3);
        resortListByType(type6List, 3);

        for (int i = 0; i < type1List.Count; i++)
        {
            m_sortCardRelationshipIdList.Add(type1List[i]);
        }
        for (int i = 0; i < type2List.Count; i++)
        {
            m_sortCardRelationshipIdList.Add(type2List[i]);
        }
        for (int i = 0; i < type3List.Count; i++)
        {
            m_sortCardRelationshipIdList.Add(type3List[i]);
        }
        for (int i = 0; i < type4List.Count; i++)
        {
            m_sortCardRelationshipIdList.Add(type4List[i]);
        }
        for (int i = 0; i < type5List.Count; i++)
        {
            m_sortCardRelationshipIdList.Add(type5List[i]);
        }
        for (int i = 0; i < type6List.Count; i++)
        {
            m_sortCardRelationshipIdList.Add(type6List[i]);
        }
    }

    /// <summary>
    /// Bubble sort that swaps neighbours only when isSortBack is true, so equal entries keep their
    /// order. Modes 1, 2 and 4 put larger values first, and mode 3 puts lower open levels first.
    /// Any other mode leaves the list as it is.
    /// </summary>
    private void resortListByType(List<int> list, int sortType)
    {
        int temp = 0;
        for (int i = 0; i < list.Count - 1; i++)
        {
            for (int j = 0; j < list.Count - 1 - i; j++)
            {
                bool isSortBack = false;
                switch (sortType)
                {
                    case 1:
                        {
                            isSortBack = m_CardRelationshipList[list[j]].m_cardIdList.Count < m_CardRelationshipList[list[j + 1]].m_cardIdList.Count;
                            break;
                        }
                    case 2:
                        {
                            isSortBack = getCardFinishRatioByOwn(list[j]) < getCardFinishRatioByOwn(list[j + 1]);
                            break;
                        }
                    case 3:
                        {
                            isSortBack = (m_CardRelationshipList[list[j]].m_openLevel) > (m_CardRelationshipList[list[j + 1]].m_openLevel);
                            break;
                        }
                    case 4:
                        {
                            isSortBack = getCardFinishRatioByStarLevel(list[j]) < getCardFinishRatioByStarLevel(list[j + 1]);
                            break;
                        }
                }

                if (isSortBack)
                {
                    temp = list[j + 1];
                    list[j + 1] = list[j];
                    list[j] = temp;
                }
            }
        }
    }

    /// <summary>
    /// 清仙数量达成度（已拥有的）
    /// </summary>
    /// <param name="relationId"></param>
    /// <returns></returns>
    public float getCardFinishRatioByOwn(int relationId)
    {
        // Share of members owned. For example, 2 of 3 members owned gives about 0.667. With an
        // empty member list the float division 0/0 gives NaN.
        float ratio = 0;
        int ownCardNum = 0;
        for (int i = 0; i < m_CardRelationshipList[relationId].m_cardIdList.Count; i++)
        {
            for (int j = 0; j < _enableCardList.Count; j++)
            {
                if (m_CardRelationshipList[relationId].m_cardIdList[i] == _enableCardList[j].m_id)
                {
                    ownCardNum++;
                }
            }
        }

        ratio = ownCardNum * 1.0f / (m_CardRelationshipList[relationId].m_cardIdList.Count);
        return ratio;
    }

    /// <summary>
    /// 进阶数量达成度（已拥有的）
    /// </summary>
    /// <param name="relationId"></param>
    /// <returns></returns>
    public float getCardFinishRatioByStarLevel(int relationId)
    {
        // Share of members whose advance level equals the relationship's star level plus one. For
        // example, at relationship star 2 with members at advance 3, 3 and 1 it gives 2/3. Every
        // member must be owned, since the lookup result is read without a null check.
        float ratio = 0;
        int lvUpCardNum = 0;

        for (int i = 0; i < m_CardRelationshipList[relationId].m_cardIdList.Count; i++)
        {
            CCardSys.CCard icard = GameRoot.GetGameSystem<CCardSys>().GetEnableCardByID(m_CardRelationshipList[relationId].m_cardIdList[i]);
            if (icard.m_advLevel == m_CardRelationshipList[relationId].m_starLevel + 1)
            {
                lvUpCardNum++;
            }
        }

        ratio = lvUpCardNum * 1.0f / (m_CardRelationshipList[relationId].m_cardIdList.Count);
        return ratio;
    }
    #endregion

    public List<int> getSortCardRelationIdList()
    {
        // Rebuilds the order on every call and returns the same list object each time, so a caller
        // holding the previous result sees it change.
        sortCardRelationIdList();
        return m_sortCardRelationshipIdList;
    }


    /// <summary>
    /// Adds up the current scores of active relationships only. Inactive ones are skipped whatever
    /// their score holds.
    /// </summary>
    public int getAllRelationAddPower()
    {
        int power = 0;
        foreach (CCardRelationshipItem element in this.m_CardRelationshipList.Values)
        {
            if (element.m_curStarLevelIsActived == 1)
            {
                power += element.m_curScore;
            }
        }

        return power;
    }

    /// <summary>
    /// Returns the player level row's value for the given property. A property outside the seven
    /// cases gives 0.
    /// </summary>
    public int selectRoleAttrByPropertyType(zenrelin.ResPlayer resPlayer, CardRelationProperty propetyId)
    {
        int valueBack = 0;
        switch (propetyId)
        {
            case CardRelationProperty.HP:
                valueBack = resPlayer.maxHP;
                break;
            case CardRelationProperty.Attack:
                valueBack = resPlayer.attack;
                break;
            case CardRelationProperty.PhysicDefend:
                valueBack = resPlayer.defense;
                break;
            case CardRelationProperty.MagicDefend:
                valueBack = resPlayer.magicDefense;
                break;
            case CardRelationProperty.Hit:
                valueBack = resPlayer.hit;
                break;
            case CardRelationProperty.Dodge:
                valueBack = resPlayer.dodge;
                break;
            case CardRelationProperty.Crit:
                valueBack = resPlayer.crit;
                break;
        }

        return valueBack;
    }

    public Dictionary<CardRelationProperty, int> getCurAllRelationAddRatioValue()
    {
        // All seven keys start at zero because the loop below uses +=, which throws on a missing
        // key. Every active relationship's property id must therefore be one of the seven.
        Dictionary<CardRelationProperty, int> itemInfo = new Dictionary<CardRelationProperty, int>();
        itemInfo.Add(CardRelationProperty.HP, 0);
        itemInfo.Add(CardRelationProperty.Attack, 0);
        itemInfo.Add(CardRelationProperty.PhysicDefend, 0);
        itemInfo.Add(CardRelationProperty.MagicDefend, 0);
        itemInfo.Add(CardRelationProperty.Hit, 0);
        itemInfo.Add(CardRelationProperty.Dodge, 0);
        itemInfo.Add(CardRelationProperty.Crit, 0);

        foreach (CCardRelationshipItem element in this.m_CardRelationshipList.Values)
        {
            if (element.m_curStarLevelIsActived == 1)
            {
                // Adds the ratio for the relationship's current star. For example, two active HP
                // relationships with 50 and 30 give HP 80.
                itemInfo[(CardRelationProperty)element.m_propertyId] += element.m_levelRatioList[element.m_starLevel - 1];
            }
        }

        return itemInfo;
    }

    /// <summary>
    /// 根据当前人物属性获取宿缘加成属性值
    /// </summary>
    /// <param name="curAllRelationAddRatioValue"></param>
    /// <returns></returns>
    public Dictionary<CardRelationProperty, int> getCurAllRelationAddAttrValue(Dictionary<CardRelationProperty, int> curAllRelationAddRatioValue)
    {
        // Turns per-mille ratios into flat values based on the player level row. For example, row
        // HP 10000 at ratio 80 gives 10000 × 80 / 1000 = 800, with integer truncation. A missing
        // level row gives all zeros.
        Dictionary<CardRelationProperty, int> relationAddAttrValue = new Dictionary<CardRelationProperty, int>();
        relationAddAttrValue.Add(CardRelationProperty.HP, 0);
        relationAddAttrValue.Add(CardRelationProperty.Attack, 0);
        relationAddAttrValue.Add(CardRelationProperty.PhysicDefend, 0);
        relationAddAttrValue.Add(CardRelationProperty.MagicDefend, 0);
        relationAddAttrValue.Add(CardRelationProperty.Hit, 0);
        relationAddAttrValue.Add(CardRelationProperty.Dodge, 0);
        relationAddAttrValue.Add(CardRelationProperty.Crit, 0);

        ResourceSys resSys = ResourceSys.Instance;
        zenrelin.ResPlayer resPlayer = resSys.GetEntry<zenrelin.ResPlayerList>(CAccMgr.Instance.Level) as zenrelin.ResPlayer;
        if (resPlayer == null)
        {
            return relationAddAttrValue;
        }

        foreach (KeyValuePair<CardRelationProperty, int> pair in curAllRelationAddRatioValue)
        {
            relationAddAttrValue[pair.Key] = selectRoleAttrByPropertyType(resPlayer, pair.Key) * pair.Value / 1000;
        }
        return relationAddAttrValue;
    }

    /// <summary>
    /// 获取当前所有宿缘加成属性(用于战斗)
    /// </summary>
    /// <returns></returns>
    public Dictionary<CardRelationProperty, int> getCurAllRelationAddAttrValueForFight()
    {
        // Computes the ratios first and then applies them to the player stats at the current
        // account level.
        Dictionary<CardRelationProperty, int> curAllRelationAddRatioValue = getCurAllRelationAddRatioValue();
        return getCurAllRelationAddAttrValue(curAllRelationAddRatioValue);
    }

    public string getRelationCardNameString(int relationId, bool isShowSingle = false, bool fromTipsWin = false)
    {
        // Builds a full-width bracketed name list, such as "（A,B）". With isShowSingle, each name
        // gets a bracketed tag prefix chosen by whether the card is owned and whether the list is
        // for the tips window. Ids with no card-state row are skipped.
        string str = "（";
        List<int> cardList = m_CardRelationshipList[relationId].m_cardIdList;
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        for (int i = 0; i < cardList.Count; i++)
        {
            var cardState = (zenrelin.CardState)resSys.GetEntry<zenrelin.ResCardStateList>(cardList[i]);
            if (cardState != null)
            {
                if (isShowSingle)
                {
                    CCard isCard = GameRoot.GetGameSystem<CCardSys>().GetEnableCardByID(cardList[i]);
                    if (isCard != null)
                    {
                        if (fromTipsWin)
                        {
                            str += "[711500]" +cardState.name + ",";
                        }
                        else
                        {
                            str += "[f6b202]" + cardState.name + "[a1a1a1],";
                        }
                    }
                    else
                    {
                        if (fromTipsWin)
                        {
                            str += "[595858]" + cardState.name +  ",";
                        }
                        else
                        {
                            str += "[a1a1a1]" + cardState.name + ",";
                        }
                    }
                }
                else
                {
                    str += cardState.name + ",";
                }
            }
        }

        // Every appended name ends in a comma, so when any name was added the last character is
        // that trailing comma, and it is removed.
        if (str.Contains(","))
        {
            str = str.Substring(0, str.Length - 1);
        }

        if (fromTipsWin)
        {
            str = str + "[711500]）";
        }
        else if (isShowSingle)
        {
            str = str + "[a1a1a1]）";
        }
        else
        {
            str = str + "）";
        }

        return str;
    }

    public string getRelationAddInfoByLevel(int relationId, int starLevel)
    {
        string str = "";
        CardRelationProperty property = getRelationProperty(relationId);
        // Ratios are in thousandths, so dividing by 10 gives a percent. For example, 55 shows as
        // "+5.5%". A property outside the seven cases gives an empty string.
        float ratio = (float)getRelationLevelAddRatio(relationId, starLevel) / 10;

        switch (property)
        {
            case CardRelationProperty.HP:
                {
                    str = TortaDorTools.AssembleStr(TextData.GetText(4104), "+", ratio + "%");
                    break;
                }
            case CardRelationProperty.Attack:
                {
                    str = TortaDorTools.AssembleStr(TextData.GetText(4105), "+", ratio + "%");
                    break;
                }
            case CardRelationProperty.PhysicDefend:
                {
                    str = TortaDorTools.AssembleStr(TextData.GetText(4106), "+", ratio + "%");
                    break;
                }
            case CardRelationProperty.MagicDefend:
                {
                    str = TortaDorTools.AssembleStr(TextData.GetText(4107), "+", ratio + "%");
                    break;
                }
            case CardRelationProperty.Hit:
                {
                    str = TortaDorTools.AssembleStr(TextData.GetText(4108), "+", ratio + "%");
                    break;
                }
            case CardRelationProperty.Dodge:
                {
                    str = TortaDorTools.AssembleStr(TextData.GetText(4109), "+", ratio + "%");
                    break;
                }
            case CardRelationProperty.Crit:
                {
                    str = TortaDorTools.AssembleStr(TextData.GetText(4110), "+", ratio + "%");
                    break;
                }
        }

        return str;
    }
    #endregion

    public void PlayCardSound(AudioSource audio)
    {
        // Plays the clip at the main camera's position, and only when a camera and a clip exist
        // and the sound setting is on.
        if (Camera.main != null && audio.clip != null)
        {
            if (SoundManager.isPlaySound == true)
                AudioSource.PlayClipAtPoint(audio.clip, Camera.main.transform.position, audio.volume);
        }
    }

    public bool CheckCanSelectCard()
    { 
        if (Instance.GetEnableCardList().Count == 0)
        {
            return false;
        }
        return true;
    }

    public int GetEnableCardListCount()
    {
        return Instance.GetEnableCardList().Count;
    }

    public void OpenCardSysWindow()
    {
        // When data is needed, the window opens only after a successful reply has rebuilt the
        // roster. A failed reply opens nothing. Otherwise the window opens at once.
        if (this.CheckNeedReq())
        {
            CNetSys netSys = GameRoot.GetGameSystem<CNetSys>();

            netSys.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_GET_CARDDATA_ONE, null, delegate(tortador.SCPackage msg)
            {
                if (msg.head.errno == (int)tortador.SC_ERROR.SCERROR_OK)
                {
                    InitCard(msg.body.cardData_one_Rsp);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.CardSys_ui_window, true, 0, "");
                }
            });
        }
        else
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.CardSys_ui_window, true, 0, "");
        }
    }

    public void CheckNeedReqAgain()
    {
        // Same request as OpenCardSysWindow, but it only refreshes data without opening a window.
        if (this.CheckNeedReq())
        {
            CNetSys netSys = GameRoot.GetGameSystem<CNetSys>();

            netSys.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_GET_CARDDATA_ONE, null, delegate(tortador.SCPackage msg)
            {
                if (msg.head.errno == (int)tortador.SC_ERROR.SCERROR_OK)
                {
                    InitCard(msg.body.cardData_one_Rsp);
                }
            });
        }
    }

    public zenrelin.CardState GetCardIdByEternal(int id)
    {
        // Linear scan of all card states for the first row whose itermid equals id. Returns null
        // when none matches.
        Dictionary<object, ProtoBuf.IExtensible> srcList = GameRoot.GetGameSystem<ResourceSys>().GetTable<zenrelin.ResCardStateList>();
        foreach (KeyValuePair<object, ProtoBuf.IExtensible> pair in srcList)
        {
            zenrelin.CardState cardState = (zenrelin.CardState)pair.Value;
            if (cardState.itermid == id)
            {
                return cardState;
            }
        }
        return null;
    }

    public zenrelin.CardState GetCardStateById(int id)
    {
        return ResourceSys.Instance.GetEntry<zenrelin.ResCardStateList>(id) as zenrelin.CardState;
    }

    #region useless

    /// <summary>
    /// Counts owned cards at or above the given star level.
    /// </summary>
    public int GetEnableCardNumByStar(int starLevel)
    {
        int cardCount = 0;
        for (int i = 0; i < this._enableCardList.Count; i++)
        {
            if (this._enableCardList[i].m_starLevel >= starLevel)
            {
                cardCount++;
            }
        }
        return cardCount;
    }

    /// <summary>
    /// Despite the name, this compares finished wake stages, not quality.
    /// </summary>
    public int GetEnableCardNumByQuality(int wakeSort)
    {
        int cardCount = 0;
        for (int i = 0; i < this._enableCardList.Count; i++)
        {
            if (this._enableCardList[i].m_wakeUpSort >= wakeSort)
            {
                cardCount++;
            }
        }
        return cardCount;
    }
    #endregion

    /// <summary>
    /// Static, but it still needs CCardSys.Instance because the CCard constructor uses it. It
    /// builds cards from another player's list, sorts them like GetEnableCardList, and keeps as
    /// many as the given level allows, for example the top two when only the two-card threshold is
    /// met.
    /// </summary>
    public static List<CCard> GetTotalCombatValueTeamList(List<tortador.CardInfo_one> cardLs, int level)
    {
        List<CCard> list = new List<CCard>();

        for (int i = 0; i < cardLs.Count; ++i)
        {
            list.Add(new CCard(cardLs[i].id, cardLs[i].adv_level, cardLs[i].star_level, cardLs[i].equips, true, cardLs[i].jiang_type, cardLs[i].jiang_adv, cardLs[i].soul_adv, cardLs[i].soul_level, cardLs[i].soul_type));
        }

        list.Sort(delegate(CCard x, CCard y)
        {
            if (x.m_combatValue == y.m_combatValue)
            {
                if (x.m_starLevel == y.m_starLevel)
                {
                    return x.m_id - y.m_id;
                }
                return -(x.m_starLevel - y.m_starLevel);
            }

            return -(x.m_combatValue - y.m_combatValue);
        });

        int maxCombatCount = 0;
        if (level >= (int)ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount3Lv))
        {
            maxCombatCount = 3;
        }
        else if (level >= (int)ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount2Lv))
        {
            maxCombatCount = 2;
        }
        else if (level >= (int)ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount1Lv))
        {
            maxCombatCount = 1;
        }

        if (list.Count > maxCombatCount)
        {
            list = list.GetRange(0, maxCombatCount);
        }

        return list;

    }

    /// <summary>
    /// A scratch buffer used only inside PushRewardData, and emptied at the end of every call.
    /// </summary>
    private Dictionary<int, RewardItem> m_activityRewards = new Dictionary<int, RewardItem>();

    public void PushRewardData(List<RewardItem> reward)
    {
        for (int i = 0; i < reward.Count; ++i)
        {
            // Entries with the same id are merged by adding their counts into the first RewardItem
            // object seen. For example, two id-5 entries with num 2 and 3 become one entry with
            // num 5.
            if (!this.m_activityRewards.ContainsKey(reward[i].m_id))
            {
                this.m_activityRewards.Add(reward[i].m_id, reward[i]);
            }
            else
            {
                this.m_activityRewards[reward[i].m_id].m_addNum += reward[i].m_addNum;
                this.m_activityRewards[reward[i].m_id].m_num += reward[i].m_num;
            }
        }

        if (this.m_activityRewards.Count > 0)
        {
            List<RewardItem> rewardList = new List<RewardItem>(this.m_activityRewards.Values);
            HandleTaskResultWindow.m_cbk = null;
            UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", rewardList));
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.wancheng_ui_window, true, 0, "");
        }
        this.m_activityRewards.Clear();
    }

    /// <summary>
    /// Counts owned cards with exactly this soul type at or above the given grade.
    /// </summary>
    public int GetCardNumAchiveSoulGrade(int soulType, int grade)
    {
        int cardCount = 0;
        List<CCard> list = GetEnableCardList();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].m_soulType == soulType && list[i].m_soulGrade >= grade)
            {
                cardCount++;
            }
        }
        return cardCount;
    }

    #region 武将印记

    private int m_beforeSoulCombat;
    /// <summary>
    /// Card id mapped to soul progress. Filled through AddEnableCard for woken cards with a soul
    /// type, and by a successful burn-soul reply.
    /// </summary>
    private Dictionary<int, CCardSoul> m_cardSoulDic = new Dictionary<int, CCardSoul>();

    /// <summary>
    /// The update path changes the cached object in place and refetches its config row for the new
    /// type and grade.
    /// </summary>
    private void AddOrUpdateCardSoulItem(int cardId, int type, int grade = 0, int time = 0)
    {
        if (!this.m_cardSoulDic.ContainsKey(cardId))
        {
            var soulItem = new CCardSoul(cardId, type, grade, time);
            this.m_cardSoulDic.Add(cardId, soulItem);
        }
        else
        {
            this.m_cardSoulDic[cardId].m_soulGrade = grade;
            this.m_cardSoulDic[cardId].m_type = type;
            this.m_cardSoulDic[cardId].m_soulTime = time;
            this.m_cardSoulDic[cardId].m_data = this.GetResCardSoul(cardId, type, grade);
        }
    }

    /// <summary>
    /// Preview of soul bonuses for an owned card at a given type, grade and time, using the
    /// constructor's formula on the card's current soul basic values. The card must be owned, since
    /// the lookup result is used without a null check.
    /// </summary>
    public Dictionary<CardRelationProperty, int> GetCardSoulAddAtrrDic(int cardId, int type, int grade, int time = 0)
    {
        Dictionary<CardRelationProperty, int> dic = new Dictionary<CardRelationProperty, int>();

        CCard card = this.GetEnableCardByID(cardId);

        dic.Add(CardRelationProperty.HP, (int)((float)card.m_maxHP.m_soulBasicValue * this.BaseGetCardSoulAttrAddRatio(cardId, type, grade, time, 0) / 1000f));
        dic.Add(CardRelationProperty.Attack, (int)((float)card.m_attack.m_soulBasicValue * this.BaseGetCardSoulAttrAddRatio(cardId, type, grade, time, 1) / 1000f));
        dic.Add(CardRelationProperty.PhysicDefend, (int)((float)card.m_defense.m_soulBasicValue * this.BaseGetCardSoulAttrAddRatio(cardId, type, grade, time, 2) / 1000f));
        dic.Add(CardRelationProperty.MagicDefend, (int)((float)card.m_magicDefense.m_soulBasicValue * this.BaseGetCardSoulAttrAddRatio(cardId, type, grade, time, 3) / 1000f));
        dic.Add(CardRelationProperty.Dodge, (int)((float)card.m_dodge.m_soulBasicValue * this.BaseGetCardSoulAttrAddRatio(cardId, type, grade, time, 4) / 1000f));
        dic.Add(CardRelationProperty.Crit, (int)((float)card.m_crit.m_soulBasicValue * this.BaseGetCardSoulAttrAddRatio(cardId, type, grade, time, 5) / 1000f));
        dic.Add(CardRelationProperty.Hit, (int)((float)card.m_hit.m_soulBasicValue * this.BaseGetCardSoulAttrAddRatio(cardId, type, grade, time, 6) / 1000f));
        return dic;
    }

    /// <summary>
    /// Grades below the current one count at their full advancedNum steps, and the current grade
    /// counts time steps. Grades above the config cap are clamped and counted full. For example,
    /// with 10 steps per grade and a ratio of 5 per step, grade 2 time 4 gives 50 + 20 = 70, that
    /// is 7%. Grade 0 gives 0.
    /// </summary>
    private float BaseGetCardSoulAttrAddRatio(int cardId, int type, int grade, int time, int flag)
    {
        // This config entry's value serves as the highest soul grade, and three other methods read
        // the same entry for the same cap.
        zenrelin.Constant maxGrade = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResConstantList>(50037) as zenrelin.Constant;
        float ratio = 0;
        bool isMaxGrade = false;
        int curGrade = grade;
        if (curGrade > (int)maxGrade.value)
        {
            curGrade = (int)maxGrade.value;
            isMaxGrade = true;
        }

        for (int i = 1; i <= curGrade; ++i)
        {
            zenrelin.ResCardSoul resCardSoul = this.GetResCardSoul(cardId, type, i);
            if (i == curGrade)
            {
                if (time <= resCardSoul.advancedNum && !isMaxGrade)
                {
                    ratio += this.GetSoulSingleAddRatio(cardId, type, i, time, flag);
                }
                else
                {
                    ratio += this.GetSoulSingleAddRatio(cardId, type, i, resCardSoul.advancedNum, flag);
                }
            }
            else
            {
                ratio += this.GetSoulSingleAddRatio(cardId, type, i, resCardSoul.advancedNum, flag);
            }
        }

        return ratio;
    }

    /// <summary>
    /// Returns null when no soul row exists for this card, type and grade. The skill-list helpers
    /// stop at the first null.
    /// </summary>
    public zenrelin.ResCardSoul GetResCardSoul(int cardId, int soulType, int grade)
    {
        zenrelin.CardSoulID resCardSoulID = new zenrelin.CardSoulID();
        resCardSoulID.card = cardId;
        resCardSoulID.type = soulType;
        resCardSoulID.grade = grade;
        return ResourceSys.Instance.GetEntry<zenrelin.ResCardSoulList>(resCardSoulID) as zenrelin.ResCardSoul;
    }

    /// <summary>
    /// True only for an owned card with star 5, three finished wake stages, a soul type, and a soul
    /// row at its current grade. Every check runs even after one fails. The card must be owned.
    /// </summary>
    public bool CheckHasChooseSoul(int cardID)
    {
        bool result = true;
        CCard card = this.GetEnableCardByID(cardID);
        if (card.m_wakeUpSort < 3 || card.m_starLevel < 5)
        {
            result = false;
        }

        if (card.m_soulType == 0)
        {
            result = false;
        }

        zenrelin.ResCardSoul resCardSoul = null;
        resCardSoul = this.GetResCardSoul(cardID, card.m_soulType, card.m_soulGrade);
        if (resCardSoul == null)
        {
            result = false;
        }

        return result;
    }

    /// <summary>
    /// Adds to CheckHasChooseSoul a progress check. If time is below advancedNum or the grade is
    /// below the cap, every advanced item must be held in the needed amount. Otherwise the card
    /// cannot go further and the result is false.
    /// </summary>
    public bool CheckIsBurnSoul(int cardID)
    {
        CCard card = this.GetEnableCardByID(cardID);
        if (card.m_wakeUpSort < 3 || card.m_starLevel < 5)
        {
            return false;
        }

        if (card.m_soulType == 0)
        {
            return false;
        }

        zenrelin.ResCardSoul resCardSoul = null;
        resCardSoul = this.GetResCardSoul(cardID, card.m_soulType, card.m_soulGrade);
        if (resCardSoul == null)
        {
            return false;
        }

        bool canUpgrade = true;
        zenrelin.Constant maxGrade = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResConstantList>(50037) as zenrelin.Constant;

        if (card.m_soulTime < resCardSoul.advancedNum || card.m_soulGrade < (int)maxGrade.value)
        {
            foreach (var item in resCardSoul.advancedItem)
            {
                if (PackSys.CreateInstance().GetItemByID(item.id).num < item.num)
                {
                    canUpgrade = false;
                    break;
                }
            }
        }
        else
        {
            canUpgrade = false;
            return canUpgrade;
        }

        return canUpgrade;
    }

    /// <summary>
    /// Uses the cached grade. A card with no soul entry gives an empty list.
    /// </summary>
    public List<int> GetOwnCardBurnSoulSkillList(int cardID, int type)
    {
        List<int> skillLs = new List<int>();

        if (this.m_cardSoulDic.ContainsKey(cardID))
        {
            skillLs = this.BaseGetCardBurnSoulSkillList(cardID, type, this.m_cardSoulDic[cardID].m_soulGrade);
        }

        return skillLs;
    }

    /// <summary>
    /// One skill per grade from 1 to grade, stopping at the first missing row. For example, grade 3
    /// with rows only for grades 1 and 2 returns two skills.
    /// </summary>
    public List<int> BaseGetCardBurnSoulSkillList(int cardID, int type, int grade)
    {
        List<int> skillLs = new List<int>();
        for (int i = 1; i <= grade; i++)
        {
            zenrelin.ResCardSoul resCardSoul = GetResCardSoul(cardID, type, i);
            if (resCardSoul != null)
            {
                skillLs.Add(resCardSoul.skill);
            }
            else
            {
                break;
            }
        }
        return skillLs;
    }

    /// <summary>
    /// Unlike the owned-card version, this returns only the skill of the single requested grade.
    /// </summary>
    public List<int> GetOtherCardBurnSoulSkillList(int cardId, int type, int grade)
    {
        return this.BaseGetCardSoulSkillList(cardId, type, grade);
    }

    private List<int> BaseGetCardSoulSkillList(int cardId, int type, int grade)
    {
        List<int> skillLs = new List<int>();

        zenrelin.ResCardSoul resCardSoul = this.GetResCardSoul(cardId, type, grade);
        if (resCardSoul != null && !skillLs.Contains(resCardSoul.skill))
        {
            skillLs.Add(resCardSoul.skill);
        }

        return skillLs;
    }

    /// <summary>
    /// The flag picks which of the row's per-step ratios to use, and an unknown flag gives 0. Up to
    /// advancedNum the ratio grows linearly, and beyond it one extra step is added. For example,
    /// with ratio 5 and 10 steps, time 4 gives 20 and time 11 gives 55. The row must exist.
    /// </summary>
    public int GetSoulSingleAddRatio(int id, int soulType, int grade, int inputTime, int flag)
    {
        int ratio = 0;
        int curGrade = grade;
        int ratioB = 0;

        zenrelin.ResCardSoul soul = this.GetResCardSoul(id, soulType, curGrade);
        switch ((SoulPropertyType)flag)
        {
            case SoulPropertyType.Soul_HP:
                ratioB = soul.HPPropertyRatio;
                break;
            case SoulPropertyType.Soul_Attack:
                ratioB = soul.attackPropertyRatio;
                break;
            case SoulPropertyType.Soul_PhysicsDefend:
                ratioB = soul.defensePropertyRatio;
                break;
            case SoulPropertyType.Soul_MagicDefend:
                ratioB = soul.magicDefensePropertyRatio;
                break;
            case SoulPropertyType.Soul_Dodge:
                ratioB = soul.dodgePropertyRatio;
                break;
            case SoulPropertyType.Soul_Crit:
                ratioB = soul.critPropertyRatio;
                break;
            case SoulPropertyType.Soul_Hit:
                ratioB = soul.hitPropertyRatio;
                break;
        }

        if (inputTime <= soul.advancedNum)
        {
            ratio += inputTime * ratioB;
        }
        else
        {
            ratio += soul.advancedNum * ratioB + ratioB;
        }

        return ratio;
    }

    public int GetTotalAddRatio(int id, int soulType, int grade, int inputTime, int flag)
    {
        // Truncates the float total to an int.
        return (int)this.BaseGetCardSoulAttrAddRatio(id, soulType, grade, inputTime, flag);
    }

    /// <summary>
    /// Score based on the card's non-soul combat value. Type 0 scores 0. Each earlier grade adds
    /// advancedNum × ratio / 1000 × combat, and the current grade adds time × ratio / 1000 × combat
    /// when it is within limits and not clamped. For example, combat 10000, ratio 2, 10 steps,
    /// grade 2 time 3 gives 200 + 60 = 260.
    /// </summary>
    private float BaseGetCardSoulScore(CCard card, int type, int grade, int time = 0)
    {
        if (type == 0)
        {
            return 0;
        }

        float result = 0;
        bool isMaxGrade = false;

        float combatValue = CombatValue.GetCardCombatByCard(card);
        zenrelin.Constant maxGrade = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResConstantList>(50037) as zenrelin.Constant;
        if (grade > (int)maxGrade.value)
        {
            grade = (int)maxGrade.value;
            isMaxGrade = true;
        }

        for (int i = 0; i < grade; ++i)
        {
            zenrelin.ResCardSoul resCardSoul = this.GetResCardSoul(card.m_id, type, i + 1);
            if (i == grade - 1)
            {
                if (time <= resCardSoul.advancedNum && !isMaxGrade)
                {
                    result += time * resCardSoul.scorePropertyRatio / 1000f * combatValue;
                }
            }
            else
            {
                result += resCardSoul.advancedNum * resCardSoul.scorePropertyRatio / 1000f * combatValue;
            }
        }

        return result;
    }

    public float GetOtherCardSoulScore(CCard card, int type, int grade, int time = 0)
    {
        return this.BaseGetCardSoulScore(card, type, grade, time);
    }

    public void SendNetReq_BurnSoul(int cardId, int type, int grade, int time, bool isUpGrade = false, System.Action<bool> cb = null, System.Action failCb = null)
    {
        // soulCheck shows its own tips, so a failure here only runs failCb and sends nothing.
        if (!this.soulCheck(cardId))
        {
            if (failCb != null)
            {
                failCb();
            }
            return;
        }

        tortador.CSPackageBody body = new tortador.CSPackageBody();

        tortador.CSCardBurnSoulUpReq req = new tortador.CSCardBurnSoulUpReq();
        req.cid = cardId;
        req.adv = grade;
        req.level = time;

        body.cardBurnSoulUp = req;

        // On a reply with a body, the card is rebuilt from the grade and time the server returns,
        // not the values that were sent. cb then receives the isUpGrade flag and the UI events
        // fire.
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_CARD_BURN_SOUL_UP, body, delegate(tortador.SCPackage msg)
        {
            if (msg != null && msg.body != null && msg.body.cardBurnSoulUpRsp != null)
            {
                this.OnBurnSoulReqSucccess(cardId, type, msg.body.cardBurnSoulUpRsp.adv, msg.body.cardBurnSoulUpRsp.level);
            }
            if (cb != null)
            {
                cb(isUpGrade);
            }

            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange);
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_CardWakeUpdate);
        },
        true,
        delegate(tortador.SCPackage msg)
        {
            if (failCb != null)
            {
                failCb();
            }
            this.OnBurnSoulReqFail(msg);
        });
    }

    private void OnBurnSoulReqFail(tortador.SCPackage msg)
    {
    }

    /// <summary>
    /// The card must be owned and past three wake stages, since GetSoulCardByID returns null
    /// otherwise. It rejects star below 5 or a grade above the cap, and shows a tip when the
    /// account level is under the row's open level. The advanced items are checked only while
    /// soulTime is below advancedNum.
    /// </summary>
    private bool soulCheck(int cardID)
    {
        bool result = true;
        CCard card = this.GetSoulCardByID(cardID);
        zenrelin.Constant maxGrade = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResConstantList>(50037) as zenrelin.Constant;

        if (card.m_starLevel < 5 || card.m_soulGrade > (int)maxGrade.value)
        {
            return false;
        }

        zenrelin.ResCardSoul resCardSoul = this.GetResCardSoul(cardID, card.m_soulType, card.m_soulGrade);

        if (CAccMgr.Instance.Level < resCardSoul.openLevel)
        {
            WindowRoot.ShowTips(TextData.GetText(61000));
            return false;
        }

        if (card.m_soulTime < resCardSoul.advancedNum)
        {
            foreach (var item in resCardSoul.advancedItem)
            {
                if (PackSys.CreateInstance().GetItemByID(item.id).num < item.num)
                {
                    result = false;
                    break;
                }
            }
        }
        if (!result)
        {
            WindowRoot.ShowTips(TextData.GetText(61003));
        }
        return result;
    }

    /// <summary>
    /// The soul cache is updated first. The old card is then read and rebuilt with the new grade
    /// and time, and the rebuilt card is stored in the UI temp pool under the card-select key.
    /// </summary>
    private void OnBurnSoulReqSucccess(int cardId, int type, int grade, int time)
    {
        AddOrUpdateCardSoulItem(cardId, type, grade, time);
        UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, BurnSoul(this.GetSoulCardByID(cardId), type, grade, time));
    }

    /// <summary>
    /// Keeps advance, star, equipment and wake progress, and replaces only the soul fields.
    /// AddEnableCard swaps it in and records the same soul values again.
    /// </summary>
    private CCard BurnSoul(CCard card, int type, int grade, int time)
    {
        CCard c = new CCard(card.m_id, card.m_advLevel, card.m_starLevel, card.GetEquipInfoLs(card.m_equiped), true, card.m_wakeUpSort, card.m_wakeUpInputTime, grade, time, type);
        AddEnableCard(c);
        c.CalculateAddSoulCombatValue();
        return c;
    }

    #endregion 武将印记

    #region 武将觉醒

    /// <summary>
    /// Card id mapped to wake progress. Filled by AddEnableCard for any card with a nonzero wake
    /// sort or input time, and updated on a successful wake request. A card never woken has no
    /// entry.
    /// </summary>
    private Dictionary<int, CCardWakeUp> m_cardWakeUpDic = new Dictionary<int, CCardWakeUp>();

    private void InitWakeUpSys()
    {
        this.m_cardWakeUpDic.Clear();
    }

    private void ResetWakeUpSys()
    {
        this.m_cardWakeUpDic.Clear();
    }

    /// <summary>
    /// Filters the last famous-room reply by tang_type and orders the result by ascending rank.
    /// Before any successful reply it returns an empty list.
    /// </summary>
    public List<tortador.card_tang> GetCurShowFamoutCardRoom(int sort)
    {
        List<tortador.card_tang> roomList = new List<tortador.card_tang>();

        if (this.m_curShowFamouCardRoomInfo == null)
        {
            return roomList;
        }

        foreach (var item in this.m_curShowFamouCardRoomInfo.j_tang)
        {
            if (item.tang_type == sort)
            {
                roomList.Add(item);
            }
        }

        roomList.Sort(delegate(tortador.card_tang x, tortador.card_tang y)
        {
            return (x.rank - y.rank);
        });

        return roomList;
    }

    public CCardWakeUp GetOwnedCardWakeUpItemByID(int cardId)
    {
        if (this.m_cardWakeUpDic.ContainsKey(cardId))
        {
            return this.m_cardWakeUpDic[cardId];
        }
        return null;
    }

    /// <summary>
    /// The update path changes the cached object in place and refetches its config row for the new
    /// sort.
    /// </summary>
    private void AddOrUpdateCardWakeUpItem(int cardId, int sort = 0, int inputTime = 0)
    {
        if (!this.m_cardWakeUpDic.ContainsKey(cardId))
        {
            var wakeUpItem = new CCardWakeUp(cardId, sort, inputTime);
            this.m_cardWakeUpDic.Add(cardId, wakeUpItem);
        }
        else
        {
            this.m_cardWakeUpDic[cardId].m_wakeSort = sort;
            this.m_cardWakeUpDic[cardId].m_inputTime = inputTime;
            this.m_cardWakeUpDic[cardId].m_data = this.GetResCardWakeUp(cardId, sort);
        }
    }

    /// <summary>
    /// Walks stages 1 to sort. A stage whose replaceSkill is already in the list overwrites it in
    /// place, and any other stage appends its skill. For example, stage 1 gives [A], stage 2 with
    /// replace A gives [B], and stage 3 gives [B, C]. The walk stops at the first missing stage
    /// row.
    /// </summary>
    private List<int> BaseGetCardWakeUpSkillList(int cardId, int sort)
    {
        List<int> skillLs = new List<int>();
        for (int i = 1; i <= sort; ++i)
        {
            zenrelin.ResCardWakeUp resCardWakeUp = this.GetResCardWakeUp(cardId, i);
            if (resCardWakeUp != null)
            {
                if (skillLs.Contains(resCardWakeUp.replaceSkill))
                {
                    int index = skillLs.IndexOf(resCardWakeUp.replaceSkill);
                    skillLs[index] = resCardWakeUp.skill;
                }
                else
                {
                    skillLs.Add(resCardWakeUp.skill);
                }
            }
            else
            {
                break;
            }
        }
        return skillLs;
    }

    /// <summary>
    /// Uses the cached sort. A card with no wake entry gives an empty list.
    /// </summary>
    public List<int> GetOwnCardWakeUpSkillList(int cardId)
    {
        List<int> skillLs = new List<int>();

        if (this.m_cardWakeUpDic.ContainsKey(cardId))
        {
            skillLs = this.BaseGetCardWakeUpSkillList(cardId, this.m_cardWakeUpDic[cardId].m_wakeSort);
        }

        return skillLs;
    }

    public List<int> GetOtherCardWakeUPSkillList(int cardId, int sort)
    {
        return this.BaseGetCardWakeUpSkillList(cardId, sort);
    }

    private zenrelin.CardSkill BaseGetCardWakeUpSkill(int cardId, int sort)
    {
        zenrelin.ResCardWakeUp resCardWakeUp = this.GetResCardWakeUp(cardId, sort);
        if (resCardWakeUp != null)
        {
            return this.GetResCardSkill(resCardWakeUp.skill);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// A card with no wake entry is treated as sort 0, so the first stage's skill is returned.
    /// </summary>
    public zenrelin.CardSkill GetCardWakeUpNextSkill(int cardId)
    {
        int sort = 0;
        if (this.m_cardWakeUpDic.ContainsKey(cardId))
        {
            sort = this.m_cardWakeUpDic[cardId].m_wakeSort;
        }
        return this.BaseGetCardWakeUpSkill(cardId, sort + 1);
    }

    public zenrelin.CardSkill GetCardWakeUpSkillBySort(int cardId, int sort)
    {
        return this.BaseGetCardWakeUpSkill(cardId, sort);
    }

    /// <summary>
    /// Stages below sort count as complete: (wakeNum × input + wake) / 1000 × combat + score.
    /// Combat grows by each completed stage's score before the next stage uses it. Stage sort + 1
    /// adds inputTime × input / 1000 × combat. For example, combat 1000, stage 1 gives (50 +
    /// 50)/1000 × 1000 + 20 = 120; stage 2 at time 4 with input 6 gives 24/1000 × 1120 = 26.88; the
    /// result rounds up to 147.
    /// </summary>
    private int BaseGetCardWakeUpScore(CCard card, int sort, int inputTime = 0)
    {
        float score = 0;
        float cardCombat = CombatValue.GetCardBasicCombatByID(card);
        float cardCombatBeforeWakeUp = cardCombat;

        bool isMaxGrade = false;

        // sort counts finished stages, so sort + 1 is the stage in progress. At sort 3 it clamps
        // to 3 and all three stages count as complete.
        int curSort = sort + 1;
        if (curSort > 3)
        {
            curSort = 3;
            isMaxGrade = true;
        }

        for (int i = 0; i < curSort; ++i)
        {
            zenrelin.ResCardWakeUp resCardWakeUp = this.GetResCardWakeUp(card.m_id, i + 1);

            if (i == sort)
            {
                if (inputTime <= resCardWakeUp.wakeNum && !isMaxGrade)
                {
                    score += (float)inputTime * (float)resCardWakeUp.inputPropertyRatio / 1000f * cardCombat;
                }
                else
                {
                    score += ((float)resCardWakeUp.wakeNum * (float)resCardWakeUp.inputPropertyRatio + (float)resCardWakeUp.wakePropertyRatio) / 1000f * cardCombat + (float)resCardWakeUp.score;
                }
            }
            else
            {
                float tempScore = ((float)resCardWakeUp.wakeNum * (float)resCardWakeUp.inputPropertyRatio + (float)resCardWakeUp.wakePropertyRatio) / 1000f * cardCombat + (float)resCardWakeUp.score;
                score += tempScore;

                cardCombat = cardCombatBeforeWakeUp + score;
            }
        }

        return (int)Math.Ceiling((double)score);
    }

    public int GetOtherCardWakeUpScore(CCard card, int sort, int inputTime)
    {
        return this.BaseGetCardWakeUpScore(card, sort, inputTime);
    }

    /// <summary>
    /// Returns the per-mille bonus of one stage. Up to wakeNum it is inputTime ×
    /// inputPropertyRatio. Beyond that the full input bonus plus the stage's wake bonus is given.
    /// For example, with wakeNum 10, input 5 and wake 50, time 4 gives 20 and time 11 gives 100.
    /// </summary>
    public int GetSingleAddRatio(int id, int sort, int inputTime = 0)
    {
        int ratio = 0;
        int curSort = sort;
        if (curSort > 3)
        {
            curSort = 3;
        }

        zenrelin.ResCardWakeUp resCardWakeUp = this.GetResCardWakeUp(id, sort);
        if (inputTime <= resCardWakeUp.wakeNum)
        {
            ratio += (inputTime * resCardWakeUp.inputPropertyRatio);
        }
        else
        {
            ratio += (resCardWakeUp.wakeNum * resCardWakeUp.inputPropertyRatio + resCardWakeUp.wakePropertyRatio);
        }

        return ratio;
    }

    /// <summary>
    /// Stages multiply rather than add. Stages before sort use wakeNum + 1 so they include the wake
    /// bonus, and stage sort uses inputTime. The result is (product − 1) × 1000, rounded up. For
    /// example, stage 1 full at 100 gives ×1.1, stage 2 at 24 gives ×1.024, and (1.1264 − 1) × 1000
    /// = 126.4 rounds to 127. A sort above 3 counts all three stages as full.
    /// </summary>
    private int BaseGetCardAttributeAddRatio(int cardId, int sort, int inputTime)
    {
        float ratio = 1;
        bool isMaxGrade = false;
        int curSort = sort;
        if (curSort > 3)
        {
            curSort = 3;
            isMaxGrade = true;
        }

        for (int i = 1; i <= curSort; ++i)
        {
            zenrelin.ResCardWakeUp resCardWakeUp = this.GetResCardWakeUp(cardId, i);
            if (i == curSort)
            {
                if (inputTime <= resCardWakeUp.wakeNum && !isMaxGrade)
                {
                    ratio *= 1f + this.GetSingleAddRatio(cardId, i, inputTime) / 1000f;
                }
                else
                {
                    ratio *= 1f + this.GetSingleAddRatio(cardId, i, resCardWakeUp.wakeNum + 1) / 1000f;
                }
            }
            else
            {
                ratio *= 1f + this.GetSingleAddRatio(cardId, i, resCardWakeUp.wakeNum + 1) / 1000f;
            }
        }
        int ratioBack = (int)Math.Ceiling((ratio - 1) * 1000f);
        return ratioBack;
    }

    public int GetOwnCardAttributeAddRatio(int cardId)
    {
        if (this.m_cardWakeUpDic.ContainsKey(cardId))
        {
            // The cached sort counts finished stages, so 1 is added to pass the stage in progress.
            // A card with no wake entry gives 0.
            return this.BaseGetCardAttributeAddRatio(cardId, this.m_cardWakeUpDic[cardId].m_wakeSort + 1, this.m_cardWakeUpDic[cardId].m_inputTime);
        }
        return 0;
    }

    public int GetOtherCardAttributeAddRatio(int cardId, int sort, int inputTime)
    {
        return BaseGetCardAttributeAddRatio(cardId, sort + 1, inputTime);
    }

    /// <summary>
    /// A negative inputTime asks for the stage sort + 1 bonus at input time 10, or zero when sort
    /// is 0. Any other value uses the given sort and time. The ratio is applied to each wake basic
    /// value of the owned card, so the card must be owned.
    /// </summary>
    public Dictionary<CardRelationProperty, int> GetCardWarkUpAddAtrrDic(int cardId, int sort, int inputTime = 0)
    {
        Dictionary<CardRelationProperty, int> dic = new Dictionary<CardRelationProperty, int>();

        int finalSort = sort;
        int finalInputTime = inputTime;
        float ratio = 0;
        if (inputTime < 0)
        {
            if (sort > 0)
            {
                finalSort = sort;
                finalInputTime = 10;
                ratio = this.BaseGetCardAttributeAddRatio(cardId, finalSort + 1, finalInputTime) / 1000f;
            }
            else
            {
                ratio = 0;
            }
        }
        else
        {
            ratio = this.BaseGetCardAttributeAddRatio(cardId, finalSort + 1, finalInputTime) / 1000f;
        }

        CCard card = this.GetEnableCardByID(cardId);

        dic.Add(CardRelationProperty.HP, (int)((float)card.m_maxHP.m_wakeUpBasicValue * ratio));
        dic.Add(CardRelationProperty.Attack, (int)((float)card.m_attack.m_wakeUpBasicValue * ratio));
        dic.Add(CardRelationProperty.PhysicDefend, (int)((float)card.m_defense.m_wakeUpBasicValue * ratio));
        dic.Add(CardRelationProperty.MagicDefend, (int)((float)card.m_magicDefense.m_wakeUpBasicValue * ratio));
        dic.Add(CardRelationProperty.Hit, (int)((float)card.m_hit.m_wakeUpBasicValue * ratio));
        dic.Add(CardRelationProperty.Dodge, (int)((float)card.m_dodge.m_wakeUpBasicValue * ratio));
        dic.Add(CardRelationProperty.Crit, (int)((float)card.m_crit.m_wakeUpBasicValue * ratio));
        return dic;
    }

    /// <summary>
    /// By-id copy of CCard.CheckCanWake, without tips. It is used to decide whether a card has
    /// something to act on.
    /// </summary>
    public bool CheckCardCanInputOrWake(int cardID)
    {
        bool result = true;

        CCard card = this.GetEnableCardByID(cardID);

        if (card.m_starLevel < 5 || card.m_wakeUpSort >= 3)
        {
            return false;
        }

        zenrelin.ResCardWakeUp resCardWakeUp = this.GetResCardWakeUp(cardID, card.m_wakeUpSort + 1);

        if (CAccMgr.Instance.Level < resCardWakeUp.level)
        {
            return false;
        }

        if (card.m_wakeUpInputTime <= resCardWakeUp.wakeNum)
        {
            if (card.m_wakeUpInputTime < 10)
            {
                foreach (var item in resCardWakeUp.inputItem)
                {
                    if (PackSys.CreateInstance().GetItemByID(item.id).num < item.num)
                    {
                        result = false;
                        break;
                    }
                }
            }
            else
            {
                foreach (var item in resCardWakeUp.wakeItem)
                {
                    if (PackSys.CreateInstance().GetItemByID(item.id).num < item.num)
                    {
                        result = false;
                        break;
                    }
                }
            }
        }

        return result;
    }

    public void SendNetReq_WakeUp(int cardId, bool inputOrWake = false, System.Action<bool> cb = null, System.Action failCb = null)
    {
        // WakeUpCheck shows tips on failure, so only failCb runs here.
        if (!this.WakeUpCheck(cardId))
        {
            if (failCb != null)
            {
                failCb();
            }
            return;
        }

        tortador.CSPackageBody body = new tortador.CSPackageBody();

        tortador.CSCardZhuLingReq req = new tortador.CSCardZhuLingReq();
        req.cid = cardId;
        req.wakeup = inputOrWake;

        body.cardZhuLing = req;

        // The success handler does not read the reply body. Local state moves forward one step: an
        // input step when inputOrWake is false, a new stage when it is true. The analytics call
        // fires with the card's name.
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_CARD_ZHULING, body, delegate(tortador.SCPackage msg)
        {
            this.OnWakeUpReqSuccess(cardId, inputOrWake);
            if (cb != null)
            {
                cb(inputOrWake);
            }

            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_AttackCombatValueChange);
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_CardWakeUpdate);
            CCard card = (this.GetEnableCardByID(cardId) as CCard);
            if (card != null)
            {
                DataEyeSys.Instance.onEventCardWakeUpNum(card.m_name);
            }
        },
        true,
        delegate(tortador.SCPackage msg)
        {
            if (failCb != null)
            {
                failCb();
            }
            this.OnWakeUpReqFail(msg);
        });
    }

    /// <summary>
    /// Same rules as CheckCardCanInputOrWake, plus tips: one for a too-low account level and one
    /// for missing items.
    /// </summary>
    private bool WakeUpCheck(int cardID)
    {
        bool result = true;

        CCard card = this.GetEnableCardByID(cardID);

        if (card.m_starLevel < 5 || card.m_wakeUpSort >= 3)
        {
            return false;
        }

        zenrelin.ResCardWakeUp resCardWakeUp = this.GetResCardWakeUp(cardID, card.m_wakeUpSort + 1);

        if (CAccMgr.Instance.Level < resCardWakeUp.level)
        {
            WindowRoot.ShowTips(TextData.GetText(61000));
            return false;
        }

        if (card.m_wakeUpInputTime <= resCardWakeUp.wakeNum)
        {
            if (card.m_wakeUpInputTime < 10)
            {
                foreach (var item in resCardWakeUp.inputItem)
                {
                    if (PackSys.CreateInstance().GetItemByID(item.id).num < item.num)
                    {
                        result = false;
                        break;
                    }
                }
            }
            else
            {
                foreach (var item in resCardWakeUp.wakeItem)
                {
                    if (PackSys.CreateInstance().GetItemByID(item.id).num < item.num)
                    {
                        result = false;
                        break;
                    }
                }
            }
        }

        if (!result)
        {
            WindowRoot.ShowTips(TextData.GetText(61003));
        }

        return result;
    }

    private void OnWakeUpReqSuccess(int cardId, bool inputorWake)
    {
        // The new state comes from the cached entry, not from the server. A wake moves to sort + 1
        // with input time 0, and an input step adds 1 to the input time. With no entry these give
        // sort 1 time 0, or sort 0 time 1.
        bool isCardWakeUpDic = m_cardWakeUpDic.ContainsKey(cardId);

        int sort = 0;
        int inputtime = 0;
        if (inputorWake)
        {
            // A card that has already finished three stages gets no wake update here.
            if (m_cardWakeUpDic[cardId].m_wakeSort >= 3)
            {
                if (Instance.GetSoulCardByID(cardId) == null)
                {
                    CCard eCard = new CCard(cardId);
                    CCard card = new CCard(cardId, eCard.m_advLevel, eCard.m_starLevel, eCard.GetEquipInfoLs(eCard.m_equiped), true, eCard.m_wakeUpSort, eCard.m_wakeUpInputTime);
                }
                return;
            }
            sort = isCardWakeUpDic ? m_cardWakeUpDic[cardId].m_wakeSort + 1 : 1;
            inputtime = 0;
        }
        else
        {
            sort = isCardWakeUpDic ? m_cardWakeUpDic[cardId].m_wakeSort : 0;
            inputtime = isCardWakeUpDic ? m_cardWakeUpDic[cardId].m_inputTime + 1 : 1;
        }

        AddOrUpdateCardWakeUpItem(cardId, sort, inputtime);

        // The rebuilt card goes into the UI temp pool under the card-select key so the UI can show
        // the new state.
        UITempDataPool.InsetData(EnumUITempData.ETD_CardSelect, Wake(GetEnableCardByID(cardId), sort, inputtime));
    }

    private void OnWakeUpReqFail(tortador.SCPackage msg)
    {
    }

    /// <summary>
    /// 唤醒
    /// </summary>
    /// <param name="card"></param>
    /// <param name="sort"></param>
    /// <param name="inputTime"></param>
    /// <returns></returns>
    public CCard Wake(CCard card, int sort, int inputTime )
    {
        // Keeps advance, star and equipment, and sets the wake sort and input time. The soul
        // arguments are not passed, so the new card has soul grade, time and type 0, and its
        // combat value uses the non-soul formula.
        CCard c = new CCard(card.m_id, card.m_advLevel, card.m_starLevel, card.GetEquipInfoLs(card.m_equiped), true, sort, inputTime);
        AddEnableCard(c);
        c.CalculateCombatValue();
        UpdateTeam(c);
        return c;
    }

    #endregion

    #region 印记/唤醒通用

    /// <summary>
    /// Returns the owned card only when it has finished at least three wake stages, the condition
    /// for soul actions. Otherwise it returns null.
    /// </summary>
    public CCard GetSoulCardByID(int id)
    {
        CCard card = this.GetEnableCardByID(id);

        if (card != null)
        {
            if (card.m_wakeUpSort >= 3)
            {
                return card;
            }
        }
        return null;
    }

    #endregion

    /// <summary>
    /// Among owned cards that can star up, picks the one with the highest soul-inclusive combat
    /// value. A tie keeps the earlier card, and null is returned when no card qualifies.
    /// </summary>
    public CCard GetHightFightAndCanCall()
    {
        CCard result = null;
        int combat = 0;

        for (int i = 0; i < this._enableCardList.Count; ++i)
        {
            if (this._enableCardList[i].CheckCanCall())
            {
                if (result == null)
                {
                    result = this._enableCardList[i];
                    combat = CombatValue.GetCardAddSoulCombatByCard(result);
                }
                else
                {
                    int tempCombat = CombatValue.GetCardAddSoulCombatByCard(this._enableCardList[i]);
                    if (tempCombat > combat)
                    {
                        result = this._enableCardList[i];
                        combat = tempCombat;
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Flag 1 filters by CheckHasChooseSoul, and any other value by CheckCanWake. The card with the
    /// highest soul-inclusive combat wins, and a tie keeps the earlier card.
    /// </summary>
    public CCard GetTheMostPowerfulCardFromCards(int flag)
    {
        CCard result = null;
        int combat = 0;

        for (int i = 0; i < this._enableCardList.Count; ++i)
        {
            bool flagBack = flag==1?this.CheckHasChooseSoul(this._enableCardList[i].m_id):this._enableCardList[i].CheckCanWake();
            if (flagBack)
            {
                if (result == null)
                {
                    result = this._enableCardList[i];
                    combat = CombatValue.GetCardAddSoulCombatByCard(result);
                }
                else
                {
                    int tempCombat = CombatValue.GetCardAddSoulCombatByCard(this._enableCardList[i]);
                    if (tempCombat > combat)
                    {
                        result = this._enableCardList[i];
                        combat = tempCombat;
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Linear scan of all unowned cards, hidden ones included. Returns the first match or null.
    /// </summary>
    public CCard GetDsbCardByID(int id)
    {
        CCard result = null;
        for (int i = 0; i < this._dsbCardList.Count; ++i)
        {
            if (this._dsbCardList[i].m_id == id)
            {
                result = this._dsbCardList[i];
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Linear scan of owned cards. Returns the first match or null. AddEnableCard keeps ids unique
    /// in this list.
    /// </summary>
    public CCard GetEnableCardByID(int id)
    {
        CCard result = null;
        for (int i = 0; i < this._enableCardList.Count; ++i)
        {
            if (this._enableCardList[i].m_id == id)
            {
                result = this._enableCardList[i];
                break;
            }
        }
        return result;
    }

    public CCard StarUpCard(CCard card, tortador.SCCardStarUpRsp data)
    {
        // The id and new star level come from the server reply, and every other field is copied
        // from the old card.
        CCard result = new CCard(data.id, card.m_advLevel, data.star_level, card.GetEquipInfoLs(card.m_equiped), true, card.m_wakeUpSort, card.m_wakeUpInputTime, card.m_soulGrade, card.m_soulTime, card.m_soulType);
        this.AddEnableCard(result);
        result.CalculateCombatValue();
        UpdateTeam(result);

        return result;
    }

    public CCard AdvUp(CCard card)
    {
        // Passing no equipment leaves every slot at the new level empty. The items worn at the old
        // level are now counted in the consumed layer by the advance loop. For example, going from
        // advance 1 to 2 adds row (id,1) items to m_equipedValue.
        CCard result = new CCard(card.m_id, card.m_advLevel + 1, card.m_starLevel, null, true, card.m_wakeUpSort, card.m_wakeUpInputTime, card.m_soulGrade, card.m_soulTime, card.m_soulType);
        this.AddEnableCard(result);
        if (card.m_soulType > 0)
        {
            result.CalculateAddSoulCombatValue();
        }
        else
        {
            result.CalculateCombatValue();
        }
        UpdateTeam(result);

        return result;
    }

    public CCard Equip(CCard card, zenrelin.ResItem item, int equipIndex)
    {
        // Changes the old card's own slot dictionary before rebuilding from it. Dictionary.Add
        // throws if equipIndex is already filled.
        card.m_equiped.Add(equipIndex, item.ID);

        CCard result = new CCard(card.m_id, card.m_advLevel, card.m_starLevel, card.GetEquipInfoLs(card.m_equiped), true, card.m_wakeUpSort, card.m_wakeUpInputTime, card.m_soulGrade, card.m_soulTime, card.m_soulType);
        this.AddEnableCard(result);
        if (card.m_soulType > 0)
        {
            result.CalculateAddSoulCombatValue();
        }
        else
        {
            result.CalculateCombatValue();
        }

        UpdateTeam(result);

        return result;
    }

    private void UpdateTeam(CCard card)
    {
    }

    /// <summary>
    /// True if any owned card can advance, star up, wake or burn soul. Next, cards in use (the
    /// formation's list plus the top combat cards) are checked including equipment, and the others
    /// without it. Then unowned cards that can be summoned. Last, relationships, once their
    /// function is open.
    /// </summary>
    public bool CheckHasQuest()
    {
        for (int i = 0; i < this._enableCardList.Count; ++i)
        {
            CCard card = this._enableCardList[i];
            if( this.CheckCardCanAdvUp(card.m_id) || card.CheckCanCall() || this.CheckCardCanInputOrWake(card.m_id) || this.CheckIsBurnSoul(card.m_id))
            {
                return true;
            }
        }

        List<int> usedCardLs = PhalanxSys.Instance.GetUsedCardLs();
        List<CCard> ccardLs = GetCombatUseCardLs();
        for (int i = 0; i < ccardLs.Count; i++)
        { 
            if (!usedCardLs.Contains(ccardLs[i].m_id))
            {
                usedCardLs.Add(ccardLs[i].m_id);
            }
        }

        //check hero equip
        for (int i = 0; i < this._enableCardList.Count; ++i)
        {
            if (usedCardLs.Contains(this._enableCardList[i].m_id))
            {
                if (this._enableCardList[i].CheckHasQuest(true))
                {
                    return true;
                }
            }
            else
            {
                if (this._enableCardList[i].CheckHasQuest(false))
                {
                    return true;
                }
            }
        }

        //out can call
        for (int i = 0; i < this._dsbCardListExceptNoDisplay.Count; ++i)
        {
            if (this._dsbCardListExceptNoDisplay[i].CheckCanCall())
            {
                return true;
            }
        }

        if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.QingYuan) && HasRelationsNeedTips())
        {
            return true;
        }

        return false;
    }

    public void InitEnemyCard()
    {
        // Appends without clearing, so ClearEnemyCard must run first or the previous opponent's
        // cards stay in the lists.
        PVPSys pvpSys = GameRoot.GetGameSystem<PVPSys>();
        PVPSys.EnemyInfo enemyInfo = pvpSys.GetEnemyInfo();
        foreach (var item in enemyInfo.data.cards)
        {
            m_enemyCardList.Add(new CCard(item));
            m_enemyCardIdList.Add(item.id);
            m_enemyCanCallCardIdList.Add(item.id);
        }
    }

    public void InitSnatchEnemyCard()
    {
        // Same as InitEnemyCard, but the source is the current snatch opponent's detail info.
        SnatchPlayerInfo curSnatchPlayer = SnatchSys.Instance.CurEnemy;
        foreach (var item in curSnatchPlayer.detailInfo.cards)
        {
            m_enemyCardList.Add(new CCard(item));
            m_enemyCardIdList.Add(item.id);
            m_enemyCanCallCardIdList.Add(item.id);
        }
    }

    public void ClearEnemyCard()
    {
        m_enemyCardList.Clear();
        m_enemyCardIdList.Clear();
        m_enemyCanCallCardIdList.Clear();
    }

    public CCard GetEnemyCard(int id)
    {
        foreach (var temp in m_enemyCardList)
        {
            if (temp.m_id == id)
            {
                return temp;
            }
        }
        return null;
    }

    /// <summary>
    /// Keeps the given list object as the current fight list, and copies it into the can-call list
    /// so summons can remove ids without changing the team.
    /// </summary>
    public void UpdateCurrentFightCard(List<int> ls)
    {
        m_currentFightCardLs = ls;
        m_canCallCardLs.Clear();
        for (int i = 0; i < ls.Count; ++i)
        {
            m_canCallCardLs.Add(ls[i]);
        }
    }

    public void UpdateCurrentFightCard(CardTeamType stat)
    {
        // A team type with no key leaves both fight lists as they were. An empty team, other than
        // the exception type, falls back to the Fuben team. The mount, ride and Lua weapon system
        // ids are set for the requested type either way.
        if (m_cardTeamList.ContainsKey((int)stat))
        {
            if (m_cardTeamList[(int)stat].Count == 0 && stat != CardTeamType.ECTT_EXCEPTION)
            {
                UpdateCurrentFightCard(m_cardTeamList[(int)CardTeamType.ECTT_Fuben]);
            }
            else
            {
                UpdateCurrentFightCard(m_cardTeamList[(int)stat]);
            }
        }

        MountSys.Instance.SetPetFollowSysID(MountSys.Instance.GetFollowSysKeyByCardType((CCardSys.CardTeamType)stat));
        MountSys.Instance.SetRideFollowSysID(MountSys.Instance.GetFollowSysKeyByCardType((CCardSys.CardTeamType)stat));
        GameRoot.Instance.GetLuaSystem("MagicWeaponSys").CallLuaFunc("SetCurUseSysID", (int)stat);
    }

    public void UpdateWorldBossCurrentFightCard()
    {
        // Clears the can-call list first, so a missing world boss key leaves nothing callable.
        m_canCallCardLs.Clear();
        if (m_cardTeamList.ContainsKey((int)CardTeamType.ECTT_WorldBoss))
        {
            UpdateCurrentFightCard(CardTeamType.ECTT_WorldBoss);
            if (m_currentFightCardLs.Count == 0)
            {
                if (m_cardTeamList.ContainsKey((int)CardTeamType.ECTT_Fuben))
                {
                    UpdateCurrentFightCard(CardTeamType.ECTT_Fuben);
                }
            }
        }
    }

    public void UpdateGuildWarAttackCityCurrentFightCard()
    {
        m_canCallCardLs.Clear();
        if (m_cardTeamList.ContainsKey((int)CardTeamType.ECCT_GuildWar_AttackCity))
        {
            UpdateCurrentFightCard(CardTeamType.ECCT_GuildWar_AttackCity);
            // The current list is pinned to the attack-city team itself. If that team is empty,
            // the Fuben team is applied instead.
            m_currentFightCardLs = m_cardTeamList[(int)CardTeamType.ECCT_GuildWar_AttackCity];
            if (m_currentFightCardLs.Count == 0)
            {
                if (m_cardTeamList.ContainsKey((int)CardTeamType.ECTT_Fuben))
                {
                    UpdateCurrentFightCard(CardTeamType.ECTT_Fuben);
                }
            }
        }
    }

    /// <summary>
    /// 通天塔
    /// </summary>
    public void UpdatePVECurrentFightCard()
    {
        // Same pattern as the world boss version, using the RTPVE team with the Fuben team as
        // fallback.
        m_canCallCardLs.Clear();
        if (m_cardTeamList.ContainsKey((int)CardTeamType.ECCT_RTPVE))
        {
            UpdateCurrentFightCard(CardTeamType.ECCT_RTPVE);
            if (m_currentFightCardLs.Count == 0)
            {
                if (m_cardTeamList.ContainsKey((int)CardTeamType.ECTT_Fuben))
                {
                    UpdateCurrentFightCard(CardTeamType.ECTT_Fuben);
                }
            }
        }
    }

    public void UpdateGuildWarDuelFightCard()
    {
        // A nonempty guild fight team is used directly, and the Lua system id is set only in that
        // case. Otherwise the top combat cards form the list. Either way the can-call list is
        // refilled from the result.
        m_canCallCardLs.Clear();
        LuaSystemRoot sys = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
        if (m_cardTeamList.ContainsKey((int)CardTeamType.ECCT_GUILD_FIGHT) && m_cardTeamList[(int)CardTeamType.ECCT_GUILD_FIGHT].Count != 0)
        {
            m_currentFightCardLs = m_cardTeamList[(int)CardTeamType.ECCT_GUILD_FIGHT];
            sys.CallLuaFunc("SetCurUseSysID", 22);
        }
        else
        {
            List<CCard> cardLs = GetCombatUseCardLs();
            // A new list is used, since m_currentFightCardLs may currently refer to a team list.
            m_currentFightCardLs = new List<int>();
            foreach (CCard card in cardLs)
            {
                m_currentFightCardLs.Add(card.m_id);
            }
        }
        for (int i = 0; i < m_currentFightCardLs.Count; ++i)
        {
            m_canCallCardLs.Add(m_currentFightCardLs[i]);
        }
    }

    public List<int> GetCurrentFightCardLs(PVPTeam team_id = PVPTeam.self)
    {
        // Returns the live list for either side, not a copy.
        if (team_id == PVPTeam.self)
        {
            return m_currentFightCardLs;
        }
        return m_enemyCardIdList;
    }

    /// <summary>
    /// For the player, builds a new list of owned cards and skips ids that are not owned. For the
    /// enemy, returns the live enemy card list.
    /// </summary>
    public List<CCard> GetCurrentFightCardInstance(PVPTeam team_id = PVPTeam.self)
    {
        if (team_id == PVPTeam.self)
        {
            List<CCard> result = new List<CCard>();
            for (int index = 0; index < m_currentFightCardLs.Count; index++)
            {
                CCard tmp_card = GetEnableCardByID(m_currentFightCardLs[index]);
                if (tmp_card != null)
                {
                    result.Add(tmp_card);
                }
            }

            return result;

        }
        return m_enemyCardList;
    }

    public void HandleCallCardCreature(PVPTeam team_id, int id)
    {
        // List.Remove takes out only the first matching id.
        if (team_id == PVPTeam.self)
        {
            m_canCallCardLs.Remove(id);
        }
        else
        {
            m_enemyCanCallCardIdList.Remove(id);
        }
    }

    public List<int> GetCanCallCardLs(PVPTeam team_id = PVPTeam.self)
    {
        if (team_id == PVPTeam.self)
        {
            return m_canCallCardLs;
        }
        return m_enemyCanCallCardIdList;
    }

    /// <summary>
    /// Each player id is looked up among owned cards, and each enemy id among enemy cards. An id
    /// not found adds a null entry.
    /// </summary>
    public List<CCard> GetCanCallCard(PVPTeam team_id = PVPTeam.self)
    {
        List<CCard> result = new List<CCard>();
        if (team_id == PVPTeam.self)
        {
            for (int i = 0; i < m_canCallCardLs.Count; ++i)
            {
                result.Add(GetEnableCardByID(m_canCallCardLs[i]));
            }
        }
        else
        {
            for (int i = 0; i < m_enemyCanCallCardIdList.Count; ++i)
            {
                result.Add(GetEnemyCard(m_enemyCanCallCardIdList[i]));
            }
        }
        return result;
    }

    /// <summary>
    /// True before the first InitCard and after HandleNetErr. InitCard clears the error flag.
    /// </summary>
    public bool CheckNeedReq()
    {
        if (!m_hasInit)
        {
            return true;
        }

        return m_hasNetErr;
    }

    public void HandleNetErr()
    {
        m_hasNetErr = true;
    }

    /// <summary>
    /// Same advance rule as the per-card quest check: every slot filled and advance level below 10.
    /// </summary>
    public bool CheckHasCardCanAdvUp()
    {
        for (int i = 0; this._enableCardList != null && i < this._enableCardList.Count; i++)
        {
            CCard card = this._enableCardList[i];
            if (card.m_equiped.Count == card.m_equipment.Count && card.m_advLevel < 10)
            {
                return true;
            }
        }
        return false;
    }

    public bool CheckEquipHasEquipedByID(int equipID)
    {
        // True if any owned card wears this item in any slot.
        for (int i = 0; this._enableCardList != null && i < this._enableCardList.Count; i++)
        {
            CCard card = this._enableCardList[i];
            if (card.m_equiped.ContainsValue(equipID))
            {
                return true;
            }
        }
        return false;
    }

    public bool CheckCardHasOwnedByID(int cardID)
    {
        CCard card = this.GetEnableCardByID(cardID);
        if (card == null)
        {
            return false;
        }
        return true;
    }

    public bool CheckItemEnoughToStarUp(int itemID)
    {
        // True when some owned card stars up with this item and already holds enough of it.
        for (int i = 0; i < this._enableCardList.Count; i++)
        {
            CCard card = this._enableCardList[i];
            if (card.m_starUpItem != null && card.m_starUpItem.ID == itemID && card.CheckCanCall())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 武将是否可进阶
    /// </summary>
    /// <param name="cardID"></param>
    /// <returns></returns>
    public bool CheckCardCanAdvUp(int cardID)
    {
        // Needs every slot filled and an advance level not equal to the config cap read here.
        CCard card = this.GetEnableCardByID(cardID);
        if (card == null)
        {
            return false;
        }
        if (card.m_equiped.Count == card.m_equipment.Count)
        {
            if (card.m_advLevel != (int)ConstantsData.GetValue(50028))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 武器是否能穿
    /// </summary>
    /// <param name="equipID"></param>
    /// <returns></returns>
    public bool CheckItemCanEquip(int equipID)
    {
        // True if any owned card has an empty slot that needs this item, the item is held, and its
        // equip level is within the account level. The sorted call reorders the live owned list.
        zenrelin.ResItem item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(equipID) as zenrelin.ResItem;
        List<CCard> list = Instance.GetEnableCardList(0, true);
        CCard card = null;

        for (int i = 0; i < list.Count; ++i)
        {
            card = list[i];
            for (int j = 0; j < card.m_equipment.Count; ++j)
            {
                if (card.m_equipment[j] == equipID
                    && !card.m_equiped.ContainsKey(j + 1)
                    && PackSys.CreateInstance().GetItemByID(equipID).num > 0
                    && item.equiplevel <= CAccMgr.Instance.Level)
                {
                    return true;
                }
            }
        }
        return false;
    }

    #region EnableCard

    /// <summary>
    /// 在_enableCardList中添加新卡
    /// </summary>
    /// <param name="card"></param>
    private void AddEnableCard(CCard card)
    {
        // Removes every entry with this card's id from all three roster lists and then appends the
        // card, so promotions and rebuilds both end with one owned entry. Wake and soul caches are
        // updated only when wake progress is nonzero, and soul data only inside that case.
        System.Action<List<CCard>> removeCard = delegate (List<CCard> cardLs)
        {
            for (int i = cardLs.Count - 1; i >= 0; i--)
            {
                if (cardLs[i].m_id == card.m_id)
                {
                    cardLs.RemoveAt(i);
                }
            }
        };
        removeCard(_enableCardList);
        removeCard(_dsbCardList);
        removeCard(_dsbCardListExceptNoDisplay);

        _enableCardList.Add(card);

        if (card.m_wakeUpSort != 0 || card.m_wakeUpInputTime != 0)
        {
            this.AddOrUpdateCardWakeUpItem(card.m_id, card.m_wakeUpSort, card.m_wakeUpInputTime);
            if(card.m_soulType != 0)
            {
                this.AddOrUpdateCardSoulItem(card.m_id, card.m_soulType, card.m_soulGrade, card.m_soulTime);
            }
        }

        return;
    }

    public bool CheckHasCard(int cardID, int advLv)
    {
        // A card id of 0 means any owned card at or above the advance level.
        if (cardID == 0)
        {
            for (int i = 0; i < this._enableCardList.Count; ++i)
            {
                if (this._enableCardList[i].m_advLevel >= advLv)
                {
                    return true;
                }
            }
        }
        else
        {
            CCard card = this.GetEnableCardByID(cardID);
            if (card != null)
            {
                if (card.m_advLevel >= advLv)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public bool CheckHasCanCallCard()
    {
        // True if any displayed unowned card's summon cost is already held.
        for (int i = 0; i < this._dsbCardListExceptNoDisplay.Count; ++i)
        {
            if (this._dsbCardListExceptNoDisplay[i].CheckCanCall())
            {
                return true;
            }
        }
        return false;
    }

    #endregion

    #region famous card
    public void SendNetReq_FamousCardRoom(int cardId, System.Action cb = null)
    {
        tortador.CSPackageBody body = new tortador.CSPackageBody();

        tortador.CSCardMJTangReq req = new tortador.CSCardMJTangReq();
        req.cid = cardId;

        body.MJTang = req;

        // On success the reply is stored before cb runs, so cb can read it through
        // GetCurShowFamoutCardRoom. On failure a fixed error text is shown in the error tips
        // window.
        CNetSys.Instance.SendNetMsg(tortador.CS_CMD.CS_LOGIC_CMD_CARD_MJTANG, body, delegate(tortador.SCPackage msg)
        {
            this.OnFamousCardRoomReqSuccess(msg);
            if (cb != null)
            {
                cb();
            }
        },
        false,
        delegate(tortador.SCPackage msg)
        {
            this.OnFamousCardRoomFail(msg);
        });
    }

    private void OnFamousCardRoomReqSuccess(tortador.SCPackage msg)
    {
        // A reply without a body clears the stored room info, so later queries return empty lists.
        if (msg != null && msg.body != null )
        {
            this.m_curShowFamouCardRoomInfo = msg.body.cardMJTangRsp;
        }
        else
        {
            this.m_curShowFamouCardRoomInfo = null;
        }
    }

    private void OnFamousCardRoomFail(tortador.SCPackage msg)
    {
        HandleErrTipsWindow.m_contentStr = "操作失败";
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window, RessType.RT_CommonWindow, true);
    }

    /// <summary>
    /// Last famous-room reply. It stays null until a request succeeds with a body.
    /// </summary>
    private tortador.SCCardMJTangRsp m_curShowFamouCardRoomInfo = null;

    #endregion
}
