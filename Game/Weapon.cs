/*
 * Combines a base equipment row with an upgrade row and exposes the combined values.
 * CreateInstance picks both rows from the resource tables. It looks up the base row at level 0,
 * follows the upgradelevel chain for main-hand types, and keys the upgrade row by type and
 * requested level. Combat stats multiply base by upgrade factors, while cost, exp and equiplevel
 * come from the upgrade row alone. Equality and hashing use only ID.equip, so instances of one
 * equipment at different levels compare equal.
 */
using UnityEngine;
using zenrelin;
using System;
using System.Collections.Generic;

public class Weapon
{
    /// <summary>
    /// Holds the requested level even when the base row came from a lower upgrade step, so ID.level
    /// can differ from the base row's own level.
    /// </summary>
    public WeaponId ID;
    ResWeapon _model = null;
    ResWeaponStrong _upGrade = null;


    public int giveornot { get { return _model.giveornot; } }
    public int type { get { return _model.type; } }
    public int set { get { return _model.set; } }
    public string icon { get { return _model.icon; } }
    public string head { get { return _model.head; } }
    public int qualityid { get { return _model.qualityid; } }
    public string describ { get { return _model.describ; } }
    public string name { get { return _model.name; } }
    public string weapondescrib { get { return _model.weapondescrib; } }
    public string effectdescrib { get { return _model.effectdescrib; } }

    /// <summary>
    /// Multiplies the base value by the upgrade factor and truncates toward zero: base attack 120
    /// with factor 1.25 gives 150, and 10 with factor 0.95 gives 9.
    /// </summary>
    public int hp { get { return (int)(_model.hp * _upGrade.hp); } }
    public int attack { get { return (int)(_model.attack * _upGrade.attack); } }
    public int defense { get { return (int)(_model.defense * _upGrade.defense); } }
    public int magicDefense { get { return (int)(_model.magicDefense * _upGrade.magicDefense); } }
    public int crit { get { return (int)(_model.crit * _upGrade.crit); } }
    public int hit { get { return (int)(_model.hit * _upGrade.hit); } }
    public int dodge { get { return (int)(_model.dodge * _upGrade.dodge); } }
     public int score { get { return (int)(_model.score * _upGrade.score); } }

    /// <summary>
    /// Picks the higher of the upgrade row's equiplevel and the base row's level.
    /// </summary>
    public int realLevel { get { 
            if (_upGrade.equiplevel>_model.level)
            {
                return _upGrade.equiplevel;
            }
            else
            {
                return _model.level;
            }; } }
    /// <summary>
    /// Same as realLevel, except that type 1 always reports the base row's level.
    /// </summary>
    public int level { get { if (type==1)
        { return _model.level; }; if (_upGrade.equiplevel > _model.level) { return _upGrade.equiplevel; }; return _model.level; } }
    public int openLevel { get { return _model.level; } }

    public string prefabRight { get { return _model.prefabRight; } }
    public string prefabLeft { get { return _model.prefabLeft; } }
    public int weaponKind { get { return _model.weaponKind; } }
    public int damtype { get { return _model.damtype; } }

    public int femaleModelScale { get { return _model.femaleModelScale; } }

    public int cost { get { return (int)_upGrade.cost; } }
    public int exp { get { return (int)_upGrade.exp; } }
    /// <summary>
    /// Materials appear only on the step just before the next base row: with upgradelevel 10 on the
    /// base row, an upgrade row whose ID.id is 9 yields the base row's item list, and any other id
    /// yields a new empty list.
    /// </summary>
    public List<WeaponItem> item { get { if (_upGrade.ID.id + 1 == _model.upgradelevel) { return _model.item; } else { return new List<WeaponItem>(); } } }
    public int equiplevel { get { return _upGrade.equiplevel; } }

    public Weapon(WeaponId id, ResWeapon weapon,ResWeaponStrong upGrade)
    {
        ID = id;
        this._model = weapon;
        this._upGrade = upGrade;
    }


    /// <summary>
    /// Compares only ID.equip, so list Contains treats instances of the same equipment as
    /// duplicates whatever their level.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is Weapon)
        {
            Weapon equip = obj as Weapon;
            return this.ID.equip == equip.ID.equip;
        }
        return false;
    }
    /// <summary>
    /// The reference check covers the both-null case, and the object casts keep the null checks
    /// from re-entering this operator.
    /// </summary>
    public static bool operator ==(Weapon obj, Weapon obj1)
    {
        if (ReferenceEquals(obj, obj1))
        {
            return true;
        }
        if ((object)obj == null)
            return false;
        if ((object)obj1 == null)
            return false;
        else
            return obj.Equals(obj1);
    }

    public static bool operator !=(Weapon obj, Weapon obj1)
    {
        return !(obj == obj1);
    }

    public override int GetHashCode()
    {
        return this.ID.equip;
    }

    /// <summary>
    /// All stat factors are 1.0, so the stat properties return the base values unchanged.
    /// </summary>
    static ResWeaponStrong GetDefaultWeaponStrong()
    {
        ResWeaponStrong res = new ResWeaponStrong();
        res.attack = res.hp = res.defense = res.magicDefense = res.crit = res.dodge = res.hit = res.score = 1.0f;
        return res;
    }

    public static Weapon CreateInstance(int id, int level)
    {
        WeaponId idData = new WeaponId(id, level);
        WeaponId idData1 = new WeaponId(id, 0);
        ResWeapon resWeapon = ResourceSys.Instance.GetEntry<ResWeaponList>(idData1) as ResWeapon;
        if (resWeapon == null)
        {
            CDebug.LogError("Check Weapon.xls with ID(" + idData1.equip + "," + idData1.level + ")!!!");
            return null;
        }

        // Type 3 skips both the chain walk and the upgrade-table lookup.
        if (resWeapon.type == 3)
        {
            return new Weapon(idData, resWeapon, GetDefaultWeaponStrong()); ;
        }

        if (resWeapon.type == (int)WeaponSys.WeaponPos.Weapon_MainHand)
        {
            // Advances one base row for each upgradelevel threshold that level reaches, and
            // upgradelevel 0 ends the chain: with thresholds 10, 20 and 30, level 25 stops on the
            // row at (id, 20).
            while (resWeapon != null && level >= resWeapon.upgradelevel && resWeapon.upgradelevel != 0)
            {
                idData1 = new WeaponId(id, resWeapon.upgradelevel);
                resWeapon = ResourceSys.Instance.GetEntry<ResWeaponList>(idData1) as ResWeapon;
            }
            if (resWeapon == null)
            {
                CDebug.LogError("Check Weapon.xls with ID(" + idData1.equip + "," + idData1.level + ")!!!");
                return null;
            }
        }

        // Keys the upgrade row by type and the requested level, not by equip id.
        ResWeaponStrongId resWeaponId = new ResWeaponStrongId(resWeapon.type, level);
        ResWeaponStrong resWeaponStrong = ResourceSys.Instance.GetEntry<ResWeaponStrongList>(resWeaponId) as ResWeaponStrong;
        if (resWeaponStrong == null)
        {
            CDebug.LogError("Check weaponUpgrade.xls with ID(" + resWeaponId.type + "," + resWeaponId.id + ")!!!");
            return null;
        }

        return new Weapon(idData, resWeapon, resWeaponStrong); ;
    }
}
