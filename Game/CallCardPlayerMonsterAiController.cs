/*
 * Drives an AI player-monster that summons card creatures, one at a time, from a queue during a
 * fight. InitCardsData loads the queue. On each Update, if the level state and the creature's own
 * state allow it, TrySummonCard takes the next card once the game clock passes m_nextCallCardTime.
 * HandCallCard spawns that card through InitMonsterCommom, links it to this creature as its owner,
 * applies summon buffs and schedules the next call. The base controller's Update runs every frame
 * whether or not a summon was tried.
 */
using System.Collections.Generic;
using UnityEngine;

public class CallCardPlayerMonsterAiController : PlayerMonsterAIController {
    private float m_baseCardColdTime = 10.0f;

    private List<CCardSys.CCard> m_cardList = new List<CCardSys.CCard>();
    private int m_cardIndex = 0;

    private float m_nextCallCardTime = 0.0f;
    private float m_randomCardColdTime = 10.0f;

    protected override void Update() {
        if (CheckCanAttack()) {
            TrySummonCard();
        }

        base.Update();
    }

    /// <summary>
    /// Returns false in five level states and while the creature is dizzy or frozen; every other
    /// combination allows summoning.
    /// </summary>
    private bool CheckCanAttack() {
        if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_None
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Complete
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_CountDown
            || GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy) {
            return false;
        }
        if (m_creature.CreatureState == Creature.CreatureGameState.CGS_Dizziness
            || m_creature.CreatureState == Creature.CreatureGameState.CGS_Frozen) {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Moves the queue cursor back to the first card. The list is stored by reference, not copied,
    /// so the caller's later changes show up here. It must not be null, because CheckCallCardParam
    /// reads its Count on every summon check.
    /// </summary>
    public void InitCardsData(List<CCardSys.CCard> cards, float minTime, float randTime) {
        m_cardIndex = 0;
        m_cardList = cards;
        m_baseCardColdTime = minTime;
        m_randomCardColdTime = randTime;
    }

    protected virtual void TrySummonCard() {
        if (CheckCallCardParam()) {
            HandCallCard(CallCardAction(), m_creature);
        }
    }

    /// <summary>
    /// Both gates must pass: the cooldown time has been reached and an unused card remains. With 3
    /// cards, this check fails for good once m_cardIndex reaches 3.
    /// </summary>
    public bool CheckCallCardParam() {
        if (GameRoot.m_gameTime < m_nextCallCardTime) {
            return false;
        }

        if (m_cardIndex >= m_cardList.Count) {
            return false;
        }

        return true;
    }

    public CCardSys.CCard CallCardAction() {
        // Post-increments the cursor, so a card is consumed even if it turns out to be null;
        // callers run CheckCallCardParam first to stay in range.
        return m_cardList[m_cardIndex++];
    }

    /// <summary>
    /// Receives the cursor after CallCardAction has advanced it, so the first card spawns with
    /// index 1. A null card only logs an error and leaves m_nextCallCardTime unchanged, so the next
    /// eligible frame goes straight on to the following card.
    /// </summary>
    private void HandCallCard(CCardSys.CCard m_calledCard, Creature fromCreature) {
        if (m_calledCard != null) {
            MonsterData monsterData = new MonsterData(m_calledCard.m_monsterID, 1, m_calledCard);
            GameObject monsterGB = InitMonsterCommom(monsterData, false, m_cardIndex);
            Creature card_c = monsterGB.GetComponent<Creature>();

            card_c.m_cardOwnerCreature = fromCreature;
            CBuffSys.Instance.HandleSummonCardBuff(fromCreature, m_calledCard);

            // 统一使用这个
            SoundManager.instance.PlaySounds(EnumFightCommonSounds.UI_Summon_Lieutenant_1);

            // The next summon is the ConstantsData value for key 50010 plus 2 to 5 seconds away.
            // With that value at 20 and game time 100, the next call falls between 122 and 125.
            m_nextCallCardTime = GameRoot.m_gameTime + ConstantsData.GetValue(50010) + UnityEngine.Random.Range(2f, 5f);
        } else {
            CDebug.LogError("[PVPSTATE] summon card failed! Get null card!");
        }
    }

    private GameObject InitMonsterCommom(MonsterData monsterData, bool isHide, int index) {
        GameObject monsterGB = null;
        // Loads the prefab by model path; the boss flag is passed only for MT_Boss monsters.
        monsterGB = (GameObject)ResourceMgr.GetInstantiateAsset(RessType.RT_MonsterPrefab, monsterData.m_modelPath, RessStorgeType.RST_Never, monsterData.m_type == MonsterType.MT_Boss, false);

        monsterGB.SetActive(true);
        monsterGB.name = "Card_" + monsterData.m_ID + "_" + monsterData.m_quality + "_" + monsterData.m_level + "_" + index;
        // The card appears at this controller's own position.
        monsterGB.transform.position = transform.position;
        TortaDorTools.GetOrAddComponent<AnimMgr>(monsterGB);

        // 有 Bon_Weapon 的添加 碰撞
        Transform weaponGoTrans = TortaDorUITools.GetTrans(monsterGB.transform, "Bon_Weapon");
        // Weapon hit components are added only when a child named Bon_Weapon exists and already
        // has a BoxCollider.
        if (weaponGoTrans != null) {
            BoxCollider weaponTColl = TortaDorTools.GetComponent<BoxCollider>(weaponGoTrans.gameObject);
            if (weaponTColl != null) {
                TortaDorTools.GetOrAddComponent<AttackItemCtrl>(weaponGoTrans.gameObject);
                TortaDorTools.GetOrAddComponent<AttackCollision>(weaponGoTrans.gameObject);
            }
        }

        CCardCreture cc = TortaDorTools.GetOrAddComponent<CCardCreture>(monsterGB);
        // The summoned creature is put on the enemy team, and so is its AI below.
        cc.Init(monsterData, PVPTeam.enemy);

        monsterGB.tag = "CardCreature";

        var ai = TortaDorTools.GetOrAddComponent<PlayerMonsterCardAIController>(monsterGB);
        ai.SetTeam(PVPTeam.enemy);

        return monsterGB;
    }
}
