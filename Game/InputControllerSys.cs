/*
 * Turns held gamepad buttons (on Android) or keyboard keys (in the Windows editor) into UI button
 * events through a config table that maps key combinations to operation IDs. Each frame SysUpdate
 * refreshes the cooldown and rage state, sends any releases that were put off, reads raw input
 * into m_effectButtonDic, and then resolves at most one operation in UpdateEffectButton.
 * HandleOpertate gates each operation on game state. SendTouchMessage drops presses on buttons
 * that are cooling down or locked before it raises EEventType.InputController. Event handlers set
 * in Init keep the weapon-swap, QTE and peerless flags current, and these flags pick which button
 * names are used.
 */
using zenrelin;
using Gamesir;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Linq;

/// <summary>
/// Only does work when Open_GameSir is set, and Init sets it only on one SDK platform. All input
/// state below is kept per instance and cleared by ResetStatusData.
/// </summary>
public class InputControllerSys : ISystem
{
    //时间大于此值可以触发子按钮
    public const float EFFECT_TIME = 0.05f;
    //操作表的id常量
    //常规攻击
    public const int Normal_OperateID = 1;
    //重击
    public const int Skill2_OperateID = 3;
    /// <summary>
    /// Set in Init from GameRoot's registered system rather than from the constructor.
    /// </summary>
    public static InputControllerSys Instance;
    /// <summary>
    /// Config key string → window name → operation IDs that use that key. A row whose key list
    /// holds several keys is stored under each of them, so a combo can be found from whichever of
    /// its keys is pressed.
    /// </summary>
    private Dictionary<string, Dictionary<string, List<int>>> m_btn2OperateIDDic = new Dictionary<string, Dictionary<string, List<int>>>();

    /// <summary>
    /// Order of each key name, from 0 for "X" to 17 for "START". TransferKeyListToMapKey sorts by
    /// it, so any key it sorts must be in this table or the indexer throws.
    /// </summary>
    private Dictionary<string, int> KeySortDic = new Dictionary<string, int>();

    /// <summary>
    /// Buttons now held, by name. m_buttonTouchSortList holds the same names in the order they were
    /// pressed. AddEffectBtn and RemoveEffectBtn keep the two in step.
    /// </summary>
    private Dictionary<string, CButtonStatus> m_effectButtonDic = new Dictionary<string, CButtonStatus>();
    private List<string> m_buttonTouchSortList = new List<string>();

    /// <summary>
    /// Releases put off by a remaining time. UpdateDelayUpButton counts them down and sends them
    /// when they reach zero.
    /// </summary>
    private Dictionary<string, CDelayStatus> m_delayButtonUpDic = new Dictionary<string, CDelayStatus>();

    /// <summary>
    /// Button names that SendTouchMessage refuses to press. UpdateSkillCDList rebuilds this list
    /// each frame from the cooldowns.
    /// </summary>
    private List<string> m_cdBtnList = new List<string>();
    /// <summary>
    /// Button names whose skill is missing or at level 0. It is rebuilt on level-up and on scene
    /// entry, and SendTouchMessage also refuses presses on these.
    /// </summary>
    private List<string> m_lockBtnList = new List<string>();

    public static bool Open_GameSir = false;

    //常规平A按钮的字符串
    private string m_normalAttackString = "X";
    //技能按键2的字符串
    private string m_skill2String = "B";
    //禁用normalAttack持续时间
    private float m_disableNormalTime = 2f;

    /// <summary>
    /// Index matches the numeric skill key: key "1" is skill1Btn and key "5" is defenseBtn. Index 0
    /// is empty so that keys can start at 1. Indices 6–9 are the layout used while the weapon is
    /// swapped.
    /// </summary>
    private string[] btns = { "", "skill1Btn", "skill2Btn", "skill3Btn", "skill4Btn", "defenseBtn", "skill6Btn", "skill7Btn", "skill8Btn", "skill9Btn", "changeWeaponBtn" };

    //常规攻击是否进行中
    private bool m_isNormalAttack = false;
    //是否切换武器中
    private bool m_isChangWeapon = false;
    //重击搓招是否启动
    private bool m_isChargeSkillStart = false;
    //是否开启自动攻击
    private bool m_isAutoAttack = false;
    //是否可以释放终结技(怒气值)
    private bool m_isCanPeerless = false;
    //是否可以释放终结技(W key)
    private bool m_isCanQTE = false;
    //是否正在使用终结技
    private bool m_isInPeerless = false;
    //是否在释放QTE
    private bool m_isInQTE = false;

