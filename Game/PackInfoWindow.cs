/*
 * Shows details for one item picked by id: either a regular item or a magic weapon part, plus up
 * to four maps the player can jump to. A caller first runs InitWithId, which stores the entry in
 * static fields, and then opens the window. InitWindow(true) reads those fields, fills the icon,
 * name, quality and count, builds the map frames, and picks the bottom button from the open state.
 * A click on a frame is mapped back to a sorted map id and opens the dungeon window, the go button
 * opens the furnace window, and closing clears the static entries.
 */
using UnityEngine;

using System.Collections.Generic;
using zenrelin;


/// <summary>
/// 背包物品显示 --- 页签窗口
/// </summary>
public class PackInfoWindow : WindowRoot
{
    public enum EButtonType
    {
        Ok,
        GoSoulFurnace
    }


    /// <summary>
    /// Static so InitWithId can fill it before any window instance is opened; InitWindow(false)
    /// resets it and m_mwPartItem to null.
    /// </summary>
    private static ResItem m_item = null;
    /// <summary>
    /// Only written when the id is not a ResItem, so it is shown only for magic weapon parts;
    /// regular items read their count from PackSys instead.
    /// </summary>
    private static int m_ownCount;
    private static ResMagicWeaponPart m_mwPartItem = null;

    /// <summary>
    /// Map ids sorted ascending; frame n stands for the n-th id in this list that has a map entry,
    /// and GetCopyIndexByFrame relies on that same order.
    /// </summary>
    private List<int> m_copyIDLs = new List<int>();
    /// <summary>
    /// Count of ids with no map entry in the last fill; exactly 5 switches the panel to the plain
    /// description.
    /// </summary>
    private int m_index;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
            SetupButton();
        }
        else
        {
            // Both entries are dropped on close, so the next open relies on a new InitWithId call
            // to set them again.
            m_item = null;
            m_mwPartItem = null;
        }
    }

    /// <summary>
    /// 使用物品id初始化
    /// </summary>
    /// <param name="id"></param>
    public static void InitWithId(int id, int ownCount = 0)
    {
        // 是否存在
        m_item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(id) as ResItem;
        // A regular item takes priority; the part table is tried only when the id is not in the
        // item table, and ownCount is kept only for that case. When the item is found,
        // m_mwPartItem keeps whatever it held before.
        if (m_item == null)
        {
            // 多少个
            m_ownCount = ownCount;
            m_mwPartItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMagicWeaponPartList>(id) as ResMagicWeaponPart;
        }
    }

    /// <summary>
    /// 初始化窗体信息
    /// </summary>
    public void InitWindowDetail()
    {
        // The icon colour and sprite are reset first because the same "ico" widget serves both
        // kinds and only a part sets its own colour.
        SetMWPartColor(GetTrans("ico"), 0);
        ResetMWPartIcon(GetTrans("ico"));

        // 装备碎片
        if (null != m_mwPartItem)
        {
            SetMWPartItem();
        }
        else
        {
            SetResItem();
        }
    }

    /// <summary>
    /// Fills the window for a magic weapon part: its CopyId ids are copied, sorted and laid into
    /// frames 1 to 4 as SetResItem does, and with no ids the part's information text is shown in
    /// part2 instead.
    /// </summary>
    public void SetMWPartItem()
    {
        SetMWPartIcon(GetTrans("ico"), m_mwPartItem.icon);
        SetMWPartColor(GetTrans("ico"), m_mwPartItem.color);
        TortaDorUITools.SetQulity(GetTrans("quality"), m_mwPartItem.quality);
        SetLabel(GetTrans("Name"), m_mwPartItem.name);
        SetActive(GetTrans("note"), false);
        SetItemOwnLable(GetTrans("value"), m_ownCount);

        m_index = 0;
        m_copyIDLs.Clear();

        // Copying into m_copyIDLs means the sort below leaves the part's own CopyId list
        // untouched.
        for (int i = 0; i < m_mwPartItem.CopyId.Count; i++)
        {
            m_copyIDLs.Add(m_mwPartItem.CopyId[i]);
        }

        if (m_copyIDLs.Count > 0)
        {
            SetActive(GetTrans("part1"), true);
            SetActive(GetTrans("part2"), false);

            int i = 0;
            int t = 0;

            // Example: ids [30, 10, 20] with no map entry for 20 become [10, 20, 30]; 10 fills
            // frame1, 30 fills frame2, m_index ends at 1, and frames 3 and 4 are hidden below.
            m_copyIDLs.Sort((int x, int y) => { return (x.CompareTo(y)); });

            while (i < m_copyIDLs.Count)
            {
                map curEntry = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMapList>(m_copyIDLs[i]) as map;
                if (curEntry == null)
                {
                    // m_index counts map ids with no map entry; the click handler skips such ids
                    // when it maps a frame number back to its id.
                    m_index++;
                    i++;
                    continue;
                }

                // t is raised before the chapter check, so a map whose chapter is missing still
                // uses up a frame number that stays hidden; GetCopyIndexByFrame counts the same
                // way.
                t++;
                Transform tFrame = GetTrans("frame" + t);
                SetActive(tFrame, true);

                LoadIcon(GetTrans(tFrame, "mapIcon"), curEntry.icon);

                // 副本根据chapter变化名字
                chapter curChapter = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResChapterList>(curEntry.chapter) as chapter;

                if (curChapter == null)
                {
                    SetActive(tFrame, false);
                    i++;
                    continue;
                }

                // Playable maps get a normal, clickable frame with coloured text; others are grey
                // and not clickable. The click handler checks playability again.
                if (CFuBenSys.Instance.checkLevelCanFightByLevelId(m_copyIDLs[i]))
                {
                    SetGray(tFrame, false, false);
                    SetClickable(tFrame, true);

                    SetLabel(GetTrans(tFrame, "label"), "[370f03]" + curChapter.chapterName + " " + curEntry.name + "[711500] " + GetChapterHard(curEntry.difficult));
                }
                else
                {
                    SetGray(tFrame, true, false);
                    SetClickable(tFrame, false);

                    SetLabel(GetTrans(tFrame, "label"), "[a1a1a1]" + curChapter.chapterName + " " + curEntry.name + GetChapterHard(curEntry.difficult));
                }

                i++;
            }

            // Frames after the last used one up to frame4 are hidden, clearing any left active by
            // an earlier item.
            i = t;
            while (i < 4)
            {
                t = i + 1;
                Transform tFrame = GetTrans("frame" + t);
                SetActive(tFrame, false);

                i++;
            }
        }
        else
        {
            SetActive(GetTrans("part1"), false);
            SetActive(GetTrans("part2"), true);
            SetLabel(GetTrans("part2"), m_mwPartItem.information);
        }

        // 都没有，直接用描述
        if (m_index == 5)
        {
            SetActive(GetTrans("part1"), false);
            SetActive(GetTrans("part2"), true);
            SetLabel(GetTrans("part2"), m_mwPartItem.information);
        }
    }

    /// <summary>
    /// Fills the window for a regular item; the map ids come from PackSys.GetCopyLsByItem and the
    /// frame layout follows SetMWPartItem.
    /// </summary>
    public void SetResItem()
    {
        InitItem();

        m_index = 0;
        m_copyIDLs.Clear();
        // The field is replaced by the list PackSys returns, which is then sorted in place below.
        m_copyIDLs = PackSys.CreateInstance().GetCopyLsByItem(m_item);

        if (m_copyIDLs.Count > 0)
        {
            SetActive(GetTrans("part1"), true);
            SetActive(GetTrans("part2"), false);

            int i = 0;
            int t = 0;

            m_copyIDLs.Sort((int x, int y) => { return (x.CompareTo(y)); });

            while (i < m_copyIDLs.Count)
            {
                map curEntry = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMapList>(m_copyIDLs[i]) as map;
                if (curEntry == null)
                {
                    m_index++;
                    i++;
                    continue;
                }

                t++;
                Transform tFrame = GetTrans("frame" + t);
                SetActive(tFrame, true);

                LoadIcon(GetTrans(tFrame, "mapIcon"), curEntry.icon);

                // 副本根据chapter变化名字
                chapter curChapter = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResChapterList>(curEntry.chapter) as chapter;

                if (curChapter == null)
                {
                    SetActive(tFrame, false);
                    i++;
                    continue;
                }

                if (CFuBenSys.Instance.checkLevelCanFightByLevelId(m_copyIDLs[i]))
                {
                    SetGray(tFrame, false, false);
                    SetClickable(tFrame, true);

                    SetLabel(GetTrans(tFrame, "label"), TortaDorTools.AssembleStr("[370f03]" + TortaDorTools.AssembleStr(curChapter.chapterName, " ", curEntry.name), "[711500] " + GetChapterHard(curEntry.difficult)));
                }
                else
                {
                    SetGray(tFrame, true, false);
                    SetClickable(tFrame, false);

                    SetLabel(GetTrans(tFrame, "label"), TortaDorTools.AssembleStr("[a1a1a1]" + TortaDorTools.AssembleStr(curChapter.chapterName, " ", curEntry.name), GetChapterHard(curEntry.difficult)));
                }

                i++;
            }

            i = t;
            while (i < 4)
            {
                t = i + 1;
                Transform tFrame = GetTrans("frame" + t);
                SetActive(tFrame, false);

                i++;
            }
        }
        else
        {
            SetActive(GetTrans("part1"), false);
            SetActive(GetTrans("part2"), true);
            SetLabel(GetTrans("part2"), m_item.information);
        }

        // 都没有，直接用描述
        if (m_index == 5)
        {
            SetActive(GetTrans("part1"), false);
            SetActive(GetTrans("part2"), true);
            SetLabel(GetTrans("part2"), m_item.information);
        }

        // When LocalSys reports SMT and the language is English or Thai, the go button label is
        // set to text 189028 again, as CreateWindow also does.
        if (LocalSys.Instance.IsSMT())
        {
            if (MultilingualSys.Instance.GetLang() == LangEnum.EN || MultilingualSys.Instance.GetLang() == LangEnum.TH)
            {
                SetLabel("btn_go/label_go", TextData.GetText(189028));
            }
        }
    }

    /// <summary>
    /// 按钮设置
    /// </summary>
    void SetupButton()
    {
        // Open state 1 shows only the go button, 0 shows only close; any other state leaves both
        // as they are.
        if (m_selfOpenState == 1)//跳转炼炉
        {
            SetActive(GetTrans("btn_close"), false);
            SetActive(GetTrans("btn_go"), true);
        }
        else if (m_selfOpenState == 0)
        {
            SetActive(GetTrans("btn_close"), true);
            SetActive(GetTrans("btn_go"), false);
        }
    }

    /// <summary>
    /// 初始化物品信息
    /// </summary>
    void InitItem()
    {
        LoadIcon(GetTrans("ico"), m_item.icon);
        SetItemQulity(GetTrans("quality"), m_item);
        SetLabel(GetTrans("Name"), m_item.name);

        // 装备
        if (1 == m_item.type)
        {
            SetActive(GetTrans("note"), true);

            int lv = (int)m_item.equiplevel;
            int heroLv = GameRoot.GetGameSystem<CAccMgr>().Level;

            if (heroLv >= lv)
            {
                SetLabel(GetTrans("note"), TextData.GetText(EnumText.LEVEL_LIMIT, m_item.equiplevel.ToString()));
            }
            else
            {
                SetLabel(GetTrans("note"), TextData.GetText(EnumText.LEVEL_LIMIT_RED, m_item.equiplevel.ToString()));
            }
        }
        else
        {
            SetActive(GetTrans("note"), false);
        }

        // The owned count is read from the pack here, so the ownCount passed to InitWithId is not
        // used for regular items.
        SetItemOwnLable(GetTrans("value"), PackSys.CreateInstance().GetItemByID(m_item.ID).num);
    }

    public override void ClearEventHandler()
    {
        base.ClearEventHandler();
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        if (LocalSys.Instance.IsSMT())
        {
            if (MultilingualSys.Instance.GetLang() == LangEnum.EN || MultilingualSys.Instance.GetLang() == LangEnum.TH)
            {
                SetLabel("btn_go/label_go", TextData.GetText(189028));
            }
        }

        // SetLabelVN runs for every language, after the SMT check.
        SetLabelVN("btn_go/label_go", 189028);
    }

    /// <summary>
    /// Maps a 1-based frame number to an index in m_copyIDLs by counting ids with a map entry, the
    /// same rule that assigns frames; returns -1 when fewer ids qualify. Example: with entries only
    /// for indices 0 and 2, frame 2 gives 2.
    /// </summary>
    private int GetCopyIndexByFrame(int frame)
    {
        int t = 0;
        for (int k = 0; k < m_copyIDLs.Count; k++)
        {
            if ((GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMapList>(m_copyIDLs[k]) as map) == null)
                continue;
            t++;
            if (t == frame)
                return k;
        }
        return -1;
    }

    //按钮回调
    protected override void HandleWidgetClick(GameObject gb)
    {
        // A click that CheckBtnCanClick rejects is dropped before the base handler runs.
        if (!CheckBtnCanClick(gb))
            return;

        base.HandleWidgetClick(gb);

        string btnName = gb.transform.name;

        // Any object whose name contains "frame" is handled as a frame click; its number is read
        // from the name below.
        if (btnName.Contains("frame"))
        {
            btnName = "frame";
        }

        switch (btnName)
        {
            case "btn_close":
            case "bg_blk":
                {
                    InitWindow(false);
                }
                break;
            case "frame":
                {
                    // The frame number comes from the last character of the object name, so only
                    // frame1 to frame9 parse correctly; it is mapped back to m_copyIDLs by counting
                    // the ids that have a map entry.
                    int i = int.Parse(gb.name.Substring(gb.name.Length - 1));
                    int idx = GetCopyIndexByFrame(i);
                    // -1 means no id matches this frame number, so the click is ignored.
                    if (idx < 0)
                    {
                        return;
                    }

                    // 传送
                    if (!CFuBenSys.Instance.checkLevelCanFightByLevelId(m_copyIDLs[idx]))
                    {
                        return;
                    }

                    // After the playability check passes, the want-item state on CFuBenSys is
                    // reset and the dungeon window opens on the chosen map id.
                    var obj = GameRoot.GetGameSystem<CFuBenSys>();
                    obj.restWantItemID();
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_ui_window, true, m_copyIDLs[idx]);
                }
                break;
            case "btn_go":
                {
                    // The info window is closed before the furnace window opens with argument 1.
                    InitWindow(false);
                    // 跳转到炼炉
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.ronglianlu_ui_window, true, 1);
                }
                break;
        }
    }
}
