/*
 * Shows the revenge target held in SnatchSys.Instance.CurEnemy: its avatar, level, name and fight
 * value, three card slots, the main and secondary weapons with rune tooltips, and up to five
 * droppable items. InitWindow opens the window and calls InitWindowDetail. InitWindowDetail first
 * rebuilds m_holeMap from the enemy's rune data so the weapon tooltips can read it. Clicking the
 * play button checks power and AvoidTime, and may pass through the card-select window.
 * HandleChangeState then picks the item to snatch and sends the battle request, and its callback
 * switches the game into the snatch fight.
 */
using System;
using System.Collections.Generic;
using zenrelin;
using UnityEngine;

public class SnatchRevageInfoWindow : WindowRoot
{
    /// <summary>
    /// Rune hole data per equipment position, keyed by hole index. InitFuWenHoleDic fills it, and
    /// the weapon tooltips read it.
    /// </summary>
    private Dictionary<EquipPos, Dictionary<int, CFuWenSys.CHoleData>> m_holeMap =
        new Dictionary<EquipPos, Dictionary<int, CFuWenSys.CHoleData>>();

    /// <summary>
    /// InitHoleMap is called before the null check, so an enemy without rune data still leaves a
    /// prepared map. Each rune entry is then added by its position and index, with its id, level,
    /// experience and case id.
    /// </summary>
    private void InitFuWenHoleDic(SnatchPlayerInfo player)
    {
        CFuWenSys.InitHoleMap(m_holeMap);
        if (player.detailInfo.fuwenInfo == null)
        {
            return;
        }

        foreach (tortador.fuwenPosInfo fuwenPosInfo in player.detailInfo.fuwenInfo)
        {
            CFuWenSys.AddItemToHoleMap(m_holeMap, fuwenPosInfo.pos, fuwenPosInfo.index, fuwenPosInfo.fuwen_id,
                fuwenPosInfo.level, fuwenPosInfo.exp, fuwenPosInfo.case_id);
        }
    }

    public override void InitWindow(bool open = true, int state = 0)
    {
        // The camera is set up before the base call, both when opening and when closing. On close
        // the method returns without touching the content.
        InitCamera(open);
        base.InitWindow(open, state);
        if (!open)
            return;
        InitWindowDetail(state);
    }


