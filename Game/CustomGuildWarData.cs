/*
 * Holds guild war display data: the first call to CreateInstance creates the shared object and
 * sends two network requests, one for a rank page and one for the first 16 guilds. Static
 * callbacks write each reply into that shared object, and either failure sets one common error
 * flag. The Generate methods build window models from whatever has arrived. GenerateCityWarRreult
 * makes one row per listed guild, and the damage rank lists and PK pairs are derived from it, so
 * each call rebuilds it from the current data. Damage, participant counts, icons and the own
 * guild's rank are fixed values.
 */
using System.Collections.Generic;
using tortador;
public class CustomGuildWarData
{
    public class GuildWarAwardShowItem
    {
        public string rankName;
        public List<CSItem> items = new List<CSItem>();
    }

    public class GuildCityWarInfo
    {
        public int rank;
        public int totalDamage;
        public GuildListItem guildInfo;
        public List<GuildMember> participateMembers = new List<GuildMember> ();
    }

    public class CityWarResult
    {
        public int selfGuildRank;
        public List<GuildCityWarInfo> winnerList = new List<GuildCityWarInfo>();
    }

    public class PKWarResultItem
    {
        public GuildListItem winnerInfo;
        public GuildListItem loserInfo;
        public bool isRank;
        public int winnerRank;                    //从第几名开始打。
    }

    /// <summary>
    /// Static callbacks write through this field; CreateInstance assigns it before sending either
    /// request, so a reply always finds an object.
    /// </summary>
    private static CustomGuildWarData instance;
    /// <summary>
    /// Only the guild list reply sets this; the rank reply does not, so it says nothing about
    /// whether rank data has arrived.
    /// </summary>
    private bool bDataInitFinish = false;
    /// <summary>
    /// Both failure callbacks set this same flag, so it cannot tell which request failed.
    /// </summary>
    private bool bDataInitError = false;

    //以下为自定义数据
    SCRankShowInfoRsp _m_fightRankData = null;
    List<GuildListItem> _m_GuildListItem = new List<GuildListItem>();

