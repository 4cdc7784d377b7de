/// <summary>
/// 碎片详情
/// </summary>

using UnityEngine;
using System.Collections.Generic;

using zenrelin;

/// <summary>
/// Shows a fragment item and the copies where it can be obtained, letting the player jump to a
/// fightable one. InitWithItem must run before opening, since InitWindowDetail reads m_item.
/// </summary>
public class suipianWindow : WindowRoot
{
    // 打开时的 state: 从合成界面打开的, 关闭后回到装备描述
    enum suipianState
    {
        Normal = 0,
        CompoundUi = 1,
    }

    public suipianWindow() { }

    /// <summary>
    /// Static, so the item and copy ids set by InitWithItem are shared by every instance and
    /// persist between openings.
    /// </summary>
    private static ResItem m_item = null;
    //copy id 装备适用的副本ID
    private static List<int> m_copyIDLs = new List<int>();

    private TortaDorScollView m_fubenScroll;
    private List<Transform> m_transFormList;

    private GameObject m_prefab;

    /// <summary>
    /// The state passed to InitWindow; CompoundUi reopens the equipment description window with
    /// state 1 on close.
    /// </summary>
    int m_currentState = 0;
    
    
    Vector3 m_Vec = new Vector3(0, 78, 0);

	
	public override void InitWindow(bool open=true, int state=0)
    {
        InitCamera(open, true, -1);


        base.InitWindow(open,state);
        if (open)
        {
            m_currentState = state;
            InitWindowDetail();
        }
        
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
        m_prefab = (GameObject)ResourceMgr.InitAsset(RessType.RT_UIItem, "SuipianItem", RessStorgeType.RST_Never);

    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;

        base.HandleWidgetClick(gb);
        string s = gb.name;
        
        switch (s)
        {
            // Btn and bgBtn close the same way, Btn also logging; in Normal state nothing else
            // opens.
            case "Btn":
                {
                    CDebug.Log("Btn Clicked");
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.suipian_ui_window, false);
                    switch (m_currentState)
                    {
                        case (int)suipianState.CompoundUi:
                            {
                                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, true,1);
                            } break;
                    }


                }
                break;
            case "bgBtn":
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.suipian_ui_window, false);
                    switch (m_currentState)
                    {
                        case (int)suipianState.CompoundUi:
                            {
                                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, true,1);
                            }
                            break;
                    }


                }
                break;
            case "BgClick":
                {
                    // The row index is read from the parent row's name after the prefab name,
                    // since the row name is the prefab name plus its index.
                    int t_Index = int.Parse((gb.transform.parent as Transform).name.Substring(m_prefab.name.Length));

					// Clicks on locked copies do nothing. Otherwise this, the combine and
					// equipment description windows close and the copy window opens with the copy
					// id as its state.
					if (CFuBenSys.Instance. checkLevelCanFightByLevelId(m_copyIDLs[t_Index]))
					{
						InitWindow(false);
						
						TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Combain_ui_window, false);
						TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, false);
						
						TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.fuben_ui_window, true, m_copyIDLs[t_Index]);

					}
                }
                break;
        }	
    }

    void InitWindowDetail()
    {
        TortaDorUITools.SetSprite(GetTrans("EquipOne"), m_item.icon);
        TortaDorUITools.SetItemQulity(GetTrans("EquipOne").parent.Find("square"), m_item);
        TortaDorUITools.SetLabel(GetTrans("title"), m_item.name);
        SetActive(GetTrans("ScrollView"), true);
        // The scroll view is created on first display and reused afterwards.
        if (m_fubenScroll == null)
        {
            m_fubenScroll = new TortaDorScollView(GetTrans("ScrollView"), m_prefab, m_Vec, ScrollViewDirection.SVD_Vertical);
        }

        // With no copy ids the scroll view is hidden and the loop below never runs, so
        // m_transFormList is not read.
        if (m_copyIDLs.Count > 0)
        {
            m_transFormList = m_fubenScroll.GetScrollView(m_copyIDLs.Count);
        }
        else
        {
            SetActive(GetTrans("ScrollView"), false);
        }

        int t_index = 0;
        for (int i = 0; i < m_copyIDLs.Count; ++i)
        {
            t_index = i;
            Transform t_trans = m_transFormList[i];
            // Row names become prefab name plus index, e.g. index 2 gives the prefab name followed
            // by 2, which the BgClick handler parses back.
            m_transFormList[i].name = m_prefab.name + i;
            map map=GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResMapList>(m_copyIDLs[i]) as map;
            // Ids without a map entry hide their row but keep their index.
            if (map == null)
            {
                SetActive(t_trans, false);
                continue;
            }

			TortaDorUITools.SetSprite(GetTrans( t_trans,"Icon"), map.icon);
            TortaDorUITools.SetLabel(GetTrans(t_trans, "Describe"), map.name);
            
            
           


			// t_index always equals i here. Fightable rows are ungrayed and show the difficulty
			// text; others are grayed and show text 400004.
			if(CFuBenSys.Instance. checkLevelCanFightByLevelId(m_copyIDLs[t_index]))
			{
				TortaDorUITools.SetGray(GetTrans(t_trans, "BgClick"), false, true);
				TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(t_trans, "state"), "[f6b202]" + GetChapterHard(map.difficult));
			}
			else
			{
				TortaDorUITools.SetGray(GetTrans(t_trans, "BgClick"), true, true);
				TortaDorUITools.SetLabel(TortaDorUITools.GetTrans(t_trans, "state"), "[ffe1ad]" + TextData.GetText(400004));
			}
			

        }
    }

    /// <summary>
    /// Stores the item and replaces the copy id list with the one PackSys returns for it.
    /// </summary>
    public static void InitWithItem(ResItem item)
    {
        m_item = item;
        m_copyIDLs = PackSys.CreateInstance().GetCopyLsByItem(item);
    }

}
