/*
 * Shows the confirmation panel for the current expedition stage. It reads the stage, buff and
 * opponent from ExpeditionSys and fills in the level, damage ratio, title, the opponent's hero and
 * up to three card or boss slots. It then switches the layout for the Normal, XiuLuo or DiYu map
 * type. RefreshWindow is the entry point: InitWindow calls it on open, and it closes the window
 * instead when the stage or buff is zero. While a battle start is pending the fight button is
 * greyed and its collider disabled, and OnStartFailCallBack or the next RefreshWindow turns it
 * back on.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using zenrelin;
using tortador;

public class ExpeditionSecWindow : WindowRoot
{
    public System.Action m_onRefreshBtnClicked;
    public System.Action m_onStartBtnClicked;
    public System.Action m_onClosedBtnClicked;

    /// <summary>
    /// Reference position and horizontal spacing for boss icons in window2, measured once by
    /// SetRefer when the window is created.
    /// </summary>
    private Vector3 m_Window2BossIconReferPos;
    private float m_Window2BossIconPacing;
    /// <summary>
    /// The camera is set up before base initialisation; only an opening call refreshes the
    /// contents, so closing does no data lookups.
    /// </summary>
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, true);
        base.InitWindow(open, state);

        if (open)
        {
            RefreshWindow();         
        }
    }

    private void SetRefer()
    {
        Transform headItem1 = GetTrans(GetTrans("window2"), "cardHeadItem1");
        Transform headItem2 = GetTrans(GetTrans("window2"), "cardHeadItem2");
        // Spacing is the x gap between the first two head items plus 10, so items at x 0 and x 120
        // give 130.
        m_Window2BossIconPacing = headItem2.localPosition.x - headItem1.localPosition.x + 10;
        m_Window2BossIconReferPos = headItem1.localPosition;
    }
    protected override void CreateWindow()
    {           // 调用父层防止下个界面隐藏NGUI开启的boundary box
        base.CreateWindow();
        // SetRefer runs after the base window is created, so the window2 children it measures are
        // looked up once per CreateWindow.
        SetRefer();
        // When the card-select window closes, the same reset as a failed start runs, so the fight
        // button becomes clickable again.
        EventSys.Instance.AddHander(EEventType.UI_Msg_CloseCardSelectWindow, delegate(EEventType type, System.Object p1, System.Object p2)
        {
            OnStartFailCallBack();
        });
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        // Clicks rejected by CheckBtnCanClick skip both the base handling and the switch below.
        if (!CheckBtnCanClick(gb))
        {
            return;
        }
        base.HandleWidgetClick(gb);


        switch (gb.name)
        {
            // Clicking the background and the close button both close the window.
            case "bg_blk":
            case "btn_close":
                OnCloseBtnClicked();
                break;
            case "btn_reset":
                OnRefreshBtnClicked();
                break;
            //开始战斗
            case "btn_fight":
                OnStartBtnClicked();
                break;
            // Any other widget name falls through with no action.
            default: return;
        }

    }

    public void RefreshWindow()
    {
        // Converts the global battle ID to a level within the current map by subtracting one full
        // map of levels per preceding map type. With maxLevel 15, a map type whose numeric value
        // is 2 and ID 18, this gives 18 - 15 = 3.
        int curID = ExpeditionSys.Instance.m_curBattleInfo.ID - ((int)ExpeditionSys.Instance.m_currentMapType - 1) * ExpeditionSys.Instance.getMaxLevel();
        int curBuff = ExpeditionSys.Instance.GetCurBuff();

        // A zero level or zero buff closes the window before any widget is filled.
        if (curID == 0 || curBuff == 0)
        {
            InitWindow(false);
            return;
        }
        ExpeditionOpponent eo = ExpeditionSys.Instance.GetOpponent();
        Transform window = GetTrans("window2");
        RefreshTop(curID, window);
        ShowClickBtnWindows();
        RefreshHero(eo, window);
        RefreshBuff(curBuff, window);
        tortador.CSPackageBody body = new tortador.CSPackageBody();
        body.expeditionSweepReq = new CSExpeditionSweepReq();
        // Restores the fight button to its active look and collider, undoing what
        // OnStartBtnClicked did, so a redrawn window can start a battle again.
        SetGray(GetTrans(GetTrans("window2"), "btn_fight"), false);
        BoxCollider noteCollider = GetTrans(GetTrans("window2"), "btn_fight").GetComponent<BoxCollider>();
        if (noteCollider)
            noteCollider.enabled = true;
    }

    private void ShowClickBtnWindows()
    {
        // Map types other than these three leave the layout as it was.
        if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.Normal) ShowCommonWindow();
        else if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.XiuLuo) ShowXiuluoWindow();
        else if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.DiYu) ShowDiYuWindow();
    }

    private void RefreshTop(int level, Transform window)
    {
        Transform bg = GetTrans(window, "bg_level");
        // The level label shows the per-map level computed in RefreshWindow, not the raw battle
        // ID.
        SetLabel(GetTrans(bg, "value"), level);


        // The per-map level is also the key into ResGuowuguanList; a missing entry is logged and
        // the ratio and title labels keep their previous text.
        Guowuguan guowuguanData = ResourceSys.Instance.GetEntry<ResGuowuguanList>(level) as Guowuguan;
        if (NullUtil.IsNull(guowuguanData))
        {
            CDebug.LogError("level = " + level + "in ResGuowuguanList is null");
            return;
        }

        // Builds the ratio text as the entry's uniqueDamage followed by a percent sign, so 25
        // becomes "25%".
        CommonStringBuilder.Append(guowuguanData.uniqueDamage, true);
        CommonStringBuilder.Append("%", false);
        string ratioText = CommonStringBuilder.GetString();

        SetLabel(GetTrans(bg, "label_ratio"), ratioText);
        SetLabel(GetTrans(GetTrans(window, "bg_title"), "label_title"), guowuguanData.name);


    }

    private void RefreshWeapon(ExpeditionOpponent eo, Transform window)
    {
        Transform weapon1 = GetTrans(window, "weapon1");
        Transform weapon2 = GetTrans(window, "weapon2");
        // With no opponent, both weapon icons are hidden and nothing else in the weapon slots
        // changes.
        if (NullUtil.IsNull(eo))
        {
            SetActive(GetTrans(weapon1, "ico"), false);
            SetActive(GetTrans(weapon2, "ico"), false);
            return;
        }

        EquipData main = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, eo.detailInfo);
        EquipData secondary = EquipSys.GetEquipFromDetailInfo(EquipPos.SecondaryWeapon, eo.detailInfo);
        if (EquipSys.CheckEquipAvailable(main)) CDebug.LogError("no weapon");
        else
        {
            SetActive(GetTrans(weapon1, "ico"), true);
            SetSprite(GetTrans(weapon1, "ico"), main.m_tableData.icon);
            SetQulity(GetTrans(weapon1, "square"), main.m_tableData.quality);
        }


        // The second weapon slot shows its lock and hides its icon until the player reaches the
        // unlock level of the SecondWeapon function.
        if (CPlayer.GetSelf().m_level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SecondWeapon))
        {
            SetActive(GetTrans(weapon2, "lock"), true);
            SetActive(GetTrans(weapon2, "ico"), false);
        }
        else
        {
            SetActive(GetTrans(weapon2, "lock"), false);
            SetActive(GetTrans(weapon2, "ico"), true);
            // Once unlocked, the icon is shown either way, but its sprite and quality are only
            // replaced when the secondary equipment is available.
            if (EquipSys.CheckEquipAvailable(secondary))
            {
                SetSprite(GetTrans(weapon2, "ico"), secondary.m_tableData.icon);
                SetQulity(GetTrans(weapon2, "square"), secondary.m_tableData.quality);
            }
        }

    }

    private void RefreshHero(ExpeditionOpponent eo, Transform window)
    {
        // With no opponent, the hero area shows the player's first monster and hides the fight
        // score, the fujiang panel and both map-specific subtrees.
        if (NullUtil.IsNull(eo))
        {
            ExpeditionSys exsTem = ExpeditionSys.Instance;
            List<MonsterData> ListTemp = exsTem.GetPlayerMonster();
            Transform hero = GetTrans(window, "hero");
            MonsterData data = ListTemp[0];

            SetSprite(GetTrans(hero, "ico_hero"), data.m_head);
            SetLabel(GetTrans(hero, "label_name"), data.m_name);

            Transform fightScore = GetTrans(window, "label_zdl");
            SetActive(fightScore, false);

            Transform familiarWin = GetTrans(window, "fujiang");
            SetActive(familiarWin, false);

            Transform xiuluo = GetTrans(window, "xiuluo");
            Transform diyu = GetTrans(window, "diyu");
            SetActive(xiuluo, false);
            SetActive(diyu, false);
        }
        else
        {
            // The hero comes from the content subtree, while the fight score label defaults to
            // window2's own and is redirected into the xiuluo or diyu subtree for those map types;
            // the other subtree is hidden.
            Transform hero = GetTrans(GetTrans(window, "content"), "hero");
            Transform fightScore = GetTrans(window, "label_zdl");                    

            if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.XiuLuo)
            {
                fightScore = GetTrans(GetTrans(window, "xiuluo"), "label_zdl");
                SetActive(GetTrans(window, "diyu"), false);           
            }
            if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.DiYu)
            {
                fightScore = GetTrans(GetTrans(window, "diyu"), "label_zdl");
                SetActive(GetTrans(window, "xiuluo"), false);
            }

            LoadIcon(GetTrans(hero, "ico_hero"), GetHeadByAvatar(eo.basicInfo.avtar));
            SetLabel(GetTrans(hero, "label_name"), eo.basicInfo.name);
            // The fight score is coloured text: a fixed colour tag, then text entry 300085, then
            // the opponent's fight value.
            SetLabel(fightScore, "[ffe1ad]" + TextData.GetText(300085) + eo.basicInfo.fight);

            CardState data = null;

            Transform card1 = GetTrans(window, "hero1");
            Transform card2 = GetTrans(window, "hero2");
            Transform card3 = GetTrans(window, "hero3");

            //卡牌
            for (int i = 0; i < eo.detailInfo.cards.Count; i++)
            {
                int slotNumber = i + 1;
                Transform heroCard = GetTrans(window, "hero" + slotNumber);
                if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.XiuLuo)
                    heroCard = GetTrans(GetTrans(window, "xiuluo"), "hero" + slotNumber);
                if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.DiYu)
                    heroCard = GetTrans(GetTrans(window, "diyu"), "hero" + slotNumber);

                SetActive(heroCard, true);
                if (heroCard != null)
                {
                    data = ResourceSys.Instance.GetEntry<ResCardStateList>(eo.detailInfo.cards[i].id) as CardState;
                    if (data != null)
                    {
                        SetSprite(GetTrans(heroCard, "ico_hero"), data.icon);                       
                    }
                    else
                    {
                        SetActive(heroCard, false);
                    }
                }
            }

            //boss
            for (int i = eo.detailInfo.cards.Count; i < 3; i++)
            {
                int slotNumber = i + 1;
                Transform heroCard = GetTrans(window, "hero" + slotNumber);
                if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.XiuLuo)
                    heroCard = GetTrans(GetTrans(window, "xiuluo"), "hero" + slotNumber);
                if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.DiYu)
                    heroCard = GetTrans(GetTrans(window, "diyu"), "hero" + slotNumber);

                tortador.SCExpeditionOpponentInfoRsp m_oData = ExpeditionSys.Instance.m_oData;
                // Bosses are taken from the end of the list backwards. With 1 card and 3 bosses,
                // slot i = 1 gives 3 - 1 - 1 + 1 = 2 and i = 2 gives 1.
                int bossIndex = m_oData.boss.Count - i - 1 + eo.detailInfo.cards.Count;
                // An out-of-range index hides this slot and ends the loop, so any later slots keep
                // their previous state.
                if (bossIndex >= m_oData.boss.Count || bossIndex < 0)
                {
                    SetActive(heroCard, false);
                    break;
                }
                ResMonster bossMonster = ResourceSys.Instance.GetEntry<ResMonsterList>(m_oData.boss[bossIndex].id) as ResMonster;
                if (bossMonster != null)
                {
                    SetActive(heroCard, true);
                    SetSprite(GetTrans(heroCard, "ico_hero"), bossMonster.head);                        
                }
                else
                {
                    SetActive(heroCard, false);

                }
            }

            //fujiang           
            Transform familiarWin = GetTrans(window, "fujiang");


            // The fujiang panel is hidden whenever an opponent is shown.
            SetActive(familiarWin, false);
        }
    }

    /// <summary>
    /// Fills one card slot. A slot whose open level is above the account level shows the lock with
    /// that level. An unlocked empty slot hides its level, star and picture. An unlocked filled
    /// slot shows the card icon, a quality frame from adv_level and a star string.
    /// </summary>
    private void RefreshSingleCard(Transform trans, CardInfo_one card, int openLv)
    {
        if (CAccMgr.Instance.Level >= openLv)
        {
            SetActive(GetTrans(trans, "lock"), false);
            if (NullUtil.IsNull(card))
            {
                SetActive(GetTrans(trans, "level"), false);
                SetActive(GetTrans(trans, "star"), false);
                SetActive(GetTrans(trans, "ico_pic"), false);
           
                return;
            }

            CardState data = ResourceSys.Instance.GetEntry<ResCardStateList>(card.id) as CardState;
            SetActive(GetTrans(trans, "level"), true);
            SetActive(GetTrans(trans, "star"), true);
            SetActive(GetTrans(trans, "ico_pic"), true);
            SetSprite(GetTrans(trans, "ico_pic"), data.icon);
            SetQulity(GetTrans(trans, "square_qulity"), card.adv_level);
            string starStr = TortaDorTools.GetStar(card.star_level);
            SetLabel(GetTrans(trans, "star"), starStr);

       
            
        }
        else
        {
            SetActive(GetTrans(trans, "lock"), true);
            SetActive(GetTrans(trans, "level"), false);
            SetActive(GetTrans(trans, "star"), false);
            SetActive(GetTrans(trans, "ico_pic"), false);
            SetLabel(GetTrans(GetTrans(trans, "lock"), "lock_level"), openLv);
         
        }
    }

    private void RefreshBuff(int buffID, Transform window)
    {
        // A buff ID missing from ResBuffList is logged and the buff area keeps its previous
        // contents.
        ResBuff buff = ResourceSys.Instance.GetEntry<ResBuffList>(buffID) as ResBuff;
        if (NullUtil.IsNull(buff))
        {
            CDebug.LogError("no this buff");
            return;
        }

        //是远古和秘境
        Transform part2 = GetTrans(GetTrans(window, "content"), "part2");
        SetSprite(GetTrans(part2, "ico"), buff.buffico);

        // On Normal maps the note is drawn in white with a green text prefix before the remark; on
        // XiuLuo and DiYu maps it is drawn in red with the plain remark.
        if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.Normal)
        {
            UIWidget widget = GetTrans(part2, "label_note").GetComponent<UIWidget>();
            widget.color = new Color(1, 1, 1, 1);
            SetLabel(GetTrans(part2, "label_note"), TextColor_green_num + buff.remark);
        }
        else if (ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.XiuLuo||ExpeditionSys.Instance.m_currentMapType == ExpeditionSys.MapType.DiYu)
        {
            UIWidget widget = GetTrans(part2, "label_note").GetComponent<UIWidget>();
            widget.color = new Color(0.9777778f, 0, 0, 1);
            SetLabel(GetTrans(part2, "label_note"), buff.remark);

        }
    }

    /// <summary>
    /// Opens a confirmation dialog through the static fields of HandleErrorWindow, using text
    /// entries 1114 and 1111. The OK callback is assigned right after the dialog opens and only
    /// runs when the player confirms.
    /// </summary>
    private void OnRefreshBtnClicked()
    {
        HandleErrorWindow.m_titleStr = TextData.GetText(1114);
        HandleErrorWindow.m_contentStr = TextData.GetText(1111);
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 1);
        HandleErrorWindow.m_okCallBack = (object p1, object p2) =>
        {
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false, 0);
            int itemNum = ExpeditionSys.Instance.GetItemNum();
            // Fewer than 10 items closes the confirmation and opens a second message with text
            // entry 1120 instead of sending a request.
            if (itemNum < 10)
            {
                HandleErrorWindow.m_titleStr = TextData.GetText(1114);
                HandleErrorWindow.m_contentStr = TextData.GetText(1120);
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true, 0);
                return;
            }
            else
            {
                SoundManager.instance.PlayDelaySounds(EnumUISounds.UI_Refresh_Addition_1);
                // After the buff refresh request answers, the whole window is redrawn so the new
                // buff and opponent are shown.
                ExpeditionSys.Instance.ReqRefreshBuff(delegate(SCPackage msg)
                {
                    RefreshWindow();
                });
            }
        };
    }

    private void OnStartBtnClicked()
    {
        // The failure callback is handed to ExpeditionSys before the button is disabled. The grey
        // look and the disabled collider block repeated clicks until that callback or
        // RefreshWindow restores them.
        ExpeditionSys.Instance.OnStartBattleBtnClicked(OnStartFailCallBack);
        SetGray(GetTrans(GetTrans("window2"), "btn_fight"), true);
        GetTrans(GetTrans("window2"), "btn_fight").GetComponent<BoxCollider>().enabled = false;
    }

    private void OnStartFailCallBack()
    {
        SetGray(GetTrans(GetTrans("window2"), "btn_fight"), false);
        GetTrans(GetTrans("window2"), "btn_fight").GetComponent<BoxCollider>().enabled = true;
    }

    private void OnCloseBtnClicked()
    {
        // Closes the window first, then posts UI_Msg_RefreshExpedition with false as its argument.
        InitWindow(false);
        EventSys.Instance.AddEvent(EEventType.UI_Msg_RefreshExpedition, false);
    }

    /// <summary>
    /// Normal layout: both map-specific subtrees are hidden, label_note is shown, and the three
    /// labels get text entries 193818, 193816 and 193817.
    /// </summary>
    private void ShowCommonWindow()
    {
        Transform label2 = GetTrans(GetTrans("window2"), "label2");
        Transform label3 = GetTrans(GetTrans("window2"), "label3");
        Transform label1 = GetTrans(GetTrans("window2"), "label1");
        Transform xiuluo = GetTrans(GetTrans("window2"), "xiuluo");
        Transform diyu = GetTrans(GetTrans("window2"), "diyu");
        Transform labelNote = GetTrans(GetTrans("window2"), "label_note");

        SetActive(xiuluo, false);
        SetActive(diyu, false);
        SetActive(labelNote, true);

        SetLabel(label1, TextData.GetText(193818));
        SetLabel(label2, TextData.GetText(193816));
        SetLabel(label3, TextData.GetText(193817));
    }

    /// <summary>
    /// XiuLuo layout: its own subtree is shown, diyu and label_note are hidden, and the labels use
    /// entries 193818, 193820 and 193819.
    /// </summary>
    private void ShowXiuluoWindow()
    {
        Transform xiuluo = GetTrans(GetTrans("window2"), "xiuluo");
        Transform label1 = GetTrans(GetTrans("window2"), "label1");
        Transform label2 = GetTrans(GetTrans("window2"), "label2");
        Transform label3 = GetTrans(GetTrans("window2"), "label3");
        Transform labelNote = GetTrans(GetTrans("window2"), "label_note");

        Transform diyu = GetTrans(GetTrans("window2"), "diyu");

        SetActive(xiuluo, true);
        SetActive(diyu, false);
        SetActive(labelNote, false);


        SetLabel(label1, TextData.GetText(193818));
        SetLabel(label2, TextData.GetText(193820));
        SetLabel(label3, TextData.GetText(193819));
    }

    /// <summary>
    /// DiYu layout mirrors XiuLuo with the same label texts; only which subtree is visible differs.
    /// </summary>
    private void ShowDiYuWindow()
    {
        Transform diyu = GetTrans(GetTrans("window2"), "diyu");
        Transform xuoluo = GetTrans(GetTrans("window2"), "xiuluo");
        Transform label1 = GetTrans(GetTrans("window2"), "label1");
        Transform label2 = GetTrans(GetTrans("window2"), "label2");
        Transform label3 = GetTrans(GetTrans("window2"), "label3");
        Transform labelNote = GetTrans(GetTrans("window2"), "label_note");

        SetActive(diyu, true);
        SetActive(xuoluo, false);
        SetActive(labelNote, false);

        SetLabel(label1, TextData.GetText(193818));
        SetLabel(label2, TextData.GetText(193820));
        SetLabel(label3, TextData.GetText(193819));
    }
}
