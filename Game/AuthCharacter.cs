/*
 * Runs character creation. On the first Init it records, for each name-element position, the
 * highest name-table row key that has text there, and groups name-rule IDs by sex. Each Init then
 * pre-generates a batch of random names per sex and registers event handlers. Entering the
 * creation state opens the creation window and finds or creates a scene root. A type-change event
 * swaps the displayed model, its animator controller and its standby animation. The random-name
 * event hands out the pre-generated names in order. The create event checks the name and sends a
 * new-user request; on success it loads the account and reports role creation to the active SDK.
 */
using tortador;
using System.Collections.Generic;
using UnityEngine;
using System;

public class AuthCharacter : TortaDorMonoBehaviour
{
    /// <summary>
    /// Keys for the per-sex name tables. Only PlayerMale and PlayerFemale are filled with rule IDs
    /// and names here.
    /// </summary>
    enum RandNameType
    {
        PlayerMale = 1,
        PlayerFemale = 2,
        RobotMale = 3,
        RobotFemale = 4
    }

    /// <summary>
    /// Number of names generated per batch, and also the count of handed-out names at which
    /// RandChrName regenerates the batch.
    /// </summary>
    private const int m_randChrNameCount = 100;
    /// <summary>
    /// Rule IDs per sex, built once from the rule table. Rule type 1 goes to PlayerMale and type 2
    /// to PlayerFemale; other types are dropped.
    /// </summary>
    private Dictionary<RandNameType, List<int>> m_randRuleCounts;//all rule counts            
    /// <summary>
    /// Indexed by element position. Each value is the highest name-row key with non-empty text at
    /// that position, and RandNameEle uses it as the exclusive upper bound for picking a row.
    /// </summary>
    private int[] m_nameEles;
    private Dictionary<RandNameType, List<string>> m_randChrNames;//random name of type
    /// <summary>
    /// How many names have been handed out from the current batch of each sex; InitRandChrNames
    /// resets it to 0.
    /// </summary>
    private Dictionary<RandNameType, int> m_randTimes;
    /// <summary>
    /// Name sex for each character type: Type1 and Type3 use male names, Type2 and Type4 use female
    /// names.
    /// </summary>
    private Dictionary<CharacterType, RandNameType> m_charcterSexMap;

    public enum CharacterType
    {
        None = 0,
        Type1 = 1,
        Type2 = 2,
        Type3 = 3,
        Type4 = 4,

        Max = 5
    }

    /// <summary>
    /// Limit compared against TortaDorTools.GetCharacterCount; a longer name makes CheckChrName
    /// return 2.
    /// </summary>
    private int MaxNameCharacter = 16;//最大改名字符数目

    /// <summary>
    /// Guards the one-time build of m_nameEles and m_randRuleCounts, so later Init calls reuse them
    /// while the name dictionaries are rebuilt.
    /// </summary>
    private bool m_isFirst = true;
    private CharacterType m_characterType = CharacterType.Type1;
    private Dictionary<CharacterType, string> m_chrModelPaths = new Dictionary<CharacterType, string>();
    public static string m_maleModelPath = "male@male_mo_01";
    public static string m_femaleModelPath = "female@female_mo_01";
    public static string m_maleModelPathEx = "male@male_mo_02";
    public static string m_femaleModelPathEx = "female@female_mo_02";
    private GameObject m_chrRoot;
    private GameObject m_chrGO;

