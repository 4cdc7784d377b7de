/*
 * Shows an escort horse picked by the window state: the horse's icon and quality-coloured name,
 * three fixed rewards and up to four random-drop slots. InitWindow stores the state and, only when
 * opening, calls InitWindowDetail. That method reads the guild entry for the player's guild level,
 * then the escort row and the horse item, and fills the UI from them. CreateWindow caches two
 * transforms through SetUIElement. A click on the close button or the background closes the
 * window.
 */
using UnityEngine;
using zenrelin;

public class YunBiaoHorseInfoWindow : WindowRoot
{
    private int m_index;

    Transform m_horseNameTrans;

    Transform m_horseIcoTrans;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false, -1, false);
        base.InitWindow(open, state);
        // m_index has to be set before InitWindowDetail runs, because that method reads it to
        // choose the escort row; state 1 selects escort[0].
        m_index = state;
        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();

        SetUIElement();
    }

    void SetUIElement()
    {
        m_horseNameTrans = GetTrans("horsemane");

        m_horseIcoTrans = GetTrans("city_ico");
    }

    void InitWindowDetail()
    {
        // Players with no guild, or whose guild info is null, are treated as level 1.
        int guildLevel = 1;
        if (GuildSys.Instance.CheckHasJoinGuild() && GuildSys.Instance.getGuildInfo() != null)
        {
            guildLevel = GuildSys.Instance.getGuildInfo().level;
        }

        ResGuild resGuild = ResourceSys.Instance.GetEntry<ResGuildList>(guildLevel) as ResGuild;

        // If the guild level has no entry, level 1's entry is used instead.
        if (resGuild == null)
        {
            resGuild = ResourceSys.Instance.GetEntry<ResGuildList>(1) as ResGuild;
        }

        int index = m_index - 1;

        // An index past the end of the escort list returns early and leaves the window content as
        // it was.
        if (index >= resGuild.escort.Count )
        {
            return;
        }
        ResEscort resEscort = resGuild.escort[index];
        // index+1 equals m_index, so state 3 reads the item YunBiaoHorseStartId+3. If that item is
        // missing, the window closes.
        ResItem horseRes = ResourceSys.Instance.GetEntry<ResItemsList>(index+1+YunBiaoSys.YunBiaoHorseStartId ) as ResItem;
        if (horseRes == null)
        {
            this.InitWindow(false);
            return;
        }
        SetSprite(GetTrans("city_ico"), horseRes.icon);
        SetLabel(GetTrans("horsemane"), GetqulityColor(horseRes.quality) + horseRes.name);

        Transform trans = GetTrans("reward_list1");

        Transform exTrans = GetTrans(trans, "item0");
        Transform attackTrans = GetTrans(trans, "item1");
        Transform moneyTrans = GetTrans(trans, "item2");


        float mul = 1f;
        // In double time the multiplier comes from constant entry 80110; each fixed reward is
        // multiplied by it and then truncated to int.
        if (YunBiaoSys.Instance.CheckIsDoubleTime(0))
        {
            mul = ConstantsData.GetValue(80110);
        }

        //显示公会经验等

        ResItem resItemEx = ResourceSys.Instance.GetEntry<ResItemsList>(YunBiaoSys.YunBiaoGuildExp) as ResItem;

        SetItem(resItemEx.icon, resItemEx.quality, (int)(mul * resEscort.exp), exTrans);

        ResItem resItemAttack = ResourceSys.Instance.GetEntry<ResItemsList>(YunBiaoSys.YunBiaoPointID) as ResItem;

        SetItem(resItemAttack.icon, resItemAttack.quality, (int)(mul * resEscort.exp), attackTrans);

        ResItem resItemMon = ResourceSys.Instance.GetEntry<ResItemsList>(resEscort.giftID) as ResItem;

        // Example: giftnum 100, giftc 5, level 20 and mul 1.5 give (100+100)*1.5 = 300.
        SetItem(resItemMon.icon, resItemMon.quality, (int)(mul * (resEscort.giftnum + CAccMgr.Instance.Level * resEscort.giftc)), moneyTrans);


        //显示随机奖励

        Transform UnionTrans = GetTrans("reward_list2");

        // Only the first dropnum of the four slots are shown, and each shown slot uses the same
        // showID item. With dropnum 2, item0 and item1 appear.
        for (int i = 0; i < 4; i++)
        {
            Transform singleTrans = GetTrans(UnionTrans, "item" + i);
            if (i < resEscort.dropnum)
            {
                SetActive(singleTrans, true);

                ResItem item = ResourceSys.Instance.GetEntry<ResItemsList>(resEscort.showID) as ResItem;

                Transform icon = GetTrans(singleTrans, "card_icon");
                Transform icon_frame = GetTrans(singleTrans, "icon_frame");
               

                LoadIcon(icon, item.icon);
                SetQulity(icon_frame, item.quality);


                InitToolShowItem(singleTrans, item, false, null, null);
            }
            else
            {
                SetActive(singleTrans, false);
            }
        }
    }


    /// <summary>
    /// Fills the slot's card_icon, icon_frame and mun children.
    /// </summary>
    void SetItem(string icon, int quality, int num, Transform trans)
    {
        Transform icon_Trans = GetTrans(trans, "card_icon");
        Transform icon_frame_Trans = GetTrans(trans, "icon_frame");
        Transform mun_Trans = GetTrans(trans, "mun");

        LoadIcon(icon_Trans, icon);
        SetQulity(icon_frame_Trans, quality);
        SetLabel(mun_Trans, num);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks that fail CheckBtnCanClick return before any base handling.
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        switch (gb.name)
        {
            case "btn_close":
            case "bg_ground":
                this.InitWindow(false);
                break;
        }
    }
}