    public void InitWindowDetail(int state)
    {
        // Everything below reads CurEnemy, so SnatchSys must have it set before the window opens.
        var playerData = SnatchSys.Instance.CurEnemy;

        // This must run before the weapon section, which passes m_holeMap to GetToolTipsFuWenItem.
        InitFuWenHoleDic(playerData);

        SetSprite(GetTrans("hero_ico"), GetHeadByAvatar(playerData.record.avatar));
        SetLabel(GetTrans("level_value"), playerData.record.level);
        SetLabel(GetTrans("hero_name"), playerData.record.name);
        SetLabel(GetTrans("zdl"), playerData.record.fight);


        var resSys = GameRoot.GetGameSystem<ResourceSys>();

        // Slot 1 uses the Count1 level and slot 3 uses the Count3 level, matched to index i below.
        int[] OpenLv = new[]
        {
            (int) ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount1Lv),
            (int) ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount2Lv),
            (int) ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount3Lv)
        };

        //显示卡牌
        for (int i = 0; i < 3; i++)
        {
            Transform heroTf = GetTrans("hero" + (i + 1));

            // Each slot takes one of three states. It is filled when the enemy has a card at that
            // index, locked when the enemy's level is below the slot's open level, and otherwise
            // open but empty with the text shown. Cards past the third are not shown.
            if (i < playerData.detailInfo.cards.Count)
            {
                tortador.CardInfo_one card = playerData.detailInfo.cards[i];

                SetActive(GetTrans(heroTf, "star_level"), true);
                // The star level is drawn as a repeated character, e.g. star_level 3 gives "sss".
                SetLabel(GetTrans(heroTf, "star_level"), new String('s', card.star_level));

                SetActive(GetTrans(heroTf, "lockRoot"), false);
                SetActive(GetTrans(heroTf, "text"), false);

                SetActive(GetTrans(heroTf, "frame"), true);
                // GetQualityByAdvLevel yields x as the frame quality and y as the plus count.
                SetQulity(GetTrans(heroTf, "frame"), (int) GetQualityByAdvLevel(card.adv_level).x);

                SetActive(GetTrans(heroTf, "hero_pic"), true);
                SetSprite(GetTrans(heroTf, "hero_pic"),
                    ((CardState) resSys.GetEntry<ResCardStateList>(card.id)).icon);

                SetActive(GetTrans(heroTf, "quality_plus"), true);
                Vector2 qualityPlus = GetQualityByAdvLevel(card.adv_level);
                // A plus count of 0 hides the plus sprite. Otherwise the count is capped at 3 in
                // the sprite name, e.g. y = 5 gives frame_common_plus3.
                if (qualityPlus.y == 0)
                    SetActive(GetTrans(heroTf, "qulity_plus"), false);
                else
                {
                    SetActive(GetTrans(heroTf, "qulity_plus"), true);
                    SetSprite(GetTrans(heroTf, "qulity_plus"), "frame_common_plus" + Mathf.Min(qualityPlus.y, 3));
                }
            }
            else if (playerData.record.level < OpenLv[i])
            {
                SetActive(GetTrans(heroTf, "lockRoot"), true);

                SetActive(GetTrans(heroTf, "hero_pic"), false);
                SetActive(GetTrans(heroTf, "star_level"), false);
                SetActive(GetTrans(heroTf, "text"), false);

                // The lock label shows the level the enemy would need for this slot.
                SetLabel(GetTrans(GetTrans(heroTf, "lockRoot"), "Label"), OpenLv[i]);
            }
            else
            {
                SetActive(GetTrans(heroTf, "lockRoot"), false);

                SetActive(GetTrans(heroTf, "hero_pic"), false);
                SetActive(GetTrans(heroTf, "star_level"), false);

                SetActive(GetTrans(heroTf, "text"), true);
            }
        }

        //设置AP
        Transform wp = GetTrans("weapon1");
        // Shows the same constant that HandleWidgetClick compares with PowerNum before a fight.
        SetLabel(GetTrans(GetTrans("playbtn"), "num"), ((int) ConstantsData.GetValue(800113)).ToString());
        //主武器
        EquipData weapon = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, playerData.detailInfo);
        EquipData weapon2 = EquipSys.GetEquipFromDetailInfo(EquipPos.SecondaryWeapon, playerData.detailInfo);
        
        // An unavailable weapon hides both icon and frame. Otherwise the icon, the quality frame
        // and a tooltip carrying its rune entries from m_holeMap are set.
        if (!EquipSys.CheckEquipAvailable(weapon))
        {
            SetActive(GetTrans(wp, "icon"), false);
            SetActive(GetTrans(wp, "frame"), false);
        }
        else
        {
            SetActive(GetTrans(wp, "icon"), true);
            SetSprite(GetTrans(wp, "icon"), weapon.m_tableData.icon);
            SetActive(GetTrans(wp, "frame"), true);
            SetQulity(GetTrans(wp, "frame"), weapon.m_tableData.quality);
            
            InitToolTipsEquip(wp, weapon, CFuWenSys.GetToolTipsFuWenItem(EquipPos.MainWeapon,weapon,  m_holeMap));
        }
        
        //副武器
        wp = GetTrans("weapon2");
        // Same handling as the main weapon, for the secondary position.
        if (!EquipSys.CheckEquipAvailable(weapon2))
        {
            SetActive(GetTrans(wp, "icon"), false);
            SetActive(GetTrans(wp, "frame"), false);
        }
        else
        {
            SetActive(GetTrans(wp, "icon"), true);
            SetSprite(GetTrans(wp, "icon"), weapon2.m_tableData.icon);
            SetActive(GetTrans(wp, "frame"), true);
            SetQulity(GetTrans(wp, "frame"), weapon2.m_tableData.quality);
            
            InitToolTipsEquip(wp, weapon2, CFuWenSys.GetToolTipsFuWenItem(EquipPos.SecondaryWeapon,weapon2,  m_holeMap));
            
        }

        //设置五个掉落物
        for (int i = 0; i < 5; i++)
        {
            Transform itemTf = GetTrans("drop" + (i + 1));
            // Drop slots beyond the enemy's item count are hidden, and items after the fifth are
            // not shown.
            if (i < playerData.items.Count)
            {
                SetActive(itemTf, true);
                ResItem item = (ResItem) resSys.GetEntry<ResItemsList>(playerData.items[i]);

                SetSprite(GetTrans(itemTf, "icon"), item.icon);
                SetItemQulity(GetTrans(itemTf, "icon_frame"), item);
                CheckGemIsCanShow(itemTf, item);
                InitToolShowItem(itemTf, item);
            }
            else
            {
                SetActive(itemTf, false);
            }
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        base.HandleWidgetClick(gb);
        string gbName = gb.name;
        switch (gbName)
        {
            case "playbtn":
                // The checks run in order. Too little power shows a tip and stops. A positive
                // AvoidTime opens a confirm dialog. Otherwise the fight starts, through card
                // select when that is allowed.
                if (SnatchSys.Instance.PowerNum < ConstantsData.GetValue(800113))
                {
                    ShowTips(TextData.GetText(100724));
                    return;
                }
                if (SnatchSys.Instance.AvoidTime > 0)
                {
                    HandleErrorWindow.m_contentStr = TextData.GetText(100705, SnatchSys.Instance.SecondToTimeStr(SnatchSys.Instance.AvoidTime));
                    // Confirming the dialog continues with the same card-select-or-start flow used
                    // below.
                    HandleErrorWindow.m_okCallBack = (param1, param2) => {
                        if(CCardSys.Instance.CheckCanSelectCard())
                        {
                            // HandleChangeState is handed to the card-select window as its OK
                            // action, so the fight starts from there.
                            HandleCardSelectWindow.m_okBtnFunc = HandleChangeState;
                            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 5);
                        }
                        else
                        {
                            HandleChangeState();
                        }
                        
                    };
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window,true, (int)HandleErrorWindow.ErrorState.QiangDuo);
                    return;
                }

                if (CCardSys.Instance.CheckCanSelectCard())
                {
                    HandleCardSelectWindow.m_okBtnFunc = HandleChangeState;
                    TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.cardSelect_ui_window, true, 5);
                    return;
                }
                else
                {
                    HandleChangeState();
                }

                break;
            case "bg":
            case "closebtn":
                // Closing goes through InitWindow with open set to false.
                InitWindow(false);
                break;
        }
    }

    private void HandleChangeState()
    {
        // SnatchItemId is reset to 0 first, so an enemy with no items leaves no item from an
        // earlier fight. Otherwise one item is picked at random; Range excludes its upper bound,
        // so 4 items give an index from 0 to 3.
        SnatchSys.Instance.SnatchItemId = 0;
        if (SnatchSys.Instance.CurEnemy.items!=null&&SnatchSys.Instance.CurEnemy.items.Count > 0)
        {
            SnatchSys.Instance.SnatchItemId =
                    SnatchSys.Instance.CurEnemy.items[UnityEngine.Random.Range(0, SnatchSys.Instance.CurEnemy.items.Count)];
        }
        // The callback sets the revenge battle type, resets the fight info and sets it to snatch.
        // It then closes the revenge window and raises ChangeGameState for the fight copy.
        SnatchSys.Instance.SendbattleEnemyInfo(SnatchSys.Instance.RevageIndex, () =>
        {
            //战斗
            //修改 战斗状态
            SnatchSys.Instance.CurSnatchBattleType = SnatchType.Type_Revenge;
            SoundManager.instance.PlayDelayCommonSounds(EnumCommonSounds.ES_Copy_Enter_1);
            LoadingState.IsNeedStopBg = true;

            // The copy id follows the enemy's card count, e.g. two cards give activity_snatch_2.
            var copyID = "activity_snatch_" + SnatchSys.Instance.CurEnemy.detailInfo.cards.Count;
            // Type and account are reset before the snatch type is set, so the snatch type is what
            // remains.
            GameRoot.GetGameSystem<CFightInfoSys>().resetFightType();
            GameRoot.GetGameSystem<CFightInfoSys>().resetCurFightAccount();
            GameRoot.GetGameSystem<CFightInfoSys>().setFightType(FightType.TYPE_Snatch);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.qiangduo_revenge_ui_window, false);
            EventSys.Instance.AddEvent(EEventType.ChangeGameState, EGameStateType.GameState, copyID);
        }, null);
    }
}
