/*
 * Shows a popup of up to five reward items, each row with an icon, a quality frame and "name ×
 * count", placed next to the element that opened it. The caller puts a CFubenRewardData in
 * UITempDataPool first. For the guild case it also sets the static CurRewardTipsEnum. Opening the
 * window reads that data, creates or reuses the item rows, sizes the background to the row count
 * and shifts the popup by half its size. The btn_close button closes it.
 */
using UnityEngine;
using System.Collections.Generic;
using zenrelin;



public class CFubenRewardData
{
    //!【触发UI响应】
    public Transform m_touchTrans;
    public Transform m_dragCameraTrans;
    public List<RewardItem> m_itemList = new List<RewardItem>();

    public string m_title = "";

    public CFubenRewardData(Transform trans, int id, int num, string title, Transform dragCameraTrans = null)
    {
        m_touchTrans = trans;
        m_dragCameraTrans = dragCameraTrans;
        // The single-item form wraps id and num in a one-entry list; the third RewardItem argument
        // is always 0 here.
        m_itemList.Add(new RewardItem(id, num, 0));
        m_title = title;
    }

    public CFubenRewardData(Transform trans, List<RewardItem> item_list, string title, Transform dragCameraTrans = null)
    {
        m_touchTrans = trans;
        m_dragCameraTrans = dragCameraTrans;
        // The caller's list is stored by reference, so later changes to it show up in the popup.
        m_itemList = item_list;
        m_title = title;
    }
}

//!关卡 物品奖励提示界面
public class HandleRewardTipsWindow : WindowRoot
{
    public static RewardTipsEnum CurRewardTipsEnum;   //!保存UI类型
    float x_value;  //!x方向变化标量
    float y_value; //!y方向变化标量
    CFubenRewardData m_data;  //!奖励数据

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);
        //!【创建UI】
        if (open)
        {
            InitWindowDetail();
        }
        else
        {
            base.InitWindow(open, state);
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb))
            return;
        base.HandleWidgetClick(gb);
        // btn_close is the only button handled, and it closes the window through
        // InitWindow(false).
        switch (gb.name)
        {
            case "btn_close":
                InitWindow(false);
                break;
        }
    }

    void InitWindowDetail()
    {
        ///任意界面都可以弹出提示框，弹出提示框的按钮点击事件都有自己独立区域。
        /// 用一套UITempDataKeyName区分界面是不够的，因此只要是弹出公会副本这个提示，都会走这个数据，其他则走下面的逻辑。
        if (CurRewardTipsEnum == RewardTipsEnum.GuildFuben)
        {
            m_data = (CFubenRewardData)UITempDataPool.GetData(EnumUITempData.ETD_GuildFuben);
            // The flag is reset after one use, so the next open without it reads ETD_FubenReward.
            CurRewardTipsEnum = RewardTipsEnum.none;
        }
        else
        {
            m_data = (CFubenRewardData)UITempDataPool.GetData(EnumUITempData.ETD_FubenReward);
        }

        Transform tipTrans = GetTrans("root");
        Transform itemContent = GetTrans("item_root");

        ResItem resItem = null;
        Transform item = null;

        // There are five fixed slots, so any items past the fifth are not shown. Rows are made on
        // demand, reused on later opens and hidden when unused.
        for (int i = 0; i < 5; i++)
        {
            item = GetTrans(itemContent, "tips_fuben_item" + i);
            if (i < m_data.m_itemList.Count)
            {
                if (item == null)
                {
                    GameObject obj = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "tips_fuben_item", RessStorgeType.RST_Never)
                        as GameObject;
                    item = obj.transform;
                    item.parent = itemContent;
                    // Rows stack 88 units apart; for example, slot 2 sits at y = -176.
                    item.localPosition = i * new Vector3(0, -88, 0);
                    item.localScale = Vector3.one;
                    item.name = "tips_fuben_item" + i;
                }
                SetActive(item, true);
                //!设置图片
                resItem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResItemsList>(m_data.m_itemList[i].m_id) as ResItem;
                SetSprite(GetTrans(item, "ico"), resItem.icon);
                SetItemQulity(GetTrans(item, "frame"), resItem);
                //!属性
                SetLabel(GetTrans(item, "label2"), TortaDorTools.AssembleStr(new object[] { resItem.name, "×", m_data.m_itemList[i].m_num.ToString(), }));
            }
            else
            {
                if (item != null)
                {
                    SetActive(item, false);
                }
            }
        }

        //!设置背景大小
        Transform bg1tran = GetTrans(tipTrans, "bg1");
        UISprite bg1 = bg1tran.GetComponent<UISprite>();
        if (bg1 != null)
        {
            // With 3 items the height is 158 + 88*2 = 334 and the background moves down by 88.
            // With an empty list the height is 70 and it moves up 44.
            bg1.height = 158 + 88 * (int)(m_data.m_itemList.Count - 1);
            bg1tran.localPosition = new Vector3(0, -88, 0) * 0.5f * (int)(m_data.m_itemList.Count - 1);
        }

        // Setting the world position to the touch point and then reading localPosition converts
        // that point into the popup parent's space.
        tipTrans.position = m_data.m_touchTrans.position;
        Vector2 size = bg1tran.GetComponent<UISprite>().localSize;
        Vector3 pos = tipTrans.localPosition;
        if (m_data.m_dragCameraTrans != null)
        {
            // The drag camera's local offset, plus its parent's y, is removed so the popup follows
            // the scrolled content.
            pos = new Vector3(pos.x - m_data.m_dragCameraTrans.localPosition.x, pos.y - (m_data.m_dragCameraTrans.parent.localPosition.y + m_data.m_dragCameraTrans.localPosition.y), 0);
        }

        float offsetX = 0;
        float offsetY = 0;
        // The popup shifts toward x_value; for example, with width 300 and pos.x above x_value it
        // moves 150 left.
        if (pos.x > x_value)
        {
            offsetX = -size.x / 2;
        }
        else
        {
            offsetX = size.x / 2;
        }

        if (pos.y > y_value)
        {
            offsetY = -size.y / 2;
        }
        else
        {
            offsetY = size.y / 2;
        }
        
        // Subtracting bg1's local y undoes the background shift from above, adding 88 for three
        // items.
        tipTrans.localPosition = new Vector3(pos.x + offsetX, pos.y + offsetY - bg1tran.localPosition.y, 0);

        SetLabel(GetTrans("title"), m_data.m_title);
    }
}