    /// <summary>
    /// Sets up the controller library, the key order table and the config map. It then subscribes
    /// to the game events that drive the mode flags.
    /// </summary>
    public override void Init()
    {
        base.Init();
        Instance = GameRoot.GetGameSystem<InputControllerSys>();
        // The GameSir path is switched on only for this SDK platform value. On every other
        // platform SysUpdate and CheckCanUseSkill both stop early.
        if (TortadorVersion.Instance.GetCurrentSdkPlatform() == ENUM_SDK_PLATFORM.ESP_XiaoJiShouBing)
        {
            Open_GameSir = true;
        }
        if (Open_GameSir && Application.platform == RuntimePlatform.Android)
        {
            GamesirInput.Instance().onStart();
        }
        // Cleared first so that calling Init again does not throw on a duplicate Dictionary.Add.
        KeySortDic.Clear();
        string[] keys = {"X", "Y", "B", "A","L1", "R1", "L2", "R2", "HATLeft",
            "HATUp", "HATRight", "HATDown", "R3Left", "R3Up", "R3Right", "R3Down", "SELECT", "START"};
        for (int i = 0; i < keys.Length; i++)
        {
            KeySortDic.Add(keys[i], i);
        }
        InitStaticData();
        EventSys.Instance.AddHander(EEventType.ChangeWeaponEnd, (eventId, p1, p2) =>
        {
            // Each ChangeWeaponEnd flips between the main layout (buttons 1–4) and the swapped
            // layout (buttons 6–9). Two ends in a row return to the main layout.
            m_isChangWeapon = !m_isChangWeapon;
        });
        EventSys.Instance.AddHander(EEventType.QTEStart, (eventId, p1, p2) =>
        {
            m_isCanQTE = true;
        });
        EventSys.Instance.AddHander(EEventType.QTESkillStart, (eventId, p1, p2) =>
        {
            m_isCanQTE = false;
            // Once the QTE skill starts, further QTE input is refused (m_isCanQTE false).
            // m_isInQTE also makes CheckCanUseSkill refuse every gated operation until QTEEnd.
            m_isInQTE = true;
        });
        EventSys.Instance.AddHander(EEventType.QTEEnd, (eventId, p1, p2) =>
        {
            m_isCanQTE = false;
            m_isInQTE = false;
        });
        EventSys.Instance.AddHander(EEventType.PlayerLevelUp, (eventId, p1, p2) =>
        {
            // Locks depend on skill levels, so a level-up rebuilds them.
            InitLockBtnList();
        });
        EventSys.Instance.AddHander(EEventType.UI_Msg_PeerlessBegin, (eventId, p1, p2) =>
        {
            m_isInPeerless = true;
        });
        EventSys.Instance.AddHander(EEventType.UI_Msg_PeerlessEnd, (eventId, p1, p2) =>
        {
            m_isInPeerless = false;
        });
        EventSys.Instance.AddHander(EEventType.PlayerInSceneForXJ, (eventId, p1, p2) =>
        {
            // Entering the scene clears every flag and held button first, so that InitLockBtnList
            // reads m_isChangWeapon as false and builds the main layout.
            ResetStatusData();
            InitLockBtnList();
        });
        EventSys.Instance.AddHander(EEventType.CutScenePauseState, (eventId, p1, p2) =>
        {
            // p1 carries the pause type as an int. It is stored so that CheckCanUseSkill can allow
            // that type during cut scenes.
            HandleCutSceneMask((int)p1, (GameObject)p2);
        });
    }

    public override void Release()
    {
        base.Release();
    }

