/*
 * Shows the guild log as a scrolling list of one-line entries. CreateWindow loads the
 * "guildLogItem" prefab as the only item template. The scroll view itself is created lazily on the
 * first open, so InitWindow(true) must come before RefreshLogWindow. RefreshLogScrollView gives
 * the view a callback that fills each row by index. RefreshLogItem turns a GuildLog into text by
 * picking its log type's template and filling the #STR0#/#STR1# placeholders with name_1, name_2,
 * or names looked up from guild dungeon or item tables.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class HandleGuildLogWindow : WindowRoot
{
    private TortaDorScollView m_logScrollView;
    private Transform m_logScrollViewRootNode;
    private GameObject m_logScrollViewItem;
    private string m_logScrollViewItemName = "guildLogItem";
    private Vector2 m_logScrollViewScale = new Vector2(948f, 0f);
    private List<CScrollConstruct> m_logScrollViewCSCList;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);
        if (open)
            InitScrollView();
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
    }

    private void SetUIElement()
    {
        // The prefab is kept with RST_Never. The single CScrollConstruct below is the only
        // template in the list, so every row shares this layout.
        m_logScrollViewItem = ResourceMgr.InitAsset(RessType.RT_UIItem, m_logScrollViewItemName, RessStorgeType.RST_Never) as GameObject;
        m_logScrollViewCSCList = new List<CScrollConstruct>();

        CScrollConstruct csc = new CScrollConstruct(m_logScrollViewItem, m_logScrollViewScale, 1);
        m_logScrollViewCSCList.Add(csc);
        m_logScrollViewRootNode = GetTrans("log_scroll_view_root");
    }

    private void InitScrollView()
    {
        // Created once; later opens reuse the same scroll view and root node.
        if (NullUtil.IsNull(m_logScrollView))
            m_logScrollView = new TortaDorScollView(m_logScrollViewRootNode, m_logScrollViewCSCList);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;

        base.HandleWidgetClick(gb);

        switch (gb.name)
        {
            case "btn_close":
            case "bg_blk":
                InitWindow(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 刷新宗门记录窗口
    /// </summary>
    public void RefreshLogWindow(List<GuildLog> guildLogs)
    {
        RefreshLogScrollView(guildLogs);

    }

    /// <summary>
    /// 刷新宗门记录窗口
    /// </summary>
    private void RefreshLogScrollView(List<GuildLog> guildLogs)
    {
        // Resets the view position before rebinding. This relies on m_logScrollView already
        // existing from InitWindow(true).
        m_logScrollView.ResetCameraPos();
        int num = guildLogs.Count;
        List<CScrollGet> csgs = new List<CScrollGet>();
        // One data range covers indices 0 to Count. The lambda captures guildLogs, so each row the
        // view requests is filled from that list by its index.
        CScrollGet csg = new CScrollGet(0, num, (trans, transIndex) =>
       {
           RefreshLogItem(trans, transIndex, guildLogs[transIndex]);
       }
       );
        csgs.Add(csg);

        m_logScrollView.GetScrollView(csgs, false);
    }

    /// <summary>
    /// 刷新记录项
    /// </summary>
    private void RefreshLogItem(Transform trans, int transIndex, GuildLog data)
    {
        // Rows are renamed by position, e.g. the third row becomes "log_2".
        trans.name = "log_" + transIndex;
        Transform name = GetTrans(trans, "name");
        Transform timer = GetTrans(trans, "timer");
        Transform bg1 = GetTrans(trans, "bg1");
        // Default text is name_1 in one colour tag, then the type's template in another. The cases
        // below either fill placeholders in this whole string, which keeps the name prefix, or
        // rebuild from the bare template, which drops it.
        CommonStringBuilder.Append("[f6b202]", true);
        CommonStringBuilder.Append(data.name_1);
        CommonStringBuilder.Append("[ffe1ad]");
        // The raw number is cast to the log type and used as the key into GuildSys.m_logTextMap.
        GuildLogType op = (GuildLogType)data.op;

        EnumText text = GuildSys.m_logTextMap[op];
        string str = TextData.GetText(text);

        CommonStringBuilder.Append(str);
        switch (op)
        {
            case GuildLogType.promote_up:
            case GuildLogType.promote_down:
                {
                    int promoteType;
                    // name_2 carries the title number; if it doesn't parse, the row keeps the
                    // unfilled template. For a demotion the number is lowered by one before the
                    // title lookup, so "3" gives title 2.
                    if (int.TryParse(data.name_2, out promoteType))
                    {
                        if (op == GuildLogType.promote_down)
                            promoteType--;
                        EnumText textTitle = GuildSys.m_titleTextMap[(GuildTitleType)promoteType];

                        string titleContent = TextData.GetText(textTitle);
                        string fromStr = @"#STR0#";
                        // Replaces in the whole built string, so the name prefix stays and the
                        // title fills #STR0#.
                        string toStr = CommonStringBuilder.GetString().Replace(fromStr, titleContent);
                        CommonStringBuilder.Append(toStr, true);
                    }
                }
                break;
            case GuildLogType.transferLeader:
            case GuildLogType.dice_3:
            case GuildLogType.dice_4:
                {
                    string fromStr = @"#STR0#";
                    string toStr = CommonStringBuilder.GetString();
                    toStr = toStr.Replace(fromStr, "[f6b202]" + data.name_2);
                    CommonStringBuilder.Append(toStr, true);
                }
                break;
            case GuildLogType.log14:
                {
                    string fromStr = @"#STR0#";
                    // Built from str alone, so the row shows only the template with name_1 filled
                    // and no separate name prefix. The other cases that call str.Replace work the
                    // same way.
                    string toStr = str.Replace(fromStr, data.name_1);
                    CommonStringBuilder.Append(toStr, true);
                }
                break;
            case GuildLogType.log16:
                {
                    string fromStr1 = @"#STR0#";
                    string fromStr2 = @"#STR1#";
                    string toStr = str.Replace(fromStr1, data.name_1);
                    toStr = toStr.Replace(fromStr2, data.name_2);
                    CommonStringBuilder.Append(toStr, true);
                }
                break;
            case GuildLogType.transfer_auto:
                {
                    string fromStr = @"#STR0#";
                    string toStr = str.Replace(fromStr, data.name_1);
                    CommonStringBuilder.Append(toStr, true);
                }
                break;
            case GuildLogType.digGoldMine:
                {
                    string fromStr1 = @"#STR0#";
                    string fromStr2 = @"#STR1#";
                    string toStr = str.Replace(fromStr1, data.name_1);
                    toStr = toStr.Replace(fromStr2, data.name_2);
                    CommonStringBuilder.Append(toStr, true);
                }
                break;
            case GuildLogType.digMineColorFull:
                {
                    // These two types show the bare template and drop the name prefix.
                    CommonStringBuilder.Append(str, true);
                }
                break;
            case GuildLogType.pvp_guild_war_finalist:
                {
                    CommonStringBuilder.Append(str, true);
                }
                break;
            case GuildLogType.pvp_guild_war_rank:
                {
                    string fromStr = @"#STR0#";
                    string toStr = str.Replace(fromStr, data.name_1);
                    CommonStringBuilder.Append(toStr, true);
                }
                break;
            case GuildLogType.pworld_pass_city:
                {
                    Dictionary<int, GuildSys.CGuildFuBenLevel> LevelCfg = GuildSys.Instance.getAllLevelList();
                    // Scans the guild dungeon levels for the one whose city index equals data.ID
                    // and writes its name into data.name_1. If none matches, name_1 stays as
                    // received.
                    foreach (var kvp in LevelCfg)
                    {
                        var cellCfg = kvp.Value;
                        if (cellCfg.m_cityIndex == data.ID)
                        {
                            data.name_1 = cellCfg.m_name;
                            break;
                        }
                    }
                    string fromStr = @"#STR0#";
                    string toStr = str.Replace(fromStr, data.name_1);
                    CommonStringBuilder.Append(toStr, true);
                }
                break;
            case GuildLogType.pworld_pass_map:
                {
                    Dictionary<int, GuildSys.CGuildFuBenLevel> LevelCfg = GuildSys.Instance.getAllLevelList();
                    foreach (var kvp in LevelCfg)
                    {
                        var cellCfg = kvp.Value;
                        // Same scan, but matched on the level's own ID instead of its city index.
                        if (cellCfg.m_ID == data.ID)
                        {
                            data.name_1 = cellCfg.m_name;
                            break;
                        }
                    }
                    string fromStr = @"#STR0#";
                    string toStr = str.Replace(fromStr, data.name_1);
                    CommonStringBuilder.Append(toStr, true);
                }
                break;
            case GuildLogType.log15:
                {
                    ResItem item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(data.ID) as ResItem;
                    // The item name replaces name_2 only when the entry exists with a non-zero ID;
                    // otherwise the received name_2 fills the placeholder.
                    if (item != null && item.ID != 0)
                    {
                        data.name_2 = item.name;
                    }
                }
                {
                    string fromStr = @"#STR0#";
                    // Fills the whole built string, so the name_1 prefix is kept and the item name
                    // gets the highlight colour.
                    string toStr = CommonStringBuilder.GetString().Replace(fromStr, "[f6b202]" + data.name_2);
                    CommonStringBuilder.Append(toStr, true);
                }
                break;

            default:
                // Other types keep the prefix and the template as built, placeholders included.
                break;
        }
        SetLabel(name, CommonStringBuilder.GetString());

        // data.time is converted to a DateTime and shown as year/month/day hours:minutes.
        DateTime dt = TortaDorTools.ConvertIntDateTime(data.time);
        SetLabel(timer, string.Format("{0:yyyy/MM/dd HH:mm}", dt));
        // Even rows show bg1, which gives alternating stripes.
        SetActive(bg1, transIndex % 2 == 0);
    }

    public void ClearDelegate()
    {

    }
}