    /// <summary>
    /// A type of 2 selects Type2; any other value leaves m_characterType as it was. Handlers are
    /// registered on every call. InitRandChrNames comes after the first-time block because it reads
    /// m_randRuleCounts and m_nameEles.
    /// </summary>
    public void Init(bool chanageState = true, int type = 1)
    {
        if (type == 2)
        {
            m_characterType = CharacterType.Type2;
        }
        m_randChrNames = new Dictionary<RandNameType, List<string>>();
        m_charcterSexMap = new Dictionary<CharacterType, RandNameType>();
        m_randTimes = new Dictionary<RandNameType, int>();

        EventSys eventSys = GameRoot.GetGameSystem<EventSys>();
        if (eventSys != null)
        {
            if (m_isFirst)
            {
                m_isFirst = false;
                // Sized from the element count of name row 1. SetNameElesCount indexes this array
                // by position for every row.
                m_nameEles = new int[GetRandomNameElementCount()];
                for (int i = 0; i < m_nameEles.Length; ++i)
                {
                    m_nameEles[i] = 0;
                }

                m_randRuleCounts = new Dictionary<RandNameType, List<int>>();
                // Must run after the array above is allocated, because it writes the per-position
                // maxima into it.
                SetNameElesCount();
                SetRandRuleCount();
            }
            eventSys.AddHander(EEventType.RandChrName, RandChrName);
            eventSys.AddHander(EEventType.CreateCharacter, CreateCharacter);
            eventSys.AddHander(EEventType.EnterStateFinish, OnEnterCreateCharacterStateFinish);
            eventSys.AddHander(EEventType.UI_Msg_CreateChrType, ChangeCharacterType);
        }

        InitRandChrNames();
        InitCharacterModelPaths();

        // Passing false sets up the names and handlers without switching the game state.
        if (chanageState)
            GameRoot.Instance.ChangeState(EGameStateType.CreateCharacterState);
    }

    /// <summary>
    /// Lets a caller supply the model root directly. A null transform keeps the previous root.
    /// </summary>
    public void InitCurRoot(Transform trans)
    {
        if (trans != null)
        {
            m_chrRoot = trans.gameObject;
        }
    }

    public void Reset()
    {
        EventSys.Instance.RemoveHander(this);
    }


    int GetRandomNameElementCount()
    {
        zenrelin.ResRandomName randName = (zenrelin.ResRandomName)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResRandomNameList>(1);
        return randName.element.Count;
    }

    void InitCharacterModelPaths()
    {
        m_chrModelPaths.Clear();
        m_chrModelPaths.Add(CharacterType.Type1, m_maleModelPath);
        m_chrModelPaths.Add(CharacterType.Type2, m_femaleModelPath);
        m_chrModelPaths.Add(CharacterType.Type3, m_maleModelPathEx);
        m_chrModelPaths.Add(CharacterType.Type4, m_femaleModelPathEx);
    }

    /// <summary>
    /// Runs on every state-entry notification, so it first ignores any state other than
    /// CreateCharacterState.
    /// </summary>
    void OnEnterCreateCharacterStateFinish(EEventType eventId, object param1, object param2)
    {
        if ((EGameStateType)param1 != EGameStateType.CreateCharacterState)
            return;

        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.hero_creat_ui_window, true);

        EventSys.Instance.AddEventNow(EEventType.LoginReportEvt, DataEyeSys.EnumLoginEvt.ELE_CreateCharactorLoading);

