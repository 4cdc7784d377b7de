/*
 * Shows the escort held by YunBiaoSys.Instance.EnemyPlayer and lets the player try to grab it.
 * InitWindowDetail fills the view from the enemy's record and works out the rewards shown.
 * RefreshProtect shows the protection countdown, and UpdatePerSecond keeps calling it once
 * m_needPerSecond is set. A fight click runs several checks, then GoFight takes one of two paths.
 * It either applies a quick server result at once, or requests the opponent's details and hands
 * the reply to the static CallBack, which switches the game into the escort fight state.
 */
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;
using UnityEngine;

public class YunBiaoQiangDuoWindow : WindowRoot
{
    /// <summary>
    /// Enemy fight value stored by InitWindowDetail. The click handler divides it by the player's
    /// total attack combat to decide m_canSpeed.
    /// </summary>
    private int m_fight;
    /// <summary>
    /// Remaining enemy protection, set in InitWindowDetail as protect_time minus the current time.
    /// The click handler refuses to fight while it is above zero, and RefreshProtect treats any
    /// non-zero value as protected.
    /// </summary>
    private TimeValue m_protectTime = new TimeValue();
    private int m_time;
    /// <summary>
    /// Set by RefreshProtect once a countdown is shown, so that UpdatePerSecond keeps redrawing it.
    /// </summary>
    private bool m_needPerSecond;

