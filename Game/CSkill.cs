/*
 * Builds the runtime description of one skill from two resource tables that share the same id. The
 * skill table supplies name, cost, cooldown, timing and range, and the display table supplies
 * timed effects, sounds, attacks, camera, mesh, weapon and summon events. The constructor reads
 * both through ResourceSys.Instance, scales raw times by Constants.TIME_RATIO and speeds and
 * distances by Constants.VALUE_RATIO, and fills the public fields and lists. Display entries whose
 * key value is zero or empty are skipped. A missing row logs an error and ends construction early,
 * and every field not yet set keeps its declared default.
 */
using zenrelin;
using System;
using System.Collections.Generic;


public class CSkill
{
    /// <summary>
    /// Cost and cooldown are stored inside EvalueFloat wrappers and are reached only through the
    /// m_consumeValue, m_consumeTotalValue and m_coolDownTime properties, which read and write the
    /// wrapper's m_value.
    /// </summary>
    private EvalueFloat _m_consumeValue = new EvalueFloat(0);
    private EvalueFloat _m_consumeTotalValue = new EvalueFloat(0);
    private EvalueFloat _m_coolDownTime = new EvalueFloat(0);

    public int m_id;
    public string m_cSkillName = "";
    public string m_iconName = "";
    public string m_animName = "";
    public string m_desc = "";

    public int m_consumeType = 0;//mp, hp only
    /// <summary>
    /// True only when the table's IsBlock is exactly 1; any other value, such as 2, gives false.
    /// </summary>
    public bool m_ingoreBlock = false;
    /// <summary>
    /// Each time window comes from a table list turned into a Vector2 by TortaDorTools.ListToVect2,
    /// and multiplying by TIME_RATIO scales both components.
    /// </summary>
    public UnityEngine.Vector2 m_hardTime = new UnityEngine.Vector2(0, 0);
    public UnityEngine.Vector2 m_inputTime = new UnityEngine.Vector2(0, 0);
    public float m_duration = 0;
    public float m_animLength = 0;
    public float m_moveSpeed = 0f;
    public UnityEngine.Vector2 m_superArmorTime = new UnityEngine.Vector2(0, 0);		//普通pve和pvp的霸体时间段
    public UnityEngine.Vector2 m_pvpSuperArmorTime = new UnityEngine.Vector2(0, 0);		//BOSS战李青PVP霸体控制任务的霸体时间段
    public UnityEngine.Vector2 m_rtpvpLargeSuperArmorTime = new UnityEngine.Vector2(0, 0);//竞技场副本专属的霸体时间段
    public UnityEngine.Vector2 m_meshDisappearTime = new UnityEngine.Vector2(0, 0);
    public int m_isControlDir = 0;

    public float m_animSpeed = 1f;

    //charge
    public bool m_chargeSkillType = false;
    public float m_chargetSkillTime = 0;
    public bool m_isChargeSkillDamage = false;
    public float m_chargeSkillPrecent = 0;

    public bool m_isLoopSkillLockTarget;

    /// <summary>
    /// Every list starts empty rather than null, so a skill whose display row is missing still has
    /// lists that can be iterated.
    /// </summary>
    public List<CFx> m_cfx = new List<CFx>();
    public List<CSound> m_sound = new List<CSound>();
    public List<CAttackedInfo> m_attckedInfoList = new List<CAttackedInfo>();
    public List<ShakeCamera> m_shakeCameraList = new List<ShakeCamera>();
    /// <summary>
    /// m_bulletTime and m_cameraMove stay null unless the display row enables them, so callers must
    /// check for null before use.
    /// </summary>
    public BulletTime m_bulletTime = null;
    public CameraMove m_cameraMove = null;
    public List<WeaponAnim> m_weaponAnimList = new List<WeaponAnim>();
    public List<MeshDisappear> m_meshDisappearList = new List<MeshDisappear>();
    public List<SceneDisappear> m_sceneDisappearList = new List<SceneDisappear>();
    public List<Warning> m_warningList = new List<Warning>();
    public List<PositionMove> m_positionMoveList = new List<PositionMove>();
    public List<int> m_buffID = new List<int>();
    public List<SkillWeaponAnim> m_skillWeaponAnim = new List<SkillWeaponAnim>();