        CreateSceneRoot();
    }

    /// <summary>
    /// Reuses a scene object named "ChrRoot" when one exists. ChangeCharacterType does nothing
    /// until m_chrRoot is set, either here or through InitCurRoot.
    /// </summary>
    void CreateSceneRoot()
    {
        m_chrRoot = GameObject.Find("ChrRoot");
        if (NullUtil.IsNull(m_chrRoot))
        {
            m_chrRoot = new GameObject("ChrRoot");
        }
    }

    /// <summary>
    /// Replaces the displayed model. It destroys the previous one and loads the model for
    /// m_characterType. It then borrows the animator controller of a weapon-controller asset before
    /// parenting the model under m_chrRoot with an identity local transform.
    /// </summary>
    void SetCharacterModel()
    {
        if (!NullUtil.IsNull(m_chrGO))
        {
            Destroy(m_chrGO);
        }
        if (m_chrRoot != null)
        {
            // Only Type1 to Type4 have entries. None or Max would throw KeyNotFoundException here.
            string modelPath = m_chrModelPaths[m_characterType];
            //载入角色model
            GameObject chrGo = ResourceMgr.GetInstantiateAsset(RessType.RT_Hero, modelPath, RessStorgeType.RST_Never) as GameObject;

            chrGo.name = "chr";
            chrGo.AddComponent<DragRotateObject>();
            chrGo.AddComponent<AnimMgr>();
            Transform shadow = chrGo.transform.Find("shadow");
            // Lowers the model's "shadow" child by 0.1 units from its loaded position.
            shadow.localPosition = shadow.localPosition + new Vector3(0, -0.1f, 0);

            // Type1 and Type3 use "male_knife"; other types use "female_knife". The instance only
            // supplies its controller and is destroyed below.
            GameObject weaponGO = ResourceMgr.GetInstantiateAsset(RessType.RT_WeanponController, m_characterType==CharacterType.Type1||m_characterType==CharacterType.Type3?"male_knife":"female_knife") as GameObject;
            Animator weaponAnimator = weaponGO.GetComponent<Animator>();
            // No overrides are set, so the model plays the weapon controller's states through this
            // wrapper.
            AnimatorOverrideController aoc = new AnimatorOverrideController();
            aoc.runtimeAnimatorController = weaponAnimator.runtimeAnimatorController;

            //override
            Animator animator = chrGo.GetComponent<Animator>();
            animator.runtimeAnimatorController = aoc;

            //destroy weaponGO
            GameObject.Destroy(weaponGO);

            // Listeners receive the model before it is reparented and reset under the root below.
            EventSys.Instance.AddEventNow(EEventType.UI_Msg_ChangeModelInitDone, chrGo);

            m_chrGO = chrGo;
            Transform m_chrTrans = m_chrGO.transform;
            m_chrTrans.parent = m_chrRoot.transform;
            m_chrTrans.localPosition = Vector3.zero;
            m_chrTrans.localScale = Vector3.one;
            m_chrTrans.localEulerAngles = Vector3.zero;
        }
    }

    /// <summary>
    /// param1 must be a boxed CharacterType. The event is ignored until a root exists.
    /// </summary>
    void ChangeCharacterType(EEventType eventId, object param1, object param2)
    {
        if (m_chrRoot != null)
        {
            m_characterType = (CharacterType)param1;
            SetCharacterModel();
            // The born animation starts 0.1 s later through Invoke by method name, so renaming
            // PlayBornAnim would silently stop it.
            Invoke("PlayBornAnim",0.1f);
            // The sound call gets 1 for Type1 and Type3, and 0 for the other types.
            int type = 0;
            if (m_characterType == CharacterType.Type1 || m_characterType == CharacterType.Type3)
            {
                type = 1;
            }
            SoundManager.instance.PlayPlayerSound(103,type);
        }
    }


    void PlayBornAnim()
    {
        if (m_chrGO != null)
        {
            AnimMgr animMgr = m_chrGO.GetComponent<AnimMgr>();
            // Type3 and Type4 play "standby02"; Type1 and Type2 play "standby".
            if (m_characterType == CharacterType.Type3 || m_characterType == CharacterType.Type4)
            {
                animMgr.playStandby(1.0f, "standby02");
            }
            else
            {
                animMgr.playStandby(1.0f, "standby");
            }
        }
    }

    /// <summary>
    /// For each name row, the key is parsed from its string form into k1. Each position j with text
    /// raises m_nameEles[j] to at least k1. Example: rows 1–50 have text at position 0 and rows
    /// 1–30 at position 1, giving [50, 30].
    /// </summary>
    void SetNameElesCount()
    {
        var randNameVar = GameRoot.GetGameSystem<ResourceSys>().GetTable<zenrelin.ResRandomNameList>();
        foreach (var key in randNameVar.Keys)
        {

            zenrelin.ResRandomName randName = (zenrelin.ResRandomName)randNameVar[key];
            int k1 = int.Parse(key.ToString());
            for (int j = 0; j < randName.element.Count; ++j)
            {
                SetMaxNameEles(randName.element[j], k1, j);
            }
        }
    }

    /// <summary>
    /// Runs only once, guarded by m_isFirst. Dictionary.Add would throw on a second call because
    /// the keys already exist.
    /// </summary>
    void SetRandRuleCount()
    {
        var randRuleVar = GameRoot.GetGameSystem<ResourceSys>().GetTable<zenrelin.ResRandomNameRuleList>();
        List<int> maleIDList = new List<int>();
        List<int> femaleIDList = new List<int>();
        foreach (var v in randRuleVar)
        {
            zenrelin.ResRandomNameRule rule = v.Value as zenrelin.ResRandomNameRule;
            if (rule.type == 1)
            {
                maleIDList.Add(rule.ID);
            }
            else if (rule.type == 2)
            {
                femaleIDList.Add(rule.ID);
            }
        }
        m_randRuleCounts.Add(RandNameType.PlayerMale, maleIDList);
        m_randRuleCounts.Add(RandNameType.PlayerFemale, femaleIDList);

    }

    /// <summary>
    /// Null or empty strings do not count, so a row with no text at a position cannot raise that
    /// position's maximum.
    /// </summary>
    void SetMaxNameEles(string v, int k1, int k2)
    {
        if (!NullUtil.IsNull((object)v) && v.Length > 0)
        {
            m_nameEles[k2] = Math.Max(k1, m_nameEles[k2]);
        }
    }

    public void Release()
    {
        GameRoot.GetGameSystem<EventSys>().RemoveHander(this);
    }

    /// <summary>
    /// Clearing the map before adding keeps Add from throwing on duplicate keys when Init runs
    /// again.
    /// </summary>
    void InitRandChrNames()
    {
        InitRandChrNames(RandNameType.PlayerMale);
        InitRandChrNames(RandNameType.PlayerFemale);

        //map
        m_charcterSexMap.Clear();
        m_charcterSexMap.Add(CharacterType.Type1, RandNameType.PlayerMale);
        m_charcterSexMap.Add(CharacterType.Type2, RandNameType.PlayerFemale);
        m_charcterSexMap.Add(CharacterType.Type3, RandNameType.PlayerMale);
        m_charcterSexMap.Add(CharacterType.Type4, RandNameType.PlayerFemale);
    }

    /// <summary>
    /// Builds up to m_randChrNameCount names for one sex and restarts its hand-out counter at 0.
    /// </summary>
    void InitRandChrNames(RandNameType type)
    {
        TortaDorTools.LogCampTime("InitRandCharName");

        m_randTimes[type] = 0;

        ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
        List<string> chrNames = null;
        if (m_randChrNames.ContainsKey(type))
        {
            chrNames = m_randChrNames[type];
        }
        else
        {
            chrNames = new List<string>();
            m_randChrNames.Add(type, chrNames);
        }

        for (int i = 0; i < m_randChrNameCount; ++i)
        {
            // Random.Range with int bounds excludes the maximum, so the result is 1..Count and
            // picks a rule ID uniformly. Example: with 3 rules it picks 1, 2 or 3, which maps to
            // index 0, 1 or 2. At least one rule of the type is required.
            int chrNameRule = UnityEngine.Random.Range(1, (int)m_randRuleCounts[type].Count + 1);
            int chrID = m_randRuleCounts[type][chrNameRule - 1];
            zenrelin.ResRandomNameRule ruleObj = (zenrelin.ResRandomNameRule)resSys.GetEntry<zenrelin.ResRandomNameRuleList>(chrID);
            // A rule ID with no table entry is skipped, so a batch can end up with fewer than 100
            // names.
            if (NullUtil.IsNull((object)ruleObj))
            {
                CDebug.LogWarning("no rule " + chrID);
                continue;
            }
            List<string> elesName = new List<string>();
            string chrName;
            // Each retry rerolls every element. The loop repeats until CheckChrName returns 0,
            // meaning no banned word and not too long.
            do
            {
                //为name rule每个元素随机赋值
                for (int j = 0; j < ruleObj.element.Count; ++j)
                {
                    // A value of 0 or less marks an empty slot. A positive value v is the 1-based
                    // element position v−1.
                    if (ruleObj.element[j] <= 0)//为空元素
                    {
                        elesName.Add("");
                        continue;
                    }
                    string eleValue = RandNameEle(ruleObj.element[j] - 1, resSys);
                    elesName.Add(eleValue);
                }
                // Only the first three elements form the name, so every rule needs at least three
                // elements. Example: elements [1, 0, 2] give text from position 0, then "", then
                // text from position 1.
                chrName = elesName[0] + elesName[1] + elesName[2];
                elesName.Clear();
            }
            while (CheckChrName(chrName) != 0);
            // A name whose three parts are all empty is not stored.
            if (!NullUtil.IsNull((object)chrName) && !chrName.Equals(""))
            {
                chrNames.Add(chrName);
            }
        }
        TortaDorTools.LogCampTime("InitRandCharName");
    }

    /// <summary>
    /// Picks a row key from 1 up to m_nameEles[ele]−1, because the maximum is exclusive, and
    /// returns that row's text at position ele. Example: m_nameEles[0] = 50 picks a row from 1 to
    /// 49.
    /// </summary>
    string RandNameEle(int ele, ResourceSys ressys)
    {
        //改名文件随机
        int eleNameFileIDX = UnityEngine.Random.Range(1, m_nameEles[ele]);
        zenrelin.ResRandomName randName = (zenrelin.ResRandomName)ressys.GetEntry<zenrelin.ResRandomNameList>(eleNameFileIDX);
        return randName.element[ele];
    }

    /// <summary>
    /// When the counter for the current sex has reached m_randChrNameCount, the batch is
    /// regenerated first. The next stored name is then passed to param1, which must be an
    /// Action&lt;string&gt; when it is not null.
    /// </summary>
    void RandChrName(EEventType eventId, object param1, object param2)
    {
        //only help you to rand a new name name
        RandNameType type = m_charcterSexMap[m_characterType];
        if (m_randTimes[type] >= m_randChrNameCount)
        {
            InitRandChrNames(type);
        }
        List<string> names = m_randChrNames[type];
        // When fewer names are stored than have been handed out, it returns without calling the
        // callback.
        if (names.Count <= m_randTimes[type]) return;
        string newName = m_randChrNames[type][m_randTimes[type]++];
        if (!NullUtil.IsNull(param1))
        {
            ((Action<string>)param1)(newName);
        }
    }
    /// <summary>
    /// Lowercases the name and strips the first "\n" marker. It shows an error window for a banned
    /// word (text 11) or an over-long name (text 108103). Only a name that passes both checks sends
    /// the new-user request.
    /// </summary>
    void CreateCharacter(EEventType eventId, object param1, object param2)
    {

        string tmpStr = ((string)param1).ToLower();
        // "\\n" is the two-character text backslash followed by n, not a newline. Only its first
        // occurrence is removed.
        int _hashcode = tmpStr.IndexOf("\\n");
        if (_hashcode >= 0)
        {
            tmpStr = tmpStr.Remove(_hashcode, 2);
        }

        // The check runs on the lowercased, stripped text, while the request below sends the
        // unmodified param1 as the nickname.
        int checkRes = CheckChrName(tmpStr);

        if (checkRes == 1)
        {
            //包含敏感词
            HandleErrorWindow.m_contentID = 11;
            HandleErrorWindow.m_yesTextID = 51;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
        }
        else if (checkRes == 2)
        {
            //长度超过限定
            HandleErrorWindow.m_contentID = 108103;
            HandleErrorWindow.m_yesTextID = 51;
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
        }
        else if (checkRes == 0)
        {
            // When there is no connection, the force-out flag is cleared before the request is
            // sent.
            if (!CNetSys.Instance.CheckConnected())
                CNetSys.Instance.m_isForceOut = false;

            //检查合法性以后 创建角色
            if (!CNetSys.Instance.CheckConnected())
                CNetSys.Instance.m_isForceOut = false;

            CSPackageBody body = new CSPackageBody();
            body.newUserReq = new CSLogicNewUserReq();
            // Sends the numeric CharacterType value, 1 to 4 for the selectable types.
            body.newUserReq.model = (int)m_characterType;
            body.newUserReq.nickName = (string)param1;

            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_NEW_USER,
                body, OnNewChrSuc, OnNewChrFailed, true, false);
        }
    }

    /// <summary>
    /// Loads account data from the response and raises the creation and login events. It then
    /// reports role creation to each matching SDK. The pps and SMT branches exclude each other; the
    /// other SDK checks run independently.
    /// </summary>
    void OnNewChrSuc(SCPackage msg)
    {
        CAccMgr.Instance.InitInfo(msg.body.accInfoRsp);

        EventSys.Instance.AddEventNow(EEventType.LoginReportEvt, DataEyeSys.EnumLoginEvt.ELE_CreateCharactor);
        EventSys.Instance.AddEventNow(EEventType.CreateCharacterSuc);
        EventSys.Instance.AddEvent(EEventType.PlayerLoginToSvrSuc);

        //ppsdk
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_pps)
        {
            int ServerID = CNetSys.Instance.getCurZoneNode().sid;
            ppsSDKSys.ppsCreatRole(ServerID.ToString());
        }
        else if (LocalSys.Instance.IsSMT())
        {
            int ServerID = CNetSys.Instance.getCurZoneNode().sid;
            SMT_GVSDKSys.GVCreateRole(ServerID.ToString(), CAccMgr.Instance.RID.ToString());
        }
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_UC ||
            TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_wdj)
        {
            CSDKData.SDKExtDataInfo("CreateRole");
        }

        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_papaPay)
        {
            int ServerID = CNetSys.Instance.getCurZoneNode().sid;
            papaSDKSys.papaCreateRole(CAccMgr.Instance.Name, ServerID,ServerID);
        }

        if (TortadorVersion.Instance.UseMileraSDK(TortadorVersion.Instance.GetCurrentSdkPlatform()))
        {
            string sid = CNetSys.Instance.getCurZoneNode().sid.ToString();
            string sname = CNetSys.Instance.getCurZoneNode().name.ToString();
            string rolename = CAccMgr.Instance.Name.ToString();
            string roleid = CAccMgr.Instance.RID.ToString();
            string dianquan = PackSys.CreateInstance().GetDiamond().ToString();
            string viplevel = VipSys.Instance.GetVipLv().ToString();
            string level = CAccMgr.Instance.Level.ToString();
            // The "power" field is filled with the current local time value.
            string powerValue = TimerSys.Instance.GetCurDateTimeLocalLong().ToString();
            string guildname = "";
            var guildinfo = GuildSys.Instance.getGuildInfo();
            // Without a guild, localized text 400331 is sent as the guild name.
            if (guildinfo == null)
            {
                guildname = TextData.GetText(400331) ;
            }
            else
            {
                guildname = guildinfo.name;
            }
            
            MileRaSDKSys.CreatRole(sid, sname, rolename, level, roleid, viplevel, dianquan, guildname,"", powerValue);
            
        }
    }

    void OnNewChrFailed()
    {
        CDebug.LogError("create chr error");
    }

    //check whether the character name is valid
    int CheckChrName(string chrName)
    {
        // Returns 0 when the name is valid, 1 for a banned word and 2 for too long. The length
        // check runs last, so a long name with a banned word returns 2.
        int checkRes = 0;
        if (CChatSys.Instance.NameHaveBannedWord(chrName)) checkRes = 1; //contain banned word

        if (TortaDorTools.GetCharacterCount(chrName) > MaxNameCharacter)
        {
            checkRes = 2; // too much char
        }
        return checkRes;
    }
}
