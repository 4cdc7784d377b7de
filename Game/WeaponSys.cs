/*
 * Keeps two lists of Weapon: a catalog with one level-0 instance per base row, and the weapons the
 * player owns. InitData fills both from the resource table and a server message, and later calls
 * read, rebuild or extend them in place. StrongWeapon replaces the entries of one set with
 * instances at a new level. UpdateRoleEquip runs on each RoleEquipChange event and moves newly
 * unlocked catalog entries into the owned list. The check methods compare owned entries against
 * money, account level and bag contents.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

/// <summary>
/// 装备系统
/// (主武器：类型1、2分别对应主武器左手和右手，升级装备体型为1，
/// 副武器：类型3代表副武器）
/// </summary>
public class WeaponSys
{
    /// <summary>
    /// CreateInstance creates this shared instance on first use, but the constructor is public, so
    /// separate instances can still exist.
    /// </summary>
    private static WeaponSys instance = null;
    /// <summary> 所有装备列表 /// </summary>
    List<Weapon> m_WeaponList = new List<Weapon>();
    ResourceSys m_sys = GameRoot.GetGameSystem<ResourceSys>();
    /// <summary> 己拥有装备列表 /// </summary>
    List<Weapon> m_OwnWeaponList = new List<Weapon>();

    /// <summary>武器位置</summary>
    public enum WeaponPos{
        Weapon_OffHand=0,
        Weapon_MainHand=1,
    }

    public WeaponSys() { }
    /// <summary>
    /// Calls init only when it creates the instance, so this path registers the event handler just
    /// once.
    /// </summary>
    public static WeaponSys CreateInstance() {
        if (instance == null)
        {
            instance = new WeaponSys();
            instance.init();

            return instance;
        }
        return instance;
    }

    public void init()
    {
        EventSys.Instance.AddHander(EEventType.RoleEquipChange, delegate(EEventType eventID, object p1, object p2)
        {
            UpdateRoleEquip();
        });
        
    }

    ///<summary>断线、人物重选后清除旧数据保存的信息</summary>
    public void Reset()
    {
        m_WeaponList.Clear();
        m_OwnWeaponList.Clear();
        // Also clears the static ornament window selection so it drops the weapon from the
        // previous session.
        OrnamentWindow.m_weapon=null;
    }

    /// <summary>
    /// 初始化系统数据
    /// </summary>
    public void InitData(tortador.SCPackage msg) {
        // Clearing first means a repeated InitData replaces the lists instead of appending to
        // them.
        Reset();
        tortador.SCShiPinInfoRsp sp = msg.body.shipin_Info;
        Dictionary<object, ProtoBuf.IExtensible> weaponData = m_sys.GetTable<ResWeaponList>();
        Weapon w;
        ResWeapon resWeapon;
        Weapon weapon = null;
        for (int i = 0; i < sp.infos.Count; i++)
        {
            // Contains relies on Weapon.Equals, so a later entry with the same equip id is dropped
            // whatever its level, and a failed creation returns null and is skipped.
            weapon = Weapon.CreateInstance(sp.infos[i].id, sp.infos[i].lev);
            if (weapon != null && !m_OwnWeaponList.Contains(weapon))
            {
                m_OwnWeaponList.Add(weapon);
            }
        }

        foreach (KeyValuePair<object, ProtoBuf.IExtensible> kvp in weaponData)
        {
            resWeapon = kvp.Value as ResWeapon;
            // Only level-0 rows start a catalog entry, because CreateInstance reaches the higher
            // rows through its chain walk.
            if (resWeapon.ID.level == 0)
            {
                w = Weapon.CreateInstance(resWeapon.ID.equip, 0);
                if (w != null && !m_WeaponList.Contains(w))
                {
                    m_WeaponList.Add(w);
                }
            }
        }
    }

    /// <summary>
    ///  获取玩家当前品级下的装备信息
    /// </summary>
    public List<Weapon> GetRoleEquipByType(WeaponType type)
    {
        // Returns the live list, so any change a caller makes alters the system's catalog.
        return m_WeaponList;
    }

    /// <summary>
    /// 强化整套武器，根据第一个武器的品阶
    /// </summary>
    public bool StrongWeapon(int id,int level)
    {
        // Takes the set from the first owned weapon with this equip id; a set of 0, including the
        // no-match case, aborts before anything changes.
        int set=0;
        for (int i = 0; i < m_OwnWeaponList.Count; i++)
        {
            if (id == m_OwnWeaponList[i].ID.equip)
            {
                set = m_OwnWeaponList[i].set;
                break;
            }
        }
        if (set==0) {
            CDebug.LogError("no set for the weapon");
            return false;
        }

        for (int i = 0; i < m_OwnWeaponList.Count; i++)
        {
            if (set == m_OwnWeaponList[i].set)
            {
                // Replaces the entry in place, so references held elsewhere to the old Weapon keep
                // the old level, and an entry whose rebuild fails stays unchanged.
                Weapon w = Weapon.CreateInstance(m_OwnWeaponList[i].ID.equip,level);
                if (w != null)
                {
                    m_OwnWeaponList[i] = w;
                }
            }
        }

        for (int i = 0; i < m_WeaponList.Count; i++)
        {
            if (set == m_WeaponList[i].set)
            {
                Weapon w = Weapon.CreateInstance(m_WeaponList[i].ID.equip, level);
                // As with the owned list above, a failed creation keeps the existing entry.
                if (w != null)
                {
                    m_WeaponList[i] = w;
                }
            }
        }
        return true;
    }

    public Weapon GetWeaponByID(int id)
    {
        // Id 0 returns null without logging. Other ids search the owned weapons first, so an owned
        // upgraded instance wins over the level-0 catalog entry.
        if (id == 0)
        {
            return null;
        }
        Weapon result = null;
        foreach (Weapon w in m_OwnWeaponList)
        {
            if (w.ID.equip == id)
            {
                result = w;
                return result;
            }
        }
        if (result==null)
        {
            foreach (Weapon w in m_WeaponList)
            {
                if (w.ID.equip == id)
                {
                    result = w;
                    return result;
                }
            }
        }
        CDebug.LogError("not exsit this weapon");
        return null;
    }

    public int GetUnlockLevel(int id)
    {
        // Reads the level from a fresh level-0 instance, which for type 1 is the base row's level
        // and otherwise the higher of that and the upgrade row's equiplevel.
        Weapon w = Weapon.CreateInstance(id,0);
        if (w != null)
        {
            return w.level;
        }
        return 0;
    }

    public void UpdateRoleEquip()
    {
        for (int i = 0; i < m_WeaponList.Count; i++)
        {
            // Type 1 entries unlock once the player's level reaches theirs, and other types unlock
            // only when giveornot is 1, whatever their level.
            if ((m_WeaponList[i].type == 1 && m_WeaponList[i].level <= CPlayer.GetSelf().m_level) || (m_WeaponList[i].giveornot == 1 && m_WeaponList[i].type != 1))
            {
                // m counts the entries scanned before a match, so it equals the list size only
                // when no owned weapon has this equip id.
                int m = 0;
                for (int j = 0; j < m_OwnWeaponList.Count; j++)
                {
                    if (m_OwnWeaponList[j].ID.equip == m_WeaponList[i].ID.equip)
                    {
                        break;
                    }
                    m++;
                }
                if (m == m_OwnWeaponList.Count) {
                    m_OwnWeaponList.Add(m_WeaponList[i]);
                    // After this add, both lists share the same instance object, and only ornament
                    // entries queue an unlock popup.
                    if (m_WeaponList[i].type == (int)WeaponType.Weapon_Ornament)
                    {
                        PopupItem popItemFirstAchieve = new PopupItem();
                        popItemFirstAchieve.m_WindowEnum = TortaDorWindowEnum.tip_unlock_ui_window;
                        popItemFirstAchieve.p1 = (int)TipType.Unlock_Weapon;
                        popItemFirstAchieve.p2 = m_WeaponList[i].ID.equip;
                        PopupWindowManager.getinstance().PushWindow(popItemFirstAchieve);
                    }
                }
            }
        }
    }
    /// <summary>
    /// 获取当前人物已获得的装备列表(1武器2护肩3衣服4戒指5护腿6鞋子7项链8胸甲9腰带10裤子11手套)
    /// </summary>
    public List<Weapon> GetCurrentWeapons(WeaponType type)
    {
        return m_OwnWeaponList;
    }

    /// <summary>
    /// 判断装备是否有升级突破,0--无升级,1--可强化,2--可突破
    /// </summary>
    public int CheckEquipHasQuest(int index)
    {
        List<Weapon> clist = GetCurrentWeapons(WeaponType.Weapon_RoleEquip);
        if (index >= clist.Count)
        {
            Debug.Log("检测防具可否升级倒置bug"+index);
            return 0;
        }
        Weapon we = clist[index];
        // Overrides the index-based pick with any weapon whose equip id, minus the role-equip type
        // times 1000, minus 1, equals index. With a type value T, equip id T*1000+3 maps to index
        // 2, and the last match wins.
        for (int a = 0; a < clist.Count; a++)
        {
            if (clist[a].ID.equip - (int)WeaponType.Weapon_RoleEquip * 1000 - 1 == index)
            {
                we = clist[a];
            }
        }
        return CheckEquipHasQuestByWeapon(we);
    }

    public int CheckEquipHasQuestByWeapon(Weapon equip)
    {
        // Checks the money for this step's cost first, then that a next-level instance exists and
        // that the account level reaches its level.
        if (equip.cost > PackSys.CreateInstance().GetMoney())
        {
            return 0;
        }
        Weapon equipCur = Weapon.CreateInstance(equip.ID.equip, equip.ID.level + 1);
        if (equipCur == null || CAccMgr.Instance.Level < equipCur.level)
        {
            return 0;
        }
        // Stays 2 when no materials are needed or all are in the bag. A shortfall that combining
        // covers sets 1, and any shortfall that combining cannot cover returns 0 at once.
        int ret = 2;
        // item is non-empty only at an upgrade threshold, so materials are checked only there; a
        // first entry with num 0 skips the whole check.
        if (equip.item.Count > 0 && equip.item[0].num > 0)
        {
            for (int i = 0; i < equip.item.Count; i++)
            {
                WeaponItem wi = equip.item[i];
                BagItem bi = PackSys.CreateInstance().GetItemByID(wi.id);
                if (wi.num > bi.num)
                {
                    if (PackSys.CreateInstance().CheckCanCombainNum(wi.id) + bi.num >= wi.num)
                    {
                        ret = 1;
                    }else
                    {
                        ret = 0;
                        return ret;
                    }
                }
            }
        }
        return ret;
    }

    public bool CheckEquipCanBetter()
    {
        List<Weapon> clist = GetCurrentWeapons(WeaponType.Weapon_RoleEquip);
        for (int a = 0; a < clist.Count; a++)
        {
            // Returns true as soon as any owned weapon gets a non-zero result.
            if (CheckEquipHasQuestByWeapon(clist[a])!=0)
            {
                return true;
            }
        }
        return false;
    }

}
