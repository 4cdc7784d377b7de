/*
 * Drives a model shown in a UI view: pressing and dragging spins it around its local Y axis, and
 * clicking plays a random clip from a per-model list. Init or one of InitCardModel, InitPetModel
 * or InitMountModel must run first to set the Transform, camera, animator and listeners. The model
 * variants also rebuild the clip list and sound tables and force the first clip. Update applies
 * the rotation, returns a finished clip to uistand or idle, and for cards fires the timed sounds
 * that RandomAnim queued. Weapon-child animators get sex-prefixed clip names, and a mount's rider
 * copies the mount's clip.
 */
using System.Collections.Generic;
using UnityEngine;
using tortador;
using zenrelin;

public class CDragRotate : TortaDorMonoBehaviour
{
    Transform m_currentTrans;
    /// <summary>
    /// Set by the press listener added in Init; Update rotates only while it is true.
    /// </summary>
    bool m_isPressing = false;

    /// <summary>
    /// Stays false until Update records the first pointer position of a press. Each drag then
    /// measures from where it began rather than from an older position.
    /// </summary>
    bool m_hasInitLastPressPos = false;
    
    /// <summary>
    /// Local rotation captured in Init and restored by OnDisable.
    /// </summary>
    Vector3 m_originalRotate = Vector3.zero;
    Vector3 m_lastPressPos = Vector3.zero;

    Camera m_camera = null;

    Animator m_animator = null;

    /// <summary>
    /// 武器的动画组件
    /// </summary>
    private Animator[] _m_weaponAnimator = null;
    /// <summary>
    /// Seconds since RandomAnim last started a clip; UpdatePlaySound compares it with each queued
    /// sound's begin time.
    /// </summary>
    float SkillHasPlayTime = 0;

    CCardModelCache.CCardCache m_cardModelCache = null;

    /// <summary>
    /// Candidate clip names for RandomAnim. Order matters: forced calls take index 0, and the card
    /// success animations use indices 0 and 1.
    /// </summary>
    List<string> m_randomAninLs = new List<string>();
    /// <summary>
    /// Maps a clip name to its timed sound list. It is copied from the card model cache, so only
    /// cards fill it.
    /// </summary>
    Dictionary<string, List<CSound>> m_soundDic = new Dictionary<string, List<CSound>>();
    /// <summary>
    /// True when no started clip is waiting to be returned to the rest pose by Update. RandomAnim
    /// and PlayerAnimation set it false.
    /// </summary>
    bool m_stop = true;

    /// <summary>
    /// Sounds still to fire for the current clip; each entry is removed once it plays.
    /// </summary>
    List<CSound> m_needPlaySoundLs = new List<CSound>();

    /// <summary>
    /// Index picked last time; when more than one clip exists, non-forced picks never repeat it.
    /// </summary>
    int m_lastRandomIndex = -1;

    public bool m_canDragRotate = true;

    /// <summary>
    /// True for 0.5 s after a clip starts; during that time Update does not return the model to its
    /// rest pose.
    /// </summary>
    bool m_clickProtect = false;
    private WeaponController[] m_weaponController;
    /// <summary>
    /// Sign applied to drag rotation; InitMountModel can pass a negative value to spin the other
    /// way.
    /// </summary>
    private int rotateDirect=1;

    /// <summary>
    /// -1 means unset; RandomAnim then fills it from the account's sex.
    /// </summary>
    private int playerSex = -1;

