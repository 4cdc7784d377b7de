/*
 * Shows a popup that compares a previous and a current suit bonus in one of three modes, chosen by
 * the state passed to InitWindow: 0 is the wash suit, 1 is the equip suit and 2 is the FuWen count
 * buff. Callers store both entries through the static setters, and InitWindowDetail reads them to
 * fill the two panels through the overloaded SetSuitDescribe. It then arms a timer that closes the
 * window. A static list of states acts as a queue: each close removes its head and reopens the
 * window with the next state.
 */
using System.Collections.Generic;
using UnityEngine;
using zenrelin;
public class EquipWashAchievementWindow : WindowRoot
{
    int m_state = 0;
    /// <summary>
    /// Queue of pending display states. A close removes element 0 and reopens the window with the
    /// new element 0, so the head is treated as the state now on screen.
    /// </summary>
    public static List<int> m_stateList = new List<int>();
    public static int m_achievementWindowIndex = 0;
    /// <summary>
    /// Raised on every close. The auto-close timer captures this value and closes only if it is
    /// unchanged. For example, if the window opens at 3 and the user clicks the background, the
    /// count becomes 4, so the old timer sees 3 != 4 and leaves a later showing open.
    /// </summary>
    int m_seq = 0;
	protected override void CreateWindow()
	{
		base.CreateWindow ();
		SetLabelForce ("return_label", 1537);
    }

