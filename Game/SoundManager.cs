/*
 * Loads sound prefabs through ResourceMgr, keeps their AudioSource components in lookup tables,
 * and plays them: short effects as one-shot clips at the main camera, background music on one
 * looping source, and looping or guide sounds on a second shared source. InitSounds must run for a
 * scene before the enum-based play methods find anything, and Init must run first because it
 * creates both sources. Skill and buff sounds are preloaded by name into lists of variants, and
 * one is picked at random. A name-to-time table, purged in SysUpdate, stops the same named sound
 * from replaying within a tenth of a second.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : ISystem
{
	/// <summary>
	/// Static, so every instance shares it; each sound-effect play method, including
	/// PlayCutSceneBGMusic and the delayed ones, returns at once when it is false.
	/// </summary>
	public static bool isPlaySound = true;										//声音开启
	/// <summary>
	/// Checked only by PlayBGMusic and ResumeBGMusic; stopping, pausing, PlayBGMusicTemp and
	/// cut-scene music ignore it.
	/// </summary>
	public static bool isPlayBG = true;											//背景音乐开启

	/// <summary>
	/// Set in Init, not in Awake; PlayPlayerSound calls through it, so it is null until Init has
	/// run.
	/// </summary>
	public static SoundManager instance;

	// 枚举类型UI音效
	string[] m_enumUISoundsName = new string[]{"click_on_the","rising_star","wear","summon","skill_upgrading","sell","read","cat","buy","generals_arise","weapons_to_strengthen","card","skills_upgrading","UI_Turn_Page_1","UI_Receive_Reward_1","UI_Fashion_Buy_1","UI_Equipment_Strengthen_1","UI_Weapons_Strengthen_1","UI_Equipment_Advanced_1","UI_Pavilion_Flash_1","UI_Pavilion_Goods_1","UI_Weapons_Unlock_1","UI_Skill_Upgrade_1","UI_Checkpoint_Unlock_1","UI_Equipment_Weapons_1","UI_Arena_Reset_1","UI_Refresh_Addition_1","UI_Receive_Chest_1","UI_Physical_Buy_1","UI_Skill_Points_1","UI_Annex_Extraction_1","UI_Equipment_Unlock_1","UI_Pavilion_Fall_1","General_Fish_Failure_1","General_Fish_Great_1","General_Fish_Perfect_1","General_Fish_Success_1","General_Fish_Swing_1","General_Fish_Wait_1","General_Fish_Catch_1","UI_Weapons_Switch_1","UI_Login_Interface_1","UI_Synthesis_Weapon_1","UI_Synthesis_Equipment_1","UI_Equipment_Gem_1","UI_UnEquipment_Gem_1","UI_Synthesis_Gem_1","UI_Synthesis_Fragment_1","UI_Task_Complete_1","UI_Wear_Equipment_1","UI_yinxian","UI_baozha","UI_zhenfa_shangzhen","UI_zhenfa_shengji","UI_cangbaoge_xuanze","UI_xiayiceng","UI_cangbaoge_shaizi","UI_shengshou_unlock","UI_zhenfa_qianghua","UI_Lieutenant_Rising_Star_1","UI_Sell_1","UI_Worldboss_Victory_1","UI_Treasurebox_Open","UI_Treasurebox_Put","UI_Treasurebox_Turn","sounds_carnival_broken","UI_BAK1","UI_BAK2","UI_BAK3","UI_BAK4","UI_BAK5"};
	/// <summary>
	/// PreLoadCutSceneMusic casts each index to EnumCutSceneType, so the order must follow that
	/// enum.
	/// </summary>
	string[] m_enumCutSceneSounds = new string[]{"Newble_BGM_0","Newble_BGM_1","Newble_BGM_2","Newble_BGM_3","Newble_BGM_4"};
	// 枚举类型战斗音效
	string[] m_enumFightCommonSounds = new string[]{"male_hited","player_inscene","male_death","BGM_Victory","BGM_Lose","player_nuqiman","scene_dropitem","scene_dropmoney","scene_pickitem","scene_pickmoney","scene_wuya_fly","warning","gold_rolling","female_death_1","female_hited","UI_Summon_Lieutenant_1","UI_Worldboss_Portal_Enter_1","Battle_Monster_Trap_Tower_1","UI_fb_jushi","UI_fb_huoyan","UI_huanjing_xiayiceng","UI_xiayiceng","Battle_Gun_Skill02_Explode","Battle_Gun_Skill02_Burn",
		"battlepvp_1xue","battlepvp_2sha","battlepvp_3sha","battlepvp_4sha","battlepvp_5sha","battlepvp_3lian","battlepvp_4lian","battlepvp_5lian","battlepvp_6lian","battlepvp_7lian","battlepvp_8lian","battlepvp_9lian","battlepvp_10lian"};
	/// <summary>
	/// InitSounds loads at most the first seven of these, keyed by their index as EnumCommonSounds.
	/// </summary>
	string[] m_enumCommonSounds = new string[]{"button_down_01", "UI_Copy_Enter_1","UI_Return_City_1","UI_Countdown_1", "UI_duobao_fanka","pingjia_starfall","BGM_sttlement"};
    // 枚举场景背景音乐
	string[] m_enumBgMusicName = new string[]{"BGM_UIScene", "BGM_BattleScene","BGM_Worldboss_1","BGM_Juxian"};

    /// <summary>
    /// Name constant for the sounds bundle; no method here reads it.
    /// </summary>
    public const string SOUNDS_AB_NAME = "Sounds";
    

	/// <summary>
	/// Pairs a sound name with the time it started playing.
	/// </summary>
	public class RepetSound
	{
		public string m_soundName;			//音效名字
		public float m_soundStartTime;		//播放起始时间

		public RepetSound( string name, float time )
		{
			m_soundName = name;
			m_soundStartTime = time;
		}
	}

    // 场景过场动画背景音乐
    private Dictionary<EnumCutSceneType, AudioSource> m_cutSceneSoundsDic = new Dictionary<EnumCutSceneType, AudioSource>();
    //职业技能等播放音效
	private Dictionary<string, List<AudioSource>> m_gameStateAudioDic = new Dictionary<string, List<AudioSource>>();
	/// <summary>
	/// The three enum-keyed tables are filled by InitSounds and read by the matching PlaySounds
	/// overloads; a value can be null when a prefab has no AudioSource.
	/// </summary>
	private Dictionary<EnumUISounds, AudioSource> m_uiSoundsDic = new Dictionary<EnumUISounds, AudioSource>();
	private Dictionary<EnumFightCommonSounds, AudioSource> m_fightSoundsDic = new Dictionary<EnumFightCommonSounds, AudioSource>();
	private Dictionary<EnumCommonSounds, AudioSource> m_commonSoundsDic = new Dictionary<EnumCommonSounds, AudioSource>();
	/// <summary>
	/// Maps a sound name to the GameRoot.m_gameTime at which PlayGameStateSound last played it;
	/// SysUpdate drops entries older than MAX_REPET_TIME.
	/// </summary>
	public Dictionary<string, float> m_repetSoundDic = new Dictionary<string,float>();

	/// <summary>
	/// The prefab source whose clip, volume and loop were last copied onto m_bgAudioSource;
	/// PlayBGMusic compares its name to decide whether the track must change.
	/// </summary>
	AudioSource m_currentBgMusicSounds;
	/// <summary>
	/// Lives on this object and carries all background and cut-scene music.
	/// </summary>
	private AudioSource m_bgAudioSource;
	/// <summary>
	/// Lives on the child "UISound" object; PlaySoundsLoop, StopSoundsLoop and PlayGuideSound all
	/// share it, so each call replaces whatever clip was on it.
	/// </summary>
	private AudioSource m_uiCommonSource;//Ui公用音效

	//避免同帧重复播音效
	private List<string> m_needRemoveKeyLs = new List<string>(); 

	/// <summary>
	/// Makes Init run its body only once, so repeated calls create no extra child objects.
	/// </summary>
	bool m_hasInit = false;

    void Awake()
    {
		{
			// PlayerPrefs.GetString returns an empty string for a missing key, so both switches
			// default to on, and any non-empty stored value, whatever it is, turns that switch
			// off.
			string d1 = PlayerPrefs.GetString("key_Music");
			string d2 = PlayerPrefs.GetString("key_Voice");
			if(d1 == "")
			{
				isPlayBG = true;
			}
			else
			{
				isPlayBG = false;
			}

			if(d2 == "")
			{
				isPlaySound = true;
			}
			else
			{
				isPlaySound = false;
			}
		}
    }

	#region System
	/// <summary>
	/// Example: a sound recorded at game time 5.00 stays blocked at 5.05 and is purged by the first
	/// SysUpdate where the time is 5.10 or later.
	/// </summary>
	private const float MAX_REPET_TIME = 0.1f;		//同一音效播放间隔为1/10秒
	public override void Init()
	{
		if( m_hasInit )
		{
			return;
		}

		m_hasInit = true;

		// base.Init runs before instance is set and before the two sources exist.
		base.Init();
		instance = this;
		// init the background Source
		m_bgAudioSource = TortaDorTools.GetOrAddComponent<AudioSource>(gameObject);

		// A separate child object holds the second source so looping and guide sounds never touch
		// the background source.
		GameObject go = new GameObject("UISound");
		go.transform.parent = this.transform;
		m_uiCommonSource = go.AddComponent<AudioSource>();

	}

	public override void SysUpdate()
	{
		base.SysUpdate();
		// The list is reused across frames and only holds keys found in this pass.
		m_needRemoveKeyLs.Clear();

		// Keys are gathered first and removed in a second loop because removing from a Dictionary
		// while enumerating it throws.
		var dicEnumrator = m_repetSoundDic.GetEnumerator();

		while( dicEnumrator.MoveNext() )
		{
			if( GameRoot.m_gameTime - dicEnumrator.Current.Value >= MAX_REPET_TIME )
			{
				m_needRemoveKeyLs.Add( dicEnumrator.Current.Key );
			}
		}

		for( int i = 0;i < m_needRemoveKeyLs.Count; i ++ )
		{
			if( m_repetSoundDic.ContainsKey( m_needRemoveKeyLs[i] ) )
			{
				m_repetSoundDic.Remove( m_needRemoveKeyLs[i] );
			}
		}
	}

	/// <summary>
	/// 释放声音
	/// </summary>
	public void UnloadSounds()
	{
		// Clears only the game-state, UI and fight tables; common and cut-scene tables survive,
		// and because m_commonSoundsDic stays non-empty, the next InitSounds does not reload
		// common sounds.
		m_gameStateAudioDic.Clear();
		m_uiSoundsDic.Clear();
		m_fightSoundsDic.Clear();
	}
	#endregion

	#region CutScene BackGround-----------------------------------------------------------------------
    /// <summary>
    /// 预加载全部对白动画音乐
    /// </summary>
    public void PreLoadCutSceneMusic()
    {
		for (int i = 0; i < m_enumCutSceneSounds.Length; ++i)
		{
			// Each name is loaded by its position; a failed load simply leaves that enum value
			// unregistered.
			GameObject resGameObject = ResourceMgr.InitAsset<GameObject>(RessType.RT_CutSceneSound, m_enumCutSceneSounds[i], RessStorgeType.RST_Never) as GameObject;
			AudioSource source = resGameObject != null ? resGameObject.GetComponent<AudioSource>() : null;
			// The ContainsKey check makes a second call harmless, since Dictionary.Add would throw
			// on a duplicate key.
			if (source != null && source.clip != null && !m_cutSceneSoundsDic.ContainsKey((EnumCutSceneType)i))
			{
				m_cutSceneSoundsDic.Add((EnumCutSceneType)i, source);
			}
		}
    }

    /// <summary>
    /// 播放对白动画背景音乐
    /// </summary>
    /// <param name="cutSceneEnum"></param>
    public void PlayCutSceneBGMusic(EnumCutSceneType cutSceneEnum)
    {
		// Gated by the effects switch, not isPlayBG, and it does nothing for a type that
		// PreLoadCutSceneMusic did not register.
		if (!isPlaySound) return;
        if (Camera.main != null && m_cutSceneSoundsDic.ContainsKey(cutSceneEnum))
        {
			AudioSource audioSource = m_cutSceneSoundsDic[cutSceneEnum];
			// Setting this to the cut-scene prefab makes the next PlayBGMusic see a different name
			// and reload the scene track.
			m_currentBgMusicSounds = audioSource;
			if (audioSource.clip != null)
			{
				m_bgAudioSource.clip = audioSource.clip;
				m_bgAudioSource.volume = audioSource.volume;
				m_bgAudioSource.loop = audioSource.loop;
				m_bgAudioSource.Play();
			}
        }
    }
    #endregion

	#region PlaySounds-------------------------------------------------------------------------------
    /// <summary>
    /// Schedules the non-delayed overload after deferredTime seconds; the sound switch and table
    /// lookup are checked when the timer fires, not now.
    /// </summary>
    public void PlaySounds( EnumUISounds soundsEnum, float deferredTime, TimerSys.CallBack onPlayEnd = null, float time = -1, bool needStop = false)
	{
		TimerSys.Instance.AddTimerEventByLeftTime(() =>
		                                          {
			PlaySounds(soundsEnum, onPlayEnd, time, needStop);
		}, deferredTime);
	}
	
	/// <summary>
	/// 播放完音乐之后会自动执行回调
	/// </summary>
	/// <param name="soundsEnum">Sounds enum.</param>
	/// <param name="onPlayEnd">On play end.</param>
	/// <param name="time">Time.</param>
	/// <param name="needStop">If set to <c>true</c> need stop.<list type="number">
	///  <item>
	///  <description>如果设为true则clip停止，反之则只未停止只做回调</description>
	/// </item>
	/// </list></param>
    public void PlaySounds( EnumUISounds soundsEnum, TimerSys.CallBack onPlayEnd = null, float time = -1, bool needStop = false )
    {
		if (!isPlaySound) return;
		// Returns silently when there is no main camera or the enum was never loaded by
		// InitSounds; in those cases onPlayEnd is never called.
		if( Camera.main != null && m_uiSoundsDic.ContainsKey(soundsEnum))
		{
			AudioSource currentSource = m_uiSoundsDic[soundsEnum];
			if(currentSource != null && currentSource.clip != null )
			{
				// PlayClipAtPoint creates a temporary one-shot source at the camera position, so
				// overlapping calls each play in full.
				AudioSource.PlayClipAtPoint(currentSource.clip, Camera.mainCamera.transform.position, currentSource.volume);
				if( onPlayEnd != null )
				{
					// A negative time means wait for the whole clip; for example a 1.5 second clip
					// and time -1 schedule onPlayEnd after 1.5 seconds.
					if( time < 0 ) time = currentSource.clip.length;
					TimerSys.CallBack cb = null;
					// With needStop the timer calls Stop on the table's source before onPlayEnd;
					// without it only onPlayEnd runs.
					if( needStop ) TimerSys.Instance.AddTimerEventByLeftTime(cb = () => 
						        {
							currentSource.Stop();
							onPlayEnd();
						}, time);
					else TimerSys.Instance.AddTimerEventByLeftTime(onPlayEnd, time);
				}
			}
			else
			{
				CDebug.LogError(" missing " + currentSource.name);
			}
		}
	}

	/// <summary>
	/// 播放延迟音乐
	/// </summary>
	/// <param name="soundsEnum"></param>
	public void PlayDelaySounds( EnumUISounds soundsEnum )
	{
		if (!isPlaySound) return;
		if( m_uiSoundsDic.ContainsKey(soundsEnum) )
		{
			// Only one pending UI sound is kept: several calls before the next LateUpdate leave
			// just the last one.
			m_delayUISounds = soundsEnum;
		}	
	}

	/// <summary>
	/// 播放延迟音乐
	/// </summary>
	/// <param name="soundsEnum"></param>
	public void PlayDelayCommonSounds( EnumCommonSounds soundsEnum )
	{
		if (!isPlaySound) return;
		if( m_commonSoundsDic.ContainsKey(soundsEnum) )
		{
			m_delayCommonSounds = soundsEnum;
		}	
	}

	/// <summary>
	/// ES_Num marks "nothing pending" for both delayed slots.
	/// </summary>
	EnumUISounds m_delayUISounds = EnumUISounds.ES_Num;
	EnumCommonSounds m_delayCommonSounds = EnumCommonSounds.ES_Num;

	protected void LateUpdate()
	{
		// A pending UI sound takes precedence; when both are pending, the common sound waits for
		// the following LateUpdate because of the else-if.
		if( m_delayUISounds != EnumUISounds.ES_Num )
		{
			PlaySounds( m_delayUISounds );//延迟播放音效
			m_delayUISounds = EnumUISounds.ES_Num;
		}
		else if( m_delayCommonSounds != EnumCommonSounds.ES_Num )
		{
			PlaySounds( m_delayCommonSounds );//延迟播放音效
			m_delayCommonSounds = EnumCommonSounds.ES_Num;
		}
	}

	/// <summary>
	/// 播放战斗公共音效
	/// </summary>
	/// <param name="soundsEnum"></param>
	public void PlaySounds( EnumFightCommonSounds soundsEnum )
	{
		// Plays a fight sound once at the camera; the body matches PlaySound below.
		if (!isPlaySound) return;
		if( Camera.main != null && m_fightSoundsDic.ContainsKey(soundsEnum))
		{
			AudioSource audioSource = m_fightSoundsDic[soundsEnum];
			if(audioSource != null && audioSource.clip != null )
				AudioSource.PlayClipAtPoint(audioSource.clip, Camera.mainCamera.transform.position, audioSource.volume);
			else 
			{
				Debug.LogError("missing sound name : " + audioSource.name);
			}
		}
	}

	public void PlaySound( EnumFightCommonSounds soundsEnum )
	{
		// Same behaviour as PlaySounds(EnumFightCommonSounds), under a singular name.
		if (!isPlaySound) return;
		if( Camera.main != null && m_fightSoundsDic.ContainsKey(soundsEnum))
		{
			AudioSource audioSource = m_fightSoundsDic[soundsEnum];
			if(audioSource != null && audioSource.clip != null )
				AudioSource.PlayClipAtPoint(audioSource.clip, Camera.mainCamera.transform.position, audioSource.volume);
			else 
			{
				Debug.LogError("missing sound name : " + audioSource.name);
			}
		}
	}

	/// <summary>
	/// 播放战斗公共音效 Loop
	/// </summary>
	/// <param name="soundsEnum"></param>
	public void PlaySoundsLoop( EnumFightCommonSounds soundsEnum )
	{
		if (!isPlaySound) return;
		if( Camera.main != null && m_fightSoundsDic.ContainsKey(soundsEnum))
		{
			AudioSource audioSource = m_fightSoundsDic[soundsEnum];
			if(audioSource != null && audioSource.clip != null )
			{
				// Copies the fight clip onto the shared source and forces looping, replacing any
				// guide sound or earlier loop on it.
				m_uiCommonSource.clip = audioSource.clip;
				m_uiCommonSource.volume = audioSource.volume;
				m_uiCommonSource.loop = true;
				m_uiCommonSource.Play();
			}
			else 
			{
				Debug.LogError("missing sound name : " + audioSource.name);
			}
		}
	}

	/// <summary>
	/// 关闭战斗公共音效 Loop
	/// </summary>
	public void StopSoundsLoop( EnumFightCommonSounds soundsEnum )
	{
		// The enum only gates the call through the table lookup; whatever clip is on the shared
		// source is stopped, and nothing stops when effects are switched off.
		if (!isPlaySound) return;
		if( Camera.main != null && m_fightSoundsDic.ContainsKey(soundsEnum))
		{
			AudioSource audioSource = m_fightSoundsDic[soundsEnum];
			if(audioSource != null && audioSource.clip != null )
			{
				// Looping is cleared before Stop so a later Play on this source does not loop.
				m_uiCommonSource.loop = false;
				m_uiCommonSource.Stop();
			}
			else 
			{
				Debug.LogError("missing sound name : " + audioSource.name);
			}
		}
	}

	public void PlaySounds( EnumCommonSounds soundsEnum )
	{
		if (!isPlaySound) return;
		if( Camera.main != null && m_commonSoundsDic.ContainsKey(soundsEnum))
		{
			AudioSource audioSource = m_commonSoundsDic[soundsEnum];
			if(audioSource != null && audioSource.clip != null )
				AudioSource.PlayClipAtPoint(audioSource.clip, Camera.mainCamera.transform.position, audioSource.volume);
			else
			{
				Debug.LogError(" soung missing " + audioSource.name);
			}
		}
	}

    #endregion

    #region BackGround-----------------------------------------------------------------------

	public void StopBGMusic()
	{
		// Stop and Pause act only while the source is playing and ignore isPlayBG.
		if (m_bgAudioSource.isPlaying)
		{
			m_bgAudioSource.Stop();
		}
	}


	public void PauseBGMusic()
	{
        if (m_bgAudioSource.isPlaying)
        {
            m_bgAudioSource.Pause();
        }
	}

	public void ResumeBGMusic()
	{
        // Resumes from a pause or replays the current clip, but only when background music is
        // enabled.
        if (!isPlayBG) return;
        if (!m_bgAudioSource.isPlaying)
        {
            m_bgAudioSource.Play();
        }
	}

	public void PlayBGMusicTemp()
	{
		// Always loads entry 0 and does not check isPlayBG.
		string bgName = m_enumBgMusicName[0];
		GameObject resGameObject = ResourceMgr.InitAsset<GameObject>(RessType.RT_BGSounds, bgName, RessStorgeType.RST_Never) as GameObject;
		if (resGameObject != null)
		{
			m_currentBgMusicSounds = resGameObject.GetComponent<AudioSource>();
		}
		// If the load fails, the previously loaded prefab source, if any, is played again.
		if (m_currentBgMusicSounds != null )
		{
			m_bgAudioSource.clip = m_currentBgMusicSounds.clip;
			m_bgAudioSource.volume = m_currentBgMusicSounds.volume;
			m_bgAudioSource.loop =true;
			m_bgAudioSource.Play();
		}
	}

	/// <summary>
	/// 切换场景，播放场景背景音乐
	/// </summary>
	/// <param name="sceneType"></param>
	public void PlayBGMusic(EnumSceneType sceneType)
	{
        if (!isPlayBG) return;
        if (m_bgAudioSource == null) return;

		// The world boss scene uses the battle track unless the boss state is ES_NotBegin, in
		// which case the world boss track is used.
		if (sceneType == EnumSceneType.EST_WorldBoss)
		{
			if (WorldBossSys.Instance.GetState() != WorldBossSys.EnumState.ES_NotBegin)
			{
				sceneType = EnumSceneType.EST_BattleScene;
			}
		}
		                                  
		// Example: EST_WorldBoss after the boss has begun becomes EST_BattleScene here, so the
		// name comes from that enum value's slot.
		string bgName = m_enumBgMusicName[(int)sceneType];
		// The track is reloaded only when no prefab is current or its name differs from bgName.
		if (m_currentBgMusicSounds == null || ( m_currentBgMusicSounds != null  && m_currentBgMusicSounds.name != bgName))
		{
            
			GameObject resGameObject = ResourceMgr.InitAsset<GameObject>(RessType.RT_BGSounds, bgName, RessStorgeType.RST_Never) as GameObject;
			if (resGameObject != null)
			{
				m_currentBgMusicSounds = resGameObject.GetComponent<AudioSource>();
			}
			else return;

			// Only a source with a clip replaces the background clip; otherwise the old clip keeps
			// playing and an error is logged.
			if (m_currentBgMusicSounds != null && m_currentBgMusicSounds.clip != null)
			{
                
				m_bgAudioSource.clip = m_currentBgMusicSounds.clip;
				m_bgAudioSource.volume = m_currentBgMusicSounds.volume;
				m_bgAudioSource.loop = true;
				m_bgAudioSource.Play();
			}
			else
			{
				Debug.LogError(" sound missing " + m_currentBgMusicSounds.name);
			}
		}
		else if (m_currentBgMusicSounds.name == bgName)
		{
			// Same track: it restarts if stopped, and also when the background source holds a clip
			// named Newble_BGM_4.
			if (!m_bgAudioSource.isPlaying || m_bgAudioSource.clip.name == "Newble_BGM_4")
			{
				m_bgAudioSource.Play();
			}
		}
	}
    #endregion

    #region GameStateSounds-----------------------------------------------------------------------
	/// <summary>
	/// Registers at most one source per name, taken from the RT_UICardSound assets; a name already
	/// in the table keeps its earlier list.
	/// </summary>
	public void PreLoadPlaySoundSounds(List<string> soundNames, int sex = -1, RessStorgeType storeType = RessStorgeType.RST_Never)
	{
		for (int i = 0; soundNames != null && i < soundNames.Count; ++i)
		{
			string soundName = soundNames[i];
			// Names that fail to load are not added, so a later call retries them.
			if (!m_gameStateAudioDic.ContainsKey(soundName))
			{
				AudioSource source = null;
				
				List<AudioSource> nowSoundList = new List<AudioSource>();
				
				GameObject resObject= ResourceMgr.InitAsset<GameObject>(RessType.RT_UICardSound, soundName, storeType) as GameObject;
				if (resObject != null && resObject.GetComponent<AudioSource>() != null)
				{
					source = resObject.GetComponent<AudioSource>();
					nowSoundList.Add(source);
				}
				if (nowSoundList.Count > 0)
				{
					m_gameStateAudioDic.Add(soundName, nowSoundList);
				}
			}
		}
	}

    /// <summary>
	/// 预加载游戏技能，buff 音乐 
    /// </summary>
	/// <param name="soundsNameLs"></param>
	/// <param name="sex">Sex.</param>
	/// <param name="storeType">Store type.</param>
	public void PreLoadGameStateSounds( List<string> soundsNameLs ,int sex = -1, RessStorgeType storeType = RessStorgeType.RST_Never)
    {
		for (int i = 0; soundsNameLs != null && i < soundsNameLs.Count; ++i)
		{
			string soundName = soundsNameLs[i];
			// "female" contains "male", so the second test keeps already-female names unchanged;
			// e.g. "male_hited" with a female sex becomes "female_hited".
			if (sex == (int)ESex.EST_Female && soundName.Contains("male") && !soundName.Contains("female"))
			{
				soundName = soundName.Replace("male", "female");
			}
			
			// The table key is the remapped name, matching how PlayGameStateSound looks names up.
			if (!m_gameStateAudioDic.ContainsKey(soundName))
			{
				AudioSource source = null;

				List<AudioSource> nowSoundList = new List<AudioSource>();

				// Skill sounds are tried first; common sounds are tried only when the skill asset
				// is missing entirely, not when it exists without an AudioSource.
				GameObject resObject= ResourceMgr.InitAsset<GameObject>(RessType.RT_SkillSounds, soundName, storeType) as GameObject;
				if (resObject != null && resObject.GetComponent<AudioSource>() != null)
				{
					source = resObject.GetComponent<AudioSource>();
					nowSoundList.Add(source);
				}
				else if(resObject == null)
				{
					resObject= ResourceMgr.InitAsset<GameObject>(RessType.RT_CommonSounds, soundName, storeType) as GameObject;
					if (resObject != null && resObject.GetComponent<AudioSource>() != null)
					{
						source = resObject.GetComponent<AudioSource>();
						nowSoundList.Add(source);
					}
				}
				
				// Also collects numbered variants "name_1" to "name_5" with the same fallback, so
				// a name can hold up to six sources.
				for (int fileIndex = 1; fileIndex <= 5; ++fileIndex)
				{
					string fileName = soundName + "_" + fileIndex;
					GameObject otherResObject= ResourceMgr.InitAsset<GameObject>(RessType.RT_SkillSounds, fileName, storeType) as GameObject;
					if (otherResObject != null && otherResObject.GetComponent<AudioSource>() != null)
					{
						source = otherResObject.GetComponent<AudioSource>();
						nowSoundList.Add(source);
					}
					else if(otherResObject == null)
					{
						otherResObject= ResourceMgr.InitAsset<GameObject>(RessType.RT_CommonSounds, fileName, storeType) as GameObject;
						if (otherResObject != null && otherResObject.GetComponent<AudioSource>() != null)
						{
							source = otherResObject.GetComponent<AudioSource>();
							nowSoundList.Add(source);
						}
					}
				}
				
				// A name with no source found is left out so a later preload can try again.
				if (nowSoundList.Count > 0)
				{
					m_gameStateAudioDic.Add(soundName, nowSoundList);
				}
			}
		}
    }

    /// <summary>
	/// 播放游戏内技能音效
    /// </summary>
    /// <param name="enumSound"></param>
	public void PlayGameStateSound(string sound, int sex = -1, bool isPlayerSound = false, Transform relationTrans = null)
    {
		// Returns before the repeat table is touched, so a disabled switch records nothing.
		if (!isPlaySound) return;

		string soundName;
		// Applies the same male-to-female remap as PreLoadGameStateSounds so the lookup key
		// matches.
		if (sex == (int)ESex.EST_Female && sound.Contains("male") && !sound.Contains("female"))
		{
			soundName = sound.Replace("male", "female");
		}
		else
		{
			soundName = sound;
		}

		//要做同一音效的避免
		if( m_repetSoundDic.ContainsKey( soundName ) )
		{
			return ;
		}

		// Recorded before checking whether the sound was preloaded, so even an unknown name is
		// blocked for MAX_REPET_TIME.
		m_repetSoundDic.Add( soundName,GameRoot.m_gameTime );

		if(m_gameStateAudioDic.ContainsKey(soundName))
        {
            List<AudioSource> nowSounds = m_gameStateAudioDic[soundName];
			if (nowSounds.Count > 0)
			{
				// For names containing "male" (which includes "female") with several variants,
				// Random.Range(0, 100) returns 0 to 99, so 25 of the 100 values skip playback: a
				// 25% chance of silence.
				if (nowSounds.Count > 1 && soundName.Contains("male"))
				{
					int ranValue = Random.Range(0, 100);
					if (ranValue < 25) return;
				}

				// The upper bound of the integer Random.Range is exclusive, so any variant index
				// from 0 to Count-1 can be chosen.
				int index = Random.Range(0, nowSounds.Count );
				AudioSource source = nowSounds[index];
				if (source != null && source.clip != null)
				{
					float volume = source.volume;
					// Distance falloff applies only when a transform is given and real-time PVP is
					// active.
					if( relationTrans != null && RealTimePVPSys.Instance.CheckIsRTPVPState() )
					{
						var player = RealTimePVPSys.Instance.m_data.GetPlayerByRid( CAccMgr.Instance.RID );
						if(player != null && player.m_gb != null)
						{
							float distance = Vector3.Distance(player.m_gb.transform.position , relationTrans.position);
							// Linear falloff over 20 units: at distance 5 volume becomes 0.75 of
							// the source volume, and at 20 or more it is clamped to 0.
							volume *= 1 - distance/20;
							volume = Mathf.Max(0 , volume);
						}
					}
					
					AudioSource.PlayClipAtPoint(source.clip, Camera.mainCamera.transform.position, volume);
				}
			}
        }

    }

    /// <summary>
	/// 处理游戏内音效资源加载
    /// </summary>
	public void InitSounds(EnumSceneType sceneType)
    {
        //公共UI音效 请在此初始化
		if( m_commonSoundsDic.Count == 0 )
		{
			// Common sounds load only while the table is empty, so this block runs once until the
			// table is cleared.
			for( int i = 0;i < 7 && i < m_enumCommonSounds.Length; i ++ )
			{
				//直接加载公共音效.
				string name = m_enumCommonSounds[i];
				UnityEngine.Object resObject= ResourceMgr.InitAsset(RessType.RT_UISounds, name, RessStorgeType.RST_Never);
				if (resObject != null)
				{
					AudioSource source = ((GameObject) resObject).GetComponent<AudioSource>();
					// The value can be null if the prefab has no AudioSource; play methods check
					// for null.
					m_commonSoundsDic.Add((EnumCommonSounds)i, source );
				}
			}
		}

		// Background music is left alone while the game type is cut scene, so cut-scene music is
		// not replaced.
		if (GameState.GetGameType() != GameType.TYPE_CutScene)
		{
			PlayBGMusic(sceneType);
		}

        switch(sceneType)
        {
            case EnumSceneType.EST_BattleScene:
			    {
				    // Loads fight sounds from male_hited up to index 36, bounded also by the array
				    // length; existing keys are skipped, so repeated battle scenes reload nothing.
				    for (int i = (int)EnumFightCommonSounds.male_hited; 
				         (i < 37) 
				         && i < m_enumFightCommonSounds.Length; ++i)
				    {

					    if (!m_fightSoundsDic.ContainsKey((EnumFightCommonSounds)i))
					    {
						    string name = m_enumFightCommonSounds[i];
						    
            	            GameObject resObject = ResourceMgr.InitAsset<GameObject>(RessType.RT_CommonSounds, name,RessStorgeType.RST_Never) as GameObject;
	                        if (resObject != null)
	                        {
		                        AudioSource source = resObject.GetComponent<AudioSource>();
                                m_fightSoundsDic.Add((EnumFightCommonSounds)i, source);
	                        }
						    
					    }
				    }
			    }
                break;
			
			case EnumSceneType.EST_MainCity:
			// Main city and the EST_Juxian scene load the same UI sound set.
			case EnumSceneType.EST_Juxian://剧献和主城加载音效是一样的
            {
				//加载UI公共音效
				for (int i = (int)EnumUISounds.ES_Click; i < 71 && i < m_enumUISoundsName.Length; ++i)
				{
					string name = m_enumUISoundsName[i];
					UnityEngine.Object resObject = ResourceMgr.InitAsset(RessType.RT_UISounds, name, RessStorgeType.RST_Never);
					if (resObject == null)
					{
						// A missing UI sound is logged by name and its enum value stays
						// unregistered.
						CDebug.LogError(name);
					}
					else
					if (!string.IsNullOrEmpty(resObject.name))
					{
						AudioSource source = ((GameObject) resObject).GetComponent<AudioSource>();
						// The check keeps repeated scene loads from throwing on a duplicate key.
						if (!m_uiSoundsDic.ContainsKey((EnumUISounds)i))
						{
							m_uiSoundsDic.Add((EnumUISounds)i, source);
						}
					}
					else
					{
						CDebug.LogError("miss ui sound"+i);
					}
				}

            }
			break;

			// The world boss scene loads both fight and UI sounds; unlike the battle branch it
			// loads each asset before checking whether the key is already present.
			case EnumSceneType.EST_WorldBoss://世界Boss加载所有公共音效
            {
				//加个保险，加载战斗公共音效
				for (int i = (int)EnumFightCommonSounds.male_hited; 
				     (i < 37) 
				       && i < m_enumFightCommonSounds.Length; ++i)
				{
					string name = m_enumFightCommonSounds[i];

					GameObject resObject = ResourceMgr.InitAsset<GameObject>(RessType.RT_CommonSounds, name,RessStorgeType.RST_Never) as GameObject;
					// Like the battle scene branch, a missing asset is skipped before GetComponent.
					if (resObject == null) continue;
					AudioSource source = resObject.GetComponent<AudioSource>();
					if (!m_fightSoundsDic.ContainsKey((EnumFightCommonSounds)i))
					{
						m_fightSoundsDic.Add((EnumFightCommonSounds)i, source);
					}
				}

				//加个保险，加载UI公共音效
				for (int i = (int)EnumUISounds.ES_Click; i < 71 && i < m_enumUISoundsName.Length; ++i)
				{
					string name = m_enumUISoundsName[i];
					UnityEngine.Object resObject = ResourceMgr.InitAsset(RessType.RT_UISounds, name, RessStorgeType.RST_Never);
					if (resObject != null)
					{
						AudioSource source = ((GameObject) resObject).GetComponent<AudioSource>();
						if (!m_uiSoundsDic.ContainsKey((EnumUISounds)i))
						{
							m_uiSoundsDic.Add((EnumUISounds)i, source);
						}
					}
				}
            }
            break;
        }
    }

	/// <summary>
	/// 播放玩家音效--Idle AttackNormal DeathStand AttackUq 
	/// </summary>
	/// <param name="soundId"></param>
	/// <param name="sex"></param>
	public void PlayPlayerSound(int soundId, int sex)
	{
		// Looks up a battle sound entry by id; nothing plays when no entry is found.
		zenrelin.ResBattleSound entry = (zenrelin.ResBattleSound)ResourceSys.Instance.GetEntry<zenrelin.ResBattleSoundList>(soundId);
		
		List<string> soundName = new List<string>();
		if (entry != null)
		{
			// Any sex value other than male takes the female list.
			if (sex == (int)ESex.EST_Male)
			{
				if (!NullUtil.IsNull(entry.MaleSound))
				{
					soundName.AddRange(entry.MaleSound);
				}			
			}
			else
			{
				if (!NullUtil.IsNull(entry.FemaleSound))
				{
					soundName.AddRange(entry.FemaleSound);
				}
			}
			
			if (soundName.Count != 0)
			{
				// Picks one name at random; an empty name produces no sound.
				int ranIndex = UnityEngine.Random.Range(0, soundName.Count);
				
				if (!string.IsNullOrEmpty(soundName[ranIndex])) 
				{
					// Passes through PlayGameStateSound, so the sex remap, the repeat block and
					// the preload requirement all apply.
					instance.PlayGameStateSound(soundName[ranIndex], sex, true);
				}
			}
		}
	}

	/// <summary>
	/// 播放引导音效
	/// </summary>
	public void PlayGuideSound(string sound)
	{
		if (!isPlaySound) return;
		// Guide sounds load with RST_Always storage, unlike the RST_Never used everywhere else
		// here.
		GameObject resGameObject = ResourceMgr.InitAsset(RessType.RT_GuideSounds, sound, RessStorgeType.RST_Always) as GameObject;
		if (resGameObject == null)
		{
			return;
		}
		
		AudioSource audioSource = resGameObject.GetComponent<AudioSource>();
		if (audioSource == null)
		{
			return;
		}
		
		// Plays once on the shared source, which replaces and stops any loop started by
		// PlaySoundsLoop.
		m_uiCommonSource.clip = audioSource.clip;
		m_uiCommonSource.volume = audioSource.volume;
		m_uiCommonSource.loop = false;
		m_uiCommonSource.Play();
	}

	#endregion
}
