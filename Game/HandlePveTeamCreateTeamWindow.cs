/*
 * Lets the player pick a difficulty for a new team instance and then request that team's creation.
 * Opening the window clamps the incoming state into the allowed difficulty range. It then builds
 * one scroll item for each difficulty from 1 to the highest, naming each
 * "<id>_pve_team_createteam_item" so a click can be mapped back to its id. Clicking an item parses
 * that id and stores it in m_nSelDiffcult. The confirm button compares the cost item held against
 * the cost for that difficulty before sending the create request.
 */
using System.Collections.Generic;
using tortador;
using UnityEngine;

public class HandlePveTeamCreateTeamWindow : WindowRoot
{
    #region UI Variables
    private const string Str_Item_Pre           = "item";
    private const string m_pveItemName          = "pve_team_createteam_item";
    private GameObject m_pveItem                = null;

    private TortaDorButtonGroup m_btnGroup         = null;
    #endregion

    #region UI Scale
    private Vector2 m_pveScale                  = new Vector2(364, 84);
    #endregion

    #region UI ScrollView
    private TortaDorScollView m_pveScrollView      = null;
    #endregion

    #region Variables
    /// <summary>
    /// The chosen difficulty, written only through ClickCheckBtn, so it stays within the lowest and
    /// highest values from PveTeamDataMgr.
    /// </summary>
    private int m_nSelDiffcult                  = 0;
    #endregion

