using System;
using UnityEngine;
using tortador;

/// <summary>
/// The battle window's fields that the other parts of the class share, and the callbacks they
/// cache in s_errorCallBack and s_netMsgCallBack.
/// </summary>
public partial class HandlePlayWindow : WindowRoot
{
    // Window parts, found in CreateWindow and the Init* methods.
    Transform playWin_top_left;
    Transform playWin_top_right;
    Transform playWin_bot_left;
    Transform t_bottom_right;
    Transform attackRoot;
    Transform attackBtn;
    Transform defenseBtn;
    Transform joystickBtn;
    Transform skill1Root;
    Transform peerlessRoot;
    Transform mainHandRoot;
    Transform offHandRoot;
    Transform mainWeapon;
    Transform offhandWeapon;
    Transform autoMainHand;
    Transform autoOffHand;
    Transform moveJoystic;
    Transform frame_click;
    Transform fighter;
    Transform cutSceneMaskRoot;
    Transform teach_ui_root;
    Transform teach_ui_tip;
    Camera teachCamera;
    Texture joyTexture;
    EasyJoystick m_joyStick;
    Transform joyStickBgTrans;
    bool m_isPressingX;
    float m_lastCallInputTime;
    Transform m_teamRootTrans;
    Transform m_teamFriendRootTrans;
    Transform m_teamOwnRootTrans;
    Transform m_teamFubenWaitTimeTrans;
    Transform m_cardHeadTrans;
    UISprite m_TopBossHp;
    UISprite m_coverBossHp;
    UISprite m_bottomBossHp;

    // Weapon switch tweens.
    TweenRotation[] mainWeaponRotations;
    TweenRotation[] offHandWeaponRotations;
    TweenRotation mainWeaponRotation;
    TweenRotation offhandWeaponRotation;
    TweenPosition[] autoMainHandPos;
    TweenPosition[] autoOffHandPos;
    TweenPosition autoMainHandPos1;
    TweenPosition autoOffHandPos1;
    TweenPosition autoMainHandPos2;
    TweenPosition autoOffHandPos2;
    TweenPosition fighterTweenPosition;

    // Boss HP bar.
    BossHPClass m_BossHPClassObj;
    CMonster m_bossCreature;
    MonsterData m_bossData;
    float m_currentHP;
    float m_targetHP;
    float m_gapTime;
    bool m_isCallBoos;
    bool m_hasInitBossRoot;
    bool m_isInBossFight;

    // Charged skill.
    Creature m_chargeSkillCreature;
    bool m_isChargeSkillStart;
    bool m_isChargeSkillReady;
    float m_chargeSkillPercent;
    float m_chargeSkillStartTime;
    float m_chargeSkillDurationTime;
    float m_hasChargeSkillRunTime;

    // Level time limit.
    Transform timerLabel;
    int m_lastMin;
    int m_lastSec;
    int m_timeType;
    public long m_endTime;
    bool m_isLevelLimitOpen;
    bool m_pasueLevelLimitTime;
    bool labelActionFlag;

    // Team dungeon.
    int m_teamFubenWaitSec;

    // Called card.
    Creature m_callCardCreature;
    float m_calledCardDispearTime;
    bool m_isCanCallCard;

    // Combo, rage and buttons.
    int m_comboSum;
    float m_comboLastTime;
    bool m_isComboLeave;
    bool isRage;
    bool m_isPeerlessTime;
    bool m_isMain;
    bool m_needSelectCur;
    int m_changCount;
    bool m_isInChangeState;
    bool m_isInAutoAttack;
    bool m_isSton;
    bool m_isRollButton;
    bool m_isSkill1Button;
    bool m_isPlayerPressedSound;
    bool m_isInitDefenseCSkill;
    bool m_isInitTeachCamera;

    // Cut scenes.
    bool m_isInitCutScene;
    bool m_isCutSceneAnimState;
    bool m_isCutSceneAttack;

    string m_damagePopupPrefabName;
    float m_startPlayTime;
    UIEventListener.VoidDelegate m_playerMonsterHPListener;

    /// <summary>
    /// OK on the quit box: leaves the level the way the pause window does.
    /// </summary>
    static void OnQuitOk(object p1, object p2)
    {
        EventSys.Instance.AddEventNow(EEventType.UI_Msg_ExitGame);
    }

    /// <summary>
    /// Reply to the pause request: the server only acknowledges it.
    /// </summary>
    static void OnPauseRsp(SCPackage msg)
    {
    }

    /// <summary>
    /// Ends the player monsters' HP bar fills.
    /// </summary>
    void MonsterHPCallback(GameObject go)
    {
        m_playerMonsterHPListener = null;
    }

    void SetSliderSprite(Transform parent, string name, float percent)
    {
        SetFillSprite(GetTrans(parent, name), percent);
    }
}