    public static CustomGuildWarData CreateInstance()
    {
        // Only the first call creates the object and sends requests; later calls return the same
        // object with whatever replies have come back so far.
        if (NullUtil.IsNull(instance))
        {
            instance = new CustomGuildWarData();

            CSPackageBody body = new CSPackageBody();
            body.RankShowInfoReq = new CSRankShowInfoReq();
            body.RankShowInfoReq.rank_page = 1;
            body.RankShowInfoReq.rank_type = 2;
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_CMD_rankShowInfoReq, body, OnDataReturn, OnDataFail);

            CSPackageBody body2 = new CSPackageBody();
            body2.guildListReq = new CSGuildListReq();
            body2.guildListReq.off = 0;
            // Requests guild entries from offset 0, count 16.
            body2.guildListReq.num = 16;
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_CMD_guildListReq, body2, OnDataReturn2, OnDataFail2);
        }
        return instance;
    }

    static void OnDataReturn(SCPackage msg)
    {
        // A reply without a body leaves the rank data null, and GenerateCityWarRreult then builds
        // guilds with no members.
        if (msg.body != null)
            instance.m_figtRankData = msg.body.RankShowInfoRsp;
    }

    static void OnDataFail()
    {
        instance.bDataInitError = true;
    }

    static void OnDataReturn2(SCPackage msg)
    {
        // AddRange appends, so each time this callback runs the list grows; nothing here clears
        // it.
        instance.m_GuildListItem.AddRange(msg.body.guildListRsp.items);
        instance.bDataInitFinish = true;
    }

    static void OnDataFail2()
    {
        instance.bDataInitError = true;
    }

    //中级分会战：阵容选择界面。
    public List<GuildWarAwardShowItem> GenerateWarAwardDatas()
    {
        List<GuildWarAwardShowItem> result = new List<GuildWarAwardShowItem>();

        CSItem fakeItem = new CSItem();
        fakeItem.id = 100000;
        fakeItem.num = 10000;
        // Builds 15 entries for i = 1 to 15, each named with text 400166 followed by the number;
        // for i = 3 the name ends in "3".
        for (int i = 1; i < 16; i++)
        {
            GuildWarAwardShowItem item = new GuildWarAwardShowItem();
            item.rankName = TextData.GetText(400166) + i.ToString();
            // All three slots of every entry hold the same CSItem object (id 100000, num 10000),
            // so changing one changes every slot.
            for (int j = 0; j < 3; j++)
            {
                item.items.Add(fakeItem);
            }
            result.Add(item);
        }

        return result;
    }

    //伤害排行1
    public List<HandleGuildWarDamageRankWindow.SCRGuildItem> GenerateGuildWarRank1()
    {
        List<HandleGuildWarDamageRankWindow.SCRGuildItem> models = new List<HandleGuildWarDamageRankWindow.SCRGuildItem>();
        var cityWarResult = GenerateCityWarRreult();
        for (int k = 0; k < cityWarResult.winnerList.Count; k++)
        {
            HandleGuildWarDamageRankWindow.SCRGuildItem model = new HandleGuildWarDamageRankWindow.SCRGuildItem();
            // Rank is the 1-based position in winnerList; participant count, icon and damage are
            // the same for every row.
            model.rank = k + 1;
            model.participateNum = 15;
            model.guildName = cityWarResult.winnerList[k].guildInfo.name;
            model.icon = "icon_head_male001";
            model.damage = 99999;
            model.guildID = cityWarResult.winnerList[k].guildInfo.id;
            models.Add(model);
        }
        return models;
    }

    //伤害排行2
    public List<HandleGuildWarDamageRankWindow.SCRSelfItem> GenerateGuildWarRank2()
    {
        List<HandleGuildWarDamageRankWindow.SCRSelfItem> models = new List<HandleGuildWarDamageRankWindow.SCRSelfItem>();
        var cityWarResult = GenerateCityWarRreult();
        // Reads up to 16 members of the first guild, and none if the list is empty or the guild
        // has no members.
        for (int k = 0; k < 16 && cityWarResult.winnerList.Count > 0 && k < cityWarResult.winnerList[0].participateMembers.Count; k++)
        {
            HandleGuildWarDamageRankWindow.SCRSelfItem model = new HandleGuildWarDamageRankWindow.SCRSelfItem();
            model.rank = k + 1;
            // Position text and damage are the same for every row; name, id and level come from
            // each member.
            model.position = TextData.GetText(400167);
            model.roleName = cityWarResult.winnerList[0].participateMembers[k].name;
            model.damage = 99999;
            model.rid = cityWarResult.winnerList[0].participateMembers[k].rid;
            model.level = cityWarResult.winnerList[0].participateMembers[k].level;
            models.Add(model);
        }

        return models;
    }

    public SCRankShowInfoRsp m_figtRankData
    {
        get { return _m_fightRankData; }
        set { _m_fightRankData = value; }
    }

    public List<GuildListItem> m_GuildListItem
    {
        get { return _m_GuildListItem; }
        set { _m_GuildListItem = value; }
    }

    /// <summary>
    /// Builds one entry per listed guild. Entry k takes all 16 of its members from rank row k; if
    /// the rank reply has not arrived the entries have no members, otherwise it must hold at least
    /// as many rows as there are guilds.
    /// </summary>
    public CityWarResult GenerateCityWarRreult()
    {
        CityWarResult fakeCityWarResult = new CityWarResult();
        // Rank follows the order of m_GuildListItem, and totalDamage falls by 10 per rank: k = 0
        // gives 9999, k = 2 gives 9979.
        for (int k = 0; k < m_GuildListItem.Count; k++)
        {
            GuildCityWarInfo item = new GuildCityWarInfo();
            item.rank = k + 1;
            item.totalDamage = 9999 - 10 * k;

            for (int i = 0; i < 16 && this.m_figtRankData != null; i++)
            {
                GuildMember guildMember = new GuildMember();
                guildMember.fight = this.m_figtRankData.infos[k].fight;
                guildMember.rid = this.m_figtRankData.infos[k].rid;
                guildMember.name = this.m_figtRankData.infos[k].name;
                guildMember.level = this.m_figtRankData.infos[k].level;

                item.participateMembers.Add(guildMember);
            }
            
            item.guildInfo = this.m_GuildListItem[k];
            fakeCityWarResult.winnerList.Add(item);
        }

        // Fixed at 5 whatever the guild list holds.
        fakeCityWarResult.selfGuildRank = 5;

        return fakeCityWarResult;
    }

    public List<PKWarResultItem> GeneratePKWar1Result()
    {
        List<PKWarResultItem> items = new List<PKWarResultItem>();
        CityWarResult fakecityWarResult =GenerateCityWarRreult();
        // Pairs each guild with the next one in list order, guild i beating guild i+1, for at most
        // 8 pairs; n guilds yield min(n-1, 8) pairs, so 5 guilds give 1v2, 2v3, 3v4 and 4v5, and
        // zero or one guild gives none.
        for (int i = 0; i < fakecityWarResult.winnerList.Count - 1 && i < 8; i++)
        {
            PKWarResultItem item = new PKWarResultItem();
            item.winnerInfo = fakecityWarResult.winnerList[i].guildInfo;
            item.loserInfo = fakecityWarResult.winnerList[i + 1].guildInfo;
            item.isRank = false;
            // Every pair gets isRank false and winnerRank 8.
            item.winnerRank = 8;

            items.Add(item);
        }
        return items;
    }
} 
