/*
 * Fills a friend helper creature from FriendSys's current friend. A mystery helper gets PlayerData
 * built from its level, with attack taken from the trainer entry. Any other friend is read as an
 * expedition opponent and gets its full attributes. Both paths set the model name and sex from the
 * avatar, plus the weapon set. Init expects AnimMgr, FightLogic and a CharacterController on the
 * same object. Start subscribes to the pause event.
 */
using System;
using UnityEngine;
using zenrelin;
using tortador;

/// <summary>
/// 好友类（封装好友的信息）；
/// </summary>
public class CFriend : Creature
{
    //职业名字
    public string m_avater = "";

    public int m_weaponSet = 0;
    public int m_weapon = 0;

    //性别
    public int m_sex = 1;

    /// <summary>
    /// The pause event's first argument is cast to bool and passed to HandlePause.
    /// </summary>
    void Start()
    {
        m_eventSystem = GameRoot.GetGameSystem<EventSys>();
        m_eventSystem.AddHander(EEventType.GamePause, (EEventType eventId, object p1, object p2) =>
        {
            HandlePause((bool)p1);
        });
    }
    void Update()
    {

    }

    /// <summary>
    /// 初始化；
    /// </summary>
    public void Init()
    {
        m_currentTrans = transform;
        m_characterController = m_currentTrans.GetComponent<CharacterController>();
        m_animMgr = GetComponent<AnimMgr>();
        m_fightLogic = GetComponent<FightLogic>();


        // The mystery path returns early, so the expedition cast below never runs for it.
        if (FriendSys.getInstance().IsMisteryOnfight())
        {
            MysticInfo minfo = (MysticInfo)FriendSys.getInstance().GetCurrentFriend();
            PlayerData playerData = new PlayerData("",minfo.level);
            m_creatureData = playerData;


            // The trainer entry is looked up by the account's level, not by the helper's level. It
            // sets the original attack value only when found.
            Trainer master = (Trainer)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTrainerList>(CAccMgr.Instance.Level);


            if (master != null)
                (m_creatureData).m_physicalAttack.m_originalValue = master.masterpower;

            int avatar = minfo.avatar;

            m_avater = CClothesSys.getClothesModelName(avatar);
            m_sex = CClothesSys.Instance.GetSexByAvatar(avatar);
            m_weaponSet = EquipSys.GetEquipConfig(minfo.weapon).set;
            return;
        }
        
        // A current friend of another type makes this cast throw InvalidCastException.
        ExpeditionOpponent opponent = (ExpeditionOpponent)FriendSys.getInstance().GetCurrentFriend();

        m_creatureData = CAttributeDataMgr.AddAttackerAttrbute(opponent.basicInfo, opponent.detailInfo);

		// The weapon set comes from the main weapon slot in the opponent's detail info.
		EquipData weaponData = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, opponent.detailInfo);
		m_weaponSet = weaponData.m_tableData.set;
		
		m_avater = CClothesSys.getClothesModelName(opponent.basicInfo.avtar);
        m_sex = CClothesSys.Instance.GetSexByAvatar(opponent.basicInfo.avtar);
    }

}