    /// <summary>
    /// Static, so it is shared by every instance. While it is true, RefreshProtect returns at once
    /// and the fight button gets another label and stays grey.
    /// </summary>
    public static bool m_horseGrabbing;
    /// <summary>
    /// Decided on each fight click. True sends mode 2 and takes the direct reward path in GoFight;
    /// false sends mode 1 and requests the opponent's details.
    /// </summary>
    private bool m_canSpeed;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);

        if (open)
        {
            // Data is read only on open; a call with open false just closes.
            InitWindowDetail();
        }
    }

    public void InitWindowDetail()
    {
        YunBiaoPlayer player = YunBiaoSys.Instance.EnemyPlayer;
        // Without an enemy record nothing is filled, and the labels keep what they showed before.
        if (player == null || player.m_record == null)
        {
            return;
        }
        ResAvatar avatarRes = (ResAvatar) GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(player.m_record.avatar);
        //头像
        SetSprite(GetTrans("head"), avatarRes.head1);

        SetLabel(GetTrans("label_name"), player.m_record.name);
        // An empty guild name hides the label, although its text is still set to "<>" just below.
        if (player.m_record.guildName.Equals(""))
        {
            SetActive(GetTrans("guild_name"), false);
        }
        else
        {
            SetActive(GetTrans("guild_name"), true);
        }
        SetLabel(GetTrans("guild_name"), "<" + player.m_record.guildName + ">");
        SetLabel(GetTrans("fight_num"), player.m_record.fight);

        SetLabel(GetTrans(GetTrans("diamond"),"txt_num"), TextData.GetText(100934));

        SetLabel(GetTrans("label1"), TextData.GetText(100932));
        SetLabel(GetTrans("gain_label"), TextData.GetText(100922));

        // A VIP level of zero hides the VIP badge.
        if (player.m_record.vip == 0)
        {
            SetActive(GetTrans("vip_bg"), false);
        }
        else
        {
            SetActive(GetTrans("vip_bg"), true);
            SetLabel(GetTrans(GetTrans("vip_bg"), "value"), player.m_record.vip);
        }
        m_fight = player.m_record.fight;
        // Both times are cast to int before subtracting. For example, protect_time 1000 and a
        // current time of 940 give 60, while a protect_time in the past gives a negative value.
        m_protectTime.Value = (int)player.m_record.protect_time - (int)TimerSys.Instance.GetCurrentDateTime();

        SetLabel(GetTrans("lv_bg"), player.m_record.level);

        ResItem horse = YunBiaoSys.Instance.GetHorseItem(player.m_record.carriage_type);
        // With no horse item, the horse name and icon keep their previous content.
        if (horse != null)
        {
            SetLabel(GetTrans("horsemane"), GetqulityColor(horse.quality) + horse.name);
            SetSprite(GetTrans("horse_ico"), horse.icon);
        }

        SetLabel(GetTrans("label_star"), new string('s', 1));

        SetLabel(GetTrans("my_rebot_time"), YunBiaoSys.Instance.MyRobTime + "/" + (int)ConstantsData.GetValue(80114));

        // Shows the grabs the enemy can still suffer. For example, if constant 80113 were 3 and
        // grabed_times were 1, the label would end in 2/3.
        SetLabel(GetTrans("other_time"), "[711500]" + ((int)ConstantsData.GetValue(80113) - player.m_record.grabed_times) + "/" + (int)ConstantsData.GetValue(80113));

        // A ratio below constant 80119 marks a weaker enemy; for example, 5000 / 10000 = 0.5 is
        // below a threshold of 0.6. If the player's combat is zero, the float division gives
        // infinity or NaN, and the else branch is taken.
        if ((float)player.m_record.fight / (float)CombatValue.GetCurrentTotalAttackCombat() < ConstantsData.GetValue(80119))
        {
            SetLabel(GetTrans("txt_fight"), "[ffe1ad]" + TextData.GetText(100951));
        }
        else
        {

            SetLabel(GetTrans("txt_fight"), "[ffe1ad]" + TextData.GetText(100935));
        }
        RefreshProtect();
        // The guild level selects the escort table, and an unknown level falls back to the level 1
        // entry.
        ResGuild data = ResourceSys.Instance.GetEntry<ResGuildList>((int)player.m_record.guild_level) as ResGuild;
        if (data == null)
        {
            data = ResourceSys.Instance.GetEntry<ResGuildList>(1) as ResGuild;
        }
        // carriage_type is 1-based, so type 1 reads escort[0].
        ResEscort escort = data.escort[player.m_record.carriage_type - 1];
        float rewardScale = 1f;
        // During double time every reward below is multiplied by constant 80110.
        if (YunBiaoSys.Instance.CheckIsDoubleTime(player.m_record.escort_start_time))
        {
            rewardScale = ConstantsData.GetValue(80110);
        }
        List<CSItem> itemListShow = new List<CSItem>();
        // Gift count = scale × giftrob × (giftnum + giftc × level), truncated. For example, scale
        // 1, giftrob 2, giftnum 10, giftc 2 and level 20 give 1 × 2 × 50 = 100.
        CSItem rewardItem = new CSItem
        {
            id = escort.giftID,
            num = (int)(rewardScale * ((float)escort.giftrob) * ((float)(escort.giftnum + (escort.giftc * player.m_record.level))))
        };
        itemListShow.Add(rewardItem);
        rewardItem = new CSItem
        {
            id = YunBiaoSys.YunBiaoPointID
        };
        // Escort points use escort.exp, scaled like the gift, with an extra factor from constant
        // 80120 against weaker enemies.
        if ((float)player.m_record.fight / (float)CombatValue.GetCurrentTotalAttackCombat() < ConstantsData.GetValue(80119))
        {
            rewardItem.num = (int)(escort.exp * rewardScale * ((float)escort.giftrob) * ConstantsData.GetValue(80120));
        }
        else
        {
            rewardItem.num = (int)(escort.exp * rewardScale * ((float)escort.giftrob));
        }
        itemListShow.Add(rewardItem);

        //公会经验
        rewardItem = new CSItem
        {
            id = YunBiaoSys.YunBiaoGuildExp
        };
        // Guild experience uses the same formula and ratio test as the escort points, so both show
        // the same number.
        if ((float)player.m_record.fight / (float)CombatValue.GetCurrentTotalAttackCombat() < ConstantsData.GetValue(80119))
        {
            rewardItem.num = (int)(escort.exp * rewardScale * ((float)escort.giftrob) * ConstantsData.GetValue(80120));
        }
        else
        {
            rewardItem.num = (int)(escort.exp * rewardScale * ((float)escort.giftrob));
        }
        itemListShow.Add(rewardItem);

        //坐骑动物
        rewardItem = new CSItem
        {
            id = escort.showID,
            num = 1
        };
        itemListShow.Add(rewardItem);
        
        // Slots item0 to item3 take the four rewards built above, and any slot past the list end
        // is hidden.
        for (int i = 0; i <= 3; i++)
        {
            Transform itemTrans = GetTrans("item" + i);
            if (i < itemListShow.Count)
            {
                SetActive(itemTrans, true);
                CSItem item = itemListShow[i];
                ResItem itemRes = ResourceSys.Instance.GetEntry<ResItemsList>(item.id) as ResItem;
                SetItemQulity(GetTrans(itemTrans, "icon_frame"), itemRes);
                SetLabel(GetTrans(itemTrans, "mun"), item.num);
                SetSprite(GetTrans(itemTrans, "card_icon"), itemRes.icon);
                base.InitToolShowItem(itemTrans, itemRes, false);
            }
            else
            {
                SetActive(itemTrans, false);
            }
        }
        // The fight button is hidden for an escort of the player's own guild. When the player is
        // in no guild, it is hidden for the player's own escort.
        if (GuildSys.Instance.CheckHasJoinGuild())
        {
            if (GuildSys.Instance.getGuildInfo().id == player.m_record.gid)
            {
                SetActive(GetTrans("btn_fight"),false);
            }
            else
            {
                SetActive(GetTrans("btn_fight"), true);
            }
        }
        else if (player.m_record.rid == CAccMgr.Instance.RID)
        {
            SetActive(GetTrans("btn_fight"), false);
        }
        else
        {
            SetActive(GetTrans("btn_fight"), true);
        }
        // This runs after RefreshProtect, so its grey state wins while a grab is in progress.
        if(m_horseGrabbing)
            SetLabel(GetTrans("btn_fight"), TextData.GetText(93020));
        else
            SetLabel(GetTrans("btn_fight"), TextData.GetText(100935));
        SetGray(GetTrans("btn_fight"), m_horseGrabbing);
    }

    void RefreshProtect()
    {
        // While a grab is in progress the protection display is left untouched.
        if (m_horseGrabbing)
        {
            return;
        }
        // A value of exactly zero clears the notice and the grey state. Any other value, including
        // a negative one, shows the countdown and greys the button.
        if (m_protectTime.Value == 0)
        {
            SetActive(GetTrans("protect_des"), false);
            SetGray(GetTrans("btn_fight"), false);
            SetActive(GetTrans("baohu_ico"), false);
            SetGray(GetTrans("btn_fight"), false);
        }
        else
        {
            SetActive(GetTrans("protect_des"), true);
            SetLabel(GetTrans("txt_protect_time"), "[711500]" + m_protectTime.ToMinSecString());
            SetGray(GetTrans("btn_fight"), true);
            SetActive(GetTrans("baohu_ico"), true);
            m_needPerSecond = true;
            SetGray(GetTrans("btn_fight"), true);
        }
    }

    protected override void UpdatePerSecond()
    {
        // Does nothing until a countdown has been shown; after that it refreshes the protection
        // display once per second.
        if (!m_needPerSecond)
        {
            return;
        }
        RefreshProtect();
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);

        string name = gb.name;
        if (name != null)
        {
            if (name == "btn_add")
            {
                BuyTimes();
            }
            else if (name == "btn_fight")
            {
                // The checks run in order: no grabs left, enemy still protected, enemy in the
                // player's own guild. Each one shows a tip and stops.
                if (YunBiaoSys.Instance.MyRobTime == 0)
                {
                    WindowRoot.ShowTips(TextData.GetText(100952));
                    return;
                }
                if (m_protectTime.Value > 0)
                {
                    WindowRoot.ShowTips(TextData.GetText(100937));
                    return;
                }
                if(GuildSys.Instance.CheckHasJoinGuild() && GuildSys.Instance.getGuildInfo()!= null && GuildSys.Instance.getGuildInfo().id == YunBiaoSys.Instance.EnemyPlayer.m_record.gid)
                {
                    WindowRoot.ShowTips(TextData.GetText(100967));
                    return;
                }
                // Recomputed on every click, so GoFight, even when called later from the card
                // window, reads this click's value.
                m_canSpeed = ((float)m_fight / (float)CombatValue.GetCurrentTotalAttackCombat()) < ConstantsData.GetValue(80119);
                // A normal fight first opens card selection when cards can be selected, and its OK
                // button later calls GoFight. The quick path skips card selection.
                if (CCardSys.Instance.CheckCanSelectCard() && !m_canSpeed)
                {
                    HandleCardSelectWindow.m_okBtnFunc = new HandleCardSelectWindow.CallBack(this.GoFight);
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 15, "");
                }
                else
                {
                    this.GoFight();
                }
            }
            else if (name == "btn_close")
            {
                this.InitWindow(false, 0);
            }
        }
    }

    private void BuyTimes()
    {
        // The reply callback redraws the counter from MyRobTime as it stands when the reply
        // arrives.
        YunBiaoSys.Instance.ReqBuyTimes(delegate(SCPackage msg)
        {
            SetLabel(GetTrans("my_rebot_time"), YunBiaoSys.Instance.MyRobTime + "/" + (int) ConstantsData.GetValue(80114));
        });
    }

    private void GoFight()
    {
        // Greys the button at once; the second callback below ungreys it.
        SetGray(GetTrans("btn_fight"), true);
        YunBiaoSys.Instance.SendBattleStart(m_canSpeed ? 2 : 1, 
            delegate(SCPackage pack)
            {
                YunBiaoAward award;
                // Quick path. The returned items are stored for the reward event and the level end
                // window. The enemy record is then updated locally with one more grab and a
                // protect_time of now plus constant 80121, and InitWindowDetail redraws the view.
                if (m_canSpeed)
                {
                    award = new YunBiaoAward();
                    award.m_list = pack.body.guildEscortGrabStartRsp.items;
                    award.m_extraList = pack.body.guildEscortGrabStartRsp.extraitems;
                    YunBiaoSys.Instance.YunbiaoAward = award;

                    EventSys.Instance.AddEvent(EEventType.YunBiao_GetReward, 2, null);

                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.LevelEnd_ui_window, RessType.RT_FightWindow, true, 10086);

                    YunBiaoSys.Instance.EnemyPlayer.m_record.grabed_times += 1;
                    YunBiaoSys.Instance.EnemyPlayer.m_record.protect_time = (long) ConstantsData.GetValue(80121) + TimerSys.Instance.GetCurrentDateTime();

                    InitWindowDetail();
                    return;
                }
                // Battle path: requests the enemy's details with type 7, and CallBack starts the
                // fight from the reply.
                CSPackageBody body = new CSPackageBody();
                body.arenaOpponentInfoReq = new CSArenaOpponentInfoReq();
                body.arenaOpponentInfoReq.rid = YunBiaoSys.Instance.EnemyPlayer.m_record.rid;
                body.arenaOpponentInfoReq.type = 7;
                GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ARENA_OPPONENT_INFO, body, CallBack, null, true, false, null, true, false, null);
            }
        , 
            delegate
            {
                // Second callback of SendBattleStart: redraws the enemy and makes the fight button
                // active again.
                InitWindowDetail();
                SetGray(GetTrans("btn_fight"), false);
            });

    }

    /// <summary>
    /// Static, so it works only through shared systems. A reply without opponent info does nothing.
    /// </summary>
    private static void CallBack(SCPackage msg)
    {
        if ((msg.body != null) && (msg.body.arenaOpponentInfoRsp != null))
        {
            // The card list received from the server is replaced by the cards in the enemy record.
            msg.body.arenaOpponentInfoRsp.detailInfo.cards.Clear();
            for (int i = 0; i < YunBiaoSys.Instance.EnemyPlayer.m_record.cards.Count; i++)
            {
                CardInfo_one item = YunBiaoSys.Instance.EnemyPlayer.m_record.cards[i];
                msg.body.arenaOpponentInfoRsp.detailInfo.cards.Add(item);
            }
            YunBiaoSys.Instance.EnemyPlayer.m_detailInfo = msg.body.arenaOpponentInfoRsp.detailInfo;
            SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);
            LoadingState.IsNeedStopBg = true;
            string callName = "yunbiao_1";
            // The fight type is reset and set to the escort fight before the game state changes.
            // The main escort window, if open, saves its road state first.
            GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
            GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();
            GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_YunBiao);
            YunBiaoMainWindow win =
                (YunBiaoMainWindow) TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.yayun_main_ui_window);
            if (win != null)
            {
                win.SaveWinRoadStatus();
            }
            EventSys.Instance.AddEventNow(EEventType.ChangeGameState, EGameStateType.GameState, callName);
        }
    }
}
