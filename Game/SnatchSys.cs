/*
 * Runs the client side of the snatch (raid) feature: enemy search, battle start and finish,
 * sweeps, revenge, a power counter, protection and refresh countdowns, and a per-role battle log
 * kept in a local protobuf file. Init registers ListenerRecords for snatch-info pushes and loads
 * the save file. ListenerRecords then picks the current role's log, merges server records, resets
 * the timers and power, and saves. The search, battle and sweep methods share m_enemys,
 * m_selectedEnemy, SnatchItemId and IsRevage, so a target must be chosen through GetEnemyInfo,
 * SendSaodang, SendbattleEnemyInfo or ReqRevageInfo before the battle-setup methods read CurEnemy.
 * The compose helpers scan the compose table against the bag and cache results by the bag's Seq.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ProtoBuf;
using System.IO;
using tortador;
using zenrelin;

public class SnatchSys : ISystem
{
	/// <summary>
	/// MAX_LILIANVALUE is the power cap passed to every PowerTime built here, and it also caps the
	/// level looked up in PlayerAndEnemyHpScale. POWER_INTERVAL is the second PowerTime argument.
	/// </summary>
	public const int MAX_LILIANVALUE = 100;
	public const int POWER_INTERVAL = 360;
	/// <summary>
	/// ListenerRecords stores these as seconds remaining, not as absolute server times.
	/// </summary>
	TimeValue m_RefreshTime = new TimeValue();
	TimeValue m_avoidTime = new TimeValue();
	/// <summary>
	/// ListenerRecords and ReqBuyJingLi replace this object rather than changing it, so a reference
	/// taken from PowerValue before either call still points at the old object.
	/// </summary>
	PowerTime m_powerLeftTime = new PowerTime(MAX_LILIANVALUE, POWER_INTERVAL);

	/// <summary>
	/// 需要加载数据
	/// </summary>
	public bool m_isLoadData;
	/// <summary>
	/// Current search results. EnemysList returns this same list, so removals through either name
	/// affect both.
	/// </summary>
	List<SnatchPlayerInfo> m_enemys = new List<SnatchPlayerInfo>();
	private static SnatchSys m_instance;
    private int _JingLiBuyTimes;
    private SnatchType m_curBattleType;
    /// <summary>
    /// all_records is the whole save file covering every role. m_records is the entry for the
    /// current RID and is also an element of all_records.records, so saving all_records writes any
    /// edits made to m_records.
    /// </summary>
    private ClientSaveRecords all_records;
    private OneRoleRecord m_records;
    private SnatchPlayerInfo m_selectedEnemy;
    public EquipData m_snatchWeapon;
    public EquipData m_snatchOffWeapon;
    public bool m_isNeedReLoadData;
    /// <summary>
    /// Blocks a second battle-start request while one is outstanding.
    /// </summary>
    private bool m_isSendedBattleReq;
    private bool m_isCloseEnemys;
    /// <summary>
    /// Each cached compose list is paired with the bag Seq it was built at. The -1 start forces a
    /// rebuild on first use unless Seq is itself -1.
    /// </summary>
    private List<int> m_StrongList;
    private int m_strongSeq = -1;
    private List<int> m_gemList;
    private int m_gemSeq = -1;
    private List<int> m_rideEquipList;
    private int m_rideReq = -1;
    private bool m_canCompose;
    private int m_composeSeq = -1;

    /// <summary>
    /// Set in Awake, so it stays null until the component has woken.
    /// </summary>
    public static SnatchSys Instance
	{
		get { return m_instance; }
	}

	private void Awake()
	{
		m_instance = this;
	}


	public override void Init()
	{
		base.Init();
		// Bodies without snatchInfoRsp are ignored here. ListenerRecords itself also accepts null
		// and then only marks the data loaded.
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_SNATCH_INFO, delegate (SCPackage msg)
		{
			if (msg.body.snatchInfoRsp != null)
			{
				ListenerRecords(msg.body.snatchInfoRsp);
			}

		});

		// all_records must exist before the first info message arrives, because ListenerRecords
		// indexes into it.
		LoadLoginData();
	}

	public override void Reset()
	{
		base.Reset();
		// The save file is reloaded, and m_records is set to null so that the next ListenerRecords
		// picks the role entry again by RID. This matters after a role switch.
		LoadLoginData();
		m_enemys.Clear();
		m_selectedEnemy = null;
		m_isSendedBattleReq = false;
		m_snatchWeapon = null;
		m_records = null;
		m_snatchOffWeapon = null;
	}


	public int JingLiBuyTimes
	{
		get { return _JingLiBuyTimes; }
	}


    public SnatchType CurSnatchBattleType
	{
		get { return m_curBattleType; }
		set { m_curBattleType = value; }
	}

	public PowerTime PowerValue
	{
		get { return m_powerLeftTime; }
	}

	public int PowerNum
	{
		get
		{
			// Returns 0 rather than throwing when no PowerTime is present.
			if (m_powerLeftTime == null)
			{
				return 0;
			}

			return m_powerLeftTime.CurValue;
		}
	}

	public int PowerLeftTime
	{
		get { return m_powerLeftTime.NextTime; }
	}

	public int RefreshTime
	{
		get { return m_RefreshTime.Value; }
		set { m_RefreshTime.Value = value; }
	}

	public int AvoidTime
	{
		get { return m_avoidTime.Value; }
		set { m_avoidTime.Value = value; }
	}

	void LoadLoginData()
	{
		// If the file is missing or unreadable, all_records starts as an empty ClientSaveRecords,
		// so later code can always add to its records list.
		if (File.Exists(Application.persistentDataPath + "/SnatchRecord.bytes"))
		{
			try
			{
				// If reading fails, the exception is swallowed, all_records starts empty,
				// and the stream is not closed.
				Stream file = new FileStream(Application.persistentDataPath + "/SnatchRecord.bytes", FileMode.OpenOrCreate);
				all_records = Serializer.Deserialize<tortador.ClientSaveRecords>(file);
				file.Close();
			}
			catch (System.Exception)
			{
				all_records = new tortador.ClientSaveRecords();
			}
		}
		else
		{
			all_records = new tortador.ClientSaveRecords();
		}
	}

	void SaveLoginData()
	{
		try
		{
			// A new file is created when none exists. An existing file is opened with Truncate so
			// that a shorter serialized log leaves no old trailing bytes. Any exception is ignored
			// and the log stays only in memory.
			if (!File.Exists(Application.persistentDataPath + "/SnatchRecord.bytes"))
			{
				Stream file1 = new FileStream(Application.persistentDataPath + "/SnatchRecord.bytes", FileMode.OpenOrCreate);
				Serializer.Serialize<ClientSaveRecords>(file1, all_records);
				file1.Close();

			}
			else
			{
				Stream file = new FileStream(Application.persistentDataPath + "/SnatchRecord.bytes", FileMode.Truncate);
				Serializer.Serialize<ClientSaveRecords>(file, all_records);
				file.Close();
			}
		}
		catch (System.Exception)
		{
		}
	}

	/// <summary>
	/// type 1 sends isItem true and any other value sends false. The response handler adds the
	/// ConstantsData 800027 value as hours, converted to seconds with ×3600, without reading the
	/// response body, and then calls callback.
	/// </summary>
	public void BuyAvoidTime(System.Action callback, int type = 0)
	{
		CSPackageBody body = new CSPackageBody();
		body.snatchBuyAoidReq = new CSSnatchBuyAoidReq();
		body.snatchBuyAoidReq.isItem = type == 1;
		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_SNATCH_BUY_AVOID, body, delegate (SCPackage pkg)
		{
			AvoidTime += (int)ConstantsData.GetValue(800027) * 3600;
			callback();

		});
	}

	public void RefreshBaseInfo(System.Action action)
	{
		CSPackageBody body = new CSPackageBody();
		// AvoidTime is raised before the request is sent. If the SNATCH_INFO reply later reaches
		// ListenerRecords, that method overwrites AvoidTime from the server's avoidTime.
		AvoidTime += (int)ConstantsData.GetValue(800102) * 3600;

		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_SNATCH_INFO, body, delegate (SCPackage pkg)
		{
			action();

		});
	}

	/// <summary>
	/// Returns false until ListenerRecords has set m_records and while the account level is below
	/// the feature's open level. Otherwise it is true when there is unread log activity, power is
	/// full, or any snatch recipe can be composed.
	/// </summary>
	public bool NeedRedPoint()
	{
		if (m_records == null || PowerValue == null)
		{
			return false;
		}
        //检查是否开启
        if (CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.SnatchOpenFun))
        {
            return false;
        }
        return (m_records.hasRecord || PowerValue.IsFull || CheckCanCompose());
	}

	public void ReadRecord()
	{
		// Assumes m_records is set. It clears the unread flag, pushes the new red-point state to
		// the main city, and saves so the flag stays cleared after a restart.
		m_records.hasRecord = false;
		EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.SnatchOpenFun, NeedRedPoint());
		Instance.SaveLoginData();
	}

	public bool HasRecord()
	{
		if (m_records == null)
		{
			return false;
		}

		return m_records.hasRecord;
	}
    public void ReqBuyJingLi(System.Action cb = null)
    {
        VIP vip = VipSys.Instance.GetCurrentVip();
        // The VIP purchase limit is compared with buys used this session; when jingliTimes is not
        // greater than the count, a tip is shown and no window opens.
        if (vip.jingliTimes <= this._JingLiBuyTimes)
        {
            //没有购买次数
            WindowRoot.ShowTips(TextData.GetText(71001));
            return;
        }
        BuyDiamondWindow.InitWindowType(DiamondPopUpWindowType.TYPE_ScnathPoints);
        // The buy request is sent only when BuyDiamondWindow invokes this callback, which is set
        // before the window is opened.
        BuyDiamondWindow.callback = delegate ()
        {
            GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_SNATCH_BUY_POWER, null, delegate (SCPackage pkg)
            {
                //购买成功
                WindowRoot.ShowTips(TextData.GetText(100743));
                Item itemConst = PackSys.CreateInstance().GetItem(100011);
                // Power is rebuilt with the same 100 cap and 360 interval as the constants. The
                // current value is the bag's m_own for item 100011 and the next time is 0, instead
                // of being taken from the response.
                this.m_powerLeftTime = new PowerTime(100, 360, itemConst.m_own, 0);
                _JingLiBuyTimes ++;
                if (cb != null)
                {
                    cb.Invoke();
                }
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true, 0, "");
            });
        };
        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.BuyDiamond_ui_window, true, 0, "");

    }

	public void ListenerRecords(SCSnatchInfoRsp msg)
	{
		int time = 0;
		if (msg != null)
		{
			m_enemys.Clear();
			if (m_records == null)
			{
				// The loop does not stop at a match, so if several saved entries share the RID,
				// the last one is used.
				for (int i = 0; i < all_records.records.Count; i++)
				{
					if (all_records.records[i].rid == CAccMgr.Instance.RID)
					{
						m_records = all_records.records[i];
					}
				}

				// For a role with no saved entry, an empty entry is created and added to
				// all_records, so the next save persists it.
				if (m_records == null)
				{
					m_records = new tortador.OneRoleRecord();
					m_records.rid = CAccMgr.Instance.RID;
					m_records.hasRecord = false;
					all_records.records.Add(m_records);
				}
				else
				{
					// Saved entries with rid 0 are dropped by rebuilding the list. The server loop
					// below skips rid 0 for the same reason.
					List<SnatchClientRecord> temp = new List<SnatchClientRecord>();
					for (int i = 0; i < m_records.records.Count; i++)
					{
						if (m_records.records[i].rid != 0)
							temp.Add(m_records.records[i]);
					}
					m_records.records.Clear();
					m_records.records.AddRange(temp);
				}
			}



			// Each valid server record is stored as someone else's action (isMe false) and marks
			// the log unread. time keeps the newest record time, used below for the delete
			// request.
			for (int i = 0; i < msg.record.Count; i++)
			{
				if (msg.record[i].rid != 0)
				{
					SnatchClientRecord recordClient = NetRecordToClient(msg.record[i]);
					recordClient.isMe = false;
					AddServerRecord(recordClient);

					if (msg.record[i].time > time)
					{
						time = msg.record[i].time;
					}
					m_records.hasRecord = true; 
				}
			}

			// Server times are absolute, so the current server time is subtracted. For example,
			// avoidTime 1000 seconds ahead of now gives AvoidTime 1000.
			AvoidTime = msg.avoidTime - TimerSys.Instance.GetCurrentDateTime();
			RefreshTime = msg.refreshTime - TimerSys.Instance.GetCurrentDateTime();

			_JingLiBuyTimes = msg.buy_times;
			m_powerLeftTime = new PowerTime(MAX_LILIANVALUE, POWER_INTERVAL, msg.power.num, msg.power.nexttime);

		}

		m_isLoadData = true;

		// With no new records, nothing is saved or deleted. A null msg also ends here, after
		// m_isLoadData is set.
		if (time == 0)
		{
			return;
		}

		SaveLoginData();

		// Asks the server to delete its records up to the newest time that was just merged and
		// saved locally. The reply is ignored.
		CSPackageBody body = new CSPackageBody();
		body.snatchDelRecordReq = new CSSnatchDelRecordReq();
		body.snatchDelRecordReq.time = time;
		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_SNATCH_DEL_RECORD, body, delegate (SCPackage pkg)
		{

		});
	}

	void AddServerRecord(SnatchClientRecord record)
	{
		m_records.records.Add(record);

		// Newest first, by descending time. The cap check below depends on this order.
		m_records.records.Sort(delegate (SnatchClientRecord a, SnatchClientRecord b)
		{
			return (b.time - a.time);
		});

		// The log is capped at 20 entries. After sorting newest first, the last entry is the
		// oldest by time and is the one dropped.
		if (m_records.records.Count > 20)
		{
			m_records.records.RemoveAt(m_records.records.Count - 1);
		}
	}

	/// <summary>
	/// Turns the first entry for the same rid that has result true and is not already mine into
	/// this revenge result, copying time, result and id. When no such entry exists, nothing is
	/// added and the list is only re-sorted.
	/// </summary>
	void AddMyRecord(SnatchClientRecord record)
	{
		int index = -1;
		for (int i = 0; i < m_records.records.Count; i++)
		{
			if (m_records.records[i].rid == record.rid && m_records.records[i].result == true && m_records.records[i].isMe != true)
			{
				index = i;
				break;
			}
		}

		if (index != -1)
		{
			m_records.records[index].time = record.time;
			m_records.records[index].isMe = true;
			m_records.records[index].result = record.result;
			m_records.records[index].id = record.id;
			m_records.records[index].isRevenge = true;
		}

		m_records.records.Sort(delegate (SnatchClientRecord a, SnatchClientRecord b)
		{
			return (b.time - a.time);
		});
	}

	public void RefreshEnemysInfo( int id, System.Action callBack, int isRefresh = -1)
	{
		// A new search is sent only when the item id changed, a reload was flagged after a battle,
		// or an explicit refresh value was passed. Otherwise the cached enemy list is reused and
		// callBack runs at once.
		if (id != SnatchItemId || m_isNeedReLoadData || isRefresh != -1)
		{
			// Set before sending, so the robot lookup in the reply reads this id through
			// Instance.SnatchItemId.
			SnatchItemId = id;
			CSPackageBody body = new CSPackageBody();
			body.snatchSearchReq = new CSSnatchSearchReq();
			body.snatchSearchReq.id = id;
			body.snatchSearchReq.isRefresh = isRefresh;
			GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_SNATCH_SEARCH, body, delegate (SCPackage msg)
			{
				// Any isRefresh other than 0, including the default -1, restarts the refresh
				// countdown at the ConstantsData 800026 value.
				if (isRefresh != 0)
				{
					RefreshTime = (int)ConstantsData.GetValue(800026);
				}

				EnemysList.Clear();
				// If the reply has no snatchSearchRsp, the list stays cleared and callBack is not
				// called.
				if (msg.body.snatchSearchRsp != null)
				{
					SCSnatchSearchRsp rsp = msg.body.snatchSearchRsp;

					for (int i = 0; i < rsp.players.Count; i++)
					{
						SnatchPlayerInfo item = new SnatchPlayerInfo();
						item.isPlayer = true;
						item.record = new SnatchRecord();
						item.record.id = 0;
						item.record.isRevenge = false;
						item.record.level = rsp.players[i].level;
						item.record.avatar = rsp.players[i].avatar;
						item.record.fight = rsp.players[i].fight;
						item.record.name = rsp.players[i].name;
						item.record.rid = rsp.players[i].rid;
						item.record.gid = rsp.players[i].gid;
						item.record.gname = rsp.players[i].gname;
						item.record.vip = (int)rsp.players[i].vip;
						EnemysList.Add(item);
					}

					for (int i = 0; i < rsp.robotors.Count; i++)
					{

						ArenarobotID rateID = new ArenarobotID();
						// Every robot uses the robot id from the ResRobotRate row for the current
						// item, with Type 2. The server value only seeds the random choices below.
						rateID.ID = ((ResRobotRate)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResRobotRateList>(Instance.SnatchItemId)).robot;
						rateID.Type = 2;
						Arenarobot robot = (Arenarobot)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResArenarobotList>(rateID);
						if (robot != null)
						{
							SnatchPlayerInfo item = new SnatchPlayerInfo();

							// Level, avatar, name, rid and detail are all drawn from this
							// per-robot random instance, in this order.
							EZRandom random = new EZRandom(rsp.robotors[i]);
							item.isPlayer = false;
							item.record = new SnatchRecord();
							item.record.id = 0;
							item.record.isRevenge = false;

							// The level falls between leveldown and leveldown plus the drawn
							// offset below leveltop - leveldown.
							item.record.level = random.random(robot.leveltop - robot.leveldown) + robot.leveldown;
							item.record.avatar = robot.avtar[random.random(robot.avtar.Count)];
							item.record.fight = 1000;
							ResAvatar avatar = (ResAvatar)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResAvatarList>(item.record.avatar);
							item.record.name = EzRandomRobot.RandomName(random, avatar.sex + 6);
							// Robot rids are negated random values, so they sit at or below zero.
							item.record.rid = -random.random(int.MaxValue);
							item.detailInfo = EzRandomRobot.RandomRobotDetail(random, robot, robot.leveldown, robot.leveltop, item.record.level, item.record.avatar);
							// The fixed 1000 set above is replaced by a combat value computed from
							// the generated robot.
							item.record.fight = EzRandomRobot.CaculateCombatValue(item);

							item.record.gid = 0;
							item.record.gname = "";
							item.record.vip = 1;

							EnemysList.Add(item);
						}
					}



					callBack();
				}
			});
		}
		else
		{
			callBack();
		}
	}

	public SnatchPlayerInfo CurEnemy
	{
		get { return m_selectedEnemy; }
	}

	public void SetState(bool isRevage)
	{
		// Revenge fights clear SnatchItemId. SendbattleEnemyInfo then sends id 0 in the start
		// request.
		IsRevage = isRevage;
		if (IsRevage)
		{
			SnatchItemId = 0;
		}
	}

	public void GetEnemyInfo(int index, System.Action callBack)
	{
		// index points into m_enemys for normal fights and into the battle log for revenge. In
		// revenge mode the enemy is rebuilt only when the log entry's rid differs from the current
		// one, so its cached detail is kept.
		if (!IsRevage)
		{
			m_selectedEnemy = m_enemys[index];
		}
		else if (m_selectedEnemy == null || CurEnemy.record.rid != m_records.records[index].rid)
		{
			m_selectedEnemy = new SnatchPlayerInfo();
			m_selectedEnemy.record = ClientRerodToNet(m_records.records[index]);
			m_selectedEnemy.isPlayer = true;
		}

		// Detail already fetched, or generated for robots, is reused without a request.
		if (m_selectedEnemy.detailInfo != null)
		{
			callBack();
			return;
		}

		// rid is narrowed to int for the opponent-info request.
		CSPackageBody body = new CSPackageBody();
		body.arenaOpponentInfoReq = new CSArenaOpponentInfoReq();
		body.arenaOpponentInfoReq.rid = (int)m_selectedEnemy.record.rid;
		body.arenaOpponentInfoReq.type = 3;
		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_ARENA_OPPONENT_INFO, body, delegate (SCPackage msg)
		{
			if (msg.body != null && msg.body.arenaOpponentInfoRsp != null)
			{
				m_selectedEnemy.detailInfo = msg.body.arenaOpponentInfoRsp.detailInfo;
				m_selectedEnemy.basicInfo = msg.body.arenaOpponentInfoRsp.basicInfo;
				callBack();
			}
		}, null, false, true);
	}

	public int SnatchItemId
	{
		get;
		set;
	}


	public bool IsRevage
	{
		get;
		set;
	}

	public int RevageIndex
	{
		get;
		private set;
	}

	/// <summary>
	/// Always builds a fresh enemy from log entry index and remembers index in RevageIndex.
	/// callback runs even when the reply has no revenge info; the enemy then has no detailInfo.
	/// </summary>
	public void ReqRevageInfo(int index , System.Action callback)
	{
		RevageIndex = index;
		m_selectedEnemy = new SnatchPlayerInfo();
		m_selectedEnemy.isPlayer = true;
		m_selectedEnemy.record = ClientRerodToNet(m_records.records[index]);

		CSPackageBody body = new CSPackageBody();
		body.snatchRevengeInfoReq = new CSSnatchRevengeInfoReq();
		body.snatchRevengeInfoReq.rid = (int)m_selectedEnemy.record.rid;
		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_SNATCH_REVENGE_INFO, body, delegate (SCPackage pkg)
		{
			if (pkg.body.snatchRevengeInfoRsp != null)
			{
				m_selectedEnemy.detailInfo = new tortador.DetailInfo();
				// The reply's two weapon ids are wrapped as equips at slots 9 and 10, beside its
				// cards and items.
				m_selectedEnemy.detailInfo.cards.AddRange(pkg.body.snatchRevengeInfoRsp.cards);
				tortador.Equip temp = new tortador.Equip();
				temp.equip_id =(pkg.body.snatchRevengeInfoRsp.defendWeapon);
				temp.pos = 9;
				m_selectedEnemy.detailInfo.new_equips.Add(temp);
				tortador.Equip temp1 = new tortador.Equip();
				temp1.equip_id = (pkg.body.snatchRevengeInfoRsp.defendsecondaryWeapon);
				temp1.pos = 10;
				m_selectedEnemy.detailInfo.new_equips.Add(temp1);
				m_selectedEnemy.items = pkg.body.snatchRevengeInfoRsp.items;
			}

			callback();
		});
	}

	public void SendSaodang(int intdex, System.Action<SCPackage> callback, System.Action errorAction = null)
	{
		// Only the upper bound is checked here. An index at or past the enemy count shows a tip
		// and sends nothing.
		if (intdex >= m_enemys.Count)
		{
			WindowRoot.ShowTips(TextData.GetText(400567));
			return;
		}

		CSPackageBody body = new CSPackageBody();
		m_selectedEnemy = m_enemys[intdex];
		body.snatchSweepReq = new CSSnatchSweepReq();
		body.snatchSweepReq.rid = (int)m_selectedEnemy.record.rid;
		body.snatchSweepReq.isPlayer = m_selectedEnemy.isPlayer;
		body.snatchSweepReq.id = SnatchItemId;
		body.snatchSweepReq.fight = m_selectedEnemy.record.fight;
		CNetSys.Instance.SendNetMsg(CS_CMD.CS_LOGIC_CMD_SNATCH_SWEEP, body, delegate (SCPackage msg)
		{
			// When the sweep takes the item, that enemy is dropped from the list. Power drops by
			// the item's PointsNeed either way, and the protection time is cleared.
			if (msg.body.snatchSweepRsp.isGot)
			{
				EnemysList.Remove(CurEnemy);
			}
			ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
			ResRobotRate rsp = (ResRobotRate)resSys.GetEntry<ResRobotRateList>(Instance.SnatchItemId);
			PowerValue.Add(-rsp.PointsNeed);

			AvoidTime = 0;

			if (!NullUtil.IsNull(callback))
			{
				callback(msg);
			}

			EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.SnatchOpenFun, NeedRedPoint());
		}, delegate ()
		{
			// On a failed request, the swept enemy is removed by rid so it is not offered again.
			RemoveEnemysById((int)body.snatchSweepReq.rid);
			if (!NullUtil.IsNull(errorAction))
			{
				errorAction();
			}
		});
	}

	public List<SnatchClientRecord> BattleRecords
	{
		get { return m_records.records; }
	}

	public void SendbattleEnemyInfo(int index, System.Action callBack, System.Action errorAction = null)
	{
		// This guard is cleared only in the response or error callbacks, and is set to true just
		// before the start request is sent.
		if (m_isSendedBattleReq)
		{
			return;
		}
		// For normal fights, index selects from m_enemys. For revenge, it selects from the battle
		// log, and the enemy is rebuilt only when that entry's rid differs from CurEnemy.
		if (!IsRevage)
		{
			m_selectedEnemy = m_enemys[index];
		}
		else if (m_records.records[index].rid != CurEnemy.record.rid)
		{
			m_selectedEnemy = new SnatchPlayerInfo();
			m_selectedEnemy.record = ClientRerodToNet(m_records.records[index]);
			m_selectedEnemy.isPlayer = true;
		}

		m_isSendedBattleReq = true;
		CSPackageBody body = new CSPackageBody();
		body.snatchStartReq = new CSSnatchStartReq();
		body.snatchStartReq.rid = m_selectedEnemy.record.rid;
		body.snatchStartReq.isPlayer = m_selectedEnemy.isPlayer;
		body.snatchStartReq.isRevenge = IsRevage;
		body.snatchStartReq.id = SnatchItemId;
		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_SNATCH_START, body, delegate (SCPackage msg)
		{
			if (msg.body != null && msg.body.snatchStartRsp != null)
			{
				// Starting a fight ends protection. Power cost is the item's PointsNeed for normal
				// fights and the ConstantsData 800113 value for revenge.
				AvoidTime = 0;
				if (!IsRevage)
				{
					ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
					ResRobotRate rsp = (ResRobotRate)resSys.GetEntry<ResRobotRateList>(Instance.SnatchItemId);
					PowerValue.Add(-rsp.PointsNeed);
				}
				else
				{
					PowerValue.Add(-(int)ConstantsData.GetValue(800113));
				}

				EventSys.Instance.AddEvent(EEventType.UI_Msg_checkMainCityRedPoint, EnumFunctionID.SnatchOpenFun, NeedRedPoint());

				// Only real players take their detail from the start reply. Robots keep the detail
				// generated in RefreshEnemysInfo.
				if (m_selectedEnemy.isPlayer)
				{
					m_selectedEnemy.detailInfo = msg.body.snatchStartRsp.detailInfo;
				}
				callBack();
				m_isSendedBattleReq = false;
				// Marks the enemy list for a new search on the next RefreshEnemysInfo call.
				m_isNeedReLoadData = true;
			}

		}, delegate ()
		{
			if (!IsRevage)
			{
				// A failed normal start drops that enemy. Both the reload flag and the request
				// guard are reset so that another start can be tried.
				RemoveEnemysById((int)body.snatchStartReq.rid);
			}
			m_isNeedReLoadData = true;
			m_isSendedBattleReq = false;
			if (!NullUtil.IsNull(errorAction))
			{
				errorAction();
			}
		}, false, true);
	}

	public void RemoveEnemysById(int id)
	{
		for (int i = 0; i < m_enemys.Count; i++)
		{
			if (m_enemys[i].record.rid == id)
			{
				m_enemys.RemoveAt(i);
				return;
			}
		}
	}



	/// <summary>
	/// A read-once flag: the getter returns true a single time after it has been set, clearing it
	/// as it reads.
	/// </summary>
	bool IsNeedCloseEnemy
	{
		get
		{
			if (m_isCloseEnemys)
			{
				m_isCloseEnemys = false;
				return true;
			}

			return false;
		}
		set { m_isCloseEnemys = value; }
	}

	public void SendBattleResult(int result, System.Action<bool, int, List<CSItem>> action, System.Action errorAction)
	{
		CSPackageBody body = new CSPackageBody();
		body.snatchFinishReq = new CSSnatchFinishReq();
		body.snatchFinishReq.status = result;
		// The finish request carries the current enemy's fight value, so CurEnemy must still be
		// the fought enemy.
		body.snatchFinishReq.fight = CurEnemy.record.fight;
		CAttCheckSys.Instance.HandleBattleOver(ref body);

		GameRoot.GetGameSystem<CNetSys>().SendNetMsg(CS_CMD.CS_LOGIC_CMD_SNATCH_FINISH, body, delegate (SCPackage msg)
		{
			if (msg.body.snatchFinishRsp != null)
			{
				// Fills the victory window's data from the reply. The reply's reputation field
				// becomes the window's gold.
				SnatchVictoryWindow.m_SnatchData = new SnatchVictoryData();
				SnatchVictoryWindow.m_SnatchData.gold = msg.body.snatchFinishRsp.reputation;
				SnatchVictoryWindow.m_SnatchData.isGot = msg.body.snatchFinishRsp.isGot;
				SnatchVictoryWindow.m_SnatchData.state = 1;
				SnatchVictoryWindow.m_SnatchData.items.AddRange(msg.body.snatchFinishRsp.items);

				if (msg.body.snatchFinishRsp.isGot)
				{
					EnemysList.Remove(CurEnemy);

				}

				if (!NullUtil.IsNull(action))
				{
					action(msg.body.snatchFinishRsp.isGot, msg.body.snatchFinishRsp.reputation, msg.body.snatchFinishRsp.items);
				}
				// Called after the isGot removal, but CurEnemy still holds m_selectedEnemy, so the
				// log entry uses the fought enemy's data.
				HandleResult(CurEnemy.record.rid, result,msg.body.snatchFinishRsp);
				if (msg.body.snatchFinishRsp.isGot && !IsRevage)
				{
					TortaDorWindowMgr.Instance.RemoveOpenWindow(TortaDorWindowEnum.qiangduo_sec_ui_window,"");
				}
				return;
			}


			if (!NullUtil.IsNull(errorAction))
			{
				errorAction();
			}
		}, delegate ()
		{
			if (!NullUtil.IsNull(errorAction))
			{
				errorAction();
			}
		},false,false,null,true,true);


		// These lines run right after SendNetMsg returns. They set the window data to isGot false,
		// gold 1000 and one item (id 100000, num 1000), and the response handler assigns its own
		// object when it runs.
		SnatchVictoryWindow.m_SnatchData = new SnatchVictoryData();
		SnatchVictoryWindow.m_SnatchData.isGot = false;
		SnatchVictoryWindow.m_SnatchData.gold = 1000;

		CSItem temp = new CSItem();
		temp.id = 100000;
		temp.num = 1000;

		SnatchVictoryWindow.m_SnatchData.items.Add(temp);
	}

	public void HandleResult(long palyerId, int result, tortador.SCSnatchFinishRsp m_tempRsp)
	{

		// Builds a log entry marked as mine from CurEnemy. id holds the snatch item only when the
		// reply says it was taken, and stays 0 otherwise.
		SnatchClientRecord result1 = new SnatchClientRecord();
		result1.rid = CurEnemy.record.rid;
		result1.result = result == 1;
		// Device UTC time in whole seconds since 1970. The sort on time depends on this being
		// the same scale as the server record times.
		result1.time = (int)(DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1))).TotalSeconds;
		result1.name = CurEnemy.record.name;
		result1.isRevenge = IsRevage;
		result1.level = CurEnemy.record.level;
		result1.fight = CurEnemy.record.fight;
		result1.guidName = CurEnemy.record.gname;
		result1.vip = CurEnemy.record.vip;
		result1.gid = CurEnemy.record.gid;
		result1.id = 0;
		if (m_tempRsp != null)
		{
			if (m_tempRsp.isGot)
			{
				result1.id = SnatchItemId;
			}
		}


		result1.avatar = CurEnemy.record.avatar;
		result1.isMe = true;
		// Only revenge results are merged into the log through AddMyRecord. The log is saved in
		// every case.
		if (result1.isRevenge)
		{
			AddMyRecord(result1);
		}
		SaveLoginData();
	}

	public List<SnatchPlayerInfo> EnemysList
	{
		get { return m_enemys; }
	}

	public List<SnatchRecord> EnemyRecordsList
	{
		get
		{
			// Returns a new converted list on each read, so changes to it do not reach the stored
			// log.
			List<SnatchRecord> temp = new List<SnatchRecord>();
			for (int i = 0; i < m_records.records.Count; i++)
			{
				temp.Add(ClientRerodToNet(m_records.records[i]));
			}

			return temp;
		}
	}

	public CardInfo_one GetEnemyRankNRole(int m_id)
	{
		// Ids are offset by 19006 into the enemy's card list. Ids past the end give null, but an
		// id below 19006 gives a negative index.
		m_id -= 19006;
		if (m_id >= CurEnemy.detailInfo.cards.Count)
		{
			return null;
		}
		return CurEnemy.detailInfo.cards[m_id];
	}

	public void InitMonsterAttribute(MonsterData monsterdata, CardInfo_one info, int monsterId, int level)
	{
		SnatchPlayerInfo playerInfo = m_selectedEnemy;

		PlayerData playerData = CAttributeDataMgr.AddDefenderAttribute(playerInfo.record, playerInfo.detailInfo);

		// diff is the relative fight gap: enemy 15000 against own 10000 gives 0.5. Scaling applies
		// only when |diff| exceeds ConstantsData 800133. In that case hp and attack become
		// (15000/10000) raised to the 800127 and 800128 exponents, each clamped between its min
		// and max constants.
		float diff = playerInfo.record.fight - CombatValue.GetCurrentTotalAttackCombat();
		diff = diff / CombatValue.GetCurrentTotalAttackCombat();
		float hpScale = 1;
		float attScale = 1;
		if (Mathf.Abs(diff) > ConstantsData.GetValue(800133))
		{
			hpScale *= (Mathf.Pow(playerInfo.record.fight / (float)CombatValue.GetCurrentTotalAttackCombat(), ConstantsData.GetValue(800127)));
			hpScale = Mathf.Min(hpScale, ConstantsData.GetValue(800129));
			hpScale = Mathf.Max(hpScale, ConstantsData.GetValue(800130));

			attScale *= (Mathf.Pow(playerInfo.record.fight / (float)CombatValue.GetCurrentTotalAttackCombat(), ConstantsData.GetValue(800128)));
			attScale = Mathf.Min(attScale, ConstantsData.GetValue(800131));
			attScale = Mathf.Max(attScale, ConstantsData.GetValue(800132));
		}

		playerData.m_maxHP.m_totalScale = hpScale;
		playerData.m_physicalAttack.m_totalScale = attScale;

		// Counts how many of this card's listed equipments at its advance level appear in the
		// card's own equips.
		CardEquip cardEquip = (CardEquip)(ResourceSys.Instance.GetEntry<ResCardEquipList>(new zenrelin.CardEquipID(info.id, info.adv_level)));
		int equipCount = 0;
		if (cardEquip != null)
		{
			for (int i = 0; i < cardEquip.equipments.Count; i++)
			{
				if (info.equips.Find(equip => equip.equip == cardEquip.equipments[i]) != null)
				{
					equipCount++;
				}
			}
		}

		ResMonster monster = (ResMonster)ResourceSys.Instance.GetEntry<ResMonsterList>(monsterId);

		// Attack multiplies a star-level constant, the defender's total attack, the advance factor
		// and the monster's base attack, then divides by 1000. The advance factor is (adv_level +
		// equipCount/6) × constant + 1; for example, adv 2 with 3 of 6 equips gives 2.5 × constant
		// + 1.
		float attack = ConstantsData.GetValue(800114 + info.star_level) * playerData.m_physicalAttack.m_totalValue * ((info.adv_level + equipCount / 6.0f) * ConstantsData.GetValue(800126) + 1) / 1000 * monster.attack;
		monsterdata.m_physicalAttack.m_originalValue = attack;

		// HP uses the same shape with separate constants and maxHP, and current HP is filled to
		// the resulting total.
		double hp = ConstantsData.GetValue(800119 + info.star_level) * playerData.m_maxHP.m_totalValue * ((info.adv_level + equipCount / 6.0f) * ConstantsData.GetValue(800125) + 1) * monster.maxHP / 1000.0;
		monsterdata.m_maxHP.m_originalValue = hp;
		monsterdata.m_currentHP = (long)monsterdata.m_maxHP.m_totalValue;
	}

	public float PlayerAndEnemyHpScale
	{
		get
		{
			if (CurEnemy == null)
			{
				return 1;
			}
			// Uses the higher of the enemy's level and the player's level, capped at 100. Enemy 45
			// with player 60 reads row 60. With no current enemy, the factor is 1.
			int i_level = Mathf.Min(Mathf.Max(CurEnemy.record.level, CAccMgr.Instance.Level), MAX_LILIANVALUE);
			ResScoreSuppress tb = ResourceSys.Instance.GetEntry<ResScoreSuppressList>(i_level) as ResScoreSuppress;
			return tb.Hpcoef;
		}
	}

	/// <summary>
	/// rank is always 1, and rid is narrowed to int.
	/// </summary>
	public tortador.Opponent CreateOppent()
	{
		tortador.Opponent opp = new tortador.Opponent();
		opp.avtar = m_selectedEnemy.record.avatar;
		opp.fight = m_selectedEnemy.record.fight;
		opp.guildName = m_selectedEnemy.record.gname;
		opp.level = m_selectedEnemy.record.level;
		opp.name = m_selectedEnemy.record.name;
		opp.rank = 1;
		opp.rid = (int)m_selectedEnemy.record.rid;
		opp.vip = m_selectedEnemy.record.vip;
		return opp;
	}

	public void InitPlayerMonster(Transform boss)
	{

		SnatchPlayerInfo info = m_selectedEnemy;
		// The enemy's main weapon and attributes come from its detailInfo, so that detail must
		// already be loaded.
		EquipData weapon = EquipSys.GetEquipFromDetailInfo(EquipPos.MainWeapon, info.detailInfo);
		PlayerData playerData = CAttributeDataMgr.AddDefenderAttribute(info.record, info.detailInfo);
		PlayerMonsterData data = new PlayerMonsterData(playerData);

		data.m_ID = (int)info.record.rid;


		GameObject go = boss.gameObject;
		Transform target = TortaDorUITools.GetTrans(go.transform, "MeshRenderer");

		TortaDorTools.GetOrAddComponent<ShaderController>(target.gameObject);

		go.AddComponent<AnimMgr>();
		CPlayerMonster playerMonster = go.AddComponent<CPlayerMonster>();
		playerMonster.Init(data);
		playerMonster.m_sex = CClothesSys.Instance.GetSexByAvatar(info.record.avatar);

		float diff = info.record.fight - CombatValue.GetCurrentTotalAttackCombat();
		diff = diff / CombatValue.GetCurrentTotalAttackCombat();
		float hpScale = 1;
		float attScale = 1;
		if (Mathf.Abs(diff) > ConstantsData.GetValue(800133))
		{
			hpScale *= (Mathf.Pow(info.record.fight / (float)CombatValue.GetCurrentTotalAttackCombat(), ConstantsData.GetValue(800127)));
			hpScale = Mathf.Min(hpScale, ConstantsData.GetValue(800129));
			hpScale = Mathf.Max(hpScale, ConstantsData.GetValue(800130));

			attScale *= (Mathf.Pow(info.record.fight / (float)CombatValue.GetCurrentTotalAttackCombat(), ConstantsData.GetValue(800128)));
			attScale = Mathf.Min(attScale, ConstantsData.GetValue(800131));
			attScale = Mathf.Max(attScale, ConstantsData.GetValue(800132));
		}
		// Unlike InitMonsterAttribute, the hp scale here is also multiplied by the level-based
		// Hpcoef. Current HP is read from the max after both scales are set.
		hpScale *= PlayerAndEnemyHpScale;
		playerMonster.m_creatureData.m_maxHP.m_totalScale = hpScale;
		playerMonster.m_creatureData.m_physicalAttack.m_totalScale = attScale;
		playerMonster.m_creatureData.m_currentHP = (int)playerMonster.m_creatureData.m_maxHP.m_totalValue;

		playerMonster.SetWeapon(weapon);

		MonsterComboSkill comboSkill = go.AddComponent<MonsterComboSkill>();
		comboSkill.Init(info.detailInfo.mainweaponSkills, playerData);
		go.AddComponent<PlayerMonsterAIController>();

		ResAvatar avatar = (ResAvatar)ResourceSys.Instance.GetEntry<ResAvatarList>(info.record.avatar);

		// Weapon control, the head display built from CreateOppent, and buffs are all set up from
		// the same detailInfo.
		GameState.instance.m_currentGame.m_gameTool.InitPlayerMonsterWeanponCtrl(go, info.detailInfo, avatar.sex);

		GameState.instance.m_currentGame.m_gameTool.InitPlayerMonsterHeadData(playerMonster, CreateOppent(), info.detailInfo, true);
		GameState.instance.m_currentGame.m_gameTool.InitPlayerMonsterBuff(boss, info.detailInfo, info.record.rid, info.record.name);

	}

	//获取是否拥有强化石或镶嵌宝石
	public bool CheckHasItem(SnatchComposeType type = SnatchComposeType.None)
	{
		// Returns true as soon as a snatch recipe has a held cost item other than 100000 that
		// matches the requested kind. None matches any kind, StrongStone needs result item type 7,
		// and GemStone needs type 12.
		ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
		Dictionary<object, IExtensible> table = resSys.GetTable<ResComposeList>();
		Compose com = null;
		BagItem item = null;
		foreach (KeyValuePair<object, IExtensible> kv in table)
		{
			if (!(kv.Value is Compose))
			{
				return false;
			}
			com = kv.Value as Compose;
			ResItem rItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(com.ID);
			if (com.isSnatch == 1)
			{
				for (int i = 0; i < com.cost.Count; i++)
				{
					item = PackSys.CreateInstance().GetItemByID(com.cost[i].id);
					if (item != null && item.num > 0)
					{
						if (com.cost[i].id == 100000)
						{
							continue;
						}
						if (type == SnatchComposeType.None || (rItem.type == 7 && type == SnatchComposeType.StrongStone) || (rItem.type == 12 && type == SnatchComposeType.GemStone))
						{
							return true;
						}
					}
				}
			}
		}

		return false;
	}

	//查看掠夺图纸是否可合成
	public bool CheckCanCompose()
	{
		// The result is reused while the bag's Seq is unchanged, so scanning happens only after
		// the bag changes.
		if (m_composeSeq == PackSys.CreateInstance().Seq)
		{
			return m_canCompose;
		}
		m_composeSeq = PackSys.CreateInstance().Seq;

		ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
		Dictionary<object, IExtensible> table = resSys.GetTable<ResComposeList>();
		Compose com = null;
		BagItem item = null;
		m_canCompose = false;
		foreach (KeyValuePair<object, IExtensible> kv in table)
		{
			com = kv.Value as Compose;
			// Only snatch recipes whose result item exists are checked. The first recipe whose
			// every cost is held in the required amount sets the cached flag to true.
			if (com.isSnatch == 1)
			{
				ResItem rItem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(com.ID);
				if (rItem == null)
				{
					continue;
				}
				bool can = true;
				for (int i = 0; i < com.cost.Count; i++)
				{
					item = PackSys.CreateInstance().GetItemByID(com.cost[i].id);
					if (item == null)
					{
						break;
					}
					if (item.num < com.cost[i].num)
					{
						can = false;
					}
				}
				if (can == true)
				{
					m_canCompose = true;
					return true;
				}
			}
		}

		return false;
	}

	//查看单个物品能否合成
	public bool CheckItemCanCompose(int id)
	{
		// Checks one item's recipe against the bag. It gives false when the item or its recipe is
		// not in the tables.
		ResItem tem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(id);
		ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
		if (tem == null)
		{
			return false;
		}
		Compose com = (Compose)resSys.GetEntry<ResComposeList>(id);
		if (com == null)
		{
			return false;
		}
		bool can = true;
		for (int i = 0; i < com.cost.Count; i++)
		{
			BagItem item = PackSys.CreateInstance().GetItemByID(com.cost[i].id);
			if (item == null)
			{
				break;
			}
			if (item.num < com.cost[i].num)
			{
				can = false;
			}
		}

		return can;
	}

	public List<int> GetCanSnatchListByType(SnatchComposeType type)
	{
		// Each of the three kinds has its own cached list, reused while Seq matches. None is never
		// cached and is scanned with the GemStone item type.
		if (type == SnatchComposeType.GemStone && m_gemSeq == PackSys.CreateInstance().Seq)
		{
			return m_gemList;
		}

		if (type == SnatchComposeType.StrongStone && m_strongSeq == PackSys.CreateInstance().Seq)
		{
			return m_StrongList;
		}

		if (type == SnatchComposeType.RideEquip && m_rideReq == PackSys.CreateInstance().Seq)
		{
			return m_rideEquipList;
		}

		List<int> result = new List<int>();
		ResourceSys resSys = GameRoot.GetGameSystem<ResourceSys>();
		Dictionary<object, IExtensible> table = resSys.GetTable<ResComposeList>();
		Compose com = null;//解析表
		BagItem item = null;
		// Item type is 7 for StrongStone, 25 for RideEquip and 12 otherwise.
		int type2 = 12;
		if (type == SnatchComposeType.StrongStone)
		{
			type2 = 7;
		}
		else if (type == SnatchComposeType.RideEquip)
		{
			type2 = 25;
		}
		foreach (KeyValuePair<object, IExtensible> kv in table)
		{
			com = kv.Value as Compose;
			if (com.isSnatch == 1)
			{
				ResItem tem = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(com.ID);
				if (tem != null && tem.type == type2 && com.isSnatch == 1)
				{
					// Recipes marked open are always listed. Others are listed only when the bag
					// holds some cost item other than 100000.
					if (com.isopen == 1)
					{
						if (!result.Contains(com.ID))
						{
							result.Add(com.ID);
						}
					}
					else
					{ 
						for (int i = 0; i < com.cost.Count; i++)
						{
							item = PackSys.CreateInstance().GetItemByID(com.cost[i].id);
							if (item.num > 0 && com.cost[i].id != 100000)
							{
								if (!result.Contains(com.ID))
								{
									result.Add(com.ID);
								}
								break;
							}
						}
					}
				}
			}
		}

		// Ride equips are ordered by item id, and the other kinds by item price, both ascending.
		if (type == SnatchComposeType.RideEquip)
		{
			result.Sort(delegate (int i , int j)
				{
					ResItem tem1 = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(i);
					ResItem tem2 = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(j);

					return tem1.ID - tem2.ID;
				});
		}
		else
		{
			result.Sort(delegate (int i, int j)
			{
				ResItem tem1 = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(i);
				ResItem tem2 = (ResItem)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResItemsList>(j);

				return tem1.price - tem2.price;
			});
		}

		// The cache keeps the returned list instance, so a caller that changes it changes the
		// cached copy too.
		if (type == SnatchComposeType.StrongStone)
		{
			m_strongSeq = PackSys.CreateInstance().Seq;
			m_StrongList = result;
		}
		else if (type == SnatchComposeType.GemStone)
		{
			m_gemList = result;
			m_gemSeq = PackSys.CreateInstance().Seq;
		}
		else if (type == SnatchComposeType.RideEquip)
		{
			m_rideEquipList = result;
			m_rideReq = PackSys.CreateInstance().Seq;
		}

		return result;
	}

	/// <summary>
	/// Hours are not wrapped at 24: 3725 gives 01:02:05 and 90000 gives 25:00:00.
	/// </summary>
	public string SecondToTimeStr(int second)
	{
		int hour = second / 3600;
		int min = ((second % 3600) / 60);
		int sec = (second % 60);
		return string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);
	}

	public string CompareTimeWithNow(int second)
	{
		// Age in seconds against server time picks a text: up to 300, up to 1800, up to 86400, up
		// to 259200, else the default 400575. For example, 1000 seconds picks 400577.
		double distance = TimerSys.Instance.GetCurrentDateTime() - second;
		string time = TextData.GetText(400575);

		if (distance <= 300)
		{
			time = TextData.GetText(400576);
		}
		else if (distance <= 30 * 60)
		{
			time = TextData.GetText(400577);
		}
		else if (distance <= 24 * 3600)
		{
			time = TextData.GetText(400578);
		}
		else if (distance <= 3 * 24 * 3600)
		{
			time = TextData.GetText(400579);
		}

		return time;
	}

	/// <summary>
	/// Copies the same fields in both directions. Only the guild name field is renamed, between
	/// gname and guidName.
	/// </summary>
	public SnatchClientRecord NetRecordToClient(SnatchRecord record)
	{
		SnatchClientRecord client = new SnatchClientRecord();
		client.avatar = record.avatar;
		client.fight = record.fight;
		client.id = record.id;
		client.isRevenge = record.isRevenge;
		client.level = record.level;
		client.name = record.name;
		client.result = record.result;
		client.rid = record.rid;
		client.time = record.time;
		client.gid = record.gid;
		client.guidName = record.gname;
		client.vip = record.vip;
		return client;
	}

	public SnatchRecord ClientRerodToNet(SnatchClientRecord record)
	{
		SnatchRecord client = new SnatchRecord();
		client.avatar = record.avatar;
		client.fight = record.fight;
		client.id = record.id;
		client.isRevenge = record.isRevenge;
		client.level = record.level;
		client.name = record.name;
		client.result = record.result;
		client.rid = record.rid;
		client.time = record.time;
		client.gid = record.gid;
		client.gname = record.guidName;
		client.vip = record.vip;
		return client;
	}
  
}
