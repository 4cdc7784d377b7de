/*
 * Runs the gem compose dialog, in which four gems of one level become one gem of the next level
 * (current ID plus one). Money is always charged, and diamonds can stand in for missing gems when
 * the select box is ticked. InitWindowDetail gets the gem ID from CGemstoneSys. InitGemItemPara
 * then lays out the four slots and works out composeIsNeedDiamond and composeNeedDiamondNum, which
 * ResourceIsEnough and sendComposeReq read later. The static comType decides what a compose click
 * does: HoleCompose adds one gem to the pack count and only raises an event, while BagCompose
 * sends a server request. Both paths set m_isShowComposeFX, and that flag blocks closing and
 * further requests until DisableFX runs two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;
public class HandleGemsSecWindow : WindowRoot
{
    public enum ComposeType
    {
        None,
        HoleCompose,                    //地图上镶嵌宝石窗口
        BagCompose,                     //背包中合成
    }

    /// <summary>
    /// Being static, this is not reset by InitWindow, so it keeps whichever mode was last assigned.
    /// In HoleCompose the slot layout, the compose count and the compose check all add one gem to
    /// the pack total.
    /// </summary>
    public static ComposeType comType = ComposeType.None;

    private int m_curLevelGemID;                    //合成的宝石ID
    private bool m_isAllSelect = false;
    private ResGemsItem m_curLevelGemItem = null;
    private ResGemsItem m_nextLevelGemItem = null;
    /// <summary>
    /// True from a compose until DisableFX runs. While it is set, close clicks and sendComposeReq
    /// return early.
    /// </summary>
    private bool m_isShowComposeFX = false;
    private Transform m_diamondNum;
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
        if (open)
        {
            InitWindowDetail();
        }
    }
    public override void ClearEventHandler()
    {
        base.ClearEventHandler();

    }
    protected override void CreateWindow()
    {
        base.CreateWindow();
        InitTransform();
        if (LocalSys.Instance.IsArab)
        {
            SetLabelForce("text_label", 501124);
        }
        else
        {
            SetLabelForce("text_label", 500135);
        }        
    }

    private Transform m_selectBox;
    /// <summary>
    /// 初始化变量引用
    /// </summary>
    private void InitTransform()
    {
        m_selectBox = GetTrans("select_box");
        m_diamondNum = GetTrans(GetTrans("diamond"),"value");
    }

    /// <summary>
    /// 初始化界面
    /// </summary>
    private void InitWindowDetail()
    {
        m_curLevelGemID = GameRoot.GetGameSystem<CGemstoneSys>().GetComposeID();
        m_curLevelGemItem = GameRoot.GetGameSystem<CGemstoneSys>().GetGemsItemByID(m_curLevelGemID);
        // The result gem is looked up as the current ID plus one. If that lookup returns null, the
        // title keeps its previous text.
        m_nextLevelGemItem = GameRoot.GetGameSystem<CGemstoneSys>().GetGemsItemByID(m_curLevelGemID + 1);
        if (m_nextLevelGemItem != null)
        {
            SetLabel(GetTrans("txt_title"), TextData.GetText(400141) + m_nextLevelGemItem.name);
        }
        // This must run before any compose click, because it sets the diamond flag and cost that
        // ResourceIsEnough and sendComposeReq depend on.
        InitGemItemPara();
        setCanComposeNum();
        SetBoxIsSelect(is_selectBox);
    }

    /// <summary>
    /// Shows how many composes the held gems allow, using integer division by four. For example, 9
    /// bag gems give 2, and 7 gems in HoleCompose give (7+1)/4 = 2. A positive result gets one
    /// colour code and zero gets another.
    /// </summary>
    private void setCanComposeNum()
    {
        var tempNum = 0;
        if (comType == ComposeType.HoleCompose)
        {
            tempNum = (PackSys.CreateInstance().GetItemByID(m_curLevelGemID).num + 1) / 4;
        }
        else
        {
            tempNum = PackSys.CreateInstance().GetItemByID(m_curLevelGemID).num / 4;
        }
        
        var color = tempNum > 0 ? "[f6b202]" : "[ff0e0e]";
        SetLabel(GetTrans("txt_compose_num"), color + tempNum);
    }

    /// <summary>
    /// Both are recomputed on every layout. The cost is the sum of the gem's value over each slot
    /// that has no gem to fill it.
    /// </summary>
    private bool composeIsNeedDiamond = false;
    private int composeNeedDiamondNum = 0;
    //设置底部宝石显示
    private void InitGemItemPara()
    {
        composeIsNeedDiamond = false;
        composeNeedDiamondNum = 0;
        int showCount = 0;
        if (comType == ComposeType.HoleCompose)
        {
            showCount = PackSys.CreateInstance().GetItemByID(m_curLevelGemID).num + 1;
        }
        else
        {
            showCount = PackSys.CreateInstance().GetItemByID(m_curLevelGemID).num;
        }
        if (showCount > 4)
        {
            showCount = 4;
        }
        Transform tTrans = GetTrans("item1");
        
        ResItem curGemRes = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_curLevelGemID);
        ResItem nextLevelGemRes = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(m_curLevelGemID + 1);
        // Slots 1 to showCount are drawn as owned gems and the rest as locked, greyed and costed
        // in diamonds. For example, with 2 gems in the bag, slots 3 and 4 are locked and the cost
        // is 2 × curGemRes.value.
        for (int i = 1; i <= 4; i++)
        {
            Transform tTran = GetTrans(tTrans, "frame" + i);
            InitGemItem(tTran, curGemRes);
            if (i <= showCount)
            {
                SetGray(GetTrans(tTran, "ico"), false);
                SetActive(GetTrans(tTran, "lock"), false);
                CheckGemIsCanShow(tTran, curGemRes, true, GetTrans(tTran, "ico"));
            }
            else
            {
                composeIsNeedDiamond = (true);
                composeNeedDiamondNum += curGemRes.value;
                var ts = GetTrans(tTran, "ico");
                SetSprite(ts, curGemRes.icon);
                SetGemColor(ts, curGemRes.color, curGemRes);
                SetGray(GetTrans(tTran, "ico"), true);
                SetActive(GetTrans(tTran, "lock"), true);
                LoadIcon(GetTrans(tTran, "quality"), "frame_skill_level1");
            }
        }
        InitGemItem(GetTrans(GetTrans("item2"), "frame"), nextLevelGemRes, true);
        SetLabel(GetTrans(GetTrans("money"), "value"), m_curLevelGemItem.nextgold);        
        SetLabel(m_diamondNum,composeNeedDiamondNum);

        // The all-compose button appears only in BagCompose, and only when no slot is locked, that
        // is, when at least four gems are held.
        if (comType == ComposeType.HoleCompose)
        {
            SetActive(GetTrans("btn_all_select"), false);
        }
        else
        {
            SetActive(GetTrans("btn_all_select"), !composeIsNeedDiamond);
        }
        
        // Re-enables the compose button, which the HoleCompose click greys out and disables.
        SetGray(GetTrans("btn_compose"), false);
        GetTrans("btn_compose").GetComponent<BoxCollider>().enabled = true;
        
    }


    private void InitGemItem(Transform trans, ResItem item, bool showQuality = false)
    {
        Transform icon = GetTrans(trans, "ico");
        if (item != null)
        {
            SetSprite(icon, item.icon);
        }
        InitToolShowItem(trans, item, false);
        CheckGemIsCanShow(trans, item, true, GetTrans(trans, "ico"));
        if (showQuality)
        {
            SetItemQulity(GetTrans(trans, "quality"), item);
        }
        else
        {
            setGemQuality(GetTrans(trans, "quality"), item);
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb, false))
        {
            return;
        }
        base.HandleWidgetClick(gb);
        string gbName = gb.name;
        switch (gbName)
        {
            case "btn_compose":
                if (comType == ComposeType.HoleCompose)
                {
                    // Hole mode sends no request here. It passes the diamond choice in an event
                    // and closes the window after two seconds, while DisableFX clears the effect
                    // after the same delay.
                    if (!ResourceIsEnough(PackSys.CreateInstance().GetItemByID(m_curLevelGemID).num + 1))
                    {
                        return;
                    }
                    SetGray(GetTrans("btn_compose"), true);
                    GetTrans("btn_compose").GetComponent<BoxCollider>().enabled = (false);
                    PlayUISound(EnumUISounds.UI_Synthesis_Gem_1);
                    m_isShowComposeFX = true;
                    SetActive(GetTrans("fx_baoshixitong_hecheng"), true);
                    Invoke("DisableFX", 2f);
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_GemMainWindowHoleRefresh, is_selectBox && composeIsNeedDiamond);
                    TimerSys.Instance.AddTimerEventByLeftTime(() =>
                    {
                        InitWindow(false);

                    }, 2);
                }
                else
                {
                    // Bag mode checks against the pack count alone. The effect, the refresh event
                    // and the reward window all wait for the reply in sendComposeReq.
                    if (!ResourceIsEnough(PackSys.CreateInstance().GetItemByID(m_curLevelGemID).num))
                    {
                        return;
                    }
                    sendComposeReq(m_curLevelGemID);
                }
                break;
            case "btn_close":
            case "bg_blk":
                if (m_isShowComposeFX)
                {
                    return;
                }
                InitWindow(false);
                break;
            case "btn_all_select":

                if (!ResourceIsEnough(PackSys.CreateInstance().GetItemByID(m_curLevelGemID).num))
                {
                    return;
                }
                sendComposeReq(m_curLevelGemID, true);
                break;
            case "select_box":
                // The box state survives closing and reopening, because InitWindowDetail reapplies
                // is_selectBox rather than resetting it.
                is_selectBox = !is_selectBox;

                SetBoxIsSelect(is_selectBox);
                break;
        }
    }

    private void sendComposeReq(int gemID, bool isAll = false)
    {
        if (m_isShowComposeFX)
        {
            return;
        }
        CSPackageBody body = new CSPackageBody();
        CSGemCompunndReq compundReq = new CSGemCompunndReq();
        compundReq.id = gemID;
        compundReq.isAll = isAll;
        // True only when the box is ticked and at least one slot lacks a gem.
        compundReq.isDiamond = is_selectBox && composeIsNeedDiamond;
        body.gemCompundReq = compundReq;

        // These counts are read when the request is sent, not in the reply. For compose-all, 9
        // gems give sourceNum 8 and targetNum 2.
        var sourceTotalNum = PackSys.CreateInstance().GetItemByID(m_curLevelGemID).num;
        var sourceNum = sourceTotalNum - sourceTotalNum % 4;

        var targetNum = sourceTotalNum / 4;

        SendNetRequest(CS_CMD.CS_LOGIC_CMD_GEM_COMPOUND, body, msg =>
        {
            if (!isAll)
            {
                // A single compose reports at most 4 gems used and 1 gained. For example, 9 gems
                // give 4. With 2 gems and diamonds, sourceNum starts at 2 − 2 % 4 = 0 and falls
                // back to the total, 2.
                sourceNum = sourceNum >= 4 ? 4 : sourceTotalNum;
                targetNum = 1;
            }

            var sourceGemInfo = new CGemstoneSys.CGemComposeItem(m_curLevelGemID, sourceNum);
            var targetGemInfo = new CGemstoneSys.CGemComposeItem(m_nextLevelGemItem.ID, targetNum);

            PlayUISound(EnumUISounds.UI_Synthesis_Gem_1);
            GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_GemMainWindowRefresh, sourceGemInfo, targetGemInfo);
            m_isShowComposeFX = true;
            SetActive(GetTrans("fx_baoshixitong_hecheng"), true);
            Invoke("DisableFX", 2f);
            // The reward window opens after the same two-second delay that DisableFX uses.
            StartCoroutine(ShowObtainItemWindow(m_nextLevelGemItem.ID, targetNum));
        });
    }

    /// <summary>
    /// Invoke calls this by name, so the string passed to it must match. It re-reads pack counts,
    /// redraws the slots and the compose number, and then lets clicks and requests through again.
    /// </summary>
    private void DisableFX()
    {
        setCanComposeNum();
        InitGemItemPara();
        SetActive(GetTrans("fx_baoshixitong_hecheng"), false);
        m_isShowComposeFX = false;
    }

    private IEnumerator ShowObtainItemWindow(int id,int num)
    {
        yield return new WaitForSeconds(2f);
        List<RewardItem> items = new List<RewardItem>();
        RewardItem item = new RewardItem(id, num);
        items.Add(item);
        HandleTaskResultWindow.m_cbk = null;
        UITempDataPool.InsetData(EnumUITempData.ETD_RewardData, new RewardData("", items));
        TortaDorWindowEnum m_the_window_need_open_id = TortaDorWindowEnum.wancheng_ui_window;
        TortaDorWindowMgr.Instance.SetWindowStatus(m_the_window_need_open_id, true);
    }

    /// 
    /// 设置宝石的品质显示
    /// 
    private void setGemQuality(Transform trans, ResItem item)
    {
        // Uses the x component of GetQualityByAdvLevel's result as the level number in the frame
        // icon name.
        LoadIcon(trans, "frame_skill_level" + GetQualityByAdvLevel(item.quality).x);
    }

   

    private bool is_selectBox = false;

    private void SetBoxIsSelect(bool box_state)
    {
        SetActive(GetTrans(m_selectBox, "ico"), box_state);
    }

    /// <summary>
    /// Checks gem count, then money, then diamonds, and stops at the first shortfall with its own
    /// tip or handler. Fewer than four gems pass only when the box is ticked and a diamond cost
    /// exists. The diamond test runs whenever the box is ticked, but with no locked slot it
    /// compares against a cost of zero.
    /// </summary>
    private bool ResourceIsEnough(int curGemNum)
    {
        if ( (curGemNum < 4) )
        {
            if (!(is_selectBox && composeIsNeedDiamond))
            {
                WindowRoot.ShowTips(100501);
                return false;
            }
        }
        if (PackSys.CreateInstance().GetMoney() < m_curLevelGemItem.nextgold)
        {
            HandleCoinNotEngough();
            return false;
        }
        if (is_selectBox && PackSys.CreateInstance().GetDiamond() < composeNeedDiamondNum)
        {
            HandleDiamondNotEngough();
            return false;
        }
         
        return true;
       
    }

}
