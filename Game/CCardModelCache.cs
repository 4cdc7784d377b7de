/*
 * Keeps a static cache of per-card model and sound assets, keyed by card id. GetCardModelByID
 * returns a cached entry after refreshing its last-use time, or builds a CCardCache, which loads
 * the monster prefab, card audio and skill sounds through ResourceMgr. Once three entries are
 * held, adding another evicts the entry with the oldest last-use time. Evicted or cleared entries
 * go to ClearCardCache, which releases a model or sound only when no entry still in m_cacheDic
 * shares its name, so entries must leave the dictionary before that call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CCardModelCache
{
	public class CCardModelSound
	{
		public string m_name;

		public AudioSource m_audioSource;

		public GameObject m_gb;

		public CCardModelSound(string name, GameObject gb)
		{
			m_name = name;
			m_gb = gb;
			m_audioSource = m_gb.GetComponent<AudioSource>();
		}
	}

	public class CCardCache
	{
		public string m_name;

		public float m_lastUseTime;

		public GameObject m_modelGB;

		public Dictionary<string, List<CSound>> m_soundDic = new Dictionary<string, List<CSound>>();

		public List<CCardModelSound> m_soundsLs = new List<CCardModelSound>();

		public Dictionary<string, AudioSource> m_cardAudioDic = new Dictionary<string, AudioSource>();

		/// <summary>
		/// Resolves the id to a card state and its monster entry, whose model path becomes m_name
		/// and the key for prefab release.
		/// </summary>
		public CCardCache(int id)
		{
			zenrelin.CardState cardState = (zenrelin.CardState)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResCardStateList>(id);
			zenrelin.ResMonster rm = (zenrelin.ResMonster)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResMonsterList>(cardState.monsterID);
			m_name = rm.modelPath;
			m_lastUseTime = Time.realtimeSinceStartup;
			m_modelGB = (GameObject)ResourceMgr.InitAsset(RessType.RT_MonsterPrefab, m_name, RessStorgeType.RST_Never);
			// Card audio assets that fail to load or lack an AudioSource are skipped; for a
			// repeated name only the first AudioSource is kept.
			for (int i = 0; i < cardState.cardaudio.Count; i++)
			{
				GameObject audioGO = (GameObject)ResourceMgr.InitAsset(RessType.RT_UICardSound, cardState.cardaudio[i], RessStorgeType.RST_Never);
				if (!(audioGO != null))
				{
					continue;
				}
				AudioSource audioSource = audioGO.GetComponent<AudioSource>();
				if ((bool)audioSource && !m_cardAudioDic.ContainsKey(cardState.cardaudio[i]))
				{
					m_cardAudioDic.Add(cardState.cardaudio[i], audioSource);
				}
			}
			m_soundDic.Clear();
			List<string> soundsName = new List<string>();
			// Sound names come from skill 101, the monster's first skill and the card's own skill,
			// with duplicates dropped so each name is loaded once.
			InitSound(ref soundsName, 101);
			InitSound(ref soundsName, rm.skill[0]);
			InitSound(ref soundsName, cardState.skillID);
			m_soundsLs.Clear();
			for (int j = 0; j < soundsName.Count; j++)
			{
				string basicName = soundsName[j];
				UnityEngine.Object soundAsset = ResourceMgr.InitAsset(RessType.RT_SkillSounds, basicName, RessStorgeType.RST_Never);
				if (soundAsset != null)
				{
					GameObject soundGO = (GameObject)soundAsset;
					if (m_soundsLs.Find((CCardModelSound findValue) => findValue.m_name == basicName) == null)
					{
						m_soundsLs.Add(new CCardModelSound(basicName, soundGO));
					}
				}
				// Each base name also probes numbered variants, e.g. "hit" tries "hit_1" through
				// "hit_5"; variants that fail to load are skipped.
				for (int k = 1; k <= 5; k++)
				{
					string randomName = basicName + "_" + k;
					soundAsset = ResourceMgr.InitAsset(RessType.RT_SkillSounds, randomName, RessStorgeType.RST_Never);
					if (soundAsset != null)
					{
						GameObject variantGO = (GameObject)soundAsset;
						if (m_soundsLs.Find((CCardModelSound findValue) => findValue.m_name == randomName) == null)
						{
							m_soundsLs.Add(new CCardModelSound(randomName, variantGO));
						}
					}
				}
			}
		}

		/// <summary>
		/// Appends the skill's unseen sound names and maps its animation name to its sound list;
		/// when two skills share an animation name, the first one added wins.
		/// </summary>
		private void InitSound(ref List<string> soundsName, int skillID)
		{
			CSkill skill = GetSkill(skillID);
			for (int i = 0; i < skill.m_sound.Count; i++)
			{
				if (!soundsName.Contains(skill.m_sound[i].m_soundName))
				{
					soundsName.Add(skill.m_sound[i].m_soundName);
				}
			}
			if (!m_soundDic.ContainsKey(skill.m_animName))
			{
				m_soundDic.Add(skill.m_animName, skill.m_sound);
			}
		}

		public CSkill GetSkill(int skillID)
		{
			return new CSkill(skillID, 0);
		}
	}

	private const int MAX_STORE_NUM = 3;

	private static Dictionary<int, CCardCache> m_cacheDic = new Dictionary<int, CCardCache>();

	public static CCardCache GetCardModelByID(int id)
	{
		zenrelin.CardState cardState = (zenrelin.CardState)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResCardStateList>(id);
		_ = (zenrelin.ResMonster)GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResMonsterList>(cardState.monsterID);
		if (m_cacheDic.ContainsKey(id))
		{
			m_cacheDic[id].m_lastUseTime = Time.realtimeSinceStartup;
			return m_cacheDic[id] = m_cacheDic[id];
		}
		CCardCache newCache = new CCardCache(id);
		// Below three entries the new cache is added without eviction.
		if (m_cacheDic.Count < 3)
		{
			m_cacheDic.Add(id, newCache);
		}
		else
		{
			// Finds the smallest m_lastUseTime, e.g. times 5, 9 and 7 evict the entry stamped 5.
			int oldestId = 0;
			float oldestTime = float.MaxValue;
			foreach (KeyValuePair<int, CCardCache> entry in m_cacheDic)
			{
				if (entry.Value.m_lastUseTime < oldestTime)
				{
					oldestTime = entry.Value.m_lastUseTime;
					oldestId = entry.Key;
				}
			}
			// The new entry is added before the old one is removed, so ClearCardCache sees it and
			// keeps any model or sounds it shares with the evicted entry.
			m_cacheDic.Add(id, newCache);
			CCardCache cardCache = m_cacheDic[oldestId];
			m_cacheDic.Remove(oldestId);
			Resources.UnloadUnusedAssets();
			ClearCardCache(cardCache);
		}
		return newCache;
	}

	/// <summary>
	/// Removes each entry from m_cacheDic before clearing it, so an asset is kept only while a
	/// remaining entry still references it by name; the dictionary ends empty.
	/// </summary>
	public static void ClearAll()
	{
		foreach (int key in m_cacheDic.Keys.ToList())
		{
			CCardCache cardCache = m_cacheDic[key];
			m_cacheDic.Remove(key);
			ClearCardCache(cardCache);
		}
		m_cacheDic.Clear();
	}

	private static void ClearCardCache(CCardCache cardCache)
	{
		bool modelInUse = false;
		// Models are matched by path name, so two cards with the same monster model share one
		// prefab.
		foreach (KeyValuePair<int, CCardCache> entry in m_cacheDic)
		{
			if (entry.Value.m_name == cardCache.m_name)
			{
				modelInUse = true;
				break;
			}
		}
		if (!modelInUse)
		{
			ResourceMgr.Remove(RessType.RT_MonsterPrefab, cardCache.m_name);
		}
		for (int i = 0; i < cardCache.m_soundsLs.Count; i++)
		{
			string soundName = cardCache.m_soundsLs[i].m_name;
			bool soundInUse = false;
			// A sound is released only if no remaining entry lists the same name.
			foreach (KeyValuePair<int, CCardCache> otherEntry in m_cacheDic)
			{
				if (!soundInUse && otherEntry.Value.m_soundsLs.Find((CCardModelSound findValue) => findValue.m_name == soundName) != null)
				{
					soundInUse = true;
				}
			}
			if (!soundInUse)
			{
				ResourceMgr.Remove(RessType.RT_SkillSounds, soundName);
			}
		}
	}
}
