/*
 * Drives the timed parts of the combat HUD: the level countdown and its pause requests to the
 * server, the level-name banner, the row of small buff icons, floating buff text, skill cooldown
 * covers and the card-call buttons. Buff icons live in fixed child slots named smallBuffIcon0,
 * smallBuffIcon1 and upward under smallBuffRoot. m_buffList holds the tracked buffs with their UI
 * start times, and m_buffIconDic maps each buff id to the slot showing it. InitClearBuffIco adds
 * buffs and places their icons after a delay, and UpdateBuffState blinks and retires them by
 * elapsed time. The move and swap helpers keep slots packed from the left, while UpdateCDList and
 * UpdateConsumeSkill refresh covers through SetCD and SetGray caches gray state per node name.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using tortador;

public partial class HandlePlayWindow : WindowRoot
{
    /// <summary>
    /// 倒计时动画
    /// </summary>
    /// <param name="isPlay"></param>
    void limitTimeLabelActionScaleBig(bool isPlay)
    {
        // Only the first tweener found under the timer label is restarted; Play(true) runs it
        // forward from its reset start and Play(false) runs it in reverse.
        UITweener[] tween = GetTrans(GetTrans("timer"), "label").GetComponentsInChildren<UITweener>();
        if (tween != null && tween.Length > 0)
        {
            tween[0].ResetToBeginning();
            tween[0].Play(isPlay);
        }
    }

    void setLevelLimitTimePara(float limitTime, int timeType)
    {
        labelActionFlag = false;
        if (limitTime > 0)
        {
            m_timeType = timeType;
            m_limitTime = limitTime;
            // The end time is the timer system's current value plus the limit truncated to a whole
            // number, so both must use the same unit; for example, current 5000 and limit 90.7
            // give 5090.
            m_endTime = GameRoot.GetGameSystem<TimerSys>().GetCurrentDateTimeLong() + (long)m_limitTime;
            SetActive(GetTrans("timer"), true);
            m_isLevelLimitOpen = true;
            // Type 0 shows the clock icon, and any other type shows the title text instead; the
            // two nodes are always toggled as a pair.
            if (timeType == 0)
            {
                SetActive(GetTrans("TimerIcon"), true);
                SetActive(GetTrans("txt_time_title"), false);
            }
            else
            {
                SetActive(GetTrans("txt_time_title"), true);
                SetActive(GetTrans("TimerIcon"), false);
            }
        }
        else
        {
            // A limit of zero or less only hides the timer node; m_isLevelLimitOpen and the stored
            // times keep their previous values.
            SetActive(GetTrans("timer"), false);
        }
        // The team-dungeon level label is refreshed whether or not a limit was set, joining the
        // activity name with the current pass number wrapped between two localized texts.
        if (GameState.GetGameType() == GameType.TYPE_TeamFuBen)
        {
            int level = GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurrentPass();
            Transform tran = GetTrans(m_teamRootTrans, "txt_levelname");
            SetLabel(tran, TortaDorTools.AssembleStr("[ffe1ad]" + GameRoot.GetGameSystem<CTeamFuBenSys>().GetCurActivityInfo().name, "[f6b202]" + TortaDorTools.AssembleStr(TextData.GetText(400113), level, TextData.GetText(400114))));
        }
    }
    /// <summary>
    /// 设置复活倒计时状态
    /// </summary>
    void setReviveLimitTimeStatus(bool isRevive)
    {
        SetActive(GetTrans("timer"), isRevive);
        // Showing the timer for revive also marks the level limit as open, so the same timer node
        // and flag serve both countdowns.
        m_isLevelLimitOpen = isRevive;
    }
    /// <summary>
    /// 设置关卡倒计时状态
    /// </summary>
    /// <param name="isPause"></param>
    void setLevelLimitTimeStatus(bool isPause)
    {
        // Pause and resume both stop attacking first; the server request carries status 1 for
        // pause and 2 for resume.
        m_pasueLevelLimitTime = isPause;
        if (isPause)
        {
            SetAttackFalse();
            sendPauseFightReq(1);
        }
        else
        {
            SetAttackFalse();
            sendPauseFightReq(2);
        }
    }
    /// <summary>
    /// 发送暂停战斗信息
    /// </summary>
    /// <param name="isPause"></param>
    void sendPauseFightReq(int isPause)
    {
        // Team dungeons, guild dungeons, escort and guild war send no pause request, so in those
        // modes only the caller's local changes apply.
        if (GameState.GetGameType() == GameType.TYPE_TeamFuBen || GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_Guild_FuBen || GameState.GetGameType() == GameType.TYPE_YunBiao || GameRoot.GetGameSystem<CFightInfoSys>().getFightType() == FightType.TYPE_GuildWar)
        {
            return;
        }
        CSPackageBody packMsg = new CSPackageBody();
        CSPworldPauseReq pauseReq = new CSPworldPauseReq();
        pauseReq.status = isPause;
        // The request type is chosen from the current fight type: dungeon 1, the money, exp and
        // equip activities 2, expedition 3, protect-girl 4, tower 6; fight types not listed leave
        // it unassigned.
        FightType temState = GameRoot.GetGameSystem<CFightInfoSys>().getFightType();
        if (temState == FightType.TYPE_Fuben)
        {
            pauseReq.type = 1;
        }
        else if (temState == FightType.TYPE_Activity_Money || temState == FightType.TYPE_Activity_Exp || temState == FightType.TYPE_Activity_Equip)
        {
            pauseReq.type = 2;
        }
        else if (temState == FightType.TYPE_Activity_Protect_Girl)
        {
            pauseReq.type = 4;
        }
        else if (temState == FightType.TYPE_Activity_Expedition)
        {
            pauseReq.type = 3;
        }
        else if (temState == FightType.TYPE_Guild_FuBen)
        {
            pauseReq.type = 5;
        }
        else if (temState == FightType.TYPE_Snatch)
        {
            // Snatch fights set a type but return before anything is sent, as do escort fights
            // below.
            pauseReq.type = 6;
            return;
        }
        else if (temState == FightType.TYPE_YunBiao)
        {
            return;
        }
        else if (CFightInfoSys.Instance.getFightType() == FightType.TYPE_Tower)
        {
            pauseReq.type = 6;
        }


        packMsg.pworldPauseReq = pauseReq;
        // The response callback is created once and reused on later requests, so OnPauseRsp
        // handles every pause reply.
        if (s_netMsgCallBack == null)
        {
            s_netMsgCallBack = new NetMsgCallBack(OnPauseRsp);
        }
        GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_CMD_PWORLD_PAUSE_REQ, packMsg, s_netMsgCallBack, null, true, false, new CNetSendOption(-1, true, 8000), true, false, null);
    }

    /// <summary>
    /// 显示关卡名
    /// </summary>
    /// <param name="levelName"></param>
    void showLevelName(string levelName)
    {
        string levelTitle = "level_name_title";
        // The banner prefab is instantiated fresh on each call and parented under LevelNameRoot;
        // scale and position are reset so it sits at the root's origin at its own size.
        GameObject titleGo = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_FightUIItem, levelTitle, RessStorgeType.RST_Never, false);
        Transform levelNameTitle = titleGo.transform;
        levelNameTitle.parent = GetTrans("LevelNameRoot");
        levelNameTitle.localScale = Vector3.one;
        levelNameTitle.localPosition = Vector3.zero;
        SetLabel(GetTrans(levelNameTitle, "label"), levelName);
        PlayTweensInChildren(levelNameTitle, true);

        //显示关卡名2秒，然后加载NPC血条
        Invoke("InitNPCPara", 2);
    }

    /// <summary>
    /// 初始化buff图标权限
    /// </summary>
    void InitBuffIco()
    {
        // Hides every slot and both of its kind backgrounds, leaving all slots inactive so
        // InitClearBuffIco can claim them as free.
        for (int i = 0; i < GetTrans("smallBuffRoot").childCount; i++)
        {
            Transform tran = GetTrans("smallBuffRoot").GetChild(i);
            SetActive(tran, false);
            SetActive(tran.GetTrans("bg_grn"), false);
            SetActive(tran.GetTrans("bg_red"), false);
        }
    }
    /// <summary>
    /// 刷新图标图标时间
    /// </summary>
    /// <param name="buffId"></param>
    void HandleBuffIconTimeRefresh(int buffId)
    {
        // Every list entry with this id gets a new start time; its icon, if one is mapped, is
        // shown again at full opacity with its first tweener stopped, which cancels any
        // end-of-duration blinking.
        for (int i = 0; i < m_buffList.Count; i++)
        {
            if (buffId == m_buffList[i].m_id)
            {
                m_buffList[i].m_uiStartTime = GameRoot.m_gameTime;
                if (m_buffIconDic.ContainsKey(m_buffList[i].m_id))
                {
                    Transform tran = m_buffIconDic[m_buffList[i].m_id];
                    SetActive(tran, true);
                    tran.GetComponent<UITweener>().enabled = false;
                    tran.GetComponent<UIWidget>().alpha = 1f;
                }
            }
        }
    }
    /// <summary>
    /// 立刻清除图标信息,而不是等到buff时间结束
    /// </summary>
    /// <param name="buffId"></param>
    void HandleBuffIconClear(int buffId)
    {
        // A negative start time is the removal marker: UpdateBuffState retires any mapped entry
        // whose start is below zero on its next pass.
        for (int i = 0; i < m_buffList.Count; i++)
        {
            if (buffId == m_buffList[i].m_id)
            {
                m_buffList[i].m_uiStartTime = -1f;
            }
        }
    }
    /// <summary>
    /// 移除护盾图标
    /// </summary>
    /// <param name="creature"></param>
    void RemoveShieldIcon(Creature creature)
    {
        // Only acts when the creature's m_rid matches the account's RID; every buff with effect
        // type 21 is then marked for removal the same way HandleBuffIconClear does it.
        if (creature != null && creature.m_rid == CAccMgr.Instance.RID)
        {
            for (int i = 0; i < m_buffList.Count; i++)
            {
                if (m_buffList[i].m_effectType == 21)
                {
                    m_buffList[i].m_uiStartTime = -1f;
                }
            }
        }
    }
    /// <summary>
    /// 初始化清除图标信息
    /// </summary>
    void InitClearBuffIco(CBuff buff)
    {
        // A buff already in the list only gets its start time renewed and keeps its current icon;
        // a new buff is added to the list at once, while its icon appears only after the delay
        // below.
        buff.m_uiStartTime = GameRoot.m_gameTime;
        for (int i = 0; i < m_buffList.Count; i++)
        {
            if (buff.m_id == m_buffList[i].m_id)
            {
                m_buffList[i].m_uiStartTime = buff.m_uiStartTime;
                return;
            }
        }
        m_buffList.Add(buff);
        int buffKind = buff.m_buffkind;

        Transform smallBuffTrans = null;
        //这里延迟1.3s显示，避免服务器影响不同步而提前显示交换位置
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            // Takes the first inactive slot by index, so slots must be named smallBuffIcon0 upward
            // without gaps; if every slot is active, the buff stays in m_buffList with no icon.
            for (int i = 0; i < GetTrans("smallBuffRoot").childCount; i++)
            {
                Transform tran = GetTrans(GetTrans("smallBuffRoot"), "smallBuffIcon" + i);
                if (tran != null)
                {
                    if (!NGUITools.GetActive(tran.gameObject))
                    {
                        smallBuffTrans = tran;
                        break;
                    }
                }
            }
            if (smallBuffTrans == null)
            {
                return;
            }
            SetActive(smallBuffTrans, true);
            UIWidget widget = smallBuffTrans.GetComponent<UIWidget>();
            if (widget != null)
            {
                widget.alpha = 1;
                // A reused slot is reset to full opacity and a 34 by 34 size, so it does not keep
                // alpha left over from a previous blink.
                widget.SetDimensions(34, 34);
            }
            LoadIcon(smallBuffTrans, buff.m_buffico);
            // Kind 0 gets the green background; every other kind, including debuff kind 1, gets
            // red.
            if (buffKind == 0)
            {
                SetActive(smallBuffTrans.GetTrans("bg_grn"), true);
                SetActive(smallBuffTrans.GetTrans("bg_red"), false);
            }
            else
            {
                SetActive(smallBuffTrans.GetTrans("bg_red"), true);
                SetActive(smallBuffTrans.GetTrans("bg_grn"), false);
            }
            // Any older mapping for this id is dropped first so that Add does not throw on a
            // duplicate key.
            if (m_buffIconDic.ContainsKey(buff.m_id))
            {
                m_buffIconDic.Remove(buff.m_id);
            }

            m_buffIconDic.Add(buff.m_id, smallBuffTrans);
            //如果是debuff,且在当前列表中有debuff,则移动图标。向左依次移动

            if (IsNeedMoveBuffIcon())
            {
                // The new icon is bubbled left to the lowest slot holding a debuff, and the icons
                // in between shift one slot right; for example, a new icon in slot 3 with a debuff
                // in slot 1 ends in slot 1, and the old slots 1 and 2 move to 2 and 3.
                int currentIndex = GetCurrentBuffIndex(smallBuffTrans);
                int target = GetTargetBuffIndex(currentIndex);
                HandleChangeBuffIcon(target, currentIndex);
            }
            else
            {
                // With no debuff to line up against, the icon stays in its slot and only plays its
                // pop-in scale tween.
                TweenScale scale = smallBuffTrans.GetComponent<TweenScale>();
                scale.ResetToBeginning();
                scale.enabled = true;
            }

        }, 1.3f);
    }
    /// <summary>
    /// 更新buff图标状态
    /// </summary>
    void UpdateBuffState()
    {
        for (int i = 0; i < m_buffList.Count; i++)
        {
            // Blinking starts in the last three seconds of a buff: with duration 10 and start 100,
            // at game time 107.5 the elapsed 7.5 plus 3 exceeds 10.
            if (GameRoot.m_gameTime - m_buffList[i].m_uiStartTime + 3f > m_buffList[i].m_duration)
            {
                //闪烁
                if (m_buffIconDic.ContainsKey(m_buffList[i].m_id))
                {
                    Transform tran = m_buffIconDic[m_buffList[i].m_id];
                    TweenAlpha tween = tran.GetComponent<TweenAlpha>();
                    tween.enabled = true;
                }
            }
            // An entry is retired once its duration has passed or it carries the negative removal
            // marker, but only when it has an icon mapped; an entry still waiting for its delayed
            // icon stays in the list.
            if ((GameRoot.m_gameTime - m_buffList[i].m_uiStartTime > m_buffList[i].m_duration||m_buffList[i].m_uiStartTime<0))
            {
                if (m_buffIconDic.ContainsKey(m_buffList[i].m_id))
                {
                    Transform tran = m_buffIconDic[m_buffList[i].m_id];
                    TweenAlpha tween = tran.GetComponent<TweenAlpha>();
                    tween.enabled = false;
                    // The slot index is read before hiding so the icons to its right can be
                    // shifted into the gap; the loop index then steps back because RemoveAt moves
                    // the next entry into position i.
                    int index = GetCurrentBuffIndex(tran);
                    SetActive(tran, false);
                    m_buffIconDic.Remove(m_buffList[i].m_id);
                    m_buffList.RemoveAt(i);
                    i -= 1;
                    HandleMoveBuffIcon(index);
                }
            }
        }
    }
    /// <summary>
    /// 是否需要移动buff图标
    /// </summary>
    bool IsNeedMoveBuffIcon()
    {
        // True only when at least two buffs are tracked and at least one of them, possibly the one
        // just added, is kind 1.
        if (m_buffList.Count > 1)
        {
            for (int i = 0; i < m_buffList.Count; i++)
            {
                if (m_buffList[i].m_buffkind == 1)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// 获得目标debuff图标位置,如果没有其他的debuff则返回自己的位置，如果有其它的debuff则返回该位置
    /// </summary>
    /// <returns></returns>
    int GetTargetBuffIndex(int index)
    {
        // Returns the smallest slot index among kind 1 buffs that have icons, never larger than
        // the given index; with debuffs in slots 2 and 4 and index 5 the result is 2, and with
        // none it is the index itself.
        int resultInt = index;
        for (int i = 0; i < m_buffList.Count; i++)
        {
            if (m_buffList[i].m_buffkind == 1)
            {
                if (m_buffIconDic.ContainsKey(m_buffList[i].m_id))
                {
                    int slotIndex = GetCurrentBuffIndex(m_buffIconDic[m_buffList[i].m_id]);
                    if (slotIndex <= resultInt)
                    {
                        resultInt = slotIndex;
                    }
                }
            }
        }
        return resultInt;
    }
    /// <summary>
    /// 获得小buff图标id
    /// </summary>
    int GetCurrentBuffIndex(Transform trans)
    {
        // Compares by name against each numbered slot, and a transform that matches no slot yields
        // 0; every slot lookup assumes the smallBuffIcon names cover each child index.
        int slotIndex = 0;
        for (int i = 0; i < GetTrans("smallBuffRoot").childCount; i++)
        {
            Transform tran = GetTrans(GetTrans("smallBuffRoot"), "smallBuffIcon" + i);
            if (trans.name == tran.name)
            {

                slotIndex = i;
            }
        }

        return slotIndex;
    }
    /// <summary>
    /// 交换buff列表
    /// </summary>
    /// <param name="tran1"></param>
    /// <param name="tran2"></param>
    void ChangeBuffTransform(Transform tran1, Transform tran2)
    {
        // Swaps which buff ids point at the two slots, so that the dictionary follows icons that
        // HandleChangeBuffIcon has moved between slots.
        int buffId1 = 0;
        int buffId2 = 0;
        foreach (var item in m_buffIconDic)
        {
            if (item.Value == tran1)
            {
                buffId1 = item.Key;
            }
            if (item.Value == tran2)
            {
                buffId2 = item.Key;
            }
        }
        m_buffIconDic[buffId2] = tran1;
        m_buffIconDic[buffId1] = tran2;
    }
    /// <summary>
    /// 获得该显示图标的buff类型
    /// </summary>
    int GetCurrentBuffId(Transform tran)
    {
        // Returns the buff kind, not the id, of the buff mapped to this slot; 0 comes back when no
        // buff matches, which callers show as green like any kind 0 buff.
        int buffId = 0;
        int kind = 0;
        foreach (var item in m_buffIconDic)
        {
            if (item.Value == tran)
            {
                buffId = item.Key;
            }
        }
        for (int i = 0; i < m_buffList.Count; i++)
        {
            if (m_buffList[i].m_id == buffId)
            {
                kind = m_buffList[i].m_buffkind;
            }
        }
        return kind;
    }
    /// <summary>
    /// 改变当前关联的buff列表
    /// </summary>
    /// <param name="trans1"></param>
    /// <param name="trans2"></param>
    void ChangeCurrentBuffTransform(Transform trans1, Transform trans2)
    {
        // Points the buff that was shown in trans2 at trans1; this runs after HandleMoveBuffIcon
        // copies an icon one slot left.
        int buffId = 0;
        foreach (var item in m_buffIconDic)
        {
            if (item.Value == trans2)
            {
                buffId = item.Key;
            }
        }
        if (m_buffIconDic.ContainsKey(buffId))
        {
            m_buffIconDic[buffId] = trans1;
        }
    }
    /// <summary>
    /// 交换buff图标
    /// </summary>
    /// <param name="startIndex"></param>
    /// <param name="endIndex"></param>
    void HandleChangeBuffIcon(int startIndex, int endIndex)
    {

        // Walks from endIndex down to startIndex, swapping each pair of neighbouring slots, so the
        // icon at endIndex travels to startIndex and each icon in between moves one slot right.
        for (int i = endIndex; i > startIndex; i--)
        {
            Transform tran1 = GetTrans(GetTrans("smallBuffRoot"), "smallBuffIcon" + i);
            Transform tran2 = GetTrans(GetTrans("smallBuffRoot"), "smallBuffIcon" + (i - 1));

            UISprite sp1 = tran1.GetComponent<UISprite>();
            UISprite sp2 = tran2.GetComponent<UISprite>();
            // Kinds are read before ChangeBuffTransform swaps the mapping, so each slot's
            // background colour follows the icon moving into it; sp2Str holds the first slot's
            // sprite name for the swap.
            int buff1Kind = GetCurrentBuffId(tran1);
            int buff2Kind = GetCurrentBuffId(tran2);
            string sp2Str = sp1.spriteName;
            LoadIcon(tran1, sp2.spriteName);
            tran1.GetComponent<UITweener>().ResetToBeginning();
            tran1.GetComponent<UITweener>().enabled = false;
            tran1.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
            SetActive(tran1.GetTrans("bg_grn"), buff2Kind == 1 ? false : true);
            SetActive(tran1.GetTrans("bg_red"), buff2Kind == 1 ? true : false);
            LoadIcon(tran2, sp2Str);
            tran2.GetComponent<UITweener>().ResetToBeginning();
            tran2.GetComponent<UITweener>().enabled = false;
            tran2.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
            SetActive(tran2.GetTrans("bg_grn"), buff1Kind == 1 ? false : true);
            SetActive(tran2.GetTrans("bg_red"), buff1Kind == 1 ? true : false);
            ChangeBuffTransform(tran1, tran2);
            // On the last swap the icon has reached its target, so only that slot plays the pop-in
            // scale, and the slot it left has its scale tween stopped.
            if (i - 1 == startIndex)
            {
                TweenScale scale = tran2.GetComponent<TweenScale>();
                scale.ResetToBeginning();
                scale.enabled = true; 

                TweenScale scale1 = tran1.GetComponent<TweenScale>();
                scale1.enabled = false;
            }
        }
    }
    /// <summary>
    /// 移动buff图标
    /// </summary>
    /// <param name="index"></param>
    void HandleMoveBuffIcon(int index)
    {
        // Runs after the icon in slot index was hidden: each later active icon is copied one slot
        // left and its old slot is hidden, and the walk stops at the first inactive slot because
        // the row is kept packed.
        for (int i = index; i < GetTrans("smallBuffRoot").childCount - 1; i++)
        {
            Transform tran1 = GetTrans(GetTrans("smallBuffRoot"), "smallBuffIcon" + i);
            Transform tran2 = GetTrans(GetTrans("smallBuffRoot"), "smallBuffIcon" + (i + 1));
            //看tran2是否显示，如果这是最后一个图标，则不再交换图标

            if (!NGUITools.GetActive(tran2.gameObject))
            {
                return;
            }
            UISprite sp2 = tran2.GetComponent<UISprite>();
            if (sp2 == null)
            {
                // Falls back to a child sprite when the slot itself has none, so a sprite name can
                // still be read.
                sp2 = tran2.GetComponentInChildren<UISprite>();
            }
            SetActive(tran1, true);
            LoadIcon(tran1, sp2.spriteName);
            tran1.GetComponent<UITweener>().ResetToBeginning();
            tran1.GetComponent<UITweener>().enabled = false;
            tran1.GetComponent<UISprite>().color = new Color(1f, 1f, 1f, 1f);
            int kind = GetCurrentBuffId(tran2);

            SetActive(tran2, false);
            if (kind == 1)
            {
                SetActive(tran1.GetTrans("bg_grn"), false);
                SetActive(tran1.GetTrans("bg_red"), true);
            }
            else
            {
                SetActive(tran1.GetTrans("bg_grn"), true);
                SetActive(tran1.GetTrans("bg_red"), false);
            }
            ChangeCurrentBuffTransform(tran1, tran2);
        }
    }
    /// <summary>
    /// 显示buffText
    /// </summary>
    /// <param name="buffText"></param>
    void HandleBuffTextShow(CBuffSys.BuffText buffText)
    {
        CPVESys.Instance.PVEDebug("HandleBuffTextShow", buffText.buffText);
        int buffKind = buffText.buffKind;
        String text = buffText.buffText;
        Creature creatureNow = buffText.creature;
        Transform trans = GetTrans("bufftextRoot");
        if (trans != null)
        {
            Transform buffTrans = trans.GetTrans("buff");
            Transform debuffTrans = trans.GetTrans("debuff");
            // Kind 0 texts go to the buff node and any other kind to the debuff node; if the root
            // or node is missing, nothing is shown.
            if (buffKind == 0)
            {
                if (buffTrans != null)
                {
                    HandleBuffTextState(buffTrans, text);
                }
            }
            else
            {
                if (debuffTrans != null)
                {
                    HandleBuffTextState(debuffTrans, text);
                }
            }
        }

    }
    /// <summary>
    /// 处理buffText根节点
    /// </summary>
    /// <param name="textTrans"></param>
    /// <param name="text"></param>
    void HandleBuffTextState(Transform textTrans, string text)
    {
        if (textTrans == null)
        {
            return;
        }
        // Turning the node off and on again puts it through a fresh disable and enable cycle, even
        // when it is still showing an earlier text.
        NGUITools.SetActive(textTrans.gameObject, false);
        NGUITools.SetActive(textTrans.gameObject, true);
        Transform trans = GetTrans(textTrans, "label");
        UILabel label = trans.GetComponent<UILabel>();
        if (LocalSys.Instance.IsArab)
        {
            text = TortadorArabFixer.ArabicTextFix.FixArabText(text);
        }
        SetLabel(label, text);
        // Each call schedules its own hide after 1.33 seconds.
        TimerSys.Instance.AddTimerEventByLeftTime(() =>
        {
            SetActive(textTrans, false);
        }, 1.33f);
    }
    /// <summary>
    /// Refreshes skill cooldown covers from the player's cooldown table, whose keys are slot
    /// numbers as strings paired with remaining and total time, then clears covers for idle slots
    /// and sets the state of the card-call buttons.
    /// </summary>
    void UpdateCDList()
    {
        // Does nothing until the local player and its fight logic exist; the fight logic must be a
        // PlayerController, or the cast throws.
        if (CPlayer.GetSelf().m_player == null || CPlayer.GetSelf().m_player.m_fightLogic == null) { return; }
        Dictionary<string, EvalueVector2> dic;
        dic = ((PlayerController)CPlayer.GetSelf().m_player.m_fightLogic).m_coolDownSkillDic;
        foreach (KeyValuePair<string, EvalueVector2> item in dic)
        {
            string cover = null;
            string btn = null;
            string temState = null;
            // Every key must parse as an integer; in main-weapon mode it indexes covers and btns
            // directly, so those arrays need an entry for each key, including 10.
            int attacKeyNum = int.Parse(item.Key);
            if (m_IsMainWeapon)
            {
                cover = covers[attacKeyNum];
                btn = btns[attacKeyNum];
            }
            else
            {
                // The secondary weapon maps keys 1 to 4 onto UI slots 6 to 9 and keeps key 5 on
                // slot 5; any other key gets no cover from this switch.
                switch (item.Key)
                {
                    case "1":
                        temState = "6";
                        break;
                    case "2":
                        temState = "7";
                        break;
                    case "3":
                        temState = "8";
                        break;
                    case "4":
                        temState = "9";
                        break;
                    case "5":
                        temState = "5";
                        break;
                    default:
                        break;
                }
                if (temState != null)
                {
                    cover = covers[int.Parse(temState)];
                    btn = btns[int.Parse(temState)];
                }
            }
            // Key 10 always drives the weapon-switch cover, overriding whatever the index mapping
            // chose.
            if (item.Key == "10")
            {
                cover = "changeWeaponCover";
                btn = "changeWeaponBtn";
            }
            if (!string.IsNullOrEmpty(cover))
            {
                Transform tran = GetTrans(cover);
                SetCD(tran, item.Value, false, true);
                SetGray(GetTrans(btn), true);
            }
        }

        int index;
        int temIndex;
        // Slots 1 to 5 with no cooldown entry have their cover hidden and button ungrayed, using
        // the same mapping; for the secondary weapon, index 3 becomes 8.
        for (index = 1; index <= 5; index++)
        {
            temIndex = index;
            if (!m_IsMainWeapon)
            {
                if (index == 5)
                {
                    temIndex = 5;
                }
                else
                {
                    temIndex = index + 5;
                }
            }
            if (!dic.ContainsKey(index.ToString()))
            {
                string tempStr = covers[temIndex];
                string btnStr = btns[temIndex];
                SetActive(GetTrans(tempStr), false);
                SetGray(GetTrans(btnStr), false);
            }
        }
        

        if (GameRoot.Instance.CheckNowIsInFight())
        {
            // Below the card level threshold the two card slots are locked and unclickable, except
            // in cutscenes; m_isCanCallCard is left unchanged in this branch.
            if (CAccMgr.Instance.Level < (int)ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount1Lv) && GameState.GetGameType() != GameType.TYPE_CutScene)
            {
                SetActive(GetTrans("skill4Lock"), true);
                SetActive(GetTrans("skill9Lock"), true);
                SetClickable(GetTrans("skill4Root"), false);
                SetClickable(GetTrans("skill9Root"), false);
            }
            else
            {
                // 一号位置卡牌
                if (RealTimePVPSys.Instance.CheckIs3V3())
                {
                    // In 3v3 both card slots are ungrayed, made clickable and given the PvP buff
                    // icon.
                    SetGray(GetTrans("skill4Root"), false);
                    SetGray(GetTrans("skill9Root"), false);
                    SetClickable(GetTrans("skill4Root"), true);
                    SetClickable(GetTrans("skill9Root"), true);

                    LoadIcon(GetTrans(GetTrans("skill4Root"), "btn_bg"), "ico_pvp_buff");
                    LoadIcon(GetTrans(GetTrans("skill9Root"), "btn_bg"), "ico_pvp_buff");
                    m_isCanCallCard = true;
                }
                else if (CCardSys.Instance.GetCanCallCardLs(PVPTeam.self).Count == 0 || GameState.GetGameType() ==
                     GameType.TYPE_GuildWarBattle || RealTimePVPSys.Instance.CheckIsSolo() || RealTimePVPSys.Instance.CheckIsTianTi() || RealTimePVPSys.Instance.CheckIsRTPVE()||RealTimePVPSys.Instance.CheckIsPveTeamBoss())
                {
                    // This branch grays the skill4Btn and skill9Btn nodes, while the other
                    // branches ungray the Root nodes; SetGray tracks them by name as separate
                    // entries.
                    SetGray(GetTrans("skill4Btn"), true);
                    SetGray(GetTrans("skill9Btn"), true);
                    m_isCanCallCard = false;
                    SetClickable(GetTrans("skill4Root"), false);
                    SetClickable(GetTrans("skill9Root"), false);
                }
                else
                {
                    m_isCanCallCard = true;
                    SetGray(GetTrans("skill4Root"), false);
                    SetGray(GetTrans("skill9Root"), false);
                    SetClickable(GetTrans("skill4Root"), true);
                    SetClickable(GetTrans("skill9Root"), true);
                }
            }
        }

        // The weapon-switch cover is cleared separately because key 10 falls outside the 1 to 5
        // loop above.
        if (!dic.ContainsKey("10"))
        {
            SetActive(GetTrans("changeWeaponCover"), false);
            SetGray(GetTrans("changeWeaponBtn"), false);
        }
    }
    protected override void OnDisable()
    {
        base.OnDisable();
    }

    void SetGray(Transform trans, bool gray, bool Untouched = false, bool isConsumeSkill = false)
    {
        if (trans == null)
            return;

        // The last gray state is cached by transform name, and base.SetGray runs only on the first
        // call or when the state changes; nodes sharing a name share one cache entry, and graying
        // done outside this method is not seen by the cache.
        if (m_grayedNode.ContainsKey(trans.name))
        {
            if (m_grayedNode[trans.name] != gray)
            {
                base.SetGray(trans, gray, Untouched);
                m_grayedNode[trans.name] = gray;
            }
        }
        else
        {
            base.SetGray(trans, gray, Untouched);
            m_grayedNode.Add(trans.name, gray);
        }
    }

    void SetGrayConsumeSkill(Transform trans, bool gray, bool Untouched = false, bool isConsumeSkill = false)
    {
        if (trans == null) return;
        if (gray == true)
        {
            // Grays or ungrays the node's own widget and every child widget, inactive ones
            // included, and calls SetUntouched or Settouched when Untouched is true; these calls
            // take a UIWidget, so they bypass the name cache in the Transform overload above.
            UIWidget topWidget = trans.GetComponent<UIWidget>();
            SetGray(topWidget, true);
            UIWidget[] sprites = trans.GetComponentsInChildren<UIWidget>(true);
            for (int i = 0; i < sprites.Length; i++)
            {
                if (isConsumeSkill)
                {
                    if (sprites[i].transform.parent != null)
                    {
                        if (sprites[i].transform.parent.name.Contains("Cover"))
                        {
                            return;
                        }
                    }
                }
                SetGray(sprites[i], true);
            }
            if (Untouched) SetUntouched(trans);
        }
        else
        {
            UIWidget topWidget = trans.GetComponent<UIWidget>();
            SetGray(topWidget, false);
            UIWidget[] sprites = trans.GetComponentsInChildren<UIWidget>(true);
            for (int i = 0; i < sprites.Length; i++)
            {
                SetGray(sprites[i], false);
            }
            if (Untouched) Settouched(trans);
        }
    }


    /// <summary>
    /// the vector.x:left cd time,vector.y :all cd time
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="vect"></param>
    void SetCD(Transform trans, EvalueVector2 vect, bool isConsumeSkill = false, bool isIngoreCollider = true)
    {
        // A null cover is ignored; otherwise the cover is activated before its fill and label are
        // set.
        if (trans != null)
        {
            SetActive(trans, true);
            // Consume-skill covers hide their label and disable the CharacterController when
            // isIngoreCollider is true, enabling it otherwise; ordinary covers always re-enable
            // it.
            if (isConsumeSkill)
            {
                SetActive(trans.GetTrans("label"), false);
                CharacterController collider = trans.GetComponent<CharacterController>();
                if (collider != null)
                {
                    if (isIngoreCollider)
                    {
                        collider.enabled = false;
                    }
                    else
                    {
                        collider.enabled = true;
                    }
                }
            }
            else
            {
                CharacterController collider = trans.GetComponent<CharacterController>();
                if (collider != null)
                {
                    if (!collider.enabled)
                    {
                        collider.enabled = true;
                    }
                }
            }
            // When x is above y the cooldown counts as finished, so the label is cleared and the
            // fill emptied. Otherwise, with x 3.4 and y 10, the label shows 3 and the fill is
            // 0.34; the weapon-switch cover and consume skills never show the number.
            if (vect.x > vect.y)
            {
                if (trans.name != "changeWeaponCover" && !isConsumeSkill)
                {
                    SetLabel(trans, "");
                }
                SetFillSprite(trans, 0f);
            }
            else
            {
                if (trans.name != "changeWeaponCover" && !isConsumeSkill)
                {
                    SetLabel(trans, (int)Mathf.Round(vect.x));
                }
                SetFillSprite(trans, vect.x / vect.y);
            }
        }
    }

    //设置技能列表
    void SetSkillList(int weapon_id, int start_index)
    {
        // Fills three slots, start_index to start_index plus 2, with the weapon's skills for keys
        // 1 to 3; with start_index 6, the nodes skill6Root to skill8Root get keys 1, 2 and 3.
        Transform root = GetTrans("bt_right");
        for (int i = start_index; i < start_index + 3; i++)
        {
            PSkillSys.PSkill skill;
            // In cutscenes the skill tree comes from the creature on the GameObject named Player,
            // which must exist, instead of from the skill system's weapon list.
            if (GameState.m_currentGameType == GameType.TYPE_CutScene)
            {
                Creature creature = UnityEngine.GameObject.Find("Player").GetComponent<Creature>();
                skill = PSkillSys.Instance.GetSkillByWeaponAndKey(creature.m_creatureData.m_skill_tree_list, weapon_id, (i - start_index + 1).ToString());

            }
            else
            {
                skill = PSkillSys.Instance.GetSkillByWeaponAndKey(PSkillSys.Instance.m_weaponList, weapon_id, (i - start_index + 1).ToString());
            }
            Transform parent = GetTrans(root, "skill" + i + "Root");

            // The cover is hidden before the null check, so a slot with no skill loses its
            // cooldown cover but keeps its icon and lock as they were.
            SetActive(GetTrans(parent, "skill" + i + "Cover"), false);
            if (skill == null)
            {
                CDebug.LogError(string.Format("[PlayWindow] check weapon id {0} key {1} skill!!!", weapon_id, (i - start_index + 1)));
                continue;
            }
            // Level 0 means locked: the icon is hidden and the label shows the unlock level for
            // that key, read from skill_unlock_level at index 1 to 3.
            if (skill.m_level == 0)
            {
                SetActive(GetTrans(parent, "btn_bg"), false);
                SetActive(GetTrans(parent, "skill" + i + "Lock"), true);
                SetActive(GetTrans(parent, "label"), true);
                SetLabel(GetTrans(parent, "label"), "Lv." + PSkillSys.Instance.skill_unlock_level[i - start_index + 1]);
            }
            else
            {
                SetActive(GetTrans(parent, "btn_bg"), true);
                LoadIcon(GetTrans(parent, "btn_bg"), skill.m_icon);
                SetActive(GetTrans(parent, "label"), false);
                SetActive(GetTrans(parent, "skill" + i + "Lock"), false);
            }
        }
    }

    void UpdateConsumeSkill()
    {
        for (int i = 0; i < m_consumeSkillList.Count; i++)
        {
            // Only skills whose consume time has not reached the total are refreshed, and a
            // missing cover node is skipped; at exactly zero consume time the cover's collider is
            // enabled, and after that it is disabled.
            if (m_consumeSkillList[i].m_currentConsumeTime < m_consumeSkillList[i].m_totalConsumeTime)
            {
                Transform tran = GetTrans("bt_right").GetTrans(m_consumeSkillList[i].m_uiButtonConver);
                if (tran != null)
                {
                    if (m_consumeSkillList[i].m_currentConsumeTime == 0)
                    {
                        SetCD(tran, m_consumeSkillList[i].m_consumenVector2, true, false);
                    }
                    else
                    {
                        SetCD(tran, m_consumeSkillList[i].m_consumenVector2, true);
                    }
                }
            }
        }

    }

}