    //交互类型
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);

        //调用父类进行初始化
        base.InitWindow(open, state);

        //判断开启or关闭
        if (open)
        {
            InitWindowDetail(state);
        }
    }

    private void InitWindowDetail(int state)
    {
        // The open state doubles as the initial difficulty. It is clamped first so the name lookup
        // in InitPveWindow targets an item that exists.
        ClickCheckBtn(state);

        InitPveWindow(m_nSelDiffcult);
    }

    //初始化滚动表
    private void InitPveWindow(int nId)
    {
        if (m_pveScrollView == null)
        {
            // The scroll view is created once and reused on later opens; only its items are
            // regenerated below.
            m_pveScrollView = new TortaDorScollView(GetTrans("scroll_view_root"), m_pveItem, m_pveScale);
        }

        //创建滚动表
        List<Transform> scrollTransList = m_pveScrollView.GetScrollView(PveTeamDataMgr.Instance.N_Diffcult_Highest, false);
        
        // A new group is built on each open over the freshly generated items, so the previous
        // highlight state is dropped.
        m_btnGroup = new TortaDorButtonGroup(m_pveScrollView.m_itemParentTrans, true);

        //遍历子物体
        for (int i = 0; i < scrollTransList.Count; i++)
        {
            // Ids are 1-based: the first generated item is difficulty 1.
            InitDiffItem(scrollTransList[i], i + 1);
        }

        // Finds the item renamed by InitDiffItem; difficulty 2 gives "2_pve_team_createteam_item".
        // If no item has that name, nothing is preselected.
        Transform trans = GetTrans(( nId + "_" + m_pveItemName ).ToString());
        if (trans != null)
        {
            m_btnGroup.ClickButton(trans, false);
        }

        // Scrolls so the selected difficulty is in view among all N_Diffcult_Highest items.
        m_pveScrollView.SetIndexFirst(PveTeamDataMgr.Instance.N_Diffcult_Highest, m_nSelDiffcult);
    }

    //创建窗体
    protected override void CreateWindow()
    {
        //调用父类进行初始化
        base.CreateWindow();

        SetLabelVN("item_root/item3/lable", TEXT.PVETEAM_CREATE_18, true);

        //item
        m_pveItem = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, m_pveItemName, RessStorgeType.RST_Never);
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        //将按钮缩小
        if (!CheckBtnCanClick(gb))
        {
            return;
        }

        //如果连续选择同一个物体，则直接丢弃
        if (m_btnGroup.GetLastClick() == gb.transform)
        {
            return;
        }

        base.HandleWidgetClick(gb);

        string strName = gb.name;

        //把物体的ID转成Text
        if (strName.Contains(m_pveItemName))
        {
            // Each difficulty item has its own name, so they are all folded into one key for the
            // switch.
            strName = m_pveItemName;
        }

        switch (strName)
        {
            case "btn_sure":
                {
                    ClickSureBtn();
                    break;
                }
            case "btn_close":
            case "btn_bg":
                {
                    InitWindow(false);
                    break;
                }
            case m_pveItemName:
                {
                    SelItemBtn(gb);
                    break;
                }
        }
    }

    /// <summary> 选中select按钮 </summary>	
    private void SelItemBtn(GameObject gb)
    {
        if (gb == null)
        {
            return;
        }

        string nbName   = gb.name;
        // The numeric id sits before the first underscore, so "3_pve_team_createteam_item" parses
        // to 3.
        int nId         = int.Parse(nbName.Split('_')[0]);

        m_btnGroup.ClickButton(gb.transform, false);

        // The id is clamped and stored here; ClickSureBtn reads it when confirming.
        ClickCheckBtn(nId);
    }


    private void ClickSureBtn()
    {
        //获取消耗物品
        Item item       = PveTeamDataMgr.Instance.GetCostItem(m_nSelDiffcult);

        // If no cost item is set up for this difficulty, nothing is sent.
        if (NullUtil.IsNull(item) || NullUtil.IsNull(item.m_resItem))
        {
            return;
        }

        // When too few are owned, a tip naming the item is shown and no request goes out.
        if (item.m_own < PveTeamDataMgr.Instance.GetCostNum(m_nSelDiffcult))
        {
            ShowTips(TextData.GetText(TEXT.PVETEAM_CREATE_19, new string[] { item.m_resItem.name }));
            return;
        }
            
        PveTeamDataMgr.Instance.ReqCreateTeam(m_nSelDiffcult);
    }

    private void ClickCheckBtn(int diffNum)
    {    
        // Clamps into the lowest to highest range. With a lowest of 1 and a highest of 5, an input
        // of 0 becomes 1 and 7 becomes 5.
        diffNum = Mathf.Min(diffNum, PveTeamDataMgr.Instance.N_Diffcult_Highest);
        diffNum = Mathf.Max(diffNum, PveTeamDataMgr.Instance.N_Diffcult_Lowest);
        m_nSelDiffcult = diffNum;
    }

    //释放滑动管理对象
    protected void OnDestroy()
    {
        base.OnDestroy();
    }

    private void InitDiffItem(Transform trans, int nId)
    {
        SetActive(trans, true);

        //加载动态表
        zenrelin.ResPve resPve = (zenrelin.ResPve)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResPveList>(nId);
        // Without a config row, the item stays visible but is neither renamed nor filled.
        if (NullUtil.IsNull(trans) || NullUtil.IsNull(resPve))
        {
            return;
        }

        //设置ScrollView对象名称
        trans.name = nId + "_" + m_pveItemName;
        SetLabel(GetTrans(trans, "diff_name"), resPve.name);

        //开销部分
        Item resItem        = PackSys.CreateInstance().GetItem(resPve.cost.id);
        zenrelin.ResItem resData     = resItem.m_resItem;

        LoadIcon(GetTrans(trans, "ico1"), "ico_beauty_3rd" + nId);
        LoadIcon(GetTrans(trans, "ico"), resData.icon);
        
        //设置颜色
        SetItemQulity(GetTrans(trans, "frame"), resData);
        InitToolShowItem(GetTrans(trans, "frame"), resData);

        //开销文字提示，物品名称(物品当前数量/开销)
        SetLabel(GetTrans(trans, "name"), TextData.GetText(TEXT.PVE_FAIR_OWN_TIME, new string[] {
                    resData.name, 
                    resPve.cost.num.ToString(), 
                    resItem.m_own.ToString()
        }));
    }
}