    public float m_skillDistance;                        //技能的最远范围   
    public int m_targetType;                            //技能打击类型  单选或群攻                        
    public int m_lockTargetType;                        //锁定类型
    public float m_atkDistance;                        //技能攻击半径  
    public int m_skillPri;                             //技能打击动作优先级

    /// <summary>
    /// Holds the distinct hit-sound names of this skill's attacks, in the order they were first
    /// seen.
    /// </summary>
    public List<string> m_hitSoundNameLs = new List<string>();
    public List<CallEnemy> m_callEnemyList = new List<CallEnemy>(); 

    //property
    public float m_consumeValue
    {
        // The setter writes into the wrapper and does no scaling; the constructor has already
        // applied TIME_RATIO to the table value.
        set
        {
            _m_consumeValue.m_value = value;
        }
        get
        {
            return _m_consumeValue.m_value;
        }
    }

    public float m_consumeTotalValue
    {
        set
        {
            _m_consumeTotalValue.m_value = value;
        }
        get
        {
            return _m_consumeTotalValue.m_value;
        }
    }

    public float m_coolDownTime
    {
        set
        {
            _m_coolDownTime.m_value = value;
        }
        get
        {
            return _m_coolDownTime.m_value;
        }
    }

    /// <summary>
    /// level is used only when building each CAttackedInfo; none of the other fields depend on it.
    /// </summary>
    public CSkill(int id, int level = 0)
    {

        ResourceSys sys = ResourceSys.Instance;
        ResSkill entry = (ResSkill)sys.GetEntry<ResSkillList>(id);
        // With no skill row, the constructor returns at once, so m_id stays 0 and every name field
        // stays an empty string.
        if (entry == null)
        {
            CDebug.LogError("[ON SUCH ID IN SKILL TAB]" + id);
            return;
        }

        m_id = entry.ID;
        m_cSkillName = entry.Name;
        m_iconName = entry.SkillIcon;
        m_animName = entry.AnimName;
        m_desc = entry.Describe;
        m_consumeType = entry.ConsumeType;
        m_consumeValue = entry.ConsumeValue * Constants.TIME_RATIO;
        m_consumeTotalValue = entry.ConsumeTotalValue * Constants.TIME_RATIO;
        m_coolDownTime = entry.CoolDown * Constants.TIME_RATIO;
        m_isControlDir = entry.IsControlDir;
        m_duration = entry.Duration * Constants.TIME_RATIO;
        m_animLength = entry.AnimLength * Constants.TIME_RATIO;
        // Only the value 1 maps to true for ChargeSkill, IsBlock and Isroundlocked alike.
        m_chargeSkillType = entry.ChargeSkill == 1 ? true : false;
        m_chargetSkillTime = entry.ChargeSkillTime * Constants.TIME_RATIO;
        m_ingoreBlock = entry.IsBlock == 1 ? true : false;
        // Movement speed is scaled by VALUE_RATIO, like the two distances set at the end, and not
        // by TIME_RATIO.
        m_moveSpeed = entry.MoveSpeed * Constants.VALUE_RATIO;
        m_isLoopSkillLockTarget = entry.Isroundlocked == 1 ? true : false;
        m_skillPri = entry.skillPRI;

        ResSkillDisplay displayEntry = (ResSkillDisplay)sys.GetEntry<ResSkillDisplayList>(id);
        // With no display row, identity, cost and timing are already loaded, but m_skillDistance,
        // m_atkDistance, m_targetType and m_lockTargetType keep 0 because they are set only at the
        // very end.
        if (displayEntry == null)
        {
            CDebug.LogError("[NO SUCH ID IN SKILLDISPLAY TAB]" + id);
            return;
        }
        m_hardTime = TortaDorTools.ListToVect2(displayEntry.HardTime) * Constants.TIME_RATIO;
        m_inputTime = TortaDorTools.ListToVect2(displayEntry.InputTime) * Constants.TIME_RATIO;
        m_superArmorTime = TortaDorTools.ListToVect2(displayEntry.SuperArmorTime) * Constants.TIME_RATIO;
        m_pvpSuperArmorTime = TortaDorTools.ListToVect2(displayEntry.PVPSuperArmorTime) * Constants.TIME_RATIO;
        m_rtpvpLargeSuperArmorTime = TortaDorTools.ListToVect2(displayEntry.KPVPSuperArmorTime) * Constants.TIME_RATIO;


        for (int i = 0; i < displayEntry.Effect.Count; i++)
        {
            ResEffect eff = displayEntry.Effect[i];
            // An effect with an empty Type is skipped, and its Time is passed to CFx as read,
            // while sound times below are scaled here.
            if (String.IsNullOrEmpty(eff.Type))
                continue;

            CFx fx = new CFx(eff.Type, eff.Time, eff.Position, eff.IsRepeat, eff.disappear, eff.BuffId, eff.IsThroughResist, false, eff.BoneName);
            m_cfx.Add(fx);
        }

        for (int i = 0; i < displayEntry.Sound.Count; i++)
        {
            ResSound sound = displayEntry.Sound[i];
            if (String.IsNullOrEmpty(sound.Name))
                continue;

            CSound cSound = new CSound(sound.Name, sound.Time * Constants.TIME_RATIO, sound.IsRepeat);
            m_sound.Add(cSound);
        }

        for (int i = 0; i < displayEntry.Attack.Count; i++)
        {
            ResAttackInfo atk = displayEntry.Attack[i];
            // An attack ID of 0 marks an empty slot.
            if (atk.ID == 0)
                continue;

            CAttackedInfo cAttack = new CAttackedInfo(atk.ID, atk.Time, level, atk.RepeatTime);
            m_attckedInfoList.Add(cAttack);

            string hitSoundName = cAttack.m_attInfo.m_hitSound;

            // The Contains check keeps duplicates out: two attacks with the same hit sound add one
            // name. An empty name is also added, once.
            if (!m_hitSoundNameLs.Contains(hitSoundName))
            {
                m_hitSoundNameLs.Add(hitSoundName);
            }

           

        }

        for (int i = 0; i < displayEntry.ShakeCamera.Count; i++)
        {
            ResShakeCamera sc = displayEntry.ShakeCamera[i];
            // A shake value of 0 marks an empty slot.
            if (sc.Value == 0)
                continue;

            ShakeCamera shake = new ShakeCamera(sc.Time, sc.Value);
            m_shakeCameraList.Add(shake);
        }

        // Bullet time is created only when Last is nonzero, and camera movement below only when
        // Range is nonzero.
        if (displayEntry.BulletTime.Last != 0)
        {
            m_bulletTime = new BulletTime(displayEntry.BulletTime);
        }

        for (int i = 0; i < displayEntry.MeshDisappear.Count; i++)
        {
            ResSkillMeshDisappear res = displayEntry.MeshDisappear[i];
            // Mesh and scene disappear entries with EndTime 0 are treated as unused, whatever
            // their start time.
            if (res.EndTime == 0)
                continue;

            MeshDisappear meshDis = new MeshDisappear(res);
            m_meshDisappearList.Add(meshDis);
        }

        for (int i = 0; i < displayEntry.SceneDisappear.Count; i++)
        {
            ResSkillSceneDisappear res = displayEntry.SceneDisappear[i];
            if (res.EndTime == 0)
                continue;

            SceneDisappear sceneDis = new SceneDisappear(res);
            m_sceneDisappearList.Add(sceneDis);
        }

        if (displayEntry.CameraMove.Range != 0)
        {
            m_cameraMove = new CameraMove(displayEntry.CameraMove);
        }

        for (int i = 0; i < displayEntry.WeaponAnim.Count; i++)
        {
            ResSkillDisplayWeaponAnim weapon = displayEntry.WeaponAnim[i];
            // A weapon animation is skipped only when both times are 0, so an entry starting at 0
            // and ending at 0.5 is kept.
            if (weapon.StartTime == 0 && weapon.EndTime == 0)
            {
                continue;
            }

            WeaponAnim wpAnim = new WeaponAnim(weapon);
            m_weaponAnimList.Add(wpAnim);
        }

        for (int i = 0; i < displayEntry.BuffId.Count; i++)
        {
            // Buff ids of 0 are dropped, and the rest are copied in table order with duplicates
            // kept.
            if (displayEntry.BuffId[i] == 0)
                continue;

            m_buffID.Add(displayEntry.BuffId[i]);
        }

        for (int i = 0; i < displayEntry.Warning.Count; i++)
        {
            if (displayEntry.Warning[i].EndTime == 0)
                continue;
            Warning warning = new Warning(displayEntry.Warning[i]);
            m_warningList.Add(warning);
        }

        for (int i = 0; i < displayEntry.PositionMove.Count; ++i)
        {
            // Position moves with StartTime 0 are skipped, so a move can never begin exactly at
            // time 0.
            if (displayEntry.PositionMove[i].StartTime == 0)
                continue;
            PositionMove pstMove = new PositionMove(displayEntry.PositionMove[i]);
            m_positionMoveList.Add(pstMove);
        }


        for (int i = 0; i < displayEntry.WeaponAnims.Count; i++)
        {
            ResSkillWeaponAnims anims = displayEntry.WeaponAnims[i];
            // Each weapon animation needs a second lookup in ResWeaponAnimList. A missing id logs
            // an error and moves on to the next entry, unlike the two row lookups above, which end
            // the constructor.
            ResWeaponAnim chain = (ResWeaponAnim)sys.GetEntry<ResWeaponAnimList>(anims.Id);
            if (chain == null)
            {
                CDebug.LogError("[NO SUCH ID IN ResWeaponAnimList TAB]" + anims.Id);
                continue;
            }
            // StartTime is converted to float without TIME_RATIO, and repeat is switched on only
            // when IsRepeat is exactly 1.
            SkillWeaponAnim anim = new SkillWeaponAnim(chain.AnimName, (float)chain.StartTime, false);
            if (anims.IsRepeat == 1)
                anim.m_isRepeat = true;

            m_skillWeaponAnim.Add(anim);
        }

        for (int i = 0; i < displayEntry.CallEnemy.Count; ++i)
        {
            // A summon entry with id 0 is treated as empty.
            if (displayEntry.CallEnemy[i].id == 0)
                continue;
            CallEnemy callEnemy = new CallEnemy(displayEntry.CallEnemy[i]);
            m_callEnemyList.Add(callEnemy);
        }

        // These range fields are set only when both the skill row and the display row exist.
        m_skillDistance = entry.skillrange * Constants.VALUE_RATIO;
        m_atkDistance = entry.atkrange * Constants.VALUE_RATIO;
        m_targetType = entry.target;
        m_lockTargetType = entry.lockTargetType;
    }


    /// <summary>
    /// Returns true only when the whole string is one or more ASCII digits, so an empty string
    /// returns false. In .NET, $ also matches before a final newline, so "12\n" returns true. A
    /// null name makes Regex.IsMatch throw ArgumentNullException, and a new Regex is built on every
    /// call.
    /// </summary>
    private bool IsNumString(string name)
    {
        string pattern = @"^[0-9]+$";
        System.Text.RegularExpressions.Regex rx = new System.Text.RegularExpressions.Regex(pattern);
        return rx.IsMatch(name);
    }
}
