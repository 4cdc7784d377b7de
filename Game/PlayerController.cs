/*
 * Drives the local player's creature in battle: it turns editor keyboard keys, the on-screen
 * joystick and an Android gamepad into movement and skill key presses, and runs the combo logic
 * that picks, plays and chains attacks. Start registers event handlers for UI, cutscene, QTE,
 * peerless and map events, and those handlers seed equipment, pet, ride, title and magic-weapon
 * buffs onto the creature; the PVP enemy side uses the opponent's loadout instead. Update runs
 * attack resolution, cooldown ticking, input, the QTE dash and consume-skill recovery in a fixed
 * order, and LateUpdate steers two guide arrows toward the next door and distant monsters. The
 * combo state in m_pressAttackKey, m_currAttack and m_currentSkill is shared with the base class,
 * and it is cleared as a unit whenever a cutscene, QTE or peerless move takes over.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static FightLogic;
using Gamesir;

public class PlayerController : PlayerControllerBase
{
    private const string M_WEAPON_PREFAB_PATH = "Prefab/Weapon/";
    /// <summary>
    /// Only joystick events whose joystickName equals this string move the player; any other
    /// joystick routed through the same EasyJoystick callbacks is ignored by all three handlers.
    /// </summary>
    private const string MOVE_JOYSTICK_NAME = "Move Joystick";
    /// <summary>
    /// Length of the QTE wind-up, in the same units as GameRoot.m_gameTime: HandleQTEMove waits
    /// this long after HandleQTESkill before it places the player in front of the QTE target.
    /// </summary>
    private const float QTETIME = 0.16667f;

    private UnityEngine.Transform m_weaponNodeTrans;
    private GameObject m_arrow = null;                                                                          //表示门的箭头
    /// <summary>
    /// Set by UpdateArrawForDoor while an unopened door that is out of reach exists. While it is
    /// true, UpdateArrawForMonster hides the monster arrow in main-scene, convoy and expedition
    /// modes, so only one arrow guides the player.
    /// </summary>
    private bool m_arrowIsEnabled;                                                                 //用来判断是否显示箭头
    /// <summary>
    /// Walking speed given to m_creature.m_speed by keyboard, joystick and gamepad movement outside
    /// a skill-driven move; a skill move uses the skill's own m_moveSpeed instead.
    /// </summary>
    private float m_speed = 6.525f;
    float timeTotal = 0f;                                                                               //计算从游戏开始过去的时间
    /// <summary>
    /// Refreshed from GameRoot by both arrow updaters before they read the current pass and batch
    /// from it.
    /// </summary>
    GameState m_gameState;                                                                              //用来获得游戏关卡信息
    private GameObject m_monsterArrow = null;                                                                  //表示怪物的箭头
    /// <summary>
    /// Set only through the UI_Msg_CameraState event; UpdateArrawForDoor does nothing until it
    /// becomes true.
    /// </summary>
    private bool m_isCameraStopMove = false;                                                //用来表示是否已经扫尾结束
    private GameObject m_weapon = null;                                                     //任务当前武器
    /// <summary>
    /// While true, all three joystick callbacks return at once. HandleTeamFuBenGoToScene sets it
    /// during the automatic walk and HandleTeamFuBenStart clears it.
    /// </summary>
    public bool m_isNoNeedInput = false;                      //设置是否可控
    /// <summary>
    /// Mirrors the last HandlePause call; keyboard and gamepad movement are skipped while it is
    /// true.
    /// </summary>
    private bool m_isPauseGame = false;                       //设置是否停止游戏
    /// <summary>
    /// Doors the player has come within 5 units of. UpdateDoorAnimation ticks each entry's timer,
    /// and the entries stay in the list so UpdateArrawForDoor can tell a door was already queued.
    /// </summary>
    private List<DoorUpdateStuct> m_doorList = new List<DoorUpdateStuct>();     //门的序列，用来更新动画
    private bool m_firstRotation = true;                      //临时	

    /// <summary>
    /// Buff IDs of the skill last started by PlayAttack; RemoveCurrentSkillBuff strips these from
    /// the creature before the next skill's list takes their place. The field holds the skill's own
    /// list object, not a copy.
    /// </summary>
    private List<int> m_currentSkillBuffList = new List<int>(); //保存当前技能的Buff
    /// <summary>
    /// Skills whose m_consumeType is 1. Each entry keeps a count of uses that drops by one per cast
    /// and refills over time, built per weapon set by InitConsumeSkill.
    /// </summary>
    protected List<ConsumeSkillData> m_consumeSkillList = new List<ConsumeSkillData>();

    /// <summary>
    /// Combo that added m_currentSkillBuffList. When the combo being played is this one's
    /// m_nextAttack, RemoveCurrentSkillBuff keeps the earlier buffs.
    /// </summary>
    private CCombo m_currentBuffCombo = null;           //保存当前技能
    /// <summary>
    /// True when a WASD key was held on the previous frame, so the first frame with no key stops
    /// movement once.
    /// </summary>
    private bool m_isKeyDown;
    /// <summary>
    /// Spare dictionary for UpdateCD. It swaps places with the two live cooldown maps every frame,
    /// so the maps are rebuilt without allocating new dictionaries.
    /// </summary>
    private Dictionary<string, EvalueVector2> tempDic = new Dictionary<string, EvalueVector2>();
    /// <summary>
    /// Armed by HandleCutScenePause(1) and used up by the next joystick or gamepad move, which then
    /// posts the cutscene pause and door events itself.
    /// </summary>
    private bool m_isCutSceneMovePause = false;     //切换地图时触发暂停，表示得到暂停触发条件
    /// <summary>
    /// Last door seen by UpdateArrawForDoor. A different door interrupts auto-attack and queues a
    /// camera drag.
    /// </summary>
    public GameObject m_doorGB = null;              //保存传送门的引用
     /// <summary>
     /// Game time at which the current QTE began; HandleQTEMove compares the elapsed time against
     /// QTETIME.
     /// </summary>
     private float m_qteTime; //只是用前面一段时间
    /// <summary>
    /// True while the gamepad stick was off-centre on the previous frame, so releasing it stops
    /// movement once and not on every centred frame.
    /// </summary>
    private bool m_isHandleInput = false;
    /// <summary>
    /// Set when the scene plot finishes. Outside cutscene levels, gamepad input is ignored until
    /// then, and Start resets it to false.
    /// </summary>
    private bool m_isPlayerInSceneOverForXJ = false;   //针对修界的情况监听玩家场景加载完成

    /// <summary>
    /// Arrows and joystick hooks are set up before base.Start. Outside PVP the camp is forced to
    /// ECT_Player, which makes GetCurMainWeaponSet and InitConsumeSkill read the local player's
    /// equipment instead of the PVP enemy's.
    /// </summary>
    protected void Start()
    {
        // Either arrow may come back null (test mode, world boss, guild-war attack city), and both
        // arrow updaters return early in that case.
        m_arrow = initArrow("arrow1");
        m_monsterArrow = initArrow("arrow2");

        // The joystick callbacks are hooked here and unhooked in OnDestroy.
        InitEasyJoystickFunction();

        //覆盖掉战场设置的值
        if (!m_isPVP)
        {
            m_mineCampType = FightLogic.EnumCampType.ECT_Player;
        }

        base.Start();

        // All handlers, and the charge-skill setup, are registered only when m_eventSystem exists.
        if (m_eventSystem != null)
        {
            // Attack button messages carry a SkillMessageType in p1 and go straight into
            // HandleEvent, the same path the editor keys in UpdateInput use through the event
            // system.
            m_eventSystem.AddHander(EEventType.UI_Msg_Attack, delegate (EEventType evenId, object p1, object p2) { HandleEvent((SkillMessageType)p1); });
            m_eventSystem.AddHander(EEventType.UI_Msg_CameraState, delegate (EEventType evenId, object p1, object p2) { SetCameraState((bool)p1); });
            m_eventSystem.AddHander(EEventType.UI_Msg_PeerlessBegin, delegate(EEventType eventId, object p1, object p2) { HandlePeerless(); });
            m_eventSystem.AddHander(EEventType.MonsterQTE, delegate(EEventType eventId, object p1, object p2) { HandleQTESkill(); });   //BOSS的QTESKILL 
            // Unboxing needs the exact types, so the sender must pass a boxed float and a boxed
            // long, or the cast throws InvalidCastException.
            m_eventSystem.AddHander(EEventType.BreakChargeSkillBuff, delegate(EEventType eventId, object p1, object p2) { HandleChargeSkillDamage((float)p1, (long)p2); });
            m_eventSystem.AddHander(EEventType.PlayCutSceneAnim, delegate(EEventType eventId, object p1, object p2) { HandleCutSceneAnim((string)p1, (List<String>)p2); });
            m_eventSystem.AddHander(EEventType.MapDragMapPause, delegate(EEventType eventId, object p1, object p2) { HandleCutScenePause((int)p1); });
            m_eventSystem.AddHander(EEventType.MapDragMapAnimState, delegate (EEventType eventId, object p1, object p2) { HandleCutSceneAnimState((bool)p1); });
            m_eventSystem.AddHander(EEventType.UI_EXACTPOS, delegate (EEventType eventId, object p1, object p2) { HandleChangeSkillTarget(); });
            // The reset event, like the experience-book event below, refills every consume skill
            // and wipes all skill cooldowns, including the assault cooldown.
            m_eventSystem.AddHander(EEventType.UI_ResetConsumeAndClearSkillCD, delegate(EEventType eventId, object p1, object p2)
            {
                m_coolDownSkillDic.Clear();
                ResetConsumeSkill();
                m_assaultSkillCDTime = 0;
            });
            // A single-challenge start and a finished map load wipe cooldowns but leave
            // consume-skill counts as they are, unlike the reset event.
            m_eventSystem.AddHander(EEventType.SingleChallengeStart, delegate(EEventType eventID, object p1, object p2)
            {
                m_coolDownSkillDic.Clear();
                m_assaultSkillCDTime = 0f;
            });
            // This one handler is registered on the global EventSys obtained from GameRoot instead
            // of on m_eventSystem.
            GameRoot.GetGameSystem<EventSys>().AddHander(EEventType.MapLoadFinished, delegate(EEventType eventId, object p1, object p2)
            {
                m_coolDownSkillDic.Clear();
                m_assaultSkillCDTime = 0f;
            });
            m_eventSystem.AddHander(EEventType.ExpBookUseBegain, delegate (EEventType eventID, object p1, object p2) { m_coolDownSkillDic.Clear(); ResetConsumeSkill(); m_assaultSkillCDTime = 0f; });
            m_eventSystem.AddHander(EEventType.UI_ToTeamMember, delegate (EEventType eventID, object p1, object p2)
            {
                HandleTeamFuBenGoToScene((Vector3)p1, (Vector3)p2);
            });
            m_eventSystem.AddHander(EEventType.UI_StartTeamMemberToNPC, delegate (EEventType eventID, object p1, object p2)
            {
                HandleTeamFuBenStart();
            });
            m_eventSystem.AddHander(EEventType.UI_ORGONTRIGGER, delegate (EEventType eventID, object p1, object p2)
            {
                HandleOrgonTrigger((bool)p1);
            });
            m_eventSystem.AddHander(EEventType.UI_WarBossAllDead, delegate(EEventType eventId, object p1, object p2)
            {
                ResetConsumeSkill();
            });            EventSys.Instance.AddHander(EEventType.CTE_CreatureDestory, delegate(EEventType eventId, object p1, object p2)
            {
                // Every creature destruction re-applies loadout buffs, but only in PVP, because
                // InifPVPEquipBuff returns at once otherwise.
                InifPVPEquipBuff();
            });
            EventSys.Instance.AddHander(EEventType.ScenePlotOver, delegate(EEventType eventId, object p1, object p2)
            {
                // In a team dungeon the plot end applies no equipment buffs. In every other mode
                // the player's own buffs are applied here. In both cases player sound 101 plays
                // for the account's sex and gamepad input is unlocked.
                if (GameState.m_currentGameType != GameType.TYPE_TeamFuBen)
                {
                    InitPlayerEquipBuff();
                }

                SoundManager.instance.PlayPlayerSound(101, CAccMgr.Instance.Sex);
                m_isPlayerInSceneOverForXJ = true;
            });

            EventSys.Instance.AddHander(EEventType.ReInitOldBuffer, delegate (EEventType eventId, object p1, object p2)
            {
                // When p2 is true, the default skill and trigger buffs are rebuilt first. p1 then
                // becomes the InitPlayerEquipBuff type, where 1 selects the guild-war buff setup.
                if ((bool)p2)
                {
                    m_creature.InitPlayerDefaultSkill(m_creature);
                    m_creature.HandleTriggerBuff();
                }
                InitPlayerEquipBuff((int)p1);
            });

            // Consume skills are built only when the event system exists. Without it
            // m_consumeSkillList stays empty, and IsCanUseConsuemSkill then allows every skill.
            InitConsumeSkill();
        }
		// Both input gates start closed after every Start, whichever branch above ran.
		m_isHandleInput = false;
        m_isPlayerInSceneOverForXJ = false;
    }

    /// <summary>
    /// 失去装备效果，应用对手装备
    /// </summary>
    private void InifPVPEquipBuff()
    {
        // Outside PVP nothing happens. The enemy side of a PVP fight gets the opponent's suit,
        // per-slot equipment, wing and clothes, formation, title, pet, ride, magic-weapon and
        // weapon-skin buffs, all read from the opponent's detail data. The self side gets its own
        // buffs through InitPlayerEquipBuff. Both sides finish by re-initialising the resurrect
        // buff.
        if (!m_isPVP)
        {
            return;
        }

        if (m_PVPTeamID == PVPTeam.enemy)
        {
            PVPSys.EnemyInfo enemyPlayer = GameRoot.GetGameSystem<PVPSys>().GetEnemyInfo();
            //套装buf
            zenrelin.ResEquipSuitBuff suitBuff = EquipSys.Instance.GetElsePlayerEquipSuitBuffItem(enemyPlayer.data);
            // The suit buff is applied whenever the returned item has an ID; the self path in
            // InitPlayerEquipBuff also requires a non-zero quality.
            if (suitBuff.ID != null)
            {
                CBuffSys.Instance.AddBuffToBuffSys(suitBuff.addbuff, m_creature);
            }

            //非装备buff
            for (int i = 1; i <= 10; i++)
            {
                EquipData equip = EquipSys.GetEquipFromDetailInfo((EquipPos)i, enemyPlayer.data);
                if (equip != null && equip.m_tableData != null && equip.m_tableData.buff != null)
                {
                    CBuffSys.Instance.AddBuffToBuffSys((List<int>)equip.m_tableData.buff, m_creature);
                }
            }

            // Wing and clothes buffs come from PVPSys directly, not from enemyPlayer.data.
            List<int> wingsBufferID = GameRoot.GetGameSystem<PVPSys>().GetWingAndClothesAddBuffID();
            if (wingsBufferID != null)
            {
                CBuffSys.Instance.AddBuffToBuffSys(wingsBufferID, m_creature);
            }

            //阵法BUFF
            List<int> phalanxBuffList = new List<int>();
            PhalanxSys.Instance.GetBuffs(enemyPlayer.data, ref phalanxBuffList);
            if (phalanxBuffList != null)
            {
                CBuffSys.Instance.AddBuffToBuffSys(phalanxBuffList, m_creature);
            }

            // BuffInit runs once the equipment, wing and formation buffs are queued, and before
            // the pet and ride setup.
            CBuffSys.Instance.BuffInit(m_creature, m_PVPTeamID);
            // While the Pet function switch is on, pet init runs even when the opponent has no
            // pet, with an empty skill list.
            if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Pet))
            {
                List<int> otherPet = new List<int>();

                if (enemyPlayer.data.pet != null)
                {
                    otherPet = MountSys.Instance.GetOtherPetSkills(m_creature, enemyPlayer.data.pet, 0, "", false);
                }
                CBuffSys.Instance.BuffPetInit(m_creature, otherPet);
            }

            if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Ride))
            {
                // A result of -1 means the opponent has no ride skill, and ride setup is skipped.
                int realRideBufferID = MountSys.Instance.GetOtherHorseSkillID(enemyPlayer.data.horses);
                if (realRideBufferID != -1)
                {
                    CBuffSys.Instance.BuffRideInit(m_creature, realRideBufferID);
                }
            }

			List<int> titleBufIDList = CPlayerTitleSys.GetTitleBufListOther(enemyPlayer.data);
			CBuffSys.Instance.AddBuffToBuffSys(titleBufIDList, m_creature);
			
            //一骑当千对方武器buff
            if (enemyPlayer.data.fabao != null && enemyPlayer.data.fabao.fabaos.Count > 0)    //如果是一骑当千
            {
                // Magic-weapon buffs apply only when the opponent owns at least one fabao, and
                // they come from the entry chosen by GameStateTool.ChooseUseMagicWeapon.
                LuaSystemRoot luaSystem = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
                tortador.FabaoInfo fabao = null;
                var currentFabaoCurDress = GameStateTool.ChooseUseMagicWeapon(enemyPlayer.data);
                // The loop never breaks, so if several entries share the chosen ID the last one is
                // used; if none matches, fabao stays null and no magic-weapon buffs are added.
                for (int i = 0; i < enemyPlayer.data.fabao.fabaos.Count; i++)
                {
                    // The match compares the chosen ID with each entry's ID. When it matches,
                    // that entry is kept.
                    if (currentFabaoCurDress == enemyPlayer.data.fabao.fabaos[i].ID) //使用法宝ID比较
                    {
                        fabao = enemyPlayer.data.fabao.fabaos[i];
                    }
                }
                if (fabao != null)
                {
                    List<int> equips = new List<int>();
                    for (int i = 0; i < fabao.equips.Count; i++)
                    {
                        equips.Add(fabao.equips[i].ID);
                    }
                    // The Lua call returns a table keyed by the strings "1" to "n", with numbers
                    // arriving as doubles. For example {"1"=3001.0, "2"=3002.0} becomes the list
                    // [3001, 3002].
                    Hashtable buffIDs = luaSystem.GetLuaTableData("GetTargetMagicWeaponBuffList", fabao.ID, fabao.level, equips);
                    List<int> buffIDList = new List<int>();
                    // Keys are read from "1" up to Count, so the table must be a gap-free 1-based
                    // array; a missing key yields null, and the unboxing cast then throws.
                    for (int i = 1; i <= buffIDs.Count; i++)
                    {
                        buffIDList.Add((int)(double)buffIDs[i.ToString()]);
                    }
                    CBuffSys.Instance.BuffMagicWeaponInit(m_creature, buffIDList);
                }
            }
            // Weapon-skin buffs: for the main and the secondary weapon, the skin the opponent
            // wears for that weapon's set is looked up, and the buffs of every skin found are
            // applied together.
            List<int> weaponAvatar = new List<int>();
            EquipData mainWeapon = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, enemyPlayer.data);
            EquipData subWeapon = EquipSys.GetEquipFromDetailInfo(EquipPos.SecondaryWeapon, enemyPlayer.data);
            Dictionary<int, int> dicWeaponSkin = WeaponAvatarSys.Instance.GetWearDicDetailInfo(enemyPlayer.data);
            if (mainWeapon != null && mainWeapon.m_tableData != null && mainWeapon.m_tableData != null &&
                dicWeaponSkin.ContainsKey(mainWeapon.m_tableData.set))
            {
                weaponAvatar.Add(dicWeaponSkin[mainWeapon.m_tableData.set]);
            }
            if (subWeapon != null && subWeapon.m_tableData != null && subWeapon.m_tableData != null &&
                dicWeaponSkin.ContainsKey(subWeapon.m_tableData.set))
            {
                weaponAvatar.Add(dicWeaponSkin[subWeapon.m_tableData.set]);
            }
            CBuffSys.Instance.AddBuffToBuffSys(WeaponAvatarSys.Instance.GetBuffListByIdList(weaponAvatar), m_creature);
        }
        else
        {
            InitPlayerEquipBuff();
        }
        // Runs for both PVP sides once the rest of the buffs are in place.
        if (m_creature != null)
        {
            m_creature.InitResurrectBuff();
        }
    }
    /// <summary>
    /// 初始装备效果
    /// </summary>
    private void InitPlayerEquipBuff(int type = 0)
    {
        //套装buf
        zenrelin.ResEquipSuitBuff suitBuff = EquipSys.Instance.GetSelfEquipSuitBuffItem();
        // Seeds the local player's own buffs in this order: suit and wash-suit, each equipped
        // item's table buffs, wing and clothes, formation, the base buff init chosen by type, pet
        // and ride skills, tower picks, titles, resurrect, magic weapon and weapon skins. The
        // first group is tagged with a BuffCauseType; the rest are added untagged or through their
        // own init calls.
        if (suitBuff != null && suitBuff.ID != null && suitBuff.ID.quality != 0)
        {
            CBuffSys.Instance.AddBuffToBuffSys(suitBuff.addbuff, m_creature, BuffCauseType.Suit);
        }

        var resEquipWashSuit = EquipWashSys.Instance.GetPlayerEquipWashSuit();
        // The wash-suit buff needs both a non-zero ID and a non-zero buff ID.
        if (!NullUtil.IsNull(resEquipWashSuit) && resEquipWashSuit.ID != 0 && resEquipWashSuit.addbuff != 0)
        {
            CBuffSys.Instance.AddBuffToBuffSys(resEquipWashSuit.addbuff, m_creature, BuffCauseType.Suit);
        }

        //非装备buff
        EquipSys.Instance.ForeachEquip((ed) =>
            {
                // Only items whose m_equipID.case_id is 0 contribute their table buffs; all others
                // are skipped.
                if (ed != null && ed.m_equipID.case_id == 0 && ed.m_tableData != null && ed.m_tableData.buff != null)
                {
                    CBuffSys.Instance.AddBuffToBuffSys(ed.m_tableData.buff, m_creature, BuffCauseType.Equip);
                }
            });

        //翅膀时装buff

        List<int> wingsBufferID = CClothesSys.Instance.GetWingAndClothesAddBuffID();
        if (wingsBufferID != null)
        {
            CBuffSys.Instance.AddBuffToBuffSys(wingsBufferID, m_creature, BuffCauseType.Avatar_Wing);
        }

        //阵法BUFF
        List<int> phalanxBuffList = new List<int>();
        PhalanxSys.Instance.GetBuffs(ref phalanxBuffList);
        if (phalanxBuffList != null)
        {
            CBuffSys.Instance.AddBuffToBuffSys(phalanxBuffList, m_creature, BuffCauseType.Phalanx);
        }

        // Type 0 runs the normal BuffInit with the PVP team, type 1 runs the guild-war init, and
        // any other value runs neither.
        if (type == 0)
        {
            CBuffSys.Instance.BuffInit(m_creature, m_PVPTeamID);
        }
        else if (type == 1)
        {
            CBuffSys.Instance.BuffGuildWarInit(m_creature);
        }

        if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Pet))
        {
            List<int> myPet = new List<int>();
            LuaSystemRoot petSkillSys = GameRoot.Instance.GetLuaSystem("PetSys_skill");
            int followSysPosID = MountSys.Instance.GetPetFollowSysID();
            LuaSystemRoot petSys = GameRoot.Instance.GetLuaSystem("PetSys");
            // The pet that follows the player is found through two Lua systems. An ID of 0 means
            // no follow pet, and then no pet init runs at all, unlike the PVP enemy path, which
            // still runs it with an empty list.
            int unique_id = petSys.GetLuaIntData("GetFollowSysPetID", followSysPosID);
            if (unique_id != 0)
            {
                Hashtable petSkills = petSkillSys.GetLuaTableData("GetOpenSkillList", unique_id);

                // Lua numbers arrive as doubles, hence the double-then-int cast. Hashtable.Values
                // has no defined order, so the order of skills in myPet is not fixed.
                foreach (var hashPetSkill in petSkills.Values)
                {
                    var luaValue = (double)hashPetSkill;
                    int petSkillId = (int)luaValue;
                    myPet.Add(petSkillId);
                }

                CBuffSys.Instance.BuffPetInit(m_creature, myPet);
            }
        }

        if (FunctionSwitchSys.Instance.GetFuntionByEnum(EnumFunctionID.Ride))
        {
            LuaSystemRoot luaSysRide = GameRoot.Instance.GetLuaSystem("RideSys");
            // Both -1 and 0 are read as no ride skill.
            var curRideSkillId = (int)luaSysRide.GetLuaDoubleData("GetData", "GetCurSysSkillID");

            if (curRideSkillId != -1 && curRideSkillId != 0)
            {
                CBuffSys.Instance.BuffRideInit(m_creature, curRideSkillId);
            }
        }

        // In tower mode only the tower buffs the player selected are applied; unselected ones are
        // skipped.
        if (GameState.GetGameType() == GameType.TYPE_Tower)
        {
            List<TowerBuffData> towerBuffDatas = TowerSys.Instance.GetCurFightBuffs();

            for (int i = 0; i < towerBuffDatas.Count; i++)
            {
                if (towerBuffDatas[i].m_selected)
                {
                    CBuffSys.Instance.AddBuffToBuffSys(towerBuffDatas[i].m_id, m_creature);
                }
            }
        }

        List<int> titleList = CPlayerTitleSys.Instance.GetCurEquipTitleBufList();
        CBuffSys.Instance.AddBuffToBuffSys(titleList, m_creature);

        if (m_creature != null)
        {
            m_creature.InitResurrectBuff();
        }

        //一骑当千

        LuaSystemRoot luaSystem = GameRoot.Instance.GetLuaSystem("MagicWeaponSys");
        Hashtable buffIDs = luaSystem.GetLuaTableData("GetSelfMagicWeaponBuffList");
        List<int> buffIDList = new List<int>();
        // The same 1-based, string-keyed Lua table as on the PVP side, here for the player's own
        // magic weapon.
        for (int i = 1; i <= buffIDs.Count; i++)
        {
            buffIDList.Add((int)(double)buffIDs[i.ToString()]);
        }
        CBuffSys.Instance.BuffMagicWeaponInit(m_creature, buffIDList);
        
        //武器外观buff
        CBuffSys.Instance.AddBuffToBuffSys(WeaponAvatarSys.Instance.GetActivateBuffList(), m_creature);
    }

    /// <summary>
    /// Teleports the transform to startPos, faces endPos on the ground plane and starts walking at
    /// a fixed speed of 6. The facing is skipped when the two points coincide horizontally, so
    /// LookRotation never receives a zero vector.
    /// </summary>
    protected void MoveToPos(Vector3 startPos, Vector3 endPos)
    {
        m_currentTrans.position = startPos;

        //忽略y轴
        startPos.y = 0f;
        endPos.y = 0f;

        if ((endPos - startPos).sqrMagnitude > Constants.FLOAT_ACCURACY)
        {
            m_creature.m_quaternion = Quaternion.LookRotation(endPos - startPos);
        }

        // Besides setting m_quaternion, the creature's transform itself is rotated through
        // SetQuaterniton.
        SetQuaterniton(startPos, endPos);

        m_creature.CreatureState = global::Creature.CreatureGameState.CGS_Move;
        m_creature.m_speed = 6f;
    }

    /// <summary>
    /// Used when the team dungeon gives the player an automatic walk. The creature is idled first
    /// if it could move freely, touch steering is dropped, and input stays locked until
    /// HandleTeamFuBenStart.
    /// </summary>
    private void HandleTeamFuBenGoToScene(Vector3 startPos, Vector3 endPos)
    {
        if (CanMove() && (!m_isSkillMove))
        {
            m_creature.CreatureState = global::Creature.CreatureGameState.CGS_Idle;
        }

        m_isTouching = false;
        m_isNoNeedInput = true;
        MoveToPos(startPos, endPos);
    }

    private void HandleTeamFuBenStart()
    {
        m_isNoNeedInput = false;
    }

    private void HandleScenePlotOver(Creature creture)
    {
        HandleMeshDisappear(true, 2);
    }

    /// <summary>
    /// For each pending door entry, the timer grows by Time.fixedDeltaTime once per Update call.
    /// Past 0.5 (about 26 calls with a 0.02 step), a door not yet passed has its closing fence
    /// effect hidden, and the entry stops updating but stays in the list.
    /// </summary>
    private void UpdateDoorAnimation()   //更新门的动画
    {
        List<DoorUpdateStuct> destroyList = new List<DoorUpdateStuct>();
        foreach (DoorUpdateStuct updateStuct in m_doorList)
        {
            if (updateStuct == null)
            {
                continue;
            }
            if (!updateStuct.m_needUpdate)
            {
                continue;
            }
            if (updateStuct.door == null)
            {
                continue;
            }

            updateStuct.time += Time.fixedDeltaTime;
            if (updateStuct.time > 0.5)
            {

                if (updateStuct.door.GetIsPassed() == false)
                {
                    // The door must have a child named Fx_Fence_close; Find returns null
                    // otherwise.
                    Transform fence_close = updateStuct.door.transform.Find("Fx_Fence_close");
                    fence_close.gameObject.SetActive(false);
                }

                destroyList.Add(updateStuct);

                updateStuct.m_needUpdate = false;
            }
        }
    }

    protected void Update()
    {
        // Door effects tick on every frame outside cutscene levels, even when the CanBehaviour
        // gate below stops the rest of the frame.
        if (GameState.m_currentGameType != GameType.TYPE_CutScene)
        {
            UpdateDoorAnimation();
        }

        if (!CanBehaviour())
        {
            return;
        }

        // With the WITH_TEST constant on, combo resolution and cooldown ticking are both skipped.
        if (!Constants.WITH_TEST)
        {
            UpdateAttack();
            UpdateCD();
        }

        base.Update();

        // Keyboard input is read only in the Windows and macOS editors, and not once the player
        // has died.
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            if (GameState.GetLevelStateType() != GameState.ELevelStateType.Level_PlayerDie)
            {
                UpdateInput();
                UpdateInputMove();
            }
        }

        //针对修界的手柄监听处理
        if (Application.platform == RuntimePlatform.Android && GameRoot.Instance.GetCurStateType() == EGameStateType.GameState&& InputControllerSys.Instance != null && InputControllerSys.Instance.CheckCanUseSkill())
        {
             // Android gamepad input is polled only in the game state and only when the controller
             // system allows skills. Outside cutscene levels it also waits for the scene plot to
             // end; in cutscene levels it only needs the player to be alive.
             if (m_isPlayerInSceneOverForXJ && GameState.GetGameType() != GameType.TYPE_CutScene)
             {
                 HandleInputController();
             }
             else if (GameState.GetGameType() == GameType.TYPE_CutScene)
             {
                if( GameState.GetLevelStateType() != GameState.ELevelStateType.Level_PlayerDie)
                {
                     HandleInputController();
                }
             }
        }
        // The QTE dash, weapon change, skill steering and consume-skill recovery run after the
        // base update on every frame that passes the CanBehaviour gate.
        HandleQTEMove();
        UpdateChangeWeaponState();
        UpdateSkillControlDir();
        UpdateConsumeSkill();

        // Once the level is complete a walking creature is forced to idle on every frame; CanMove
        // also refuses movement in that state.
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete && m_creature.CreatureState == global::Creature.CreatureGameState.CGS_Move)
        {
            m_creature.CreatureState = global::Creature.CreatureGameState.CGS_Idle;
        }
    }

    /// <summary>
    /// The EasyJoystick callbacks are static slots, so they are cleared here; otherwise they would
    /// keep pointing at this destroyed controller.
    /// </summary>
    private void OnDestroy()
    {
        RemoveEasyJoyStickFunction();
        base.OnDestroy();
    }

    /// <summary>
    /// Editor-only shortcuts that post the same UI events the on-screen buttons send. Each branch
    /// returns, so at most one key is handled per frame, and the skill keys post
    /// InterruptAutoAttack(false) before their attack message.
    /// </summary>
    private void UpdateInput()
    {
        //JJ开始
        if (Input.GetKeyDown(KeyCode.X) || Input.GetKeyDown(KeyCode.J))
        {
            // Attack uses X or J and, unlike the skill keys, posts no auto-attack interrupt.
            m_eventSystem.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.NormalAttack);
            return;
        }

        //1号技能
        if (Input.GetKeyDown(KeyCode.Alpha1) || Input.GetKeyDown(KeyCode.K))
        {
            m_eventSystem.AddEventNow(EEventType.InterruptAutoAttack, false);
            m_eventSystem.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Skill01);
            return;
        }

        //2号技能
        if (Input.GetKeyDown(KeyCode.Alpha2) || Input.GetKeyDown(KeyCode.L))
        {
            m_eventSystem.AddEventNow(EEventType.InterruptAutoAttack, false);
            m_eventSystem.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Skill02);
            return;
        }

        //3号技能
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            m_eventSystem.AddEventNow(EEventType.InterruptAutoAttack, false);

            m_eventSystem.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Skill03);
            return;
        }

        if (Input.GetKeyDown(KeyCode.Alpha6) || Input.GetKeyDown(KeyCode.H))
        {
            m_eventSystem.AddEventNow(EEventType.InterruptAutoAttack, false);
            m_eventSystem.AddEventNow(EEventType.UI_Msg_PeerlessBegin);
            return;
        }

        // Key 9 only interrupts auto-attack and sends no skill.
        if (Input.GetKeyDown(KeyCode.Alpha9))
        {
            m_eventSystem.AddEventNow(EEventType.InterruptAutoAttack, false);
            return;
        }

        //闪避
        if (Input.GetKeyDown(KeyCode.Space))
        {
            m_eventSystem.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.Dodge);
            return;
        }

        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            m_eventSystem.AddEventNow(EEventType.InterruptAutoAttack, false);
            // A weapon change posts ChangeWeaponStart before the ChangeWeapon1 attack message.
            m_eventSystem.AddEventNow(EEventType.ChangeWeaponStart);

            m_eventSystem.AddEventNow(EEventType.UI_Msg_Attack, SkillMessageType.ChangeWeapon1);
            return;
        }
        if (Input.GetKeyDown(KeyCode.P))
        {
            ShowBuffLog();
            return;
        }
        // The arrow keys add or remove large test amounts of attack and HP through TestChangeAtt.
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            TestChangeAtt(true);
            return;
        }
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            TestChangeAtt(false);
            return;
        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            // Q flips the damage calculator's print flag on each press.
            CAttackDamageCaculate.Instance.m_printDamage = !CAttackDamageCaculate.Instance.m_printDamage;
        }
    }

    private void SetCameraState(bool p1)
    {
        m_isCameraStopMove = p1;
    }

    /// <summary>
    /// Pausing sets both animator speed and creature speed to 0. Resuming sets both to 1 rather
    /// than to the earlier values, so walking stays at speed 1 until the next input writes m_speed
    /// again.
    /// </summary>
    protected override void HandlePause(bool isPause)
    {
        if (isPause)
        {
            m_animMgr.m_animator.speed = 0;
            m_creature.m_speed = 0;
        }
        else
        {
            m_animMgr.m_animator.speed = 1;
            m_creature.m_speed = 1;
        }
        m_isPauseGame = isPause;
    }

    /// <summary>
    /// Combo driver, run every frame. In a cutscene animation or a stop state the pending key and
    /// the current attack are dropped. Otherwise a pending key starts or chains an attack, but only
    /// once IsInTime says the animation is outside the current skill's m_hardTime window.
    /// </summary>
    protected void UpdateAttack()
    {
        //如果不能攻击，或不能移动
        if (GameState.m_currentGameType == GameType.TYPE_CutScene)
        {
            if (m_isCutSceneAnimState)
            {
                m_currAttack = null;
                m_currentSkill = null;
                m_pressAttackKey = "";
                m_creature.CreatureState = global::Creature.CreatureGameState.CGS_Idle;
                return;
            }
        }

        if (m_creature.CreatureState == global::Creature.CreatureGameState.CGS_Strop ||
            m_creature.CreatureState == global::Creature.CreatureGameState.CGS_Strop_Start ||
            m_creature.CreatureState == global::Creature.CreatureGameState.CGS_Strop_End)
        {
            m_currAttack = null;
            m_currentSkill = null;
            m_pressAttackKey = "";
            return;
        }

        bool bInHardTime = true;
        if (m_currAttack == null)
        {
            bInHardTime = false;
        }
        else if (m_currAttack != null && m_currAttack.m_skill != null)
        {
            bInHardTime = IsInTime(m_animMgr.m_playAnimTime, m_currAttack.m_skill.m_hardTime.x, m_currAttack.m_skill.m_hardTime.y);
        }

        // Example: the current combo has m_triggerKey "1" and a follow-up; a pending "1" goes to
        // GotoNextAttack, while "2", or any key when there is no follow-up, restarts with
        // GotoFirstAttack. With no key pending, or inside the window, CheckResetAttack decides.
        if (m_pressAttackKey != "" && !bInHardTime)
        {
            if (m_currAttack == null || m_currAttack.m_nextAttack == null || m_pressAttackKey != m_currAttack.m_triggerKey)
            {
                GotoFirstAttack();
            }
            else
            {
                GotoNextAttack();
            }
        }
        else
        {
            CheckResetAttack();
        }
    }

    /// <summary>
    /// Only turns m_isControlDirection on; HandleOrgonTrigger and HandleCutSceneAnimState are where
    /// it is turned off again.
    /// </summary>
    private void HandleSKillControlDir()
    {
        if (m_currentSkill != null && m_currentSkill.m_isControlDir != 0)
        {
            m_isControlDirection = true;
        }
    }

    /// <summary>
    /// m_isSkillMove follows the current skill's m_moveSpeed; the second check clears a flag left
    /// set by an earlier skill once a zero-speed skill is current.
    /// </summary>
    private void HandleSKillMove()
    {
        if (m_currentSkill != null && m_currentSkill.m_moveSpeed != 0)
        {
            m_isSkillMove = true;
        }

        if (m_isSkillMove && m_currentSkill.m_moveSpeed == 0f)
        {
            m_isSkillMove = false;
        }
    }

    /// <summary>
    /// While the skill allows steering and a touch is active, the transform follows the stored
    /// joystick facing every frame, and the new angles are sent to the realtime PVP mover.
    /// </summary>
    private void UpdateSkillControlDir()
    {
        if (m_isControlDirection && m_isTouching)
        {
            m_currentTrans.rotation = m_creature.m_quaternion;
            RealTimePVPSys.Instance.m_move.ReqDobleKnifeRotation(m_currentTrans.eulerAngles);
        }
    }

    /// <summary>
    /// Only when not touching. In PVP a player-type creature aims at the monster target and any
    /// other creature aims at the player target; outside PVP the monster target is always used. The
    /// rotation is tuned to the current skill's attack distance.
    /// </summary>
    private void HandleChangeSkillTarget()
    {
        if (!m_isTouching)
        {
            var tempTarget = m_isPVP ? (m_creature.type == PointType.PT_Player ? CAutoFocusTarget.m_monsterTarget : CAutoFocusTarget.m_playerTarget) : CAutoFocusTarget.m_monsterTarget;

            if (m_currentSkill != null)
            {
                m_currentTrans.rotation = tempTarget.GetNumAccurateRotation(m_currentTrans, m_currentSkill.m_atkDistance);
                m_currentTrans.localEulerAngles = new Vector3(0, m_currentTrans.localEulerAngles.y, m_currentTrans.localEulerAngles.z);//保证角色只有y轴向转动
            }
        }
    }

    /// <summary>
    /// Removes the previous skill's buff IDs from m_initBuffList, but keeps any buff with a
    /// BuffEffect condition. Nothing is removed when the new combo is the direct follow-up of the
    /// one that added them. The inner loop walks backwards so removals don't shift entries it has
    /// yet to check.
    /// </summary>
    private void RemoveCurrentSkillBuff()
    {
        if (m_currentBuffCombo != null && m_currAttack != null)
        {
            if (m_currentBuffCombo.m_nextAttack == m_currAttack)
            {
                return;
            }
        }

        List<BuffData> BuffList = m_creature.m_initBuffList;
        for (int i = 0; i < m_currentSkillBuffList.Count; i++)
        {
            for (int j = BuffList.Count - 1; j > 0; j--)
            {
                //不移除生效类的Buff，防止出现kong格挡的情况
                if (BuffList[j].m_buff.m_id == m_currentSkillBuffList[i] && !BuffList[j].m_buff.HasCondition(CBuffSys.BuffConditionType.BCT_BuffEffect))
                {
                    m_creature.m_initBuffList.Remove(BuffList[j]);
                }
            }
        }
    }

    /// <summary>
    /// Starts the combo step the base class chose. It sets fight state, swaps skill buffs, sets the
    /// move, focus, steering and block flags, and plays the animation. It then branches on the
    /// pressed key: keys 1 to 6, 8 and 10 go through special-skill, charge, sustained and consume
    /// handling; key 9 resurrects; any other key is just cleared. Cooldowns are added at the end,
    /// except for consume skills.
    /// </summary>
    protected override void PlayAttack()
    {
        if (m_creature.CreatureState == global::Creature.CreatureGameState.CGS_Victory)
        {
            return;
        }
        m_creature.CreatureState = global::Creature.CreatureGameState.CGS_Fight;

        RemoveCurrentSkillBuff();                           //移除当前武器的BUFF

        m_currentSkillBuffList = m_currentSkill.m_buffID;   //获取新武器buff的引用
        m_currentBuffCombo = m_currAttack;
        HandleSKillMove();
        HandleAutoFocusTarget();
        HandleSKillControlDir();
        SetPlayerIngoreBlock(m_currentSkill.m_ingoreBlock);
        // A charge skill starts as not interrupted.
        if (m_currentSkill.m_chargeSkillType)
        {
            m_isSkillInterrupt = false;
        }

        // In realtime PVP the attack position is synced before the animation starts.
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            RealTimePVPSys.Instance.ReqPlayAttackPosition();
        }

        m_animMgr.PlayFightAnimation(m_currentSkill.m_animName, m_currentSkill.m_animSpeed);

        if (m_pressAttackKey == 1.ToString() || m_pressAttackKey == 2.ToString() ||
            m_pressAttackKey == 3.ToString() || m_pressAttackKey == 6.ToString() || m_pressAttackKey == 8.ToString() || m_pressAttackKey == 10.ToString() || m_pressAttackKey == 4.ToString() || m_pressAttackKey == 5.ToString())
        {
            HandleSpecialSkill();

            // Charge skills collect their buffs for later clearing. On the first press
            // ChargeSkillStart begins the charge; on release the cooldown is added with the stored
            // cooldown and total time.
            if (m_currAttack.m_skill.m_chargeSkillType)
            {
                m_chargeSkillBuffId.AddRange(m_currAttack.m_skill.m_buffID);
                if (!m_isChargeSkillRelease)
                {
                    isChargetSkill = true;
                    m_eventSystem.AddEventNow(EEventType.ChargeSkillStart, m_currAttack.m_skill.m_chargetSkillTime, m_creature);
                }

                m_chargekey = m_currAttack.m_triggerKey;

                if (m_isChargeSkillRelease)
                {
                    AddCD(m_chargekey, m_chargeSkillCollDownTime, m_chargeSkillTotalTime, true);
                }
            }

            // The key is kept only when the combo has a follow-up, so the next UpdateAttack can
            // chain; otherwise it is cleared.
            m_pressAttackKey = m_currAttack.m_nextAttack == null ? "" : m_pressAttackKey;

            // Sustained skills (non-zero duration, not consume-type) register repeated hits,
            // scaled by the charge percentage when released and by 0 otherwise. They add their own
            // cooldown and return, skipping AddAttackInfoList and the cooldown code below.
            if (m_currAttack.m_skill.m_duration != 0 && m_currAttack.m_skill.m_consumeType != 1)
            {
                if (m_isChargeSkillRelease)
                {
                    AddRepeatedInfoList(m_currAttack, m_currentSkill.m_animLength, m_chargeskillPrecent);
                }
                else
                {
                    AddRepeatedInfoList(m_currAttack, m_currentSkill.m_animLength, 0);
                }

                if (m_currentSkill.m_coolDownTime > 0 )
                {
                    AddCD(m_currAttack.m_triggerKey, m_currentSkill.m_coolDownTime, m_currAttack.m_totalTime);
                }
                return;
            }
            else if (m_currAttack.m_skill.m_consumeType == 1)
            {
                HandleConsumeSKill(m_currAttack.m_triggerKey, GetCurMainWeaponSet());
            }
        }
        else if (m_pressAttackKey == 9.ToString())
        {
            // Key 9 puts the creature into resurrect state, rechecks the weapon mesh renderers and
            // refills every consume skill.
            m_creature.CreatureState = global::Creature.CreatureGameState.CGS_Resurrect;
            m_pressAttackKey = "";
            CheckWeaponMeshRendener();

            ResetConsumeSkill();
        }
        else
        {
            m_pressAttackKey = "";
        }

        AddAttackInfoList(m_chargeskillPrecent);

        // A charge skill gets a cooldown with total time float.MaxValue when pressed. Its real
        // cooldown and total are stored, so the release path above and HandleQTESkill can set the
        // proper values later.
        if (m_currentSkill.m_coolDownTime > 0 && m_currAttack.m_skill.m_consumeType != 1)
        {
            if (m_currentSkill.m_chargeSkillType)
            {
                AddCD(m_currAttack.m_triggerKey, m_currentSkill.m_coolDownTime, float.MaxValue);
                m_chargeSkillCollDownTime = m_currentSkill.m_coolDownTime;
                m_chargeSkillTotalTime = m_currAttack.m_totalTime;
            }
            else
            {
                AddCD(m_currAttack.m_triggerKey, m_currentSkill.m_coolDownTime, m_currAttack.m_totalTime);
            }
        }
    }

    /// <summary>
    /// Rebuilds the list from the main weapon set, tagged 0, and for the local player's camp also
    /// from the secondary set, tagged 1, then announces the list through ConsumeSkillListInit.
    /// </summary>
    private void InitConsumeSkill()
    {
        m_consumeSkillList.Clear();
        GetConsumeSkilByWeapon(GetCurMainWeaponSet(), 0);
        if (m_mineCampType == FightLogic.EnumCampType.ECT_Player)
        {
            GetConsumeSkilByWeapon(EquipSys.Instance.GetCurSecondaryWeaponSet(), 1);
        }

        if (!NullUtil.IsNull(m_consumeSkillList))
        {
            EventSys.Instance.AddEventNow(EEventType.ConsumeSkillListInit, m_consumeSkillList);
        }
    }

    /// <summary>
    /// Turns a message type into a skill key: Skill01 to Skill03 use their enum value as a string,
    /// Skill04 uses "5", and anything else gets a null key that matches no entry. A listed skill of
    /// the current main weapon set is allowed only while its count is above 0; an unlisted one is
    /// always allowed. Example: Skill02 at count 0 gives false, NormalAttack gives true.
    /// </summary>
    public bool IsCanUseConsuemSkill(int skilltype)
    {
        string strKey = null;
        if (skilltype == (int)SkillMessageType.Skill01 || skilltype == (int)SkillMessageType.Skill02 || skilltype == (int)SkillMessageType.Skill03)
        {
            strKey = skilltype.ToString();
        }
        else if (skilltype == (int)SkillMessageType.Skill04)
        {                                           //增加按键7的技能
            strKey = 5.ToString();
        }
        bool currentSkillIsConsumeSkill = false;
        bool bcanuse = false;

        for (int i = 0; i < m_consumeSkillList.Count; i++)
        {
            if (m_consumeSkillList[i].m_weaponSet == GetCurMainWeaponSet())
            {
                if (m_consumeSkillList[i].m_skillKey == strKey)
                {
                    currentSkillIsConsumeSkill = true;
                    if (m_consumeSkillList[i].m_currentConsumeTime > 0)
                        bcanuse = true;
                }
            }
        }

        if (currentSkillIsConsumeSkill)
        {
            return bcanuse;
        }
        return true;
    }


    /// <summary>
    /// Looks up the combos for keys 1 to 3 and key 5 of the given weapon set and keeps those whose
    /// skill has consume type 1; a weapon set of 0 adds nothing. The lookup receives the attack
    /// distance to the monster target and the owner name, which is "self" for the self PVP team.
    /// </summary>
    public void GetConsumeSkilByWeapon(int weaponSet, int weaponType)
    {
        if (weaponSet != 0)
        {
            for (int i = 1; i <= 3; i++)
            {
                CCombo combo = CComboMgr.GetComboByWeaponAndKey(m_creature.m_creatureData.m_skill_tree_list,
                    weaponSet, i.ToString(),
                    CAutoFocusTarget.m_monsterTarget.GetAttackDistance(m_currentTrans),
                    m_PVPTeamID == PVPTeam.self ? "self" : m_creature.m_creatureData.m_name);
                if (combo != null && combo.m_skill != null && combo.m_skill.m_consumeType == 1)
                {
                    m_consumeSkillList.Add(new ConsumeSkillData(combo, weaponType, weaponSet, i.ToString()));
                }
            }

            var combo1 = CComboMgr.GetComboByWeaponAndKey(m_creature.m_creatureData.m_skill_tree_list,
                weaponSet,
                5.ToString(), //增加按键7的技能
                CAutoFocusTarget.m_monsterTarget.GetAttackDistance(m_currentTrans),
                m_PVPTeamID == PVPTeam.self ? "self" : m_creature.m_creatureData.m_name);
            if (combo1 != null && combo1.m_skill != null && combo1.m_skill.m_consumeType == 1)
            {
                m_consumeSkillList.Add(new ConsumeSkillData(combo1, weaponType, weaponSet, 5.ToString()));
            }
        }
    }

    /// <summary>
    /// Spends one use from every entry that matches both key and weapon set and sends a change
    /// event. A count already at 0 stays at 0 and sends nothing.
    /// </summary>
    private void HandleConsumeSKill(string skillKey, int weaponSet)
    {
        for (int i = 0; i < m_consumeSkillList.Count; i++)
        {
            if (m_consumeSkillList[i].m_skillKey == skillKey && m_consumeSkillList[i].m_weaponSet == weaponSet)
            {
                if (m_consumeSkillList[i].m_currentConsumeTime > 0)
                {
                    m_consumeSkillList[i].m_currentConsumeTime--;
                    EventSys.Instance.AddEventNow(EEventType.ConsumeSkillChange, m_consumeSkillList[i]);
                }
            }
        }
    }

    /// <summary>
    /// Refills one use at a time. Recovery grows by m_recoverySpeed per second, and the bar's x
    /// shows what is left to recover. On the frame after recovery reaches m_consumeValue, the count
    /// rises by 1 and recovery restarts at 0; full entries don't tick. Example: value 10 at speed 2
    /// gives back one use after about 5 seconds.
    /// </summary>
    private void UpdateConsumeSkill()
    {
        for (int i = 0; i < m_consumeSkillList.Count; i++)
        {
            if (m_consumeSkillList[i].m_currentConsumeTime < m_consumeSkillList[i].m_totalConsumeTime)
            {
                if (m_consumeSkillList[i].m_recoveryValue < m_consumeSkillList[i].m_consumeValue)
                {
                    m_consumeSkillList[i].m_recoveryValue += m_consumeSkillList[i].m_recoverySpeed * Time.deltaTime;
                    m_consumeSkillList[i].m_consumenVector2.x = m_consumeSkillList[i].m_consumeValue - m_consumeSkillList[i].m_recoveryValue;
                    m_consumeSkillList[i].m_consumenVector2.y = m_consumeSkillList[i].m_consumeValue;
                }
                else
                {
                    m_consumeSkillList[i].m_recoveryValue = 0f;
                    m_consumeSkillList[i].m_currentConsumeTime++;
                    EventSys.Instance.AddEventNow(EEventType.ConsumeSkillChange, m_consumeSkillList[i]);
                }
            }
        }
    }
    /// <summary>
    /// Fills every consume skill to its total, clears partial recovery and sends one change event
    /// per entry.
    /// </summary>
    private void ResetConsumeSkill(){
        for (int i = 0; i < m_consumeSkillList.Count; i++)
        {
            m_consumeSkillList[i].m_currentConsumeTime = m_consumeSkillList[i].m_totalConsumeTime;
            m_consumeSkillList[i].m_recoveryValue = 0f;
            EventSys.Instance.AddEventNow(EEventType.ConsumeSkillChange, m_consumeSkillList[i]);
        }
    }
    /// <summary>
    /// Acts only at the root of a combo. Key 6 spends rage, key 4 casts the call card stored in the
    /// UI temp pool if one is set, and key 10 flags a weapon change; other keys do nothing here.
    /// </summary>
    private void HandleSpecialSkill()
    {
        if (m_currAttack.m_isRoot)
        {
            switch (m_pressAttackKey)
            {
                case "6":
                    {
                        PlayerData playerData = (PlayerData)m_creature.m_creatureData;
                        playerData.m_rage.DeductRage();
                        break;
                    }
                case "4":
                    object callCardIdObject = UITempDataPool.GetData(EnumUITempData.ETD_CallCardID);
                    
                    if (callCardIdObject != null)                     
                    {
                        int callCardID = (int)callCardIdObject;   
                        m_eventSystem.AddEventNow(EEventType.UI_Msg_CallCard, callCardID,m_creature);
                    }
                    break;
                case "10":
                    m_isChangeWeaponStart = true;
                    m_isChangeWeapon = true;
                    break;
            }
        }
    }

    protected void LateUpdate()
    {
        // The arrows update after movement each frame, except in cutscene and BeautyGirl2 modes.
        if (GameState.m_currentGameType != GameType.TYPE_CutScene && GameState.GetGameType() != GameType.TYPE_BeautyGirl2)
        {
            UpdateArrawForDoor();
            UpdateArrawForMonster();                       //更新箭头
        }
    }


    /// <summary>
    /// Clears m_isTouching, so skill steering and the keyboard guard no longer treat the stick as
    /// held.
    /// </summary>
    public void SetTouching()
    {
        m_isTouching = false;
    }

    /// <summary>
    /// Editor WASD movement. W/S and D/A each set one axis, and when both keys of a pair are held
    /// the later check wins, so S beats W and A beats D. z is negated because camera space looks
    /// down -z; after the camera transform, W points away from the camera, and the result is
    /// flattened and normalised.
    /// </summary>
    private void UpdateInputMove()
    {
        // In team dungeons the keyboard works only when the dungeon system allows keypad control.
        if (GameState.GetGameType() == GameType.TYPE_TeamFuBen && !GameRoot.GetGameSystem<CTeamFuBenSys>().m_canControlByKeypad)
        {
            return;
        }
        // Outside test mode, an active touch or a running auto-attack takes priority over the
        // keyboard.
        if (!Constants.WITH_TEST)
        {
            if (m_isTouching)
            {
                return;
            }

            if (AutoAttackSys.instance.m_currentAAT != AutoAttackSys.AutoAttackType.AAT_NONE)
            {
                return;
            }
        }
        //如果是剧情副本，并且此时不可移动
        if (GameState.m_currentGameType == GameType.TYPE_CutScene && m_isCutSceneAnimState)
        {
            return;
        }

        if (m_isPauseGame || (m_creature.CreatureState == global::Creature.CreatureGameState.CGS_Strop ||
            m_creature.CreatureState == global::Creature.CreatureGameState.CGS_Strop_End))
        {
            return;
        }       

        Vector2 inputDir = Vector2.zero;

        if (Input.GetKey(KeyCode.W))
        {
            inputDir.y = 1;
        }
        if (Input.GetKey(KeyCode.S))
        {
            inputDir.y = -1;
        }
        if (Input.GetKey(KeyCode.D))
        {
            inputDir.x = 1;
        }
        if (Input.GetKey(KeyCode.A))
        {
            inputDir.x = -1;
        }


        // With no key held, speed drops to 0. On the first such frame after keys were down, an
        // auto-attack interrupt is posted and the creature idles if CanMove allows and no skill
        // move is running. The realtime mover is told about the stop on every idle frame.
        if (inputDir == Vector2.zero)
        {
            m_creature.m_speed = 0;
            if (m_isKeyDown && CanMove())
            {
                m_isKeyDown = false;
                InterruptAutoAttack(false);
                if (!m_isSkillMove)
                {
                    m_isKeyDown = false;
                    InterruptAutoAttack(false);
                    if (!m_isSkillMove || m_currentSkill != null && m_currentSkill.m_moveSpeed == 0)
                    {
                        m_creature.CreatureState = global::Creature.CreatureGameState.CGS_Idle;
                    }
                }
            }
            else
            {
                m_isKeyDown = false;
            }
            RealTimePVPSys.Instance.m_move.GetDirection(Vector3.one, 0, 0, m_creature.CreatureState);
            return;
        }

        Vector3 dir = new Vector3(inputDir.x, 0, -inputDir.y);
        dir = Camera.main.cameraToWorldMatrix * dir;
        dir.y = 0;
        dir.Normalize();

        // The facing is stored even when CanMove is false.
        if (dir.sqrMagnitude > Constants.FLOAT_ACCURACY)
        {
            m_creature.m_quaternion = RealTimePVPSys.Instance.m_move.GetDirection(dir, 0, 0, m_creature.CreatureState, false);
        }
        InterruptAutoAttack(true);
        m_isKeyDown = true;
        if (CanMove())
        {
            // Plain walking uses m_speed and sets move state; during a skill move the skill's own
            // speed applies, and the state is left as it is.
            if (!m_isSkillMove)
            {
                m_creature.m_speed = m_speed;
                m_creature.CreatureState = global::Creature.CreatureGameState.CGS_Move;
            }
            else if (m_currentSkill != null)
            {
                m_creature.m_speed = (float)m_currentSkill.m_moveSpeed;
            }
            else
            {
                m_creature.m_speed = m_speed;
            }

            RealTimePVPSys.Instance.m_move.GetDirection(dir, m_creature.m_speed, m_creature.m_speedBonus, m_creature.CreatureState);
        }
    }
    
    /// <summary>
    /// Plain assignment replaces any earlier handler, so only the most recently started controller
    /// receives joystick events.
    /// </summary>
    public void InitEasyJoystickFunction()
    {
        EasyJoystick.On_JoystickMove = On_JoystickMove;
        EasyJoystick.On_JoystickTouchUp = On_JoystickTouchUp;
        EasyJoystick.On_JoystickTap = On_JoystickTap;
    }

    public void RemoveEasyJoyStickFunction()
    {
        EasyJoystick.On_JoystickMove = null;
        EasyJoystick.On_JoystickTouchUp = null;
        EasyJoystick.On_JoystickTap = null;
    }

    /// <summary>
    /// Stick released: speed drops to 0, the on-screen stick fades, auto-attack is interrupted, and
    /// the creature idles unless a skill move is running. The touch flag clears even when CanMove
    /// fails.
    /// </summary>
    private void On_JoystickTouchUp(MovingJoystick move)
    {
        if (m_isNoNeedInput)
        {
            return;
        }

        if (move.joystickName == MOVE_JOYSTICK_NAME)
        {
            m_creature.m_speed = 0;
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_EasyTouchAlpha, 0);
            InterruptAutoAttack(false);
            if (CanMove())
            {
                if (!m_isSkillMove)
                {
                    m_creature.CreatureState = global::Creature.CreatureGameState.CGS_Idle;
                }
            }
            m_isTouching = false;

            RealTimePVPSys.Instance.m_move.GetDirection(Vector3.one, 0, 0, m_creature.CreatureState);
        }
    }
    /// <summary>
    /// A tap on the move stick is handled exactly like a release.
    /// </summary>
    private void On_JoystickTap(MovingJoystick move)
    {
        if (m_isNoNeedInput)
        {
            return;
        }

        if (move.joystickName == MOVE_JOYSTICK_NAME)
        {
            m_creature.m_speed = 0;
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_EasyTouchAlpha, 0);
            InterruptAutoAttack(false);
            if (CanMove())
            {
                if (!m_isSkillMove)
                {
                    m_creature.CreatureState = global::Creature.CreatureGameState.CGS_Idle;
                }
            }
            m_isTouching = false;

            RealTimePVPSys.Instance.m_move.GetDirection(Vector3.one, 0, 0, m_creature.CreatureState);
        }
    }

    /// <summary>
    /// Each drag frame: a zero axis is ignored. During a cutscene animation or a stop state, the
    /// axis is zeroed on the event object and nothing moves. Otherwise the stick is mapped through
    /// the camera like the keyboard, the creature turns and walks when CanMove allows, and the
    /// touch flag is set either way.
    /// </summary>
    private void On_JoystickMove(MovingJoystick move)
    {
        if (m_isNoNeedInput)
        {
            return;
        }

        if (move.joystickName == MOVE_JOYSTICK_NAME)
        {
            if (move.joystickAxis.x == 0 && move.joystickAxis.y == 0)
            {
                return;
            }

            //主城,但是在过场动画里面
            if (GameState.m_currentGameType == GameType.TYPE_CutScene && m_isCutSceneAnimState)
            {
                move.joystickAxis.x = 0;
                move.joystickAxis.y = 0;
                return;
            }
            if (m_creature.CreatureState == global::Creature.CreatureGameState.CGS_Strop)
            {
                move.joystickAxis.x = 0;
                move.joystickAxis.y = 0;
                return;
            }

            EventSys.Instance.AddEventNow(EEventType.UI_Msg_EasyTouchAlpha, 1);//显示虚拟轮盘
            Vector3 dir = new Vector3(move.joystickAxis.x, 0, -move.joystickAxis.y);
            dir = Camera.main.cameraToWorldMatrix * dir;
            dir.y = 0;
            dir.Normalize();

            if (dir.sqrMagnitude > Constants.FLOAT_ACCURACY)
            {
                m_creature.m_quaternion = RealTimePVPSys.Instance.m_move.GetDirection(dir, 0, 0, global::Creature.CreatureGameState.CGS_None, false);
            }

            InterruptAutoAttack(true);
            if (CanMove())
            {
                if (!m_isSkillMove)   //添加不是技能移动时才朝向轮盘方向，否则不改变方向
                {
                    if (dir.sqrMagnitude > Constants.FLOAT_ACCURACY)
                    {
                        m_currentTrans.rotation = RealTimePVPSys.Instance.m_move.GetDirection(dir, m_speed, m_creature.m_speedBonus, Creature.CreatureGameState.CGS_Move);
                    }

                    m_creature.CreatureState = global::Creature.CreatureGameState.CGS_Move;
                    m_creature.m_speed = m_speed;
                }
                else
                {
                    if (m_currentSkill != null)
                    {
                        m_creature.m_speed = (float)m_currentSkill.m_moveSpeed;
                    }
                    else
                    {
                        m_creature.m_speed = m_speed;
                    }
                    RealTimePVPSys.Instance.m_move.GetDirection(dir, m_speed, m_creature.m_speedBonus, m_creature.CreatureState);
                }
            }

            m_isTouching = true;


            //修正第一关切换场景时，CutScenePause未触发bug  
            //e.g. 人物镜头靠近门时，有可能因摄像机Y轴位置太高而无法触发切换场景事件 
            if (GameState.m_currentGameType == GameType.TYPE_CutScene && m_isCutSceneMovePause)
            {
                m_eventSystem.AddEventNow(EEventType.CutScenePause, 1);
                m_eventSystem.AddEventNow(EEventType.CutSceneTriggerDoor, 8);          //强行开始切换场景 
                // Cleared so the forced door trigger fires once per pause signal.
                m_isCutSceneMovePause = false;
            }
        }
    }

    /// <summary>
    /// With isHide false, all combo and skill-move state is reset, the creature idles, and the
    /// cutscene animation flag is set, which blocks movement and attacks in cutscene levels. With
    /// isHide true, only that flag is cleared.
    /// </summary>
    private void HandleOrgonTrigger(bool isHide)
    {
        if (!isHide)
        {
            ClearAttack();
            m_pressAttackKey = "";
            m_currAttack = null;
            m_currentSkill = null;
            m_isSkillInterrupt = true;

            m_isSkillMove = false;
            m_isControlDirection = false;

            m_creature.CreatureState = global::Creature.CreatureGameState.CGS_Idle;
        }

        m_isCutSceneAnimState = !isHide;
    }

    /// <summary>
    /// Opposite sense to HandleOrgonTrigger: true marks the animation as playing, and the combo is
    /// reset only when the flag turns false.
    /// </summary>
    private void HandleCutSceneAnimState(bool state)
    {
        m_isCutSceneAnimState = state;

        if (!state)
        {
            m_pressAttackKey = "";
            m_currAttack = null;
            m_currentSkill = null;
            m_isSkillInterrupt = true;

            m_isSkillMove = false;
            m_isControlDirection = false;

            m_creature.CreatureState = global::Creature.CreatureGameState.CGS_Idle;
        }
    }

    private void HandleCutScenePause(int cutSceneId, bool p1 = false)
    {
        // Only pause ID 1 arms the forced door trigger used by the joystick and gamepad move
        // handlers.
        if (cutSceneId == 1)
        {
            m_isCutSceneMovePause = true;
        }
    }

    /// <summary>
    /// Decides whether input may move the creature, and also updates m_isSkillMove and the
    /// ignore-block setting. Blocked states, a completed level, an active QTE or any PVP fight give
    /// false. With no attack and no pending key it gives true. While fighting, a moving skill
    /// allows movement and marks a skill move. Any other state with an attack or key pending gives
    /// false.
    /// </summary>
    public bool CanMove()
    {
        bool canMove = false;
        if (m_creature.CreatureState == global::Creature.CreatureGameState.CGS_Death ||
            m_creature.CreatureState == global::Creature.CreatureGameState.CGS_Attacked ||
            m_creature.CreatureState == global::Creature.CreatureGameState.CGS_Collapse ||
            m_creature.CreatureState == global::Creature.CreatureGameState.CGS_Victory ||
            m_creature.CreatureState == global::Creature.CreatureGameState.CGS_Strop ||
            m_creature.CreatureState == global::Creature.CreatureGameState.CGS_Dizziness ||
            m_creature.CreatureState == global::Creature.CreatureGameState.CGS_Frozen ||
            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete || m_isqteSkill || m_isPVP ||
            m_creature.CreatureState == Creature.CreatureGameState.CGS_Transfering)
        {
            canMove = false;
        }
        else if (m_currAttack == null && m_pressAttackKey == "")
        {
            canMove = true;
        }
        else if (m_creature.CreatureState == global::Creature.CreatureGameState.CGS_Fight)
        {
            if (m_currentSkill == null)
            {
                return true;
            }
            float skillMoveSpeed = (float)m_currentSkill.m_moveSpeed;

            if (skillMoveSpeed != 0)
            {
                m_isSkillMove = true;
                canMove = true;
            }
            else if (m_currAttack.m_nextAttack == null || m_currAttack.m_triggerKey == "X")
            {
                if (m_animMgr.m_playAnimTime >= m_currAttack.m_skill.m_hardTime.y && m_pressAttackKey == "")
                {
                    canMove = true;
                    if (m_isSkillMove)
                    {
                        m_isSkillMove = false;
                    }
                }
            }
            //普通攻击/技能攻击推动移动  对于刚性结束且后面还有连击 移动过程中如继续连或点，则立即接上后续的昆儿
            else if (m_currAttack.m_nextAttack != null && skillMoveSpeed == 0)
            {
                if (m_animMgr.m_playAnimTime >= m_currAttack.m_skill.m_hardTime.y && m_pressAttackKey == "")
                {
                    canMove = true;
                    if (m_isSkillMove)
                    {
                        m_isSkillMove = false;
                    }
                }
            }
        }

        // Ignore-block follows the skill only during a non-PVP skill move; plain walking always
        // restores normal blocking.
        if (canMove)
        {
            if (m_isSkillMove)
            {
                if (!m_isPVP)
                {
                    if (m_currentSkill != null)
                    {
                        SetPlayerIngoreBlock(m_currentSkill.m_ingoreBlock);
                    }
                }
            }
            else
            {
                SetPlayerIngoreBlock(false);
            }
        }

        return canMove;
    }

    /// <summary>
    /// Returns null in test mode and in world-boss and guild-war attack-city modes. Otherwise the
    /// arrow is loaded, parented under the scene object named AutoAdd, placed on the player and
    /// hidden.
    /// </summary>
    private GameObject initArrow(string name)
    {
        if (Constants.WITH_TEST)
        { 
            return null;
        }
        if (GameState.GetGameType() == GameType.TYPE_WorldBoss || GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity )
        {
            return null;
        }

        GameObject go =
            (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, name, RessStorgeType.RST_Never);

        go.transform.parent = GameObject.Find("AutoAdd").transform;
        go.transform.position = gameObject.transform.position;
        go.SetActive(false);
        return go;
    }

    //进入传送门时显示的箭头
    private void setFoucusOnPoint(GameObject objTo, GameObject objFrom)
    {
        // Moves objTo to 0.4 above the player, snapping and showing it when hidden and easing it
        // with Lerp when visible. At a deltaTime of 0.016, each frame covers 32% of the gap. A
        // target below that height is looked at on the arrow's own height so the arrow stays
        // level; a higher target is looked at directly.
        Transform players = GameTargetManager.CreateInstance().GetPlayer().transform;

        Vector3 vectA = new Vector3(m_currentTrans.position.x, m_currentTrans.position.y + 0.4f, m_currentTrans.position.z);

        if (NGUITools.GetActive(objTo))
        {
            objTo.transform.position = Vector3.Lerp(objTo.transform.position, vectA, Time.deltaTime * 20.0f);
        }
        else
        {
            objTo.transform.position = vectA;
            objTo.SetActive(true);
        }

        if (m_currentTrans.position.y + 0.4f > objFrom.transform.position.y)
        {

            Vector3 vectB = new Vector3(objFrom.transform.position.x,
                m_currentTrans.position.y + 0.4f, objFrom.transform.position.z);
            if ((vectB - objTo.transform.position).sqrMagnitude > Constants.FLOAT_ACCURACY)
            {
                objTo.transform.rotation = Quaternion.LookRotation(vectB - objTo.transform.position);

            }
        }
        else
        {
            Vector3 vectB = new Vector3(objFrom.transform.position.x,
                objFrom.transform.position.y, objFrom.transform.position.z);
            if ((vectB - objTo.transform.position).sqrMagnitude > Constants.FLOAT_ACCURACY)
            {
                objTo.transform.rotation = Quaternion.LookRotation(vectB - objTo.transform.position);
            }
        }

    }

    //更新怪物箭头
    private void UpdateArrawForMonster()
    {
        //如果是玩家之间的战斗，返回
        if (m_isPVP || m_monsterArrow == null)
        {
            return;
        }

        // Outside PVP, points the monster arrow at a monster or player-monster of the current pass
        // and batch that is farther away than the EG_ArrowDiatance constant, and hides it once the
        // level is complete.
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
        {
            if (m_monsterArrow.activeSelf)
            {
                m_monsterArrow.SetActive(false);
            }
            return;
        }

        m_gameState = (GameState)GameRoot.Instance.GetState(EGameStateType.GameState);
        // In main scene, convoy and expedition, the monster arrow waits until the door arrow is
        // off, every current door is passed, and the level is neither in standby nor stop-moving.
        if (GameState.GetGameType() == GameType.TYPE_MainScene || GameState.GetGameType() == GameType.TYPE_Convoy ||
            GameType.TYPE_Expedition == GameState.GetGameType())
        {
            //判断门是否进行过触发，当进行过触发后才进行判断
            if (m_arrowIsEnabled)
            {
                m_monsterArrow.SetActive(false);
                return;
            }
            foreach (CDoor door in GameTargetManager.CreateInstance().GetCurrentDoor())
            {
                if (door != null && door.GetIsPassed() == false)
                {
                    m_monsterArrow.SetActive(false);
                    return;
                }
            }
            if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy ||
                GameState.GetLevelStateType() == GameState.ELevelStateType.Level_StropMoving)   //解决出现：怪物怪物箭头的闪烁问题
            {
                m_monsterArrow.SetActive(false);
                return;
            }

        }
        // haveFindMonster counts creatures checked in both loops and haveShowArrowTimes counts the
        // ones that got the arrow; any mismatch hides it. Example: a near monster, then a far one,
        // and no player-monsters give 2 found and 1 shown, so the arrow is hidden. With no
        // creatures at all, both counts are 0 and the arrow stays as it was.
        int haveShowArrowTimes = 0;
        int haveFindMonster = 0;
        List<GameTargerData> combineList = new List<GameTargerData>();
        combineList.AddRange(GameTargetManager.CreateInstance().Find(PointType.PT_Monster, m_gameState.m_state.pass, m_gameState.m_state.batch));
        combineList.AddRange(GameTargetManager.CreateInstance().Find(PointType.PT_PlayerMonster, m_gameState.m_state.pass, m_gameState.m_state.batch));
        for (int index = 0; index < combineList.Count; ++index)
        {
            //怪物箭头进行判断
            GameTargerData gameTargetData = combineList[index];
            // A null entry ends the whole update early and leaves the arrow as it was.
            if (gameTargetData == null || gameTargetData.m_creature == null)
            {
                return;
            }
            haveFindMonster++;
            // The first creature beyond the arrow distance gets the arrow, and the loop stops
            // there.
            if (TortaDorTools.Get2DDistance(gameTargetData.m_creature.transform.position, m_currentTrans.position, TortaDorTools.AxleType.y) > ConstantsData.GetValue(EnumConstants.EG_ArrowDiatance))
            {
                setFoucusOnPoint(m_monsterArrow, gameTargetData.m_creature.gameObject);
                ++haveShowArrowTimes;
                break;
            }
        }
        foreach (GameTargerData gameTargetData in GameTargetManager.CreateInstance().Find(PointType.PT_PlayerMonster, m_gameState.m_state.pass, m_gameState.m_state.batch))
        {   //修改处理。
            if (gameTargetData == null || gameTargetData.m_creature == null)
            {
                return;
            }
            haveFindMonster++;
            if (TortaDorTools.Get2DDistance(gameTargetData.m_creature.transform.position, m_currentTrans.position, TortaDorTools.AxleType.y) > ConstantsData.GetValue(EnumConstants.EG_ArrowDiatance))
            {
                setFoucusOnPoint(m_monsterArrow, gameTargetData.m_creature.gameObject);
                ++haveShowArrowTimes;
                break;
            }
        }
        if (haveShowArrowTimes != haveFindMonster)
        {
            m_monsterArrow.SetActive(false);
        }
    }

    private void UpdateArrawForDoor()                 //添加：计算门的状态
    {
        // Nothing happens until the camera sweep has finished (SetCameraState true) and an arrow
        // exists.
        if (!m_isCameraStopMove || m_arrow == null)                     //摄像机是否完成移动
        {
            return;
        }

        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
        {
            if (m_arrow.activeSelf)
            {
                m_arrow.SetActive(false);
            }
            return;
        }

        if (m_creature.CreatureState == global::Creature.CreatureGameState.CGS_Strop ||
            m_creature.CreatureState == Creature.CreatureGameState.CGS_Strop_End)
        {
            m_arrow.transform.gameObject.SetActive(false);
            return;
        }

        m_gameState = (GameState)GameRoot.Instance.GetState(EGameStateType.GameState);

        //护送任务时的箭头
        if (GameState.GetGameType() == GameType.TYPE_Convoy)
        {
            if (GameTargetManager.CreateInstance().GetNPC() == null)
            {
                return;
            }
            if (TortaDorTools.Get2DDistance(GameTargetManager.CreateInstance().GetNPC().gameObject.transform.position, GameTargetManager.CreateInstance().GetPlayer().transform.position, TortaDorTools.AxleType.y) < 10.0f)
            {
                m_arrow.transform.gameObject.SetActive(false);

            }
            else
            {
                m_arrow.transform.gameObject.SetActive(true);
                setFoucusOnPoint(m_arrow, GameTargetManager.CreateInstance().GetNPC().gameObject);
            }
            return;
        }


        // minPassBatch starts at 999 and drops to the batch of each unopened far door, so
        // m_arrowIsEnabled ends up true when any such door exists. The arrow is aimed at each of
        // those doors in turn, so the last one in the list wins.
        int minPassBatch = 999;
        foreach (CDoor door in GameTargetManager.CreateInstance().GetCurrentDoor())
        {
            // A null door hides the arrow, clears its flag and ends the update.
            if (door == null)
            {
                m_arrow.transform.gameObject.SetActive(false);
                m_arrowIsEnabled = false;
                return;
            }
            //当进入小关卡卡关，重置门的状态
            if (m_doorGB != door.gameObject)
            {
                m_doorGB = door.gameObject;
                m_eventSystem.AddEventNow(EEventType.InterruptAutoAttack, false);
                m_eventSystem.AddEvent(EEventType.DragCamera, 0, 0f);
            }

            bool noDoor = door == null;
            bool haveOpen = door.GetIsPassed();
            bool smallStrop = m_gameState.m_state.pass > GameTargetManager.CreateInstance().GetMaxPass();
            bool aliveMonst = GameTargetManager.CreateInstance().Find(PointType.PT_Monster, door.m_data.pass).GetEnumerator().MoveNext(); //有怪物
            bool haveBroken = GameTargetManager.CreateInstance().Find(PointType.PT_Broken, door.m_data.pass).GetEnumerator().MoveNext(); //有破损物体

            // Any of these conditions hides the arrow, but the far-door aiming below, for this
            // door or a later one, can show it again.
            if (noDoor || haveOpen || smallStrop || aliveMonst || haveBroken)
            {
                m_arrow.transform.gameObject.SetActive(false);
                m_arrowIsEnabled = false;
            }
            //针对传送门的确认
            UnityEngine.Transform fence_open = null;
            //如果玩家距离Door在<5米内，Door对象触发,触发后后关闭箭头
            if (TortaDorTools.Get2DDistance(door.transform.position, GameTargetManager.CreateInstance().GetPlayer().transform.position, TortaDorTools.AxleType.y) < 5.0f && !door.GetIsPassed())
            {
                m_arrowIsEnabled = false;
                m_arrow.SetActive(false);
                //代表此关有闪烁门开启时的特效
                if (!door.m_isHaveStropTrigger && !door.m_isHaveShanZaiDoorInNextPass && !door.m_isHasPortal)
                {
                    fence_open = door.transform.Find("Fx_Fence_open");
                    fence_open.gameObject.SetActive(true);
                }
                //清除门的队列时，判断是否将要清除查询的队列t
                CDoor Nextdoor = null;
                //当前门的队列搜索  当前队列对象是否存在,存在返回当前对象,不存在返回空
                for (int i = 0; i < m_doorList.Count; i++)
                {
                    // Entries are matched by pass and batch, so each door is queued for the fence
                    // effect only once.
                    if (m_doorList[i].door.m_data.pass == door.m_data.pass && m_doorList[i].door.m_data.batch == door.m_data.batch)
                    {
                        Nextdoor = door;
                    }
                }
                if (Nextdoor == null)
                {
                    DoorUpdateStuct curr = new DoorUpdateStuct();
                    curr.door = door;
                    curr.time = 0;
                    curr.m_needUpdate = true;
                    m_doorList.Add(curr);
                }
                // A door within reach is not aimed at.
                continue;
            }
            //否则如果玩家距离Door在>5米内，城门箭头即指向该想要开启的那扇门
            if (!door.GetIsPassed())
            {
                if (door.m_data.batch < minPassBatch)
                {
                    m_arrowIsEnabled = true;
                    minPassBatch = door.m_data.batch;
                }

                setFoucusOnPoint(m_arrow, door.gameObject);
            }
        }
    }

    /// <summary>
    /// Ticks every cooldown down by deltaTime and drops any that reach 0 or below, by copying
    /// survivors into a spare dictionary and swapping it in. The two cooldown maps and tempDic
    /// rotate through three dictionaries. Example: an entry at 0.01 with deltaTime 0.016 falls to
    /// -0.006 and is removed. The y value is carried over unchanged.
    /// </summary>
    private void UpdateCD()
    {
        tempDic.Clear();

        Dictionary<string, EvalueVector2> tmp = null;
        foreach (KeyValuePair<string, EvalueVector2> pair in m_coolDownSkillDic)
        {
            string key = pair.Key;
            float time = pair.Value.x;
            time -= Time.deltaTime;
            if (time > 0)
            {
                tempDic.Add(key, new EvalueVector2(time, pair.Value.y));
            }
        }
        m_coolDownSkillDic.Clear();
        tmp = m_coolDownSkillDic;
        m_coolDownSkillDic = tempDic;


        foreach (KeyValuePair<string, EvalueVector2> pair in m_autoAttackCoolDownSkillDic)
        {
            string key = pair.Key;
            float time = pair.Value.x;
            time -= Time.deltaTime;
            if (time > 0)
            {
                tmp.Add(key, new EvalueVector2(time, pair.Value.y));
            }
        }
        m_autoAttackCoolDownSkillDic.Clear();
        tempDic = m_autoAttackCoolDownSkillDic;
        m_autoAttackCoolDownSkillDic = tmp;

        // The assault cooldown is a single float that may end slightly below 0; only a value above
        // 0 counts as active in GetCurrentAttack.
        if (m_assaultSkillCDTime > 0f)
        {
            m_assaultSkillCDTime -= Time.deltaTime;
        }
    }

    /// <summary>
    /// True for any current attack except one triggered by key "X"; false when no attack is
    /// current.
    /// </summary>
    public bool IsCurrentHard()
    {
        bool isHard = false;
        if (m_currAttack != null)
        {
            if (m_currAttack.m_triggerKey != "X")
            {
                isHard = true;
            }
        }
        return isHard;
    }

    /// <summary>
    /// Posts the interrupt only while auto-attack is running. isMove is true from movement input
    /// and false from releases and idle frames.
    /// </summary>
    private void InterruptAutoAttack(bool isMove)
    {
        if (AutoAttackSys.instance.m_currentAAT == AutoAttackSys.AutoAttackType.AAT_NONE)
        {
            return;
        }

        EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
        if (eventSys != null)
        {
            eventSys.AddEventNow(EEventType.InterruptAutoAttack, isMove);
        }
    }

    /// <summary>
    /// Refused when the player is dead, the level is complete or timed out, or a key-6 attack is
    /// already current. Otherwise charge state resets, the combo clears, key 6 is queued for the
    /// next UpdateAttack, the creature idles, the camera move is scheduled and dizziness is
    /// cleared.
    /// </summary>
    private void HandlePeerless()
    {
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_TimeOver)
        {
            return;
        }

        if (m_currAttack != null && m_currAttack.m_triggerKey == 6.ToString())
        {
            return;
        }

        ResetChargetState();

        m_creature.m_isPeerlessTime = true;
        m_currAttack = null;

        ClearAttack();
        m_pressAttackKey = (6).ToString();
        m_creature.CreatureState = global::Creature.CreatureGameState.CGS_Idle;
        StartCoroutine("DelayShowPeerlessCamera");

        m_creature.SetDizziness(false);
    }

    /// <summary>
    /// Waits the start of the key-6 combo's hard window, read as seconds. It then plays the camera
    /// path named wushuang plus the main weapon set, so set 3 gives "wushuang3", and registers
    /// CheckPeerlessEnd as the camera's end callback.
    /// </summary>
    IEnumerator DelayShowPeerlessCamera()
    {
        yield return new WaitForSeconds((CComboMgr.GetComboByWeaponAndKey(m_creature.m_creatureData.m_skill_tree_list, m_currentWeaPonIndex, 6.ToString(), 0, m_PVPTeamID == PVPTeam.self ? "self" : m_creature.m_creatureData.m_name)).m_skill.m_hardTime.x);

        int key = GetCurMainWeaponSet();
        m_eventSystem.AddEventNow(EEventType.MoveCamera, "wushuang" + key, false);

        MoveCameraEvent.m_callBack = new MoveCameraEndCallBack(CheckPeerlessEnd);
    }

    /// <summary>
    /// In a PVE team run, the end event is sent only while on the war map; outside one it is always
    /// sent.
    /// </summary>
    private void CheckPeerlessEnd()
    {
        if (PveTeamSys.Instance.CheckISPveTeam())
        {
            if (CPveTeamRuningMap.Instance.CheckInWarMap())
            {
                GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_PeerlessEnd);
            }
        }
        else
        {
            GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.UI_Msg_PeerlessEnd);
        }
    }

    /// <summary>
    /// Refused when the player is dead or the level is complete. A charging skill is broken and
    /// gets its stored cooldown, an end event and buff clearing. Then the combo resets, key 8 is
    /// queued, the player faces the creature that triggered the QTE, and the QTE flag is set, which
    /// blocks CanMove. Finally the start time is stored and the qte1 camera path plays.
    /// </summary>
    private void HandleQTESkill()
    {
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete)
        {
            return;
        }

        if (m_currAttack != null && m_currAttack.m_skill.m_chargeSkillType)
        {
            AddCD(m_currAttack.m_triggerKey, m_chargeSkillCollDownTime, m_chargeSkillTotalTime, true);
            m_eventSystem.AddEventNow(EEventType.ChargeSkillBreak);
            m_eventSystem.AddEventNow(EEventType.ChargeSkillEnd, m_currAttack.m_skill.m_id);
            m_eventSystem.AddEventNow(EEventType.BuffSkillClear, m_chargeSkillBuffId);
        }

        m_currAttack = null;
        ClearAttack();
        m_pressAttackKey = 8.ToString();
        m_creature.CreatureState = global::Creature.CreatureGameState.CGS_Idle;

        Creature triggeredCreature = CQTESys.Instance.GetTriggeredCreature();
        m_eventSystem.AddEventNow(EEventType.QTESkillAttacked, m_creature, triggeredCreature);

        SetQuaterniton(m_currentTrans.position, triggeredCreature.transform.position);

        m_isqteSkill = true;

        m_qteTime = GameRoot.m_gameTime;

        m_eventSystem.AddEventNow(EEventType.MoveCamera, "qte1", false);
    }

    /// <summary>
    /// For QTETIME after the start nothing moves. After that, once a triggering creature exists,
    /// the player is placed one unit from it on the side the player was on, turned to face it, and
    /// the QTE flag clears. Example: player at (5,0,0) and target at the origin give offset
    /// (1,0,0), so the player lands at (1,0,0).
    /// </summary>
    private void HandleQTEMove()
    {
        if (m_isqteSkill)
        {
            if ((GameRoot.m_gameTime - m_qteTime) < QTETIME)
            {
                CQTESys.Instance.GetTriggeredCreature();
            }
            else
            {
                Creature triggeredCreature = CQTESys.Instance.GetTriggeredCreature();
                if (triggeredCreature != null)
                {
                    m_qteTime = 0 ;
                    m_isqteSkill = false;
                    Vector3 offset = (m_currentTrans.transform.position - triggeredCreature.transform.position).normalized;
                    offset.y = 0;
                    Vector3 targetPos = triggeredCreature.transform.position + offset.normalized;   //攻击到目标身体前的位置
                    m_currentTrans.transform.position = targetPos;       //攻击到目标的尽头
                    SetQuaterniton(m_currentTrans.position, triggeredCreature.transform.position);
                    float dis = Vector3.Magnitude(triggeredCreature.transform.position - m_currentTrans.position);
                }
            }
        }
    }

    /// <summary>
    /// Rotates the creature's transform toward toVect on the ground plane; matching horizontal
    /// positions leave the rotation unchanged.
    /// </summary>
    private void SetQuaterniton(Vector3 fromVect, Vector3 toVect)
    {
        fromVect.y = 0f;
        toVect.y = 0f;

        if ((toVect - fromVect).sqrMagnitude > Constants.FLOAT_ACCURACY)
        {
            m_creature.transform.rotation = Quaternion.LookRotation(toVect - fromVect);
        }
    }

    /// <summary>
    /// When this GameObject's name contains any of the target names, the combo is dropped and the
    /// named animator state plays from its start on layer 0. A name that matches several entries
    /// plays it once per match.
    /// </summary>
    private void HandleCutSceneAnim(string name, List<string> targetNameList)
    {
        if (m_animMgr != null)
        {
            for (int i = 0; i < targetNameList.Count; i++)
            {
                if (this.gameObject.name.Contains(targetNameList[i]))
                {
                    m_currentSkill = null;
                    m_currAttack = null;
                    m_pressAttackKey = "";
                    ClearAttack();
                    m_animMgr.m_animator.Play(name, 0, 0);
                }
            }
        }
    }

    /// <summary>
    /// The local player's camp reads its own equipment; any other camp reads the PVP enemy's main
    /// weapon set.
    /// </summary>
    private int GetCurMainWeaponSet()
    {
        if (m_mineCampType == FightLogic.EnumCampType.ECT_Player)
        {
            return EquipSys.Instance.GetCurMainWeaponSet();
        }
        else
        {
            return GameRoot.GetGameSystem<PVPSys>().GetEnemyWeapon().m_tableData.set;
        }
    }

    /// <summary>
    /// Debug dump of the creature's combat stats, triggered by key P in the editor, with each line
    /// written through LogError.
    /// </summary>
    private void ShowBuffLog()
    {
        Debug.LogError("------------------------------------------------------");
        Debug.LogError("生命上限:" + m_creature.m_creatureData.m_maxHP.m_totalValue);
        Debug.LogError("当前生命:" + m_creature.m_creatureData.m_currentHP);
        Debug.LogError("攻击:" + m_creature.m_creatureData.m_physicalAttack.m_totalValue);
        Debug.LogError("护甲:" + m_creature.m_creatureData.m_physicalDefense.m_totalValue);
        Debug.LogError("抗性:" + m_creature.m_creatureData.m_magicDefense.m_totalValue);
        Debug.LogError("命中:" + m_creature.m_creatureData.m_hit.m_totalValue);
        Debug.LogError("闪避:" + m_creature.m_creatureData.m_dodge.m_totalValue);
        Debug.LogError("暴击:" + m_creature.m_creatureData.m_crit.m_totalValue);
        Debug.LogError("伤害加深:" + m_creature.m_creatureData.m_buffDamageAdd.m_totalValue);
        Debug.LogError("受击伤害加深:" + m_creature.m_creatureData.m_buffAttackedDamageAdd.m_totalValue);
        Debug.LogError("闪避率:" + m_creature.m_creatureData.m_dodgeRate.m_totalValue);
        Debug.LogError("暴击率:" + m_creature.m_creatureData.m_critRate.m_totalValue);
        Debug.LogError("命中率:" + m_creature.m_creatureData.m_buffAddHitRate.m_totalValue);
        Debug.LogError("暴击伤害:" + m_creature.m_creatureData.m_critValueRate.m_totalValue);
        Debug.LogError("回血系数:" + m_creature.m_bloodReturnCoef);
        Debug.LogError("移动速度:" + m_creature.m_creatureData.m_moveSpeed.m_totalValue);
        Debug.LogError("韧性:" + m_creature.m_creatureData.m_buffTenacity.m_totalValue);
        Debug.LogError("免伤:" + m_creature.m_creatureData.m_avoidHurt.m_totalValue);
        Debug.LogError("易伤:" + m_creature.m_creatureData.m_easyHurt.m_totalValue);
        Debug.LogError("格挡:" + m_creature.m_creatureData.m_parryNew.m_totalValue);
        Debug.LogError("击破:" + m_creature.m_creatureData.m_breakUp.m_totalValue);
        Debug.LogError("------------------------------------------------------");
    }
    /// <summary>
    /// Up adds 5,000,000 attack, 1,000,000 max HP and 10,000,000 current HP. Down subtracts
    /// 5,000,000 attack and 1,000,000 from each HP value, clamped at 0 attack and at 10 for both HP
    /// values. Example: attack of 3,000,000 after one down press becomes 0.
    /// </summary>
    private void TestChangeAtt(bool add)
    {
        if (add)
        {
            m_creature.m_creatureData.m_physicalAttack.m_originalValue += 5000000;
            m_creature.m_creatureData.m_maxHP.m_originalValue += 1000000;
            m_creature.m_creatureData.m_currentHP += 10000000;
        }
        else 
        {
            m_creature.m_creatureData.m_physicalAttack.m_originalValue -= 5000000;
            if (m_creature.m_creatureData.m_physicalAttack.m_originalValue < 0)
            {
                m_creature.m_creatureData.m_physicalAttack.m_originalValue = 0;
            }
            m_creature.m_creatureData.m_maxHP.m_originalValue -= 1000000;
            if (m_creature.m_creatureData.m_maxHP.m_originalValue < 10)
            {
                m_creature.m_creatureData.m_maxHP.m_originalValue = 10;
            }
            m_creature.m_creatureData.m_currentHP -= 1000000;
            if (m_creature.m_creatureData.m_currentHP < 10)
            {
                m_creature.m_creatureData.m_currentHP = 10;
            }
        }
    }

	/// <summary>
	/// Entry point for skill messages. When the controller can't respond, only call-card messages
	/// are handled. Exhausted consume skills are refused, and so are 3v3 players who may not
	/// attack, with a tip. In realtime PVP a weapon change is sent to the server first and applied
	/// only in its reply. Other accepted messages, except normal attack and skill release, are
	/// synced after the base handler accepts them.
	/// </summary>
	public override bool HandleEvent(SkillMessageType msgType)
    {
        if (!CanResponseEvent())
        {
            if (msgType == SkillMessageType.CallCard)
            {
                CallCard();
            }
            return false;
        }

        if (!IsCanUseConsuemSkill((int)msgType))
        {
            return false;
        }

        if (RealTimePVPSys.Instance.CheckIs3V3() && !RealTimePVPSys.Instance.m_data.CheckSelfCanAttack())
        {
            WindowRoot.ShowTips(182098);
            return false;
        }

        // If key 10 can't be pressed in realtime PVP, the weapon change is refused without
        // reaching the base handler.
        if (msgType == SkillMessageType.ChangeWeapon1 && RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            if (CanPressAttackKey(10.ToString()))
            {
                RealTimePVPSys.Instance.ReqSyncSingleChallengeInput(GetCurrentAttack(10.ToString()), (int)msgType, 1, (tortador.SCPackage msg) =>
                {
                    base.HandleEvent(msgType);
                });
                return true;
            }
        }
        else if (base.HandleEvent(msgType))
        {
            if (RealTimePVPSys.Instance.CheckIsRTPVPState() && msgType != SkillMessageType.ReleaseSkillBtn && msgType != SkillMessageType.NormalAttack)
            {
                RealTimePVPSys.Instance.ReqSyncSingleChallengeInput(GetCurrentAttack(m_pressAttackKey), (int)msgType);
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Keys 8, 10 and 4 always use weapon index 0, and other keys the current weapon. Key 11 is
    /// looked up in the skill system's weapon list.
    /// </summary>
    protected override CCombo GetCurrentAttack(string pressKey)
    {
        int weaponIndex = 0;
        if (pressKey == 8.ToString() || pressKey == 10.ToString() || pressKey == 4.ToString())
        {
            weaponIndex = 0;
        }
        else
        {
            weaponIndex = m_currentWeaPonIndex;
        }

        if (pressKey == 11.ToString())
            return CComboMgr.GetComboByWeaponAndKey(PSkillSys.Instance.m_weaponList, weaponIndex, 11.ToString(), 0, "self");

        // Without creature data no other key can be resolved, so null is returned; key 11 is
        // handled before this check.
        if (m_creature == null || m_creature.m_creatureData == null)
            return null;

        CCombo combo = CComboMgr.GetComboByWeaponAndKey(m_creature.m_creatureData.m_skill_tree_list, weaponIndex, pressKey,
          CAutoFocusTarget.m_monsterTarget.GetAttackDistance(m_currentTrans), m_PVPTeamID == PVPTeam.self ? "self" : m_creature.m_creatureData.m_name, (m_assaultSkillCDTime > 0f));

        // A combo whose condition vector has both parts positive starts the assault cooldown from
        // constant 20013, and while that cooldown is above 0 the lookup above is told so.
        if (combo != null && combo.m_conditonValue.x > 0f && combo.m_conditonValue.y > 0f)               
        {
            m_assaultSkillCDTime = ConstantsData.GetValue(20013);
        }

        return combo;
    }

    protected override List<GameObject> ChooseTargetList()
    {
        // In realtime PVP, except RT-PVE and PVE team boss fights, targets come from the realtime
        // enemy list instead of the base choice.
        if (RealTimePVPSys.Instance.CheckIsRTPVPState() && !RealTimePVPSys.Instance.CheckIsRTPVE() && !RealTimePVPSys.Instance.CheckIsPveTeamBoss())
        {
            return RealTimePVPSys.Instance.m_data.GetEnemyGBLs(false);
        }
        return base.ChooseTargetList();
    }

    /// <summary>
    /// Gamepad counterpart of On_JoystickMove, polled from Update using the first pad's X and Y
    /// axes; the Y axis goes into z without negation. m_isHandleInput makes the first centred frame
    /// after a push stop movement once, and only a walking creature is set to idle.
    /// </summary>
    private void HandleInputController()
    {
        if (GameState.GetGameType() == GameType.TYPE_TeamFuBen && !GameRoot.GetGameSystem<CTeamFuBenSys>().m_canControlByKeypad)
        {
            return;
        }

        if (GameState.m_currentGameType == GameType.TYPE_CutScene && m_isCutSceneAnimState)
        {
            return;
        }

        if (m_isPauseGame || m_creature.CreatureState == global::Creature.CreatureGameState.CGS_Strop ||
            m_creature.CreatureState == global::Creature.CreatureGameState.CGS_Strop_End)
        {
            return;
        }

        Vector2 inputDir = new Vector2(GamesirInput.Instance().GetAxis(GamesirInput.AXIS_X, GamepadNumber.First), GamesirInput.Instance().GetAxis(GamesirInput.AXIS_Y, GamepadNumber.First));

        if (inputDir.x == 0f && inputDir.y == 0f)
        {
            if (m_isHandleInput && CanMove())
            {
                InterruptAutoAttack(false);
                if (!m_isSkillMove && m_creature.CreatureState == global::Creature.CreatureGameState.CGS_Move)
                {
                    m_creature.CreatureState = global::Creature.CreatureGameState.CGS_Idle;
                }
                m_isTouching = false;
            }
            m_isHandleInput = false;
            return;
        }

        Vector3 dir = new Vector3(inputDir.x, 0, inputDir.y);
        dir = Camera.main.cameraToWorldMatrix * dir;
        dir.y = 0;
        dir.Normalize();

        if (dir.sqrMagnitude > Constants.FLOAT_ACCURACY)
        {
            m_creature.m_quaternion = RealTimePVPSys.Instance.m_move.GetDirection(dir, 0, 0, global::Creature.CreatureGameState.CGS_None, false);
        }

        InterruptAutoAttack(true);
        if (CanMove())
        {
            if (!m_isSkillMove)   //添加不是技能移动时才朝向轮盘方向，否则不改变方向
            {
                if (dir.sqrMagnitude > Constants.FLOAT_ACCURACY)
                {
                    m_currentTrans.rotation = RealTimePVPSys.Instance.m_move.GetDirection(dir, m_speed, m_creature.m_speedBonus, Creature.CreatureGameState.CGS_Move);
                }

                m_creature.CreatureState = global::Creature.CreatureGameState.CGS_Move;
                m_creature.m_speed = m_speed;
            }
            else
            {
                if (m_currentSkill != null)
                {
                    m_creature.m_speed = (float)m_currentSkill.m_moveSpeed;
                }
                else
                {
                    m_creature.m_speed = m_speed;
                }
                // During a skill move the transform is also turned toward the stick, using the
                // speed just chosen.
                m_currentTrans.rotation = RealTimePVPSys.Instance.m_move.GetDirection(dir, m_creature.m_speed, m_creature.m_speedBonus, m_creature.CreatureState);
            }
        }

        // Set only after a non-centred stick, so the next centred frame knows to stop movement.
        m_isHandleInput = true;
        m_isTouching = true;

        //修正第一关切换场景时，CutScenePause未触发bug  
        //e.g. 人物镜头靠近门时，有可能因摄像机Y轴位置太高而无法触发切换场景事件 
        if (GameState.m_currentGameType == GameType.TYPE_CutScene && m_isCutSceneMovePause)
        {
            m_eventSystem.AddEventNow(EEventType.CutScenePause, 1);
            m_eventSystem.AddEventNow(EEventType.CutSceneTriggerDoor, 8);          //强行开始切换场景 
            m_isCutSceneMovePause = false;
        }
    }

    /// <summary>
    /// Realtime PVP uses the battlefield's client key; every other mode uses the base key.
    /// </summary>
    protected override int GetCurrentClientKey()
    {
        if (RealTimePVPSys.Instance.CheckIsRTPVPState())
        {
            return CBattleFieldData.Instance.GetClientKey(false);
        }
        else
        {
            return base.GetCurrentClientKey();
        }
    }
}