    /// <summary>
    /// Rescans the WeaponController children and stores every non-null Animator beneath them in
    /// _m_weaponAnimator. It returns only those active in the hierarchy. When no controller is
    /// found, the field keeps what it held before.
    /// </summary>
    Animator[] GetAnimators()
    {
        //获取挂件动画组件
        m_weaponController = GetComponentsInChildren<WeaponController>();
        if (m_weaponController != null && m_weaponController.Length > 0)
        {
            List<Animator> tempWeaponAnimator = new List<Animator>();
            for (int i = 0; i < m_weaponController.Length; i++)
            {
                tempWeaponAnimator.AddRange(m_weaponController[i].GetComponentsInChildren<Animator>());
            }
            _m_weaponAnimator = tempWeaponAnimator.ToArray();
        }
        List<Animator> animatorList = new List<Animator>();
        //处理武器动画
        if (_m_weaponAnimator != null && _m_weaponAnimator.Length > 0)
        {
            List<Animator> animators = new List<Animator>();
            for (int i = 0; i < _m_weaponAnimator.Length; i++)
            {
                if (_m_weaponAnimator[i] != null)
                {
                    animators.Add(_m_weaponAnimator[i]);

                    if (_m_weaponAnimator[i].gameObject.activeInHierarchy)
                    {
                        animatorList.Add(_m_weaponAnimator[i]);
                    }
                }
            }
            //保留存在的所有动画组件
            _m_weaponAnimator = animators.ToArray();
        }
        return animatorList.ToArray();
    }

