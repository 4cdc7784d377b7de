/*
 * Shows one entry of YunBiaoSys.Instance.CurYayunLoseEscortList, chosen by the state passed to
 * InitWindow. The entry includes the opponent's portrait, level, name, guild, time, VIP, fight
 * value and up to four items. CreateWindow caches the child transforms once through SetUIElement,
 * and InitWindowDetail fills them on each open. Clicking the close button or the background closes
 * the window.
 */
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

public class YunBiaoRecordMyWindow : WindowRoot
{
    /// <summary>
    /// Index into CurYayunLoseEscortList, taken from the state passed to InitWindow.
    /// </summary>
    private int m_index;
    
    private Transform m_titleLabelTrans;   //标题

    private Transform m_headTrans;//头像
    private Transform m_levelTrans;//等级
    private Transform m_nameTrans;//name
    private Transform m_guildNameTrans;//公会名字
    private Transform m_textTrans;//描述
    private Transform m_lostTrans;//失败

    private Transform m_vipLvTrans;

    private Transform m_zdlTrans; // 战斗力


    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);
        base.InitWindow(open, state);

        if (open)
        {
            // The state argument doubles as the record index, so it must be set before
            // InitWindowDetail reads it.
            m_index = state;
            InitWindowDetail();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        SetUIElement();
    }

    /// <summary>
    /// Fills the cached transform fields; they stay null until CreateWindow has run.
    /// </summary>
    private void SetUIElement()
    {
        m_titleLabelTrans = GetTrans(GetTrans("title"), "label");

        Transform playerTrans = GetTrans("player");
        Transform headpotraitTrans = GetTrans(playerTrans, "frame");
        m_headTrans = GetTrans(headpotraitTrans, "ico");
        m_levelTrans = GetTrans(headpotraitTrans, "value");
        m_nameTrans = GetTrans(playerTrans, "name");
        m_guildNameTrans = GetTrans(playerTrans, "guild_name");
        m_textTrans = GetTrans(playerTrans, "time");
        m_lostTrans = GetTrans("lost");
        
        m_vipLvTrans = GetTrans(GetTrans("vip"), "value");

        m_zdlTrans = GetTrans("zdl");

    }

    void InitWindowDetail()
    {
        // An index past the list end, or a null entry, leaves the window unfilled.
        if (m_index >= YunBiaoSys.Instance.CurYayunLoseEscortList.Count)
        {
            return;
        }
        GuildEscortRecord record = YunBiaoSys.Instance.CurYayunLoseEscortList[m_index];
        if (record == null)
        {
            return;
        }
        LoadIcon(m_headTrans, base.GetHeadByAvatar(record.avatar));
        SetLabel(m_levelTrans, record.level);
        SetLabel(m_titleLabelTrans, TextData.GetText(100954));
        SetLabel(m_nameTrans, record.oppName);
        // An empty guild name gives an empty label rather than "<>".
        if (record.guildName.Equals(""))
        {
            SetLabel(m_guildNameTrans, "");
        }
        else
        {
            SetLabel(m_guildNameTrans, "<" + record.guildName + ">");
        }
        SetLabel(m_textTrans, TextData.GetText(100913, new string[] { TortaDorTools.GetTimeStr(record.time) }));

        if(record.oppVip == 0)
        {
            SetActive(GetTrans("vip"), false);
        }
        else
        {
            SetActive(GetTrans("vip"), true);
            SetLabel(m_vipLvTrans, record.oppVip);
        }
        SetLabel(m_zdlTrans,record.oppFight);


        // Record items come first, then the extra show item with count 1 when its id is non-zero.
        // For example, three items plus an extra id fill all four slots.
        List<CSItem> itemListShow = new List<CSItem>();
        CSItem shownItem = null;
        for (int i = 0; i < record.items.Count; i++)
        {
            shownItem = new CSItem();
            shownItem.id = record.items[i].id;
            shownItem.num = record.items[i].num;
            itemListShow.Add(shownItem);
        }
        if(record.extraShowID != 0)
        {
            shownItem = new CSItem();
            shownItem.id = record.extraShowID;
            shownItem.num = 1;
            itemListShow.Add(shownItem);
        }
        // Slots are named item1 to item4, so list index i goes to item(i+1), and entries past the
        // fourth are not shown.
        for (int i = 0; i < 4;i++ ) 
        {
            if (i >= itemListShow.Count)
            {
                SetActive(GetTrans("item" + (i + 1)), false);
            }
            else
            {
                SetActive(GetTrans("item" + (i + 1)), true);
                CSItem item = itemListShow[i];
                ResItem res = ResourceSys.Instance.GetEntry<ResItemsList>(item.id) as ResItem;

                Transform itemTrans = GetTrans("item" + (i + 1));
                InitToolShowItem(itemTrans, res, false);

                SetQulity(GetTrans(itemTrans, "frame"), res.quality);
                LoadIcon(GetTrans(itemTrans, "icon"), res.icon);
                SetLabel(GetTrans(itemTrans, "num"), item.num);
            }
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks rejected by CheckBtnCanClick are dropped before the base handler sees them.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);

        string name = gb.name;
        if (name != null)
        {
            // Only closebtn and bg close the window; any other widget is ignored here.
            if (!(name == "closebtn") && !(name == "bg"))
            {
                return;
            }
            InitWindow(false, 0);
        }
    }
}