    /// <summary>
    /// The order matters. Cooldowns and rage are refreshed before any operation is sent this frame,
    /// and put-off releases are handled before new input. Resolution runs last so that it sees this
    /// frame's presses.
    /// </summary>
    public override void SysUpdate()
    {
        base.SysUpdate();
        if (Open_GameSir)
        {
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState)
                {
                    UpdateSkillCDList();
                    UpdateRage();
                    UpdateDelayUpButton();
                    UpdatePCInput();
                    UpdateEffectButton();
                }
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                // On Android the role-login-setting level state is also skipped, so gamepad input
                // does nothing there.
                if (GameRoot.Instance.GetCurStateType() == EGameStateType.GameState && GameState.GetLevelStateType() != GameState.ELevelStateType.Level_RoleLoginSetting)
                {
                    UpdateSkillCDList();
                    UpdateRage();
                    UpdateDelayUpButton();
                    UpdateFightInput();
                    UpdateEffectButton();
                }
            }
        }
    }

    /// <summary>
    /// Clears the input state through ResetStatusData. The config map and the key order table built
    /// in Init are kept.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        ResetStatusData();
    }

    void OnApplicationQuit()
    {
        if (Open_GameSir && Application.platform == RuntimePlatform.Android)
        {
            Gamesir.GamesirInput.Instance().OnQuit();
        }
    }

    /// <summary>
    /// Returns the stored list itself, so callers that sort it change the map. An unknown button or
    /// window gets a new empty list, and no operation is found.
    /// </summary>
    private List<int> GetRelateOperateIDListByBtnName(string btnName, string windowName)
    {
        if (m_btn2OperateIDDic.ContainsKey(btnName) && m_btn2OperateIDDic[btnName].ContainsKey(windowName))
        {
            return m_btn2OperateIDDic[btnName][windowName];
        }
        return new List<int>();
    }

    /// <summary>
    /// Clears the held, pending and locked buttons along with the mode flags. m_cdBtnList and the
    /// cut-scene pause list are not touched here.
    /// </summary>
    public void ResetStatusData()
    {
        m_isNormalAttack = false;
        m_isChangWeapon = false;
        m_isCanPeerless = false;
        m_isCanQTE = false;
        m_isChargeSkillStart = false;
        m_isAutoAttack = false;
        m_delayButtonUpDic.Clear();
        m_buttonTouchSortList.Clear();
        m_effectButtonDic.Clear();
        m_isInPeerless = false;
        m_isInQTE = false;
        m_lockBtnList.Clear();
    }

    /// <summary>
    /// Locks the three skill buttons of each equipped weapon set whose skill is missing or
    /// unlearned. The main set goes to buttons 1–3 (6–8 when swapped) and the secondary set goes to
    /// the other group.
    /// </summary>
    private void InitLockBtnList()
    {
        m_lockBtnList.Clear();
        int curMainWeaponSet = EquipSys.Instance.GetCurMainWeaponSet();
        if (GameState.GetGameType() == GameType.TYPE_CutScene)
        {
            curMainWeaponSet = 1;
        }
        // A main set of 0 is treated as set 1, so the main group is always checked.
        if (curMainWeaponSet == 0)
            curMainWeaponSet = 1;
        int start_index = 1;
        if (m_isChangWeapon)
        {
            start_index = 6;
        }
        AddLockBtnlList(start_index, curMainWeaponSet);
        curMainWeaponSet = EquipSys.Instance.GetCurSecondaryWeaponSet();
        start_index = 6;
        // A secondary set of 0 means none is equipped, and its group is left unlocked.
        if (curMainWeaponSet != 0)
        {
            if (m_isChangWeapon)
            {
                start_index = 1;
            }
            AddLockBtnlList(start_index, curMainWeaponSet);
        }
    }

    /// <summary>
    /// Checks skill keys "1" to "3" for slots start_index to start_index+2. For example,
    /// start_index 6 and i 7 look up key "2" and may lock btns[7], "skill7Btn".
    /// </summary>
    private void AddLockBtnlList(int start_index, int weaponSet)
    {
        for (int i = start_index; i < start_index + 3; i++)
        {
            PSkillSys.PSkill skill;
            if (GameState.m_currentGameType == GameType.TYPE_CutScene)
            {
                // In cut scenes the skill tree is read from the scene object named "Player"
                // instead of from PSkillSys's weapon list.
                Creature creature = GameObject.Find("Player").GetComponent<Creature>();
                skill = PSkillSys.Instance.GetSkillByWeaponAndKey(creature.m_creatureData.m_skill_tree_list, weaponSet, (i - start_index + 1).ToString());
            }
            else
                skill = PSkillSys.Instance.GetSkillByWeaponAndKey(PSkillSys.Instance.m_weaponList, weaponSet, (i - start_index + 1).ToString());
            if (skill == null)
            {
                // The bounds check keeps indices past the btns array from being added.
                if (btns.Length > i)
                {
                    m_lockBtnList.Add(btns[i]);
                }
                continue;
            }
            if (skill.m_level == 0)
            {
                if (btns.Length > i)
                {
                    m_lockBtnList.Add(btns[i]);
                }
            }
        }
    }

    /// <summary>
    /// Builds a combo key by sorting names in KeySortDic order and joining them. For example,
    /// ["B","X"] sorts to X(0), B(2) and gives "XB". It sorts the caller's list in place.
    /// </summary>
    private string TransferKeyListToMapKey(List<string> keyList)
    {
        string mapKey = "";
        keyList.Sort((string x, string y) =>
        {
            return KeySortDic[x] - KeySortDic[y];
        });
        for (int i = 0; i < keyList.Count; i++)
        {
            mapKey += keyList[i];
        }
        return mapKey;
    }

    /// <summary>
    /// Reads every ResInputController row into m_btn2OperateIDDic. It also takes the first key of
    /// the Normal and Skill2 rows as the names that RemoveEffectBtn watches for.
    /// </summary>
    private void InitStaticData()
    {
        //构建操作字典
        m_btn2OperateIDDic.Clear();
        ResourceSys resourceSys = GameRoot.GetGameSystem<ResourceSys>();
        Dictionary<object, ProtoBuf.IExtensible> resourceDic = resourceSys.GetTable<ResInputControllerConfigList>();
        foreach (var resItem in resourceDic)
        {

            ResInputController res = resItem.Value as ResInputController;
            foreach (var str in res.key)
            {
                if (res.ID == Normal_OperateID)
                {
                    m_normalAttackString = res.key[0];
                }
                else if (res.ID == Skill2_OperateID)
                {
                    m_skill2String = res.key[0];
                }
                // Creates the inner window map and the ID list the first time they are needed. A
                // key used by several rows in one window collects all of their IDs.
                if (m_btn2OperateIDDic.ContainsKey(str))
                {
                    if (m_btn2OperateIDDic[str].ContainsKey(res.windowname))
                    {
                        m_btn2OperateIDDic[str][res.windowname].Add(res.ID);
                    }
                    else
                    {
                        List<int> operateIDList = new List<int>();
                        operateIDList.Add(res.ID);
                        m_btn2OperateIDDic[str].Add(res.windowname, operateIDList);
                    }
                }
                else
                {
                    Dictionary<string, List<int>> windowDic = new Dictionary<string, List<int>>();
                    List<int> operateIDList = new List<int>();
                    operateIDList.Add(res.ID);
                    windowDic.Add(res.windowname, operateIDList);
                    m_btn2OperateIDDic.Add(str, windowDic);
                }
            }
        }
    }

    /// <summary>
    /// The window name is recorded when a button is pressed. A press is then resolved against the
    /// window that was open at that moment, even if the window changes while it is held.
    /// </summary>
    private string CheckWindowName()
    {
        WindowRoot windowRoot = TortaDorWindowMgr.Instance.GetCurWindowForInputController();
        if (windowRoot != null)
        {
            return windowRoot.m_currentWindowEnum.ToString();
        }
        // With no current input window, the main play UI window name is used.
        return "play_ui_window";
    }

    /// <summary>
    /// A new press gets m_downTime 0 and goes to the end of the press order. On Android this is
    /// called every frame the button is held, and the else branch adds the frame time to build up
    /// the hold duration.
    /// </summary>
    private void AddEffectBtn(string name)
    {
        // Pressing again removes a release that is still pending, so a quick re-tap of normal
        // attack does not send a stray release.
        m_delayButtonUpDic.Remove(name);
        if (!m_effectButtonDic.ContainsKey(name))
        {
            m_effectButtonDic.Add(name, new CButtonStatus(name, CheckWindowName()));
            m_buttonTouchSortList.Add(name);
        }
        else
        {
            m_effectButtonDic[name].m_downTime += Time.deltaTime;
        }
    }

    /// <summary>
    /// Removing a name that is not held does nothing. This lets the Android poll call it every
    /// frame while the button is up.
    /// </summary>
    private void RemoveEffectBtn(string name)
    {
        if (m_effectButtonDic.ContainsKey(name))
        {
            m_effectButtonDic.Remove(name);
            m_buttonTouchSortList.Remove(name);
            if (name == m_normalAttackString)
            {
                // Normal attack's release is put off by EFFECT_TIME and sent by
                // UpdateDelayUpButton. If the key is pressed again before then, AddEffectBtn
                // cancels it.
                if (m_isNormalAttack)
                {
                    AddDelayButtonUp(name, EFFECT_TIME);
                }
            }
            else
            {
                // Releasing the Skill2 key while a charged skill is active sends the Skill2
                // release.
                if (m_isChargeSkillStart && name == m_skill2String)
                {
                    HandleOpertate(GetResInputControllerByID(Skill2_OperateID), false);
                }
            }
        }
    }

    /// <summary>
    /// Scheduling a button that is already pending resets its remaining time instead of adding a
    /// second entry.
    /// </summary>
    private void AddDelayButtonUp(string buttonName, float sec)
    {
        if (m_delayButtonUpDic.ContainsKey(buttonName))
        {
            m_delayButtonUpDic[buttonName].m_delayTime = sec;
        }
        else
        {
            m_delayButtonUpDic.Add(buttonName, new CDelayStatus(buttonName, sec));
        }
    }

    /// <summary>
    /// Only normal attack sends a release when its wait ends. For other names the pending entry is
    /// simply dropped.
    /// </summary>
    private void RemoveDelayButtonUp(string buttonName)
    {
        if (m_delayButtonUpDic.ContainsKey(buttonName))
        {
            m_delayButtonUpDic.Remove(buttonName);
            if (buttonName == m_normalAttackString)
            {
                HandleOpertate(GetResInputControllerByID(Normal_OperateID), false);
            }
        }
    }

    /// <summary>
    /// Editor keyboard path. Key-down and key-up are single-frame edges, so each press calls
    /// AddEffectBtn once, and UpdateEffectButton builds up the hold time. J stands in for L2 and N
    /// for R3Right.
    /// </summary>
    private void UpdatePCInput()
    {
        if (Input.GetKeyDown(KeyCode.X))
        {
            AddEffectBtn("X");
        }
        else if (Input.GetKeyUp(KeyCode.X))
        {
            RemoveEffectBtn("X");
        }

        if (Input.GetKeyDown(KeyCode.B))
        {
            AddEffectBtn("B");
        }
        else if (Input.GetKeyUp(KeyCode.B))
        {
            RemoveEffectBtn("B");
        }

        if (Input.GetKeyDown(KeyCode.A))
        {
            AddEffectBtn("A");
        }
        else if (Input.GetKeyUp(KeyCode.A))
        {
            RemoveEffectBtn("A");
        }

        if (Input.GetKeyDown(KeyCode.J))
        {
            AddEffectBtn("L2");
        }
        else if (Input.GetKeyUp(KeyCode.J))
        {
            RemoveEffectBtn("L2");
        }
        if (Input.GetKeyDown(KeyCode.N))
        {
            AddEffectBtn("R3Right");
        }
        else if (Input.GetKeyUp(KeyCode.N))
        {
            RemoveEffectBtn("R3Right");
        }
        if (Input.GetKeyDown(KeyCode.Y))
        {
            AddEffectBtn("Y");
        }
        else if (Input.GetKeyUp(KeyCode.Y))
        {
            RemoveEffectBtn("Y");
        }
    }

    /// <summary>
    /// Android gamepad path. It polls the held state of each button every frame: held means
    /// AddEffectBtn, which adds time, and not held means RemoveEffectBtn.
    /// </summary>
    private void UpdateFightInput()
    {
        if (GamesirInput.Instance().GetButton(GamesirInput.BTN_X, GamepadNumber.First))
        {
            Debug.LogError("press X");
            AddEffectBtn("X");
        }
        else if(!GamesirInput.Instance().GetButton(GamesirInput.BTN_X, GamepadNumber.First))
        {
            Debug.LogError("press Y");
            RemoveEffectBtn("X");
        }

        if (GamesirInput.Instance().GetButton(GamesirInput.BTN_Y, GamepadNumber.First))
        {
            AddEffectBtn("Y");
        }
        else if (!GamesirInput.Instance().GetButton(GamesirInput.BTN_Y, GamepadNumber.First))
        {
            RemoveEffectBtn("Y");
        }

        if (GamesirInput.Instance().GetButton(GamesirInput.BTN_B, GamepadNumber.First))
        {
            AddEffectBtn("B");
        }
        else if (!GamesirInput.Instance().GetButton(GamesirInput.BTN_B, GamepadNumber.First))
        {
            RemoveEffectBtn("B");
        }

        if (GamesirInput.Instance().GetButton(GamesirInput.BTN_A, GamepadNumber.First))
        {
            AddEffectBtn("A");
        }
        else if (!GamesirInput.Instance().GetButton(GamesirInput.BTN_A, GamepadNumber.First))
        {
            RemoveEffectBtn("A");
        }

        if (GamesirInput.Instance().GetButton(GamesirInput.BTN_L1, GamepadNumber.First))
        {
            AddEffectBtn("L1");
        }
        else if (!GamesirInput.Instance().GetButton(GamesirInput.BTN_L1, GamepadNumber.First))
        {
            RemoveEffectBtn("L1");
        }

        if (GamesirInput.Instance().GetButton(GamesirInput.BTN_R1, GamepadNumber.First))
        {
            AddEffectBtn("R1");
        }
        else if (!GamesirInput.Instance().GetButton(GamesirInput.BTN_R1, GamepadNumber.First))
        {
            RemoveEffectBtn("R1");
        }
        if (GamesirInput.Instance().GetButton(GamesirInput.BTN_L2, GamepadNumber.First))
        {
            AddEffectBtn("L2");
        }
        else if (!GamesirInput.Instance().GetButton(GamesirInput.BTN_L2, GamepadNumber.First))
        {
            RemoveEffectBtn("L2");
        }

        if (GamesirInput.Instance().GetButton(GamesirInput.BTN_R2, GamepadNumber.First))
        {
            AddEffectBtn("R2");
        }
        else if (!GamesirInput.Instance().GetButton(GamesirInput.BTN_R2, GamepadNumber.First))
        {
            RemoveEffectBtn("R2");
        }

        // The right stick's horizontal axis counts only at exactly −1 or 1. Any partial tilt
        // releases both R3Left and R3Right.
        if (GamesirInput.Instance().GetAxis(GamesirInput.AXIS_Z, GamepadNumber.First) == -1)
        {
            AddEffectBtn("R3Left");
        }
        else if (GamesirInput.Instance().GetAxis(GamesirInput.AXIS_Z, GamepadNumber.First) == 1)
        {
            AddEffectBtn("R3Right");
        }
        else
        {
            RemoveEffectBtn("R3Left");
            RemoveEffectBtn("R3Right");
        }

        // The vertical axis is read the same way: 1 is R3Down, −1 is R3Up, and anything else
        // releases both.
        if (GamesirInput.Instance().GetAxis(GamesirInput.AXIS_RZ, GamepadNumber.First) == 1)
        {
            AddEffectBtn("R3Down");
        }
        else if (GamesirInput.Instance().GetAxis(GamesirInput.AXIS_RZ, GamepadNumber.First) == -1)
        {
            AddEffectBtn("R3Up");
        }
        else
        {
            RemoveEffectBtn("R3Down");
            RemoveEffectBtn("R3Up");
        }

        if (GamesirInput.Instance().GetButton(GamesirInput.BTN_START, GamepadNumber.First))
        {
            AddEffectBtn("START");
        }
        else if (!GamesirInput.Instance().GetButton(GamesirInput.BTN_START, GamepadNumber.First))
        {
            RemoveEffectBtn("START");
        }

        if (GamesirInput.Instance().GetButton(GamesirInput.BTN_SELECT, GamepadNumber.First))
        {
            AddEffectBtn("SELECT");
        }
        else if (!GamesirInput.Instance().GetButton(GamesirInput.BTN_SELECT, GamepadNumber.First))
        {
            RemoveEffectBtn("SELECT");
        }
    }

    /// <summary>
    /// Resolves at most one operation per frame. It walks held buttons in press order and stops at
    /// the first one that triggers (or whose row is missing).
    /// </summary>
    private void UpdateEffectButton()
    {
        for (int i = 0; i < m_buttonTouchSortList.Count; i++)
        {
            CButtonStatus cButtonStatus = m_effectButtonDic[m_buttonTouchSortList[i]];
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                // In the editor, hold time is added here because key-down reaches AddEffectBtn
                // only once.
                cButtonStatus.m_downTime += Time.deltaTime;
            }
            // A button is tried only after EFFECT_TIME of holding and only while it has not
            // triggered anything. At 60 fps (about 0.0167 s a frame) that takes about three frames
            // after the press.
            if (cButtonStatus.m_unused && cButtonStatus.m_downTime >= EFFECT_TIME)
            {
                bool meet = true;
                bool hasMapKey = false;//组合键映射表匹配情况
                bool hasAllKey = true;//组合键是否都按下
                int operateID = 0;
                List<int> interactiveList = GetRelateOperateIDListByBtnName(cButtonStatus.m_buttonName, cButtonStatus.m_windowName);
                List<int> operateList = interactiveList;
                // Puts candidates with more keys first, so a combo such as L1+X is tried before X
                // alone.
                operateList.Sort((int x, int y) =>
                {
                    var itemX = GetResInputControllerByID(x);
                    var itemY = GetResInputControllerByID(y);
                    return -itemX.key.Count + itemY.key.Count;
                });
                for (int j = 0; j < interactiveList.Count; j++)
                {
                    var res = GetResInputControllerByID(interactiveList[j]);
                    // hasMapKey marks a combo row. hasAllKey is reset here so that each combo is
                    // judged on its own keys.
                    if (res.key.Count > 1)
                    {
                        hasMapKey = true;
                        hasAllKey = true;
                    }
                    else
                    {
                        hasMapKey = false;
                    }
                    for (int k = 0; k < res.key.Count; k++)
                    {
                        string btnName = res.key[k];
                        // Every key of the row must be held, unused and held for at least
                        // EFFECT_TIME. A missing or already-used key makes the row fail (hasAllKey
                        // false). A key that is held but not yet long enough sets only meet false.
                        if (m_effectButtonDic.ContainsKey(btnName))
                        {
                            if (m_effectButtonDic[btnName].m_unused && m_effectButtonDic[btnName].m_downTime >= 0)
                            {
                                if (m_effectButtonDic[btnName].m_downTime >= EFFECT_TIME)
                                {
                                    meet = true;
                                    continue;
                                }
                                else
                                {
                                    meet = false;
                                    break;
                                }
                            }
                            else
                            {
                                meet = false;
                                hasAllKey = false;
                                break;
                            }
                        }
                        else
                        {
                            meet = false;
                            hasAllKey = false;
                            break;
                        }
                    }
                    if (hasMapKey)//有该组合按键触发映射(组合映射表)
                    {
                        // All of the combo's keys are down. If they have been held long enough,
                        // the combo fires. If one is still too new, resolution of this button
                        // stops for this frame instead of falling back to a single-key row, so the
                        // combo can still win on a later frame.
                        if (hasAllKey)//同时按住
                        {
                            if (meet)
                            {
                                operateID = interactiveList[j];
                                break;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Single-key rows fire at once. A combo with a key missing falls through
                        // to the next candidate.
                        if (meet)
                        {
                            operateID = interactiveList[j];
                            break;
                        }
                    }
                }
                if (operateID > 0)
                {
                    // The pressed button and every key of the chosen row are marked used. Held
                    // keys then cannot trigger again until they are released and pressed again.
                    m_effectButtonDic[m_buttonTouchSortList[i]].m_unused = false;
                    ResInputController res = GetResInputControllerByID(operateID);
                    if (res == null)
                    {
                        break;
                    }
                    for (int k = 0; k < res.key.Count; k++)
                    {
                        if (m_effectButtonDic.ContainsKey(res.key[k]))
                        {
                            m_effectButtonDic[res.key[k]].m_unused = false;
                        }
                    }
                    HandleOpertate(res);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Counts down each pending release by the frame time. Expired names are collected first
    /// because removing from a dictionary while enumerating its keys throws.
    /// </summary>
    private void UpdateDelayUpButton()
    {
        List<string> removeList = new List<string>();
        foreach (string buttonName in m_delayButtonUpDic.Keys)
        {
            CDelayStatus delayStatus = m_delayButtonUpDic[buttonName];
            delayStatus.m_delayTime -= Time.deltaTime;
            if (delayStatus.m_delayTime <= 0f)
            {
                removeList.Add(delayStatus.m_buttonName);
            }
        }
        foreach (var buttonName in removeList)
        {
            RemoveDelayButtonUp(buttonName);
        }
    }

    /// <summary>
    /// Sends the row's button with a press (isClick true) or release. Each operation ID has its own
    /// game-state gate, and IDs without a case are sent with no gate.
    /// </summary>
    private void HandleOpertate(ResInputController inputController,bool isClick = true)
    {
        if (inputController == null)
        {
            return;
        }
        var operateID = inputController.ID;
        string btnName = "";
        switch (operateID)
        {
            case Normal_OperateID:
                SendTouchMessage(new OperateItem(inputController.windowname, inputController.btnname[0]), isClick);
                // Tracks whether normal attack is held, so that RemoveEffectBtn knows whether to
                // schedule its put-off release.
                m_isNormalAttack = isClick;
                m_disableNormalTime = 2f;
                break;
            case 2:
            case 4:
            case 11:
                if (CheckCanUseSkill(CCutSceneSys.CutScenePause.CSP_Skill1))
                {
                    btnName = inputController.btnname[0];
                    // While the weapon is swapped, a row that lists a second button name uses that
                    // name instead.
                    if (m_isChangWeapon)
                    {
                        //切武器key
                        if (inputController.btnname.Count > 1) { btnName = inputController.btnname[1]; }
                    }
                    SendTouchMessage(new OperateItem(inputController.windowname, btnName), isClick);
                }
                break;
            case Skill2_OperateID:
                if (CheckCanUseSkill(CCutSceneSys.CutScenePause.CSP_Skill1))
                {
                    btnName = inputController.btnname[0];
                    if (m_isChangWeapon)
                    {
                        //切武器key
                        if (inputController.btnname.Count > 1) { btnName = inputController.btnname[1]; }
                    }
                    // Set on press and cleared on release. RemoveEffectBtn reads it to decide
                    // whether releasing the Skill2 key must send a release.
                    m_isChargeSkillStart = isClick;
                    SendTouchMessage(new OperateItem(inputController.windowname, btnName), isClick);
                }
                    break;
            case 6://qte指令零字符串
                //策划需求，QTE阶段可以释放技能
                {
                    if (CheckCanUseSkill(CCutSceneSys.CutScenePause.CSP_None))
                    {
                        // Sent only between QTEStart and QTESkillStart.
                        if (m_isCanQTE)
                        {
                            SendTouchMessage(new OperateItem(inputController.windowname, inputController.btnname[0]), isClick);
                        }
                    }
                }
                break;
            case 7://自动攻击
                if (CheckCanUseSkill(CCutSceneSys.CutScenePause.CSP_None))
                {
                    if (GameState.GetGameType() != GameType.TYPE_CutScene)
                    {
                        SendTouchMessage(new OperateItem(inputController.windowname, inputController.btnname[0]), isClick);
                        // Flipped on each send outside cut scenes. Operation 8 below is allowed
                        // only while it is on.
                        m_isAutoAttack = !m_isAutoAttack;
                    }
                }
                break;
            case 8://副本2,4,11换位零字符串
                if (CheckCanUseSkill(CCutSceneSys.CutScenePause.CSP_None))
                {
                    if (m_isAutoAttack)
                    {
                        SendTouchMessage(new OperateItem(inputController.windowname, inputController.btnname[0]), isClick);
                    }
                }
                break;
            case 10:
                if (CheckCanUseSkill(CCutSceneSys.CutScenePause.CSP_None))
                {
                    // Sent only while UpdateRage finds rage at or above the maximum.
                    if (m_isCanPeerless)
                    {
                        SendTouchMessage(new OperateItem(inputController.windowname, inputController.btnname[0]), isClick);
                    }
                }
                break;
            case 15://复活指令
                // Sent only while the level state is player-died, with no CheckCanUseSkill gate.
                if (GameState.GetLevelStateType() == GameState.ELevelStateType.Level_PlayerDie)
                {
                    SendTouchMessage(new OperateItem(inputController.windowname, inputController.btnname[0]), isClick);
                }
                break;
            case 12://处理滚动
                // Rolling needs the CSP_Roll pause type during cut scenes, which is separate from
                // the skill pause type.
                if (CheckCanUseSkill(CCutSceneSys.CutScenePause.CSP_Roll))
                {
                    SendTouchMessage(new OperateItem(inputController.windowname, inputController.btnname[0]), isClick);
                }
                break;
            default:
                SendTouchMessage(new OperateItem(inputController.windowname, inputController.btnname[0]), isClick);
                break;
        }
    }

    /// <summary>
    /// Presses on a button that is cooling down or locked are dropped. Releases of skill2Btn and
    /// skill7Btn in the play UI window are still sent, so their up event reaches the UI even after
    /// the button becomes blocked while held.
    /// </summary>
    private void SendTouchMessage(OperateItem item,bool isClick)
    {
        if (!m_cdBtnList.Contains(item.m_btnName) && !m_lockBtnList.Contains(item.m_btnName))
        {
            EventSys.Instance.AddEventNow(EEventType.InputController, item,isClick);
        }
        else
        {
            if (!isClick)
            {
                if (item.m_windowName == "play_ui_window")
                {
                    if(item.m_btnName == "skill2Btn" || item.m_btnName == "skill7Btn")
                        EventSys.Instance.AddEventNow(EEventType.InputController, item, isClick);
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds m_cdBtnList each frame from the player's cooldown keys. It returns without clearing
    /// the list when there is no player or PlayerController, so the previous list stays.
    /// </summary>
    private void UpdateSkillCDList()
    {
        {
            Transform player = CPlayer.GetSelfTransform();
            if (player == null)
            {
                return;
            }
            PlayerController playerController = player.GetComponent<PlayerController>();
            if (playerController == null)
            {
                return;
            }
            m_cdBtnList.Clear();
            var coolDownSkillDic = playerController.m_coolDownSkillDic;
            foreach (var item in coolDownSkillDic)
            {
                string btnName = "";
                string changeBtnName = "";
                // Cooldown keys must be numeric strings. Without a swap they index btns directly,
                // so they must be below 11 or indexing throws.
                int keyIndex =  int.Parse(item.Key);
                {
                    if (!m_isChangWeapon)
                    {
                        btnName = btns[keyIndex];
                    }
                    else
                    {
                        // In the swapped layout, keys 1–4 move to buttons 6–9 and key 5 stays on
                        // the defense button. For example, "2" becomes btns[7], "skill7Btn". Other
                        // keys block no button.
                        switch (item.Key)
                        {
                            case "1":
                                changeBtnName = "6";
                                break;
                            case "2":
                                changeBtnName = "7";
                                break;
                            case "3":
                                changeBtnName = "8";
                                break;
                            case "4":
                                changeBtnName = "9";
                                break;
                            case "5":
                                changeBtnName = "5";
                                break;
                        }
                        if (changeBtnName.Length > 0)
                        {
                            btnName = btns[int.Parse(changeBtnName)];
                        }
                    }
                    if (btnName.Length > 0)
                    {
                        m_cdBtnList.Add(btnName);
                    }
                }
            }


            //副本卡牌是否开启判断
            if (GameRoot.Instance.CheckNowIsInFight())
            {
                // During a fight, button 4 (button 9 when swapped) is also blocked if any of these
                // holds: the account level is below the configured level outside cut scenes,
                // CCardSys has nothing callable, the game is a guild war battle, or real-time PVP
                // is active. Because && binds tighter than ||, the cut-scene exclusion applies
                // only to the level test.
                if (CAccMgr.Instance.Level < (int)ConstantsData.GetValue(EnumConstants.EC_CardOpenTeamCount1Lv) && GameState.GetGameType() != GameType.TYPE_CutScene ||
                    CCardSys.Instance.GetCanCallCardLs(PVPTeam.self).Count == 0 ||
                    GameState.GetGameType() == GameType.TYPE_GuildWarBattle  ||
                    RealTimePVPSys.Instance.CheckIsRTPVPState()
                    )
                {
                    if (!m_isChangWeapon)
                    {
                        if (!m_cdBtnList.Contains("skill4Btn"))
                        {
                            m_cdBtnList.Add("skill4Btn");
                        }
                    }
                    else
                    {
                        if (!m_cdBtnList.Contains("skill9Btn"))
                            m_cdBtnList.Add("skill9Btn");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sets m_isCanPeerless from the rage ratio. Guild war modes always clear it. If the main set
    /// has no skill on key "6", the flag is left as it was.
    /// </summary>
    private void UpdateRage()
    {
        if (GameState.GetGameType() == GameType.TYPE_GuildWarBattle || GameState.GetGameType() == GameType.TYPE_GuildWarAttackCity)
        {
            m_isCanPeerless = false;
            return;
        }
        int curMainWeaponSet = EquipSys.Instance.GetCurMainWeaponSet();
        PSkillSys.PSkill skill = PSkillSys.Instance.GetSkillByWeaponAndKey(PSkillSys.Instance.m_weaponList, curMainWeaponSet, "6");
        if(skill == null)
        {
            return;
        }
        int rage = (int)CPlayer.GetSelf().m_rage.GetValue();
        float maxRage = ConstantsData.GetValue(EnumConstants.EC_MaxRageValue);
        // The ratio must reach 1 to allow peerless. For example, rage 100 of max 100 gives 1.0 and
        // sets it, while 99 gives 0.99 and clears it.
        float rage_percent = (rage * 1.0f) / maxRage;
        if (rage_percent >= 1)
        {
            m_isCanPeerless = true;
        }
        else
        {
            m_isCanPeerless = false;
        }
    }
    private List<CCutSceneSys.CutScenePause> m_cutScenePasueList = new List<CCutSceneSys.CutScenePause>();
    /// <summary>
    /// Appends every pause type received, duplicates included. gb is not used.
    /// </summary>
    void HandleCutSceneMask(int id,GameObject gb)
    {
        m_cutScenePasueList.Add((CCutSceneSys.CutScenePause)id);
    }
    /// <summary>
    /// Gate for operations. It refuses everything while GameSir is off and during peerless or QTE.
    /// In cut scenes CSP_None is always allowed, and other types only once their pause event has
    /// arrived. Outside cut scenes, only the normal, monster-standby and waiting-area level states
    /// allow use.
    /// </summary>
    public bool CheckCanUseSkill( CCutSceneSys.CutScenePause type = CCutSceneSys.CutScenePause.CSP_None)
    {
        if (!Open_GameSir)
        {
            return false;
        }
        if (m_isInPeerless || m_isInQTE)
        {
            return false;
        }
        if (GameState.GetGameType() == GameType.TYPE_CutScene)
        {
            if (type == CCutSceneSys.CutScenePause.CSP_None)
            {
                return true;
            }
            else
            {
                if (m_cutScenePasueList.Contains(type))
                {
                    return true;
                }
                return false;
            }
        }
        return GameState.GetLevelStateType() == GameState.ELevelStateType.Level_Normal ||
            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_MonsterStandBy||
            GameState.GetLevelStateType() == GameState.ELevelStateType.Level_InWaitArea;
    }

    /// <summary>
    /// Looks up a config row by operation ID. The as cast gives null if the entry is not a
    /// ResInputController.
    /// </summary>
    ResInputController GetResInputControllerByID(int id)
    {
        return ResourceSys.Instance.GetEntry<ResInputControllerConfigList>(id) as ResInputController;
    }

    #region Class Define
    /// <summary>
    /// Window and button name pair that is sent as the InputController event payload.
    /// </summary>
    public class OperateItem
    {
        public string m_windowName;
        public string m_btnName;
        public OperateItem(string windowName, string btnName)
        {
            m_windowName = windowName;
            m_btnName = btnName;
        }
    }
    /// <summary>
    /// State of one held button. m_downTime builds up while the button is held, and m_unused is
    /// cleared once the button has taken part in an operation.
    /// </summary>
    public class CButtonStatus
    {
        public string m_buttonName;
        public float m_downTime;
        public string m_windowName;// for 窗口
        public bool m_unused = true;
        public CButtonStatus(string btnName, string windowName)
        {
            m_buttonName = btnName;
            m_windowName = windowName;
        }
    }
    /// <summary>
    /// A release that has been put off. m_delayTime is lowered by the frame time until it reaches
    /// zero or below.
    /// </summary>
    public class CDelayStatus
    {
        public string m_buttonName;
        public float m_delayTime;//剩余时间
        public CDelayStatus(string buttonName, float delayTime)
        {
            m_buttonName = buttonName;
            m_delayTime = delayTime;
        }
    }
    #endregion
}
