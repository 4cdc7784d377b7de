/*
 * Caches server-sent pack records by id and converts them into the client's item and award display
 * objects. AddPackInfoToDic fills the cache, and every lookup returns null for an id not yet
 * added. Init publishes the instance through the static Instance field.
 */
using System.Collections.Generic;

using UnityEngine;

using tortador;
using zenrelin;

public class SvrPackageData : ISystem
{
    public static SvrPackageData Instance;

    public override void Init()
    {
        Instance = this;
        base.Init();
    }

    public override void Reset()
    {
        base.Reset();
    }

    public override void SysUpdate()
    {
        base.SysUpdate();
    }

    /// <summary>
    /// Keyed by pack id. Holds one record per id.
    /// </summary>
    private Dictionary<int, tortador.packInfo> m_packInfoDic = new Dictionary<int, tortador.packInfo>();

    public ResItem GetResItem(int id)
    {
        if (!m_packInfoDic.ContainsKey(id))
            return null;

        ResItem resItem = new ResItem();

        tortador.packInfo pack = m_packInfoDic[id];

        // 从静态表中获取其他信息
        ResItem staticResItem = (ResItem)(object)ResourceSys.Instance.GetEntry<ResItemsList>(600000);

        resItem.ID = id;
        // Both icon fields take the pack's icon.
        resItem.icon = resItem.icon1 = pack.icon;
        resItem.name = pack.maintitle;
        resItem.value = pack.value;

        // Type, description and quality come from one fixed static entry, the same for every id.
        // They stay unset if that entry is missing.
        if (staticResItem != null)
        {
            resItem.type = staticResItem.type;
            resItem.describe = staticResItem.describe;
            resItem.quality = staticResItem.quality;
        }

        return resItem;
    }

    public AwardItem GetAwardItem(int id)
    {
        if (!m_packInfoDic.ContainsKey(id))
            return null;

        AwardItem awardInfo = new AwardItem();

        tortador.packInfo pack = m_packInfoDic[id];

        awardInfo.ID = id;
        awardInfo.maintitle = pack.maintitle;
        awardInfo.subtitle = "";
        awardInfo.ico = pack.icon;
        awardInfo.timelimit = pack.timeout;

        // Each pack item is copied in order as an id/count pair.
        for (int i = 0; i < pack.item.Count; i++)
        {
            awardInfo.item.Add(new AwardItemItem(pack.item[i].id, pack.item[i].num));
        }

        // needitem is set only when the pack has a cost. Otherwise it keeps AwardItem's default.
        if (pack.cost != null)
        {
            awardInfo.needitem = new AwardItemItem(pack.cost.id, pack.cost.num);
        }

        return awardInfo;
    }

    public tortador.packInfo GetPackInfoFromDic(int id)
    {
        if (m_packInfoDic.ContainsKey(id))
            return m_packInfoDic[id];

        return null;
    }

    public void AddPackInfoToDic(tortador.packInfo pack_info)
    {
        // A record with an existing id replaces the stored one, so a re-sent pack updates the
        // cache instead of throwing on a duplicate key.
        if (m_packInfoDic.ContainsKey(pack_info.id))
            m_packInfoDic[pack_info.id] = pack_info;
        else
            m_packInfoDic.Add(pack_info.id, pack_info);
    }
}