    public bool m_clickPlayPetSound = false;
    /// <summary>
    /// Selects the rest clip in Update (uistand for Player, idle otherwise) and the sound path
    /// RandomAnim takes.
    /// </summary>
    public enum CDragRotateType
    {
        Player,
        Card,
        Pet,
        Mount,
    }
    /// <summary>
    /// Binds the component to a model and hooks its UIEventListener. Running it again replaces the
    /// press and click delegates, because they are assigned, not added.
    /// </summary>
    public void Init(Transform trans, Camera camera, bool isPlayer = false, int sex = -1, bool isPlayAnim = true)
    {
        m_stop = true;

        m_currentTrans = trans;
        m_originalRotate = m_currentTrans.localEulerAngles;
        m_camera = camera;
        m_lastRandomIndex = -1;

        m_animator = m_currentTrans.GetComponent<Animator>();

        m_clickProtect = false;
        // Falls back to the first Animator among the children when the root has none.
        if (m_animator == null)
        {
            m_animator = m_currentTrans.GetComponentInChildren<Animator>();
        }

        if(m_animator!=null)
        {
            // Root motion is off so clips do not move the model from its place in the view.
            m_animator.applyRootMotion = false;
        }

        UIEventListener.Get(m_currentTrans.gameObject).onPress = (GameObject gb, bool press) =>
        {
            m_isPressing = press;
            // Releasing clears the stored start point, so the next press does not jump by the
            // distance moved between presses.
            if (!press)
            {
                m_hasInitLastPressPos = false;
            }
        };

        if (isPlayAnim)
        {
            UIEventListener.Get(m_currentTrans.gameObject).onClick = (GameObject gb) =>
            {
                // Marks this play as click-driven so that RandomPetSound may play a pet or mount
                // sound.
                m_clickPlayPetSound = true;
                RandomAnim();

                if(m_bNeedSendClickEvent)
                {
                    EventSys.Instance.AddEventNow(EEventType.ClickCDDragRotate, null, null);
                }
            };
        }

        // Only the player path sets m_dragType here; the other modes set it in their own Init
        // methods.
        if (isPlayer)
        {
            m_dragType = CDragRotateType.Player;
            PlayUIStand();
            m_weaponController = GetComponentsInChildren<WeaponController>();
            PlayWeaponAnim();
            // Passing -1 lets RandomAnim fall back to the account's sex later.
            playerSex = sex;
        }
    }
    /// <summary>
    /// On each UI_Msg_PlayActPlayerActionAnim event, the model is turned to world Y -90 with X and
    /// Z kept, and attack04 plays. After 2.5 s the TweenRotation on this object restarts from its
    /// beginning, so that component must be present.
    /// </summary>
    public void ActAddHander()
    {
        EventSys.Instance.AddHander(EEventType.UI_Msg_PlayActPlayerActionAnim, delegate (EEventType eventId, object p1, object p2)
        {
            Vector3 vRot = transform.eulerAngles;
            Quaternion quater = transform.rotation;
            Vector3 Zvec = Vector3.zero;
            Zvec.x = vRot.x;
            Zvec.y = -90;
            Zvec.z = vRot.z;
            transform.rotation = Quaternion.Euler(Zvec);
            PlayerAnimation("attack04");
            TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(delegate ()
            {
                TweenRotation tween = transform.GetComponent<TweenRotation>();
                tween.enabled = true;
                tween.ResetToBeginning();
                tween.Play();
            }), 2.5f);
        });
    }
    /// <summary>
    /// Puts active weapon animators tagged Weapon whose name contains fan into their open state
    /// from the start. Any animator already in open is left alone.
    /// </summary>
    void PlayWeaponAnim() //播放武器打开动画
    {
        GetAnimators();
        for (int i = 0; _m_weaponAnimator != null && i < _m_weaponAnimator.Length; i++)
        {
            Animator _animator = _m_weaponAnimator[i];
            if (_animator.gameObject.activeInHierarchy && _animator != null && _animator.transform.CompareTag("Weapon") && _animator.name.Contains("fan"))
            {
                if (!_animator.GetCurrentAnimatorStateInfo(0).IsName("open"))
                {
                    _animator.Play("open", 0, 0);
                }
            }
        }
    }

    public void PlayUIStand()
    {
        if (m_animator != null)
        {
            m_animator.Play("uistand", 0, 0);
        }
    }
    
    /// <summary>
    /// When set, each click also raises ClickCDDragRotate through EventSys.
    /// </summary>
    public bool m_bNeedSendClickEvent = false;

    /// <summary>
    /// Defaults to Player; it is changed by Init with isPlayer and by the model-specific Init
    /// methods.
    /// </summary>
    CDragRotateType m_dragType = CDragRotateType.Player;

    int m_cardId;
    CardState m_cardState = null;

    /// <summary>
    /// Clip order is collapseup, then the card's showcase skill clip (skillshow, or skillID when
    /// skillshow is 0), then the monster's first skill clip. AddRandomAnim drops any duplicates.
    /// </summary>
    public void InitCardModel(Transform trans, Camera camera, int cardID)
    {
        m_stop = true;

        Init(trans, camera);

        m_randomAninLs.Clear();
        m_soundDic.Clear();
        SkillHasPlayTime = 0;
        m_needPlaySoundLs.Clear();

        m_petSoundList.Clear();

        m_cardId = cardID;

        ResourceSys resys = GameRoot.GetGameSystem<ResourceSys>();

        m_cardState = (CardState)resys.GetEntry<ResCardStateList>(cardID);

        if (m_cardState != null)
        {
            ResMonster monster = (ResMonster)resys.GetEntry<ResMonsterList>(m_cardState.monsterID);
            ResSkill skill = null;
            if (m_cardState.skillshow != 0)
            {
                skill = (ResSkill)resys.GetEntry<ResSkillList>(m_cardState.skillshow);
            }
            else
            {
                skill = (ResSkill)resys.GetEntry<ResSkillList>(m_cardState.skillID);
            }

            AddRandomAnim("collapseup");
            if (skill != null)
            {
                AddRandomAnim(skill.AnimName);
            }
            if (monster != null)
            {
                // Indexes skill[0], so the monster row needs at least one skill entry.
                skill = (ResSkill)resys.GetEntry<ResSkillList>(monster.skill[0]);
                if (skill != null)
                {
                    AddRandomAnim(skill.AnimName);
                }
            }
        }

        m_cardModelCache = CCardModelCache.GetCardModelByID(cardID);
        if (m_cardModelCache != null)
        {
            // m_soundDic was cleared above, so keys copied from the cache dictionary cannot
            // collide on Add.
            foreach (var item in m_cardModelCache.m_soundDic)
            {
                m_soundDic.Add(item.Key, item.Value);
            }
        }
        // The forced start plays index 0, collapseup. m_dragType becomes Card only after this
        // call, so this call runs with the type left from before.
        RandomAnim(true);

        m_dragType = CDragRotateType.Card;

    }
    List<string> m_petSoundList = new List<string>();
    /// <summary>
    /// The pet clip list is standby then upgrade. The sound names come from the pet's ResPet row,
    /// which must exist.
    /// </summary>
    public void InitPetModel(Transform trans, int petID, Camera camera)
    {
        m_stop = true;
        Init(trans, camera);

        m_randomAninLs.Clear();
        m_soundDic.Clear();
        SkillHasPlayTime = 0;
        m_needPlaySoundLs.Clear();

        m_petSoundList.Clear();

        AddRandomAnim("standby");
        AddRandomAnim("upgrade");

        m_dragType = CDragRotateType.Pet;

        ResPet resPet = (ResPet)ResourceSys.Instance.GetEntry<ResPetList>(petID);

        m_petSoundList.AddRange(resPet.sound);

        RandomAnim(true);
        // Cleared after the forced opening clip, so a pet sound waits for a real click.
        m_clickPlayPetSound = false;
    }

    /// <summary>
    /// Works like the pet setup but with only standby in the list. ownerTrans is the rider whose
    /// Animator copies each mount clip, and rotDir sets the drag direction.
    /// </summary>
    public void InitMountModel(Transform trans, Transform ownerTrans, Camera camera, int mountID, int rotDir = 1)
    {
        m_stop = true;
        // Stored before RandomAnim runs, because RandomAnim uses it to build the rider's clip
        // prefix.
        m_mountID = mountID;
        Init(trans, camera);

        m_randomAninLs.Clear();
        m_soundDic.Clear();
        SkillHasPlayTime = 0;
        m_needPlaySoundLs.Clear();

        m_petSoundList.Clear();

        AddRandomAnim("standby");
   
        m_dragType = CDragRotateType.Mount;
        m_mountOwnerTrans = ownerTrans;

        
        ResHorse resMount = MountSys.GetResHorse(mountID);
        // A missing horse entry leaves the sound list empty, so no mount sound plays.
        if (resMount != null)
        {
            m_petSoundList.AddRange(resMount.Sound);
        }
        RandomAnim(true);

        m_clickPlayPetSound = false;

        rotateDirect = rotDir;
    }

    Transform m_mountOwnerTrans;
    int m_mountID;

    public void InitMagicWeapon(Transform trans)
    {
        
    }

    /// <summary>
    /// Ignores names already present, so each clip appears once.
    /// </summary>
    public void AddRandomAnim(string animName)
    {
        if (!m_randomAninLs.Contains(animName))
        {
            m_randomAninLs.Add(animName);
        }
    }

    /// <summary>
    /// Ends any drag and puts the model back to the rotation captured in Init, so a reopened view
    /// starts from the original facing.
    /// </summary>
    void OnDisable()
    {
        m_isPressing = false;
        m_hasInitLastPressPos = false;
        if (m_currentTrans != null)
        {
            m_currentTrans.localEulerAngles = m_originalRotate;
        }
    }
    void Update()
    {

        if (m_isPressing && m_canDragRotate)
        {
            // The first frame of a press only records the start point; rotation begins on the next
            // frame.
            if (!m_hasInitLastPressPos)
            {
                m_hasInitLastPressPos = true;
                m_lastPressPos = m_camera.WorldToScreenPoint(Input.mousePosition);
            }
            else
            {
                Vector3 currentPressPos = m_camera.WorldToScreenPoint(Input.mousePosition);
                // Only horizontal movement counts, and 500 units of x change turn the model 1
                // degree. For example, deltaX 100 with rotateDirect 1 lowers Y by 0.2 degrees.
                float deltaX = currentPressPos.x - m_lastPressPos.x;
                Vector3 rotate = m_currentTrans.localEulerAngles;
                rotate.y -= deltaX / 500.0f * rotateDirect;
                m_currentTrans.localEulerAngles = rotate;

                // Each frame measures from the previous one, so the rotation adds up over the
                // drag.
                m_lastPressPos = currentPressPos;
            }
        }

        if (m_animator != null)
        {
            var info = m_animator.GetCurrentAnimatorStateInfo(0);
            // Once a started clip passes 95% of its length and the 0.5 s guard has expired, the
            // model fades over 0.1 s back to its rest clip. Setting m_stop makes this happen once
            // per clip.
            if (!m_clickProtect && !m_stop && info.normalizedTime >= 0.95f)
            {
                //mag中角色站立动画为uistand
                m_stop = true;
                if (m_dragType == CDragRotateType.Player)
                {
                    if (!info.IsName("uistand"))
                    {
                        m_animator.CrossFade("uistand", 0.1f, 0, 0.0f);
                    }
                }
                else
                {
                    if (!info.IsName("idle"))
                    {
                        m_animator.CrossFade("idle", 0.1f, 0, 0.0f);
                    }
                }
                
            }

            // Timed sounds run only when an animator exists and SoundManager.isPlaySound is true.
            if (SoundManager.isPlaySound)
            {
                UpdatePlaySound();
            }
        }
    }

    /// <summary>
    /// Cards only: each queued sound fires when the time since the clip began falls in [begin,
    /// begin + 0.2]. For example, begin 0.5 fires on the first frame between 0.5 and 0.7 s. A sound
    /// with no matching cached source stays queued, and its window has passed.
    /// </summary>
    private void UpdatePlaySound()
    {
        if (m_dragType == CDragRotateType.Card)
        {
            SkillHasPlayTime += Time.deltaTime;

            for (int i = 0; i < m_needPlaySoundLs.Count; i++)
            {
                CSound sound = m_needPlaySoundLs[i];
                if (IsInTime(SkillHasPlayTime, sound.m_beginTime, sound.m_beginTime + 0.2f))
                {
                    // Matches the base name and the variants _1 to _5, so one sound can have up to
                    // six alternates picked at random.
                    List<CCardModelCache.CCardModelSound> playModelLs = m_cardModelCache.m_soundsLs.FindAll((CCardModelCache.CCardModelSound findValue) =>
                    {
                        return findValue.m_name == sound.m_soundName ||
                        findValue.m_name == sound.m_soundName + "_1" ||
                        findValue.m_name == sound.m_soundName + "_2" ||
                        findValue.m_name == sound.m_soundName + "_3" ||
                        findValue.m_name == sound.m_soundName + "_4" ||
                        findValue.m_name == sound.m_soundName + "_5";
                    });

                    if (playModelLs != null)
                    {
                        if (playModelLs.Count >= 1)
                        {
                            int soundIndex = UnityEngine.Random.Range(0, playModelLs.Count);
                            CCardModelCache.CCardModelSound playModel = playModelLs[soundIndex];
                            var playSound = playModel.m_audioSource;
                           
                            if (playSound != null && playSound.clip != null)
                            {
                                // Played as a one-shot at the main camera's position with the
                                // cached source's volume.
                                AudioSource.PlayClipAtPoint(playSound.clip, Camera.main.transform.position, playSound.volume);
                            }
                            // Removing the entry and stepping i back keeps the loop on the element
                            // that moved into slot i.
                            m_needPlaySoundLs.RemoveAt(i);
                            i--;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Both ends are inclusive.
    /// </summary>
    bool IsInTime(float t,float Start,float end)
    {
        if (t >= Start && t <= end)
            return true;

        return false;
    }

    /// <summary>
    /// Plays a named clip from its start, bypassing the random list and RandomAnim's resting check.
    /// Update returns the model to rest when the clip ends.
    /// </summary>
    void PlayerAnimation(string animName)
    {
        if (m_animator != null)
        {
            m_animator.Play(animName, 0, 0);
            m_stop = false;

            m_clickProtect = true;
            TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(delegate ()
            {
                m_clickProtect = false;
            }) , 0.5f);
        }
    }

    /// <summary>
    /// Starts a clip only when the model is resting: stopped and either in idle or at 95% or more
    /// of the current state, or in uistand at any time. Forced calls take index 0, and a one-entry
    /// list always gives 0. Otherwise it keeps drawing until the index differs from the last one.
    /// </summary>
    public void RandomAnim(bool force = false, int sex = -1)
    {
        // Refreshes _m_weaponAnimator before the weapon clips below are played.
        GetAnimators();
        if (m_randomAninLs.Count == 0)
        {
            return;
        }
        if (m_animator != null)
        {
            string animName = "";
            var info = m_animator.GetCurrentAnimatorStateInfo(0);
            if ( (m_stop && (info.IsName("idle") || info.normalizedTime >= 0.95f)) || info.IsName("uistand"))
            {
                int aniIndex = UnityEngine.Random.Range(0, m_randomAninLs.Count);

                if (force)
                {
                    aniIndex = 0;
                }
                else if (m_randomAninLs.Count == 1)
                {
                    aniIndex = 0;
                }
                else
                {
                    // With two or more clips this ends once a different index comes up. For
                    // example, with last index 1 and three clips, it accepts 0 or 2.
                    while (aniIndex == m_lastRandomIndex)
                    {
                        aniIndex = UnityEngine.Random.Range(0, m_randomAninLs.Count);
                    }
                }
                m_lastRandomIndex = aniIndex;
                animName = m_randomAninLs[aniIndex];
                m_animator.Play(animName, 0, 0);
                //如果是坐骑，并且有骑乘者，使两者动画一致
                if(m_dragType == CDragRotateType.Mount)
                {
                    if(m_mountOwnerTrans != null)
                    {
                        Animator ownerAni = m_mountOwnerTrans.GetComponent<Animator>();
                        if(ownerAni != null)
                        {
                            // The rider's clip is the mount's clip name with the prefix MountSys
                            // gives for this mount.
                            ownerAni.Play(MountSys.GetAnimalNamePre(m_mountID) + animName);
                        }
                    }
                }

                if (m_dragType == CDragRotateType.Player)
                {
                    // Player clicks also play a player sound chosen by the account's sex.
                    SoundManager.instance.PlayPlayerSound(102,CAccMgr.Instance.Sex);
                }
                //mag新增各部件动画
                if (_m_weaponAnimator != null)
                {
                    if(playerSex==-1)
                    {
                        //预览界面会传sex 不预览的都是自己的sex
                        playerSex = CAccMgr.Instance.Sex;
                    }
                    // The weapon clip name gets male when playerSex is 1 and female for any other
                    // value, so standby becomes malestandby.
                    string animName2 = animName;
                    if(playerSex==1)
                    {
                        animName2= "male" + animName;
                    }
                    else
                    {
                        animName2 = "female" + animName;
                    }
                    // Mounts skip the weapon clips.
                    if (m_dragType != CDragRotateType.Mount)
                    {
                        for (int i = 0; i < _m_weaponAnimator.Length; i++)
                        {
                            if (_m_weaponAnimator[i].gameObject.activeInHierarchy)
                            {
                                _m_weaponAnimator[i].Play(animName2, 0, 0);
                            }
                        }
                    }

                }

                // The sound queue is rebuilt for each new clip; only clip names with an entry in
                // m_soundDic get sounds.
                m_needPlaySoundLs.Clear();

                if (m_soundDic.ContainsKey(animName))
                {
                    for (int i = 0; i < m_soundDic[animName].Count; i++)
                    {
                        m_needPlaySoundLs.Add(m_soundDic[animName][i]);
                    }
                }

                // Resets the clock that UpdatePlaySound compares against.
                SkillHasPlayTime = 0;

                m_clickProtect = true;
                TimerSys.Instance.AddTimerEventByLeftTime(new TimerSys.CallBack(delegate ()
                {
                    m_clickProtect = false;
                }), 0.5f);

                if (m_dragType == CDragRotateType.Card)
                {
                    // A card voice line is considered only when the clip started from idle, the
                    // call was not forced and a card ID is set.
                    if (info.IsName("idle"))
                    {
                        if (!force && m_cardId != 0)
                        {
                            RandomSound();
                        }
                    }
                }
                else if (m_dragType == CDragRotateType.Pet || m_dragType == CDragRotateType.Mount)
                {
                    RandomPetSound(animName);
                }
            }
            // Set even when no clip started here, so Update still returns the current clip to rest
            // at 95%.
            m_stop = false;
        }
    }

    /// <summary>
    /// Rolls 0 to 100 inclusive and plays a random card voice when the roll is below
    /// EG_CardRandomVideoRate and the card has any audio. For example, a rate of 30 passes for
    /// rolls 0 to 29, which is 30 of 101 outcomes.
    /// </summary>
    void RandomSound()
    {
        CCardModelCache.CCardCache cactCardCache = CCardModelCache.GetCardModelByID(m_cardId);
        int random = UnityEngine.Random.Range(0, 101);
        if (random < ConstantsData.GetValue(EnumConstants.EG_CardRandomVideoRate) && cactCardCache.m_cardAudioDic.Count != 0)
        {
            int randIndex = UnityEngine.Random.Range(0, cactCardCache.m_cardAudioDic.Count);

            var audio = cactCardCache.m_cardAudioDic[m_cardState.cardaudio[randIndex]];

            if (audio != null && audio.clip != null)
            {
                CCardSys.Instance.PlayCardSound(audio);
            }
        }
    }

    /// <summary>
    /// Acts only after a click. It picks the first sound name containing 2 for upgrade clips, or 1
    /// for any other clip, and falls back to entry 0 when none match. The click flag is then
    /// cleared.
    /// </summary>
    void RandomPetSound(string animName)
    {
        string key = "1";
        if (animName.Contains("upgrade"))
        {
            key = "2";
        }

        if (m_clickPlayPetSound)
        {
            if (m_petSoundList.Count != 0)
            {
                int index = 0;
                for (int i = 0; i < m_petSoundList.Count; i++)
                {
                    if (m_petSoundList[i].Contains(key))
                    {
                        index = i;
                        break;
                    }
                }
                GameObject soundPrefab = ResourceMgr.InitAsset(RessType.RT_PetSound, m_petSoundList[index], RessStorgeType.RST_Never) as GameObject;
                if (soundPrefab != null)
                {
                    var audioSource = soundPrefab.GetComponent<AudioSource>();
                    if (audioSource != null && audioSource.clip != null)
                    {
                        CCardSys.Instance.PlayCardSound(audioSource);
                    }
                }
            }
            m_clickPlayPetSound = false;
        }
    }

    /// <summary>
    /// Plays when index is below the list length. The click flag is always cleared, so a pending
    /// click does not add a second sound.
    /// </summary>
    public void PlayPetSoundByIndex(int index)
    {
        if (m_petSoundList.Count > index)
        {
            GameObject soundPrefab = ResourceMgr.InitAsset(RessType.RT_PetSound, m_petSoundList[index], RessStorgeType.RST_Never) as GameObject;
            if (soundPrefab != null)
            {
                var audioSource = soundPrefab.GetComponent<AudioSource>();
                if (audioSource != null && audioSource.clip != null)
                {
                    CCardSys.Instance.PlayCardSound(audioSource);
                }
            }
        }
        m_clickPlayPetSound = false;
    }

    /// <summary>
    /// For cards, index 1 is the first skill clip added after collapseup.
    /// </summary>
    public void PlayCardEquipSuccessAnim()
    {
        if (m_randomAninLs.Count >= 2)
        {
            PlayerAnimation(m_randomAninLs[1]);
        }
    }
    /// <summary>
    /// Index 0 is collapseup for cards and standby for pets and mounts.
    /// </summary>
    public void PlayCardAdvSuccessAnim()
    {
        if (m_randomAninLs.Count >= 1)
        {
            PlayerAnimation(m_randomAninLs[0]);
        }
    }
}
