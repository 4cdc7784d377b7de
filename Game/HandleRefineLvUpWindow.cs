/*
 * Shows the result of raising an item's refine level: the item's icon, quality and star label, the
 * names of the old and new refine levels, and one row per attribute with its percent before and
 * after. On opening it reads the static LSharpRefineSys.m_selectItem for the icon and level names,
 * and the static m_equip for the percents and attribute names. Both must be set before the window
 * opens, because neither is checked for null.
 */
using UnityEngine;
using System.Collections.Generic;

public class HandleRefineLvUpWindow : WindowRoot
{
    Transform m_itemRoot = null;
    /// <summary>
    /// Static and only read here, so outside code must assign it before opening; the percent values
    /// and attribute rows come from it.
    /// </summary>
    public static EquipData m_equip = null;
    /// <summary>
    /// Set once when the window opens and shared by every attribute row that SetAttrChange fills.
    /// </summary>
    int m_curPercent = 0;
    int m_prePercent = 0;

    protected override void CreateWindow()
    {
        base.CreateWindow();

        m_itemRoot = GetTrans("DescribeWidget");
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true,true);

        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetail();
        }
    }

    void InitWindowDetail()
    {
        EquipData equip = LSharpRefineSys.m_selectItem;
        Transform presentTrans = GetTrans("present_lv");

        Transform icon = GetTrans(presentTrans, "icon");
        Transform qulity = GetTrans(presentTrans, "quality");
        Transform labStar = GetTrans(presentTrans, "label_star");

        LoadIcon(icon, equip.m_tableData.icon);
        SetQulity(qulity, equip.m_tableData.quality);

        if (equip.m_tableData.star > 0)
        {
            SetActive(labStar, true);
            SetLabel(labStar, GetEquipStarText(equip.m_tableData.star));
        }
        else
        {
            SetActive(labStar, false);
        }

        // The old level is the current level minus one. For example, at refine level 3 this shows
        // the name of refine entry 2 and then entry 3.
        SetRefineLvText(GetTrans("old_lv"), equip.m_refine_level - 1);
        SetRefineLvText(GetTrans("new_lv"), equip.m_refine_level);

        int nowLv = m_equip.m_refine_level;
        int preLv = (nowLv - 1);
        m_curPercent = LSharpRefineSys.Instance.GetPercent(nowLv);
        m_prePercent = LSharpRefineSys.Instance.GetPercent(preLv);

        List<string> attrList = LSharpRefineSys.Instance.GetAttrStringList(m_equip);

        if (attrList != null)
        {
            Transform trans = null;
            // Attribute i goes into the child named "item" + (i + 1), so the first string fills
            // item1. The widget therefore needs at least as many item children as there are
            // strings.
            for (int i = 0; i < attrList.Count; i++)
            {
                trans = GetTrans(m_itemRoot, "item" + (i + 1));
                SetAttrChange(trans,attrList[i]);
            }
        }
    }

    void SetAttrChange(Transform root, string text)
    {
        Transform nameTrans = GetTrans(root, "name");
        Transform preTrans = GetTrans(root, "pre");
        Transform nowTrans = GetTrans(root, "now");

        SetLabel(nameTrans, "[f6b202]" + TortaDorTools.AssembleStr(new object[] { text, ": " }));
        // Only a positive earlier percent gets a plus sign: 5 shows as "+5%", 0 as "0%", -3 as
        // "-3%".
        string preStr = m_prePercent > 0 ? TortaDorTools.AssembleStr(new object[] { "+", m_prePercent + "%" }) : (m_prePercent + "%").ToString();
        SetLabel(preTrans, preStr);
        // The new percent always gets the plus sign, even when it is zero.
        SetLabel(nowTrans, TortaDorTools.AssembleStr(new object[] { "+", m_curPercent + "%" }));

    }

    void SetRefineLvText(Transform trans,int refineLv)
    {
        zenrelin.ResRefine refineData = LSharpRefineSys.Instance.GetRefineData(refineLv);
        // The level name is prefixed with the colour code for the refine entry's colour value.
        string str = WindowRoot.GetqulityColor(refineData.color) + refineData.name;
        SetLabel(trans, str);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if(!CheckBtnCanClick(gb))
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string name = gb.name;

        switch (name)
        {
            // Both buttons do the same thing: they close the window.
            case "closeBtn":
            case "Btn":
                InitWindow(false);
                break;
        }
    }
}