    public override void InitWindow(bool open, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
        if (open)
        {
            m_state = state;
            InitWindowDetail(m_state);
        }
        else
        {
            // Runs on every close, before the queue advances to the next popup.
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshWeaponWindow, null);

            m_seq++;
            if (m_stateList.Count > 0)
            {
                // The queue is advanced only when it is non-empty, so closing with an empty list
                // just closes the window.
                m_stateList.RemoveAt(0);

                if (m_stateList.Count > 0)
                {
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_wash_achievement_ui_window, true, m_stateList[0]);
                }
            }
        }
    }

    /// <summary>
    /// Static and never cleared on close, so a later showing reuses these entries until a setter
    /// replaces them.
    /// </summary>
    static ResEquipWashSuit m_preWashSuit = null;
    static ResEquipWashSuit m_nowWashSuit = null;
    public static void SetShowWashSuitBuff(ResEquipWashSuit preWashSuit,ResEquipWashSuit nowWashSuit)
    {
        m_preWashSuit = preWashSuit;
        m_nowWashSuit = nowWashSuit;
    }

    static ResEquipSuitBuff m_preEquipSuit = null;
    static ResEquipSuitBuff m_nowEquipSuit = null;
    public static void SetShowEquipSuitBuff(ResEquipSuitBuff preEquipSuit, ResEquipSuitBuff nowEquipSuit)
    {
        m_preEquipSuit = preEquipSuit;
        m_nowEquipSuit = nowEquipSuit;
    }

    static ResFuWenNumBuff m_preFuWenSuit = null;
    static ResFuWenNumBuff m_nowFuWenSuit = null;
    public static void SetShowFuWenSuitBuff(ResFuWenNumBuff preFuWenSuit, ResFuWenNumBuff nowFuWenSuit)
    {
        m_preFuWenSuit = preFuWenSuit;
        m_nowFuWenSuit = nowFuWenSuit;
    }

    /// <summary>
    /// An early return for missing data also skips the timer, so the window stays open until the
    /// background is clicked. A state other than 0, 1 or 2 fills nothing but still arms the timer.
    /// </summary>
    void InitWindowDetail(int state)
    {
        if (state == 0)
        {
            if (NullUtil.IsNull(m_preWashSuit) || NullUtil.IsNull(m_nowWashSuit))
            {
                return;
            }
            SetSprite(GetTrans(GetTrans("label"), "label"), "ico_xiliandaren1");
            SetLabel(GetTrans("condition_label"), m_nowWashSuit.describe);
            SetSuitDescribe(GetTrans("attrroot1"), m_preWashSuit);
            SetSuitDescribe(GetTrans("attrroot2"), m_nowWashSuit);
        }
        else if (state == 1)
        {
            if (NullUtil.IsNull(m_preEquipSuit) || NullUtil.IsNull(m_nowEquipSuit))
            {
                return;
            }
            SetSprite(GetTrans(GetTrans("label"), "label"), "ico_zhuangbeidashi");
            SetLabel(GetTrans("condition_label"), m_nowEquipSuit.describe);
            SetSuitDescribe(GetTrans("attrroot1"), m_preEquipSuit);
            SetSuitDescribe(GetTrans("attrroot2"), m_nowEquipSuit);
        }
        else if (state == 2)
        {
            // Unlike modes 0 and 1, this mode stops only when both entries are null. A single null
            // side is allowed, and its panel shows the placeholder text from the FuWen overload.
            if (NullUtil.IsNull(m_preFuWenSuit) && NullUtil.IsNull(m_nowFuWenSuit))
            {
                return;
            }

            SetSprite(GetTrans(GetTrans("label"), "label"), "ico_fuwendashi");

            int num = 0;
            // The condition text is built from the player's owned count, the required number and
            // the condition. It takes these from the current entry, or from the previous one when
            // there is no current entry.
            if (NullUtil.IsNull(m_nowFuWenSuit))
            {
                num = CFuWenSys.Instance.GetSelfSameQualityFuWenNum(m_preFuWenSuit.condition);
                SetLabel(GetTrans("condition_label"), TextData.GetText(185061, num.ToString(), m_preFuWenSuit.number.ToString(), m_preFuWenSuit.condition.ToString()));
            }
            else
            {
                num = CFuWenSys.Instance.GetSelfSameQualityFuWenNum(m_nowFuWenSuit.condition);
                SetLabel(GetTrans("condition_label"), TextData.GetText(185061, num.ToString(), m_nowFuWenSuit.number.ToString(), m_nowFuWenSuit.condition.ToString()));
            }
            SetSuitDescribe(GetTrans("attrroot1"), m_preFuWenSuit);
            SetSuitDescribe(GetTrans("attrroot2"), m_nowFuWenSuit);
        }
        // The delay is the configured value divided by 1000.0f, so a stored 2500 gives 2.5f.
        int tempSeq = m_seq;
        TimerSys.Instance.AddTimerEventByLeftTime(delegate()
        {
            if (tempSeq == m_seq)
            {
                InitWindow(false);
            }
        }, ConstantsData.GetValue(810821) / 1000.0f);
    }

    void Update() {
		base.Update ();		
	}

    protected override void HandleWidgetClick(GameObject gb)
    {
        string wname = gb.name;

        // A click on the background button closes the window early. This also bumps the sequence,
        // which stops the pending timer.
        if ("bgBtn" == wname)
        {
            InitWindow(false);
        }
    } 

	protected override void OnFucus()
	{
		base.OnFucus ();			
	}

    /// <summary>
    /// An ID of zero or less means no wash suit, so the panel shows placeholder texts and a zero
    /// score. Otherwise the name comes from the buff looked up by addbuff. If that lookup fails,
    /// the method returns and the panel keeps its earlier labels.
    /// </summary>
    void SetSuitDescribe(Transform transRoot,ResEquipWashSuit washSuit)
    {
        string name = "";
        int zdl = 0;
        string buff_effect = "";
        string buff_desc = "";
        if (washSuit.ID <= 0)
        {
            name = "【" + TextData.GetText(192824) + "】";
            zdl = 0;
            buff_effect = TextData.GetText(192826);
            buff_desc = TextData.GetText(192825);
        }
        else
        {
            ResBuff buffRes = (ResBuff)(object)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResBuffList>(washSuit.addbuff);
            if (NullUtil.IsNull(buffRes))
                return;
            name = string.Format("【{0}】", buffRes.remark);
            zdl = washSuit.score;
            buff_effect = washSuit.describeRemark;
            buff_desc = TextData.GetText(103059, buffRes.remark);
        }
        // Each label gets a bracketed hex color prefix: one color for the name and description,
        // another for the score and effect.
        SetLabel(GetTrans(transRoot, "name"), "[ffe1ad]" + name);
        SetLabel(GetTrans(transRoot, "zdl"), "[05d300]" + TextData.GetText(192810, zdl.ToString()));
        SetLabel(GetTrans(transRoot, "buff_effect"), "[05d300]" + buff_effect);
        SetLabel(GetTrans(transRoot, "buff_desc"), "[ffe1ad]" + buff_desc);
    }

    /// <summary>
    /// Same layout as the wash overload, but a null ID marks an empty suit, and the placeholder
    /// effect text ends in "0%".
    /// </summary>
    void SetSuitDescribe(Transform transRoot, ResEquipSuitBuff equipSuit)
    {
        string name = "";
        int zdl = 0;
        string buff_effect = "";
        string buff_desc = "";
        if (equipSuit.ID == null)
        {
            name = "【" + TextData.GetText(192825) + "】";
            zdl = 0;
            buff_effect = TextData.GetText(191102) + "0%";
            buff_desc = TextData.GetText(192825);
        }
        else
        {
            ResBuff buffRes = (ResBuff)(object)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResBuffList>(equipSuit.addbuff);
            if (buffRes == null)
                return;
            name = string.Format("【{0}】", buffRes.remark);
            zdl = equipSuit.score;
            buff_effect = equipSuit.describeRemark;
            buff_desc = TextData.GetText(103059, buffRes.remark);
        }
        SetLabel(GetTrans(transRoot, "name"), "[ffe1ad]" + name);
        SetLabel(GetTrans(transRoot, "zdl"), "[05d300]" + TextData.GetText(192810, zdl.ToString()));
        SetLabel(GetTrans(transRoot, "buff_effect"), "[05d300]" + buff_effect);
        SetLabel(GetTrans(transRoot, "buff_desc"), "[ffe1ad]" + buff_desc);
    }

    /// <summary>
    /// The entry itself is checked for null, because mode 2 may pass a null side. The effect text
    /// shows the max HP and attack from the converted AttrData; for example, 120 and 35 give "+120"
    /// and "+35".
    /// </summary>
    void SetSuitDescribe(Transform transRoot, ResFuWenNumBuff fuwenSuit)
    {
        string name = "";
        int zdl = 0;
        string buff_effect = "";
        string buff_desc = "";
        if (fuwenSuit == null)
        {
            name = "【" + TextData.GetText(192825) + "】";
            zdl = 0;
            buff_effect = TextData.GetText(192812, "+0") + "  " + TextData.GetText(192811, "+0");
            buff_desc = TextData.GetText(192825);
        }
        else
        {
            name = string.Format("【{0}】", fuwenSuit.name);
            zdl = fuwenSuit.score;
            AttrData attrData = CFuWenSys.ResFuWenNumBufTransferAttrData(fuwenSuit);
            buff_effect = TextData.GetText(192812, "+" + attrData.m_maxHP.ToString()) + "  " + TextData.GetText(192811, "+" + attrData.m_attack.ToString());
            buff_desc = fuwenSuit.describe;
        }
        SetLabel(GetTrans(transRoot, "name"), "[ffe1ad]" + name);
        SetLabel(GetTrans(transRoot, "zdl"), "[05d300]" + TextData.GetText(192810, zdl.ToString()));
        SetLabel(GetTrans(transRoot, "buff_effect"), "[05d300]" + buff_effect);
        SetLabel(GetTrans(transRoot, "buff_desc"), "[ffe1ad]" + buff_desc);
    }
}
