/*
 * Drives the item-combine window: a static item set by InitByItem decides which recipe from the
 * compose table is shown, and InitWindowDetail lays out up to three material slots plus a gold
 * cost from that recipe. The single and multi combine buttons work out how many combines the bag
 * can afford, then either raise a pet-system event for type 31 items or send a bag compose request
 * whose reply shows a success tip. Static lookups build, once each, a material-to-recipe index and
 * a rune recipe index that other code can query without opening the window.
 */
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class CombainWindow : WindowRoot
{
    /// <summary>
    /// Shared by every instance and set through InitByItem; it must be set before the window opens,
    /// or InitWindowDetail draws nothing.
    /// </summary>
    static zenrelin.ResItem m_item;
    /// <summary>
    /// Recipe loaded by the last InitWindowDetail call; HandleWidgetClick reads it to map a clicked
    /// slot to a cost entry.
    /// </summary>
    zenrelin.Compose compositem;

    /// <summary>
    /// Reverse index from a material id to every recipe that lists it, filled lazily by
    /// InitComposeDic.
    /// </summary>
    private static Dictionary<int, List<Compose>> m_composeDic;
    /// <summary>
    /// Rune recipes keyed by the id of their first cost entry.
    /// </summary>
    private static Dictionary<int, Compose> m_composeFuWenDic;

    public static void InitByItem(zenrelin.ResItem item)
    {
        m_item = item;
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        // The camera is set up before the base window init, and the contents are filled only when
        // the window is being opened.
        InitCamera(open);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }

    protected override void OnFucus()
    {
        base.OnFucus();
        // Refilling on focus keeps the owned/needed counts current after bag changes made in other
        // windows.
        InitWindowDetail();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (CheckBtnCanClick(gb) == false)
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string widgetname = gb.name;
        // Stays -1 for buttons that are not material slots, so the lookup at the end of the method
        // is skipped for them.
        int eqtype = -1;
        switch (widgetname)
        {
            case "Btn":
                {
                    ClickComposeOneBtn();
                }
                break;
            case "bgBtn":
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Combain_ui_window, false);
                }
                break;
            case "input_equip_0":
                {
                    eqtype = 0;
                }
                break;
            case "input_equip_1":
                {
                    eqtype = 1;
                }
                break;
            case "input_equip_2":
                {
                    eqtype = 2;
                }
                break;
            case "multi_btn":
                {
                    ClickComposeMultiBtn();
                }
                break;
        }

        // The last cost entry is the gold cost, so a slot index equal to it is moved back one.
        // With three cost entries and two materials, slot 2 (which shows cost[1] in that layout)
        // gives 2, becomes 1, and opens cost[1].
        if (eqtype == compositem.cost.Count - 1)
        {
            eqtype--;
        }

        if (eqtype >= 0)
        {
            zenrelin.ResItem m_info = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(compositem.cost[eqtype].id) as ResItem;
            EquipDescribWindow.InitWindowByEquip(EquipType.Jinjie, m_info, null, 1);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, true);
        }
    }

    /// <summary>
    /// 一键合成
    /// </summary>
    private void ClickComposeMultiBtn()
    {
        // A value of -1 means a material is short (a tip has already been shown), so nothing is
        // sent.
        int nNum = GetCanCombainNum();
        if (nNum <= 0)
        {
            return;
        }

        // Type 31 items are handed to the pet system as an event carrying the affordable count,
        // instead of a bag request.
        if (m_item.type == 31)
        {
            EventSys.Instance.AddEventNow(EEventType.PetSys_EquipAutoComose, m_item.ID, nNum);
            return;
        }

        tortador.CSPackageBody sentMsg = new tortador.CSPackageBody();
        sentMsg.autoBagComposeReq = new tortador.CSBagAutoComposeReq();
        sentMsg.autoBagComposeReq.id = m_item.ID;
        sentMsg.autoBagComposeReq.num = nNum;
        sentMsg.autoBagComposeReq.source = 148;

        // The success handler runs only from the server reply and is told the requested count, not
        // a count read from the reply.
        WindowRoot.SendNetRequest(tortador.CS_CMD.EQMT_BAG_AUTOCOMPOSE_REQ, sentMsg, (SCPackage msg) =>
        {
            ShowComposeSucc(nNum);
        });

    }

    private void ClickComposeOneBtn()
    {
        int nNum = GetCanCombainNum();
        if (nNum <= 0)
        {
            return;
        }
        // As with the multi button, type 31 items go through a pet-system event, and in that
        // branch no success tip is shown here.
        if (m_item.type == 31)
        {
            EventSys.Instance.AddEventNow(EEventType.PetSys_EquipCompose, m_item.ID);
        }
        else
        {
            tortador.CSPackageBody sentMsg = new tortador.CSPackageBody();
            sentMsg.bagComposeReq = new tortador.CSBagComposeReq();
            sentMsg.bagComposeReq.id = m_item.ID;

            WindowRoot.SendNetRequest(tortador.CS_CMD.EQMT_BAG_COMPOSE_REQ, sentMsg, (SCPackage msg) =>
            {
                ShowComposeSucc();
            });
        }

        CDebug.Log("CombainBtn Clicked");
    }

    private void ShowComposeSucc(int nNum = 1)
    {
        // The describe window is moved back to the origin and closed before the pack window is
        // refreshed.
        Transform tt = TortaDorUITools.GetTrans(transform.parent, "EquipDescrib_ui_window");
        if (tt != null)
        {
            tt.localPosition = new Vector3(0, 0, 0);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.EquipDescrib_ui_window, false);
        }

        WindowRoot window = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.pack_ui_window);
        // An open pack window is reopened with the open state it already had, so its contents
        // refresh without changing its tab.
        if (window != null && window.m_open)
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pack_ui_window, true, window.m_selfOpenState);
        }
        if (m_item.type != 22)
        {
            m_eventSystem.AddEvent(EEventType.UI_Msg_RefreshWeaponWindow);
        }
        
        // Reopening this window runs its own refresh, then the tip is spawned on top.
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.Combain_ui_window, true);

        SetTipData(m_item, nNum);
    }

    /// <summary>
    /// Returns the smallest have/need ratio over all cost entries with a positive need, the gold
    /// entry included. Example: needing 3 ore with 10 owned and 2 gems with 5 owned gives min(3, 2)
    /// = 2. It returns -1 if any entry is short, or if no entry has a positive need.
    /// </summary>
    private int GetCanCombainNum(bool bShowTips = true)
    {
        Compose combine = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResComposeList>(m_item.ID) as Compose;
        int nOut = -1;
        BagItem baginfo = null;
        for (int id = 0; id < combine.cost.Count; ++id)
        {
            if (combine.cost[id].num <= 0)
            {
                continue;
            }
            baginfo = PackSys.CreateInstance().GetItemByID(combine.cost[id].id);
            if (combine.cost[id].num > baginfo.num)
            {
                CDebug.Log("not enough metirial");
                if (bShowTips)
                {
                    // 金币不够
                    if (combine.cost[id].id != (int)ConstantsData.GetValue(EnumConstants.EC_CoinID))
                        WindowRoot.ShowTips("[ff0e0e]" + TextData.GetText(EnumText.ET_WS_NOTMETIAL));
                    else
                        WindowRoot.HandleCoinNotEngough();
                }
                return -1;
            }
            // Integer division, so partial sets are dropped: 5 owned at 2 each gives 2.
            int nCurNeeded = baginfo.num / combine.cost[id].num;
            if (nOut < 0 || nCurNeeded < nOut)
            {
                nOut = nCurNeeded;
            }
        }
        return nOut;
    }

    private void InitWindowDetail()
    {
        if (m_item == null)
        {
            return;
        }
        //左边产物
        LoadIcon(GetTrans("output_equip_ico"), m_item.icon);
        SetItemQulity(GetTrans("output_equip_frame"), m_item);
        SetLabel(GetTrans("title"), m_item.name);

        // The last cost entry is the gold price; only the entries before it are materials.
        compositem = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResComposeList>(m_item.ID) as Compose;
        if (compositem != null)
        {
            int nCount = 0;
            List<int> posLs = new List<int>();

            //材料个数
            for (int i = 0; i < compositem.cost.Count - 1; i++)
            {
                if (compositem.cost[i].num > 0)
                {
                    nCount += 1;
                }
            }


            //三个材料的位置
            switch (nCount)
            {
                case 1:
                    {
                        SetActive(GetTrans("input_0"), false);
                        SetActive(GetTrans("input_1"), true);
                        posLs.Add(1);
                        SetActive(GetTrans("input_2"), false);
                    }
                    break;
                case 2:
                    {
                        SetActive(GetTrans("input_0"), true);
                        posLs.Add(0);
                        SetActive(GetTrans("input_1"), false);
                        SetActive(GetTrans("input_2"), true);
                        posLs.Add(2);
                    }
                    break;
                case 3:
                    {
                        SetActive(GetTrans("input_0"), true);
                        posLs.Add(0);
                        SetActive(GetTrans("input_1"), true);
                        posLs.Add(1);
                        SetActive(GetTrans("input_2"), true);
                        posLs.Add(2);
                    }
                    break;

            }

            // posIndex advances only for materials with a positive need, so it stays in step with
            // posLs, while i walks every cost entry.
            for (int i = 0, posIndex = 0; i < compositem.cost.Count - 1; i++)
            {
                SetActive(GetTrans("tips_" + i), false);
                if (compositem.cost[i].num > 0)
                {
                    zenrelin.ResItem item = GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(compositem.cost[i].id) as ResItem;
                    BagItem bagitem = PackSys.CreateInstance().GetItemByID(compositem.cost[i].id);
                    LoadIcon(GetTrans("input_equip_" + posLs[posIndex]), item.icon);
                    SetItemQulity(GetTrans("input_equip_" + posLs[posIndex]).parent.Find("square" + posLs[posIndex]), item);
                    // The owned count is green when it covers the need and red when it does not;
                    // the needed count is always amber.
                    if (bagitem.num >= compositem.cost[i].num)
                    {
                        SetLabel(GetTrans("input_equip_cost_" + posLs[posIndex]), "[05d300]" + bagitem.num + "/[f6b202]" + compositem.cost[i].num);
                    }
                    else
                    {
                        SetLabel(GetTrans("input_equip_cost_" + posLs[posIndex]), "[ff0e0e]" + bagitem.num + "/[f6b202]" + compositem.cost[i].num);
                    }

                    posIndex++;
                }
            }

            SetLabel(GetTrans("cost_gold"), compositem.cost[compositem.cost.Count - 1].num);
        }
    }

    private void SetTipData(zenrelin.ResItem info, int nNum = 1)
    {
        // A new tip object is instantiated under drop_tip_root on every success and is only
        // hidden, by SetTweenEndFunc, when its tween ends.
        GameObject gb = ResourceMgr.GetInstantiateAsset(RessType.RT_UIItem, "combain_tip", RessStorgeType.RST_Never, false) as GameObject;
        Transform localTran = gb.transform;
        localTran.parent = GetTrans("drop_tip_root");
        localTran.localPosition = Vector3.zero;
        localTran.localScale = Vector3.one;

        if (info != null && localTran != null)
        {
            SetActive(localTran, true);

			string start = TextData.GetText(EnumText.ET_CombainSucc);
			// Arabic layout builds the text through AssembleStr; other languages concatenate
			// prefix, quality colour, name and "X" count directly.
			if (LocalSys.Instance.IsArab)
			{
				SetLabel(GetTrans(localTran, "name"), TortaDorTools.AssembleStr(start, WindowRoot.GetqulityColor(info.quality) + TortaDorTools.AssembleStr(info.name, " ", "X", nNum.ToString()) + "[-]"));
			}else{
				string str = start + WindowRoot.GetqulityColor(info.quality) + info.name + " " + "X" + nNum;

				Transform labelTran = GetTrans(localTran, "name");
				SetLabel(labelTran,str);
			}
            PlayTweensInChildren(localTran,true);
        }

        // Hooks the end of the tip animation even when info is null.
        SetTweenEndFunc(localTran);
    }

    private void SetTweenEndFunc(Transform trans)
    {
        // Only the first tweener found is used; its existing finish handlers are cleared so that
        // hiding the tip is its one callback.
        UITweener[] comps = trans.GetComponentsInChildren<UITweener>();
        if (comps != null && comps.Length > 0)
        {
            comps[0].onFinished.Clear();
            comps[0].onFinished.Add(new EventDelegate(() =>
            {
                SetActive(trans, false);
            }));
        }
    }

    /// <summary>
    /// Runs once: later calls return at once because the dictionary is no longer null.
    /// </summary>
    private static void InitComposeDic()
    {
        if (m_composeDic != null)
        {
            return;
        }

        m_composeDic = new Dictionary<int, List<Compose>>();
        Dictionary<object, ProtoBuf.IExtensible> tbInst = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResComposeList>();
        foreach (var entry in tbInst)
        {
            zenrelin.Compose compose = entry.Value as zenrelin.Compose;
            for (int i = 0; i < compose.cost.Count; i++)
            {
                // Cost ids 0 and 100000 are not indexed. A recipe that lists the same id twice is
                // added to that id's list twice.
                if (compose.cost[i].id == 0 || compose.cost[i].id == 100000)
                {
                    continue;
                }
                if (m_composeDic.ContainsKey(compose.cost[i].id))
                {
                    m_composeDic[compose.cost[i].id].Add(compose);
                }
                else
                {
                    List<Compose> ls = new List<Compose>();
                    ls.Add(compose);
                    m_composeDic.Add(compose.cost[i].id, ls);
                }
            }
        }
    }

    public static Compose GetComposeByDebrisID(int id)
    {
        InitComposeDic();

        if (m_composeDic.ContainsKey(id))
        {
            // Returns the first recipe found for this material, in the table's enumeration order.
            return m_composeDic[id][0];
        }
        return null;
    }

    public static List<Compose> GetComposeLsByMatID(int id)
    {
        InitComposeDic();

        if (m_composeDic.ContainsKey(id))
        {
            // Returns the cached list itself, so a caller that changes it changes the shared
            // index.
            return m_composeDic[id];
        }
        return null;
    }

    public static Compose GetComposeFuWenByDebrisID(int id)
    {
        if (NullUtil.IsNull(m_composeFuWenDic))
        {
            m_composeFuWenDic = new Dictionary<int, Compose>();
            Dictionary<object, ProtoBuf.IExtensible> tbInst = GameRoot.GetGameSystem<ResourceSys>().GetTable<ResComposeFuWenList>();
            foreach (var entry in tbInst)
            {
                zenrelin.Compose compose = entry.Value as zenrelin.Compose;
                // When several rune recipes share a first cost id, the first one enumerated is
                // kept.
                if (!m_composeFuWenDic.ContainsKey(compose.cost[0].id))
                {
                    m_composeFuWenDic.Add(compose.cost[0].id, compose);
                }
            }
        }

        if (m_composeFuWenDic.ContainsKey(id))
        {
            return m_composeFuWenDic[id];
        }
        return null;
    }
}
