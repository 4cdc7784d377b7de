/*
 * Builds the display data for one magic-weapon suit skill from resource tables. The current suit
 * entry supplies the name, level, quality, icon and current description, and the star comes from
 * the ID itself. The optional next entry supplies the next description and the unlock tip. The
 * full list of suit entries for the ID's type is kept as well, ordered by level.
 */
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

public class CMagicWeaponSkillItem
{
    public string m_name = "";
    public int m_curLv = 0;
    public int m_quality = 0;
    public int m_curStar = 0;
    public string m_icon = "";
    public string m_curDesc = "";
    public string m_nextDesc = "";
    public bool m_isUnlock = false;
    public string m_nextUnlockTips = "";
    public List<ResMagicWeaponSuit> m_desces = null;

    public CMagicWeaponSkillItem(MWSuitID curID, bool isUnLock, MWSuitID nextID)
    {
        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();

        ResMagicWeaponSuit curSuit = (ResMagicWeaponSuit)resSys.GetEntry<ResMagicWeaponSuitList>(curID);
        ResMagicWeaponSuit nextSuit = null;
        // A null nextID leaves both next-level strings empty.
        if (nextID != null)
        {
            nextSuit = (ResMagicWeaponSuit)resSys.GetEntry<ResMagicWeaponSuitList>(nextID);
        }

        m_name = curSuit.skillname;
        m_curLv = curSuit.skilllevel;
        m_curStar = curID.star;
        m_quality = curSuit.skillquality;

        m_icon = curSuit.skillicon;

        m_curDesc = curSuit.describeRemark;

        if (nextSuit != null)
        {
            m_nextDesc = nextSuit.describeRemark;
            m_nextUnlockTips = nextSuit.describe;
        }
        else
        {
            m_nextDesc = "";
            m_nextUnlockTips = "";
        }

        m_isUnlock = isUnLock;

        List<ResMagicWeaponSuit> skillList = EquipSys.Instance.GetMwSkillListByID(curID.type);
        // Sorts the returned list in place by ascending skilllevel, so levels 3, 1, 2 become 1, 2,
        // 3. That same list object is then kept as m_desces.
        skillList.Sort((ResMagicWeaponSuit l, ResMagicWeaponSuit r) =>
        {
            return l.skilllevel - r.skilllevel;
        });

        m_desces = skillList;
    }

}
