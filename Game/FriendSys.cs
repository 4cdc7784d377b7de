/*
 * Keeps the client's friend state: the friend list, pending invites, blacklist, search results and
 * the friends already used as assists, plus which friend or the player's own mystery trainer helps
 * in the current stage. Init registers handlers for server pushes (invite, add, delete, blacklist,
 * online status); these edit the lists and raise UI refresh events through EventSys, while
 * loadData replaces the lists from a full server snapshot. The invite ids the player has already
 * seen are saved locally in FriendRecord.bytes, capped at MAX_CLIENT_NUM, and compared with the
 * invite list to decide the red point. A count of friend window openings is read from and written
 * to server-side client storage. Stage assist state is set either by UseFriends or UseMystery, or
 * by initCurrentFriendInfo from the stage start reply, and it is cleared by ResetFriendHelp.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

using tortador;
using zenrelin;

public class FriendSys : ISystem
{
	//默认允许添加的最大好友个数
	public const int M_DEFAULT_FRIEND_NUM = 20;

	/// <summary>
	/// Lazily filled cache of the system registered with GameRoot; getInstance looks it up only
	/// while this is null.
	/// </summary>
	public static FriendSys instance = null;

	public static FriendSys getInstance()
	{
		if (instance == null) 
		{
			instance = GameRoot.GetGameSystem<FriendSys> ();
		}
		return instance;
	}
	public override void Init()
	{
		// Each handler is bound to a command id and runs when the server sends the matching friend
		// message.
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_FRIENDS_INVITE,OnFriendInvite);
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_FRIENDS_ADDED,OnFriendAdd);
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_FRIENDS_DELETED,OnFriendDeleted);
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.CS_LOGIC_CMD_FRIENDS_BLACK,AddBlackList);
		GameRoot.GetGameSystem<CNetSys>().registerMsgDeal(CS_CMD.SC_LOGIC_CMD_FRIENDS_ONLINE_PUSH, FriendsOnLinePush);        
        // Loads the seen-invite record early so m_friendInvites is non-null before loadData,
        // CheckRedPoint or ReadInviteRecords read its rids.
        LoadInviteData();

		// The reply is asynchronous, so m_openFriendWindowTimes stays 0 until it arrives.
		InitOpenFriendWindowTimes();
		// The daily 5 AM reset event empties the assist list so friends can be used again.
		EventSys.Instance.AddHander(EEventType.SysResetEvt5AM, (eventid, p1, p2) =>
		{
			this.Reset5AM();
		});
	}

	//5点重置
	private void Reset5AM()
	{
		//好友辅助，次数重置为0
        m_FriendUseList.Clear();
	}
	private List<FriendInfo> m_FriendList = new List<FriendInfo>();
	/// <summary>
	/// Friends, or rid-only placeholders, already used as assists today; CanUse and UseFriends
	/// compare its count with GetMaxAssisFriend.
	/// </summary>
	private List<FriendInfo> m_FriendUseList = new List<FriendInfo>();
	private List<SCFriendsInvite> m_FriendInviteList = new List<SCFriendsInvite>();
    private List<FriendInfo> m_FriendSearchList = new List<FriendInfo>();
	private List<FriendInfo> m_blackList = new List<FriendInfo>();
	/// <summary>
	/// Also set true when the snapshot reports mystics &gt; 0.
	/// </summary>
	private bool m_TainerUsed = false;  //判断是否有主角神秘人
	private bool m_TainerInUse = false;
	private FriendInfo m_currentUseFriend = null;
	private List<long> blackrole_is_online = new List<long>();
	/// <summary>
	/// Absolute time of the next 5:00 reset taken in loadData; RefreshTime and GetLastTimes
	/// subtract the current time from it.
	/// </summary>
	private int m_FriendUseLeftTime = 0;
	private ExpeditionOpponent m_CurrentFriendInfo; //本关卡使用哪个好友
	private MysticInfo m_mistic ;           //本关卡是否使用了好友
	public bool m_isGuideFriend = false;      //是否是新手引导添加的好友

	/// <summary>
	/// 最大好友数
	/// </summary>
	public static int MAX_FRIEND_NUM
	{
		get
		{
			// Same rule as GetMaxFriendNum: the VIP record's friendNum, or M_DEFAULT_FRIEND_NUM
			// (20) when there is no VIP record.
			if (VipSys.Instance.GetCurrentVip() != null)
			{
				return VipSys.Instance.GetCurrentVip().friendNum;
			}
			return M_DEFAULT_FRIEND_NUM;
		}
		set { }
	}

	// 自己发出的请求 +   服务人懂发送的请求 (最多显示30个， 超过30个，先删除服务器的)
	public static int MAX_CLIENT_NUM = 30;


	/// <summary>
	/// Returns the lists and assist flags to empty; the seen-invite record is reloaded from the
	/// file rather than cleared, so it carries over.
	/// </summary>
	public override void Reset()
	{
		base.Reset();
		m_FriendList.Clear();
        m_FriendUseList.Clear();
		m_FriendInviteList.Clear();
        m_FriendSearchList.Clear();
		m_blackList.Clear();
		m_TainerUsed = false;
		m_TainerInUse = false;
		m_currentUseFriend = null;
		m_FriendUseLeftTime = 0;
		m_CurrentFriendInfo = null;
		m_mistic = null;
		m_isGuideFriend = false;
        LoadInviteData();
	}

	/// <summary>
	/// Applies the full friend snapshot; the friends and blacklist lists are taken by reference
	/// from the message, not copied.
	/// </summary>
	public void loadData(SCPackage msg)
	{
		SCFriendsInfo Info = msg.body.friendsInfo;

		//好友
        m_FriendList = Info.friends;
        //邀请
        Info.invitors.Sort((a, b) =>
        {
            // Invitors go by fight, highest first: fights 500 and 800 put 800 first.
            return (int)(b.fight - a.fight);
        });

		//好友列表排序方法
        m_FriendList.Sort((a, b) =>
        {
			// Online friends first, then by fight, as in FriendListSortMethod.
			return FriendListSortMethod(a,b);
        });

        //好友助战
        int i = 0;
        int j = 0;
        // Matches each assisted rid to its friend entry so the use list holds full FriendInfo
        // objects.
        for (i = 0; i < m_FriendList.Count; i++)
        {
            for (j = 0; j < Info.assisted.Count; j++)
            {
                if (m_FriendList[i].rid == Info.assisted[j])
                {
                    m_FriendUseList.Add(m_FriendList[i]);
                    break;
                }
            }
        }

        //如果使用的好友不是好友列表里的，也要显示
        for (i = 0; i < Info.assisted.Count; i++)
        {
        	// An assisted rid that is not in the friend list gets a placeholder with only rid set,
        	// so it still counts toward today's assists.
        	bool find = false;
        	for(j = 0; j < m_FriendUseList.Count; ++j)
        	{
        		if (m_FriendUseList[j].rid == Info.assisted[i])
        		{
        			find = true;
        		}
        	}
        	if (!find)
        	{
        		FriendInfo fi = new FriendInfo();
        		fi.rid = Info.assisted[i];
        		fi.name = null;
        		fi.level = 0;
        		if (!m_FriendUseList.Contains(fi))
        			m_FriendUseList.Add(fi);
        	}
        }

        // hs collects the pending invitor rids so the seen record can be pruned to them.
        HashSet<long> hs = new HashSet<long>();
        //邀请
        for (i = 0; i < Info.invitors.Count; i++)
        {
            SCFriendsInvite finfo = new SCFriendsInvite();
            finfo.level = Info.invitors[i].level;
            finfo.name = Info.invitors[i].name;
            finfo.rid = Info.invitors[i].rid;
            finfo.avatar = Info.invitors[i].avatar;
            finfo.fight = Info.invitors[i].fight;
            m_FriendInviteList.Add(finfo);
            hs.Add(finfo.rid);
        }
        // Drops seen rids that no longer have a pending invite; z-- checks the same index again
        // after RemoveAt shifts the next rid down.
        if (m_friendInvites != null)
        {
            for (int z = 0; z < m_friendInvites.rids.Count; z++)
            {
                if (!hs.Contains(m_friendInvites.rids[z]))
                {
                    m_friendInvites.rids.RemoveAt(z);
                    z--;
                }
            }
        }

        m_blackList = Info.blacklist;

        // Persists the pruned record so stale rids do not return on the next load.
        SaveInviteData();

		//剩余时间
		m_TainerUsed = (Info.mystics > 0);
		// Next 5:00 time from TimerSys, the base for the assist countdown.
		m_FriendUseLeftTime = TimerSys.Instance.GetUtcTime(false, 5, 0, 0);
	}

    //已经读过的好友邀请
    private FriendInviteRecords m_friendInvites;

    //读取已经读过的好友邀请
    private void LoadInviteData()
    {
        // A null result, such as when no file exists yet, is replaced by an empty record.
        m_friendInvites = TortaDorTools.LoadFile<FriendInviteRecords>("FriendRecord.bytes");
        if (m_friendInvites == null)
        {
            m_friendInvites = new FriendInviteRecords();
        }
    }

    //保存已经读过的好友邀请
    private void SaveInviteData()
    {
        TortaDorTools.SaveFile<FriendInviteRecords>("FriendRecord.bytes", m_friendInvites);
    }

    //已经读取过的 增加
    public void ReadInviteRecords()
    {
        // Marks every current invite as seen; once the record holds more than MAX_CLIENT_NUM (30),
        // the oldest rid at index 0 is dropped, so adding a 31st rid removes the first.
        for (int i = 0; i < m_FriendInviteList.Count; i++)
        {
            if (!m_friendInvites.rids.Contains(m_FriendInviteList[i].rid))
            {
                m_friendInvites.rids.Add(m_FriendInviteList[i].rid);
                if (m_friendInvites.rids.Count > MAX_CLIENT_NUM)
                {
                    m_friendInvites.rids.RemoveAt(0);
                }
            }
        }
        SaveInviteData();
    }

    /// <summary>
    /// 查看好友次数
    /// </summary>
    private int m_openFriendWindowTimes = 0;

    /// <summary>
    /// 标志位值
    /// </summary>
    private bool m_openFriendWindowFlag = false;

    /// <summary>
    /// 从服务器读取查看好友界面的次数
    /// </summary>
    private void InitOpenFriendWindowTimes()
    {
        CSvrConfigSys.Instance.GetSvrData(CSvrConfigSys.EnumClientStoreType.EST_OpenFriendSysTimes, (pkg) =>
        {
            string str = pkg.body.clientstoreGetRsp.value;
            // On a parse failure TryParse leaves the count at 0 and the raw value is logged.
            if (!int.TryParse(str, out m_openFriendWindowTimes))
            {
                CDebug.LogError(string.Format("open Friend Window Times {0}", str));
            }
        });
    }

    /// <summary>
    /// 保存打开好友窗口状态
    /// </summary>
    public void SendSaveSvrConfigData()
    {
        // Only the first call counts; no method here clears the flag, so later opens do not raise
        // the count again.
        if (m_openFriendWindowFlag)
        {
            return;
        }
        m_openFriendWindowFlag = true;
        m_openFriendWindowTimes += 1;
        // The success callback does nothing and a failure only logs, so the local count stays
        // raised either way.
        CSvrConfigSys.Instance.SetSvrData(CSvrConfigSys.EnumClientStoreType.EST_OpenFriendSysTimes,
            m_openFriendWindowTimes.ToString(),
            (pkg) => { },
            false,
            (pkg) =>
            {
                CDebug.LogError("push OpenFriendWindowTimes data failed");
            });
    }

	public bool CheckRedPoint()
	{
		// Checks in order: function unlocked for the account level, then the first-open hint while
		// the server count is below the configured constant, then a full list, then unseen
		// invites.
		if(CAccMgr.Instance.Level < OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.FriendSystem))
		{
			return false;
		}
        //好友系统增加一个红点提示,如果第一次打开好友界面,并且没有使用过就提示点击一次,以后就不提示了
        if (m_openFriendWindowTimes < ConstantsData.GetValue(807006) && !m_openFriendWindowFlag)
        {
            return true;
        }
		// Once the friend list is full, pending invites no longer light the red point.
		if(m_FriendList.Count >= GetMaxFriendNum())
		{
			return false;
		}
		// Any invite whose rid is missing from the seen record lights the red point.
		for(int i = 0;i< m_FriendInviteList.Count;i++)
		{
			if(!m_friendInvites.rids.Contains(m_FriendInviteList[i].rid))
			{
				return true;
			}
		}
		return false;
	}

	//加入黑名单
	void  AddBlackList(SCPackage msg)
	{
		// The entry is added only if Contains finds no equal FriendInfo, but the tip is shown in
		// both cases.
		if (msg.body.friendsBlacked.info != null)
		{
			if (!m_blackList.Contains(msg.body.friendsBlacked.info))
				m_blackList.Add(msg.body.friendsBlacked.info);
			WindowRoot.ShowTips(5168);
		}
	}

	//将该玩家从黑名单移出来
	public void RemoveBlackList(long friend)
	{
		// Removes only the first entry with a matching rid.
		for (int i = 0; i < m_blackList.Count;++i )
		{
			if (friend == m_blackList[i].rid)
			{
				m_blackList.Remove(m_blackList[i]);
				return;
			}
		}
	}

	//是否在黑名单中
	public bool InBlackList(long friend)
	{
		foreach (FriendInfo fr in m_blackList)
		{
			if (friend == fr.rid)
			{
				return true;
			}
		}
		return false;
	}

	//返回黑名单数量
	public int GetBlackListCount()
	{
		return m_blackList.Count;
	}

	//返回黑名单的数据列表
	public List<FriendInfo> GetBlackList()
	{
		return m_blackList;
	}

	//请求当前黑名单中是否有在线玩家
	public void SendBlackListRoleIsOnLineReq()
	{
		// With an empty blacklist no request is sent and the previous online list stays as it was.
		if (m_blackList.Count == 0) return;
		CSPackageBody body = new CSPackageBody();
		body.roleIsOnline = new tortador.CSRoleIsOnline();
		for (int i = 0; i < m_blackList.Count;++i)
		{
			body.roleIsOnline.rids.Add(m_blackList[i].rid);
		}
		// The reply replaces blackrole_is_online; until it arrives, CheckBlackListRoleIsOnLine
		// answers from the old list.
		WindowRoot.SendNetRequest(tortador.CS_CMD.CS_LOGIC_CMD_ROLEISONLINE, body, msg=> {
			blackrole_is_online = msg.body.roleIsOnline.onlines;
		}, null, true, false);
	}

	public bool CheckBlackListRoleIsOnLine(long rid)
	{
		return blackrole_is_online.Contains(rid);
	}

	/// <summary>
	/// Updates the matching friend's online flag, then sorts again so online friends stay first,
	/// and notifies the UI.
	/// </summary>
	void FriendsOnLinePush(SCPackage msg)
	{
		for (int i = 0; i < m_FriendList.Count; ++i)
		{
			if (m_FriendList[i].rid == msg.body.friendsOnlinePush.rid)
			{
				m_FriendList[i].is_online = msg.body.friendsOnlinePush.is_online;
				break;
			}
		}
		m_FriendList.Sort((a,b)=>{ 
			return FriendListSortMethod(a,b); 
		});
		EventSys.Instance.AddEvent(EEventType.Msg_Friend_OnlineChange, null, null);
	}

	/// <summary>
	/// Sorts after each add so the list keeps the online-then-fight order.
	/// </summary>
	public void AddFriend(FriendInfo friends)
	{
		m_FriendList.Add(friends);
		m_FriendList.Sort((a,b)=>{ 
			return FriendListSortMethod(a,b);
		});
	}
	
	/// <summary>
	/// Removes the first friend with the rid and returns Remove's result; false when no rid
	/// matches.
	/// </summary>
	public bool DelFriend(long friends)
	{
		for(int i = 0; i < m_FriendList.Count;++i)
		{
			if(friends == m_FriendList[i].rid)
			{
				return m_FriendList.Remove(m_FriendList[i]);
			}
		}
		return false;
	}
	
	/// <summary>
	/// 获取好友列表
	/// </summary>
	/// <returns></returns>
	public List<FriendInfo> GetFriendList()
	{
		return m_FriendList;
	}
	
	/// <summary>
	/// Builds Lua table source text with one table per friend and a trailing count field; one
	/// friend gives "{\n{rid = ...,},\n count = 1}".
	/// </summary>
	public string GetFriendListLua()
	{
		string retstr = "{\n";
		for (int i = 0; i < m_FriendList.Count; ++i )
		{
			FriendInfo friend = m_FriendList[i];

			retstr += "{";
			retstr += "rid = " + friend.rid + ",";
			retstr += "level = " + friend.level + ",";
			// A null name goes through EscapeLuaString unchanged, and concatenating null adds
			// nothing, so it comes out as name = ''.
			retstr += "name = '" + EscapeLuaString(friend.name) + "',";
			retstr += "fight = " + friend.fight + ","; 
			retstr += "avatar = " + friend.avatar + ",";
			retstr += "vip = " + friend.vip + ",";
			retstr += "gid = " + friend.gid + ",";
			retstr += "gname = '" + EscapeLuaString(friend.gname) + "',";
			retstr += "is_online = " + friend.is_online + ",";
			retstr += "},\n";
		}
		retstr += " count = " + m_FriendList.Count + "}";
		return retstr;
	}

	//转义Lua字符串中的特殊字符
	private static string EscapeLuaString(string s)
	{
		if (string.IsNullOrEmpty(s))
		{
			return s;
		}
		// Backslashes are doubled first so the ones added by the later replacements are not
		// doubled again; O'Neil becomes O\'Neil.
		return s.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\n", "\\n").Replace("\r", "\\r");
	}

    public List<FriendInfo> friendSearchResult()
    {
        return m_FriendSearchList;
    }
    public void SetSearchList(List<FriendInfo> list)
    {
        // Stores the caller's list itself; RemoveFromeSearchList later edits that same list.
        m_FriendSearchList = list;
    }
	
	/// <summary>
	/// 获取上阵好友列表
	/// </summary>
	/// <returns></returns>
	public List<FriendInfo>GetUseFriendList()
	{
		// The player's own trainer is added as a "mystery" entry whose rid is the trainer ID;
		// friends follow only if their level has unlocked the peerless skill.
		List<FriendInfo> list = new List<FriendInfo>();

		Trainer myTrainer = GetTainer();
		FriendInfo self = new FriendInfo();
		self.level = myTrainer.masterlevel;
		self.name = TextData.GetText(EnumText.ET_MYSTERY);// "神秘人";
		self.rid = myTrainer.ID;
		self.fight = myTrainer.masterscore;
		list.Add(self);

		foreach (FriendInfo friend in m_FriendList)
		{
			if (PSkillSys.Instance.IsPeerlessUnlocked(friend.level))
			{
				list.Add(friend);
			}
		}

		list.Sort((a, b) =>
		{
			// The comparator pins the self entry at index 0; all others go by fight, highest
			// first.
			if (a.rid == myTrainer.ID)
			{
				return -1;
			}
			if (b.rid == myTrainer.ID)
			{
				return 1;
			}
			return b.fight.CompareTo(a.fight);
		});

		return list;
	}

	public List<SCFriendsInvite> GetInviteList()
	{
		return m_FriendInviteList;
	}

	/// <summary>
	/// 获取最大好友数量
	/// </summary>
	/// <returns></returns>
	public int GetMaxFriendNum()
	{
		if (VipSys.Instance.GetCurrentVip() != null)
		{
			return VipSys.Instance.GetCurrentVip().friendNum;
		}

		return M_DEFAULT_FRIEND_NUM;
	}

	/// <summary>
	/// 最大可以帮助的好友数 
	/// </summary>
	/// <returns></returns>
	public int GetMaxAssisFriend()
	{
		if (VipSys.Instance.GetCurrentVip() != null)
		{
			// Without a VIP record the limit is 0, so CanUse is false and UseFriends always takes
			// its item branch.
			return VipSys.Instance.GetCurrentVip().friendAssist;
		}
		return 0;
	}

	/// <summary>
	/// 玩家愿意使用神秘人
	/// </summary>
	public void UseMystery()
	{
		// During the guide (m_isGuideFriend) the trainer goes on the fight without counting as
		// used for the day; any chosen friend is cleared.
		m_TainerInUse = true;

		if(!m_isGuideFriend)
		{
			m_TainerUsed = true;
		}

		ReSetCurrentFriend();
	}

	public void ResetMystery()
	{
		m_TainerInUse = false;

		m_mistic = null;
	}



	/// <summary>
	/// 增加上阵的好友
	/// </summary>
	/// <param name="id"></param>
	public bool UseFriends(long id)
	{
		// Only rids in the friend list can be used; below the assist limit the friend is added
		// directly, otherwise only if PackSys holds more than 10 of item 100030, else tip 400459
		// is shown.
		for (int i = 0; i < m_FriendList.Count; i++)
		{
			if (m_FriendList[i].rid == id)
			{
				if (m_FriendUseList.Count < GetMaxAssisFriend())
				{
					m_FriendUseList.Add(m_FriendList[i]);
					m_currentUseFriend = m_FriendList[i];
					// Picking a friend takes the mystery trainer off the fight, so only one helper
					// is active.
					ResetMystery();
					return true;
				}
				else
				{
					if (PackSys.CreateInstance().GetItemByID(100030).num > 10)
					{
						m_FriendUseList.Add(m_FriendList[i]);
						m_currentUseFriend = m_FriendList[i];
						ResetMystery();
						return true;
					}
					else
					{
						ShowTips(TextData.GetText(400459));
						return false;
					}
				}
			}

		}

		return false;
	}

	public void UnUseFriends(long id)
	{
		// Id 0 stands for the mystery trainer, matching GetcurrentFriendID, and clears both
		// trainer flags before the list search.
		if (id == 0 )
		{
			m_TainerUsed = false;
			m_TainerInUse = false;
		}

		for (int i = 0; i < m_FriendUseList.Count; i++)
		{
			if (m_FriendUseList[i].rid == id)
			{
				m_FriendUseList.RemoveAt(i);
				return;
			}

		}
	}

	void OnFriendInvite(SCPackage msg)
	{
		if(msg.body.friendsInvite == null)
			return;

        //新手引导，请求添加好友
        if (NewPlayerGuideSys.Instance.IsNeedTrigger(NewPlayerGuideConditionType.AddFriend))
        {
            NewPlayerGuideSys.Instance.Trigger(NewPlayerGuideConditionType.AddFriend);
        }

		//对方请求加好友，点击了对方的情况
		RemoveFromInvitedList(msg.body.friendsInvite.rid);

		m_FriendInviteList.Add(msg.body.friendsInvite);
		
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_FriendAdd, null, null);
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendList, null, null);
		GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendAddTips, null, null);
	}

	void ShowTips(string tip)
	{
		HandleErrTipsWindow.m_contentStr = tip;
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.err_tips_ui_window,RessType.RT_CommonWindow,true);
	}

	void OnFriendAdd(SCPackage msg)
	{
		// The new friend is also taken out of search results and pending invites so it no longer
		// shows there.
		m_FriendList.Add(msg.body.friendsAdd.info);
        m_FriendList.Sort((a, b) =>
        {
			return FriendListSortMethod(a,b);
        });

        RemoveFromeSearchList(msg.body.friendsAdd.info.rid);
		RemoveFromInvitedList(msg.body.friendsAdd.info.rid);

        GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendList, null, null);
        ShowTips(TextData.GetText(EnumText.FriendRequestAddSuccess , msg.body.friendsAdd.info.name));
	}

    //删除匹配列表中已经添加的对象
    public void RemoveFromeSearchList(long rid)
    {
        for (int i = 0; i < m_FriendSearchList.Count; i++)
        {
            if (rid == m_FriendSearchList[i].rid)
            {
                m_FriendSearchList.RemoveAt(i);
                break;
            }
        }
    }

	//删除邀请列表中已经添加的对象
	public void RemoveFromInvitedList(long rid)
	{
		for (int i = 0; i < m_FriendInviteList.Count; i++)
		{
			if (rid == m_FriendInviteList[i].rid)
			{
				m_FriendInviteList.RemoveAt(i);
				break;
			}
		}
	}

	void OnFriendDeleted(SCPackage msg)
	{
		// Removes the first matching friend and refreshes the UI only when a match was found.
		for (int i = 0; i < m_FriendList.Count; i++)
		{
			if (m_FriendList[i].rid == msg.body.friendsDeleted.rid)
			{
				m_FriendList.Remove(m_FriendList[i]);
				GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.UI_Msg_RefreshFriendList, null, null);
				break;
			}
		}
	}

	/// <summary>
	/// 刷新好友次数
	/// </summary>
	/// <returns></returns>
	public int RefreshTime()
	{
		// Time left until the reset time stored by loadData, in TimerSys units; it goes negative
		// once that time has passed.
		return m_FriendUseLeftTime - TimerSys.Instance.GetCurrentDateTime();
	}

	/// <summary>
	/// 获得好友辅助剩余次数
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public int GetLastTimes(long id)
	{
		// A used friend gets the reset countdown, since its assist returns at 5 AM.
		for (int i = 0; i < m_FriendUseList.Count; i++)
		{
			if (m_FriendUseList[i].rid == id)
			{
				return m_FriendUseLeftTime - TimerSys.Instance.GetCurrentDateTime();
			}
		}

		if (id == CPlayer.GetSelf().m_level)
		{
			return m_FriendUseLeftTime - TimerSys.Instance.GetCurrentDateTime();
		}

		return 0;
	}

	/// <summary>
	/// 获取主角的神秘人信息
	/// </summary>
	/// <returns></returns>
	public Trainer GetTainer()
	{
		// The trainer entry is looked up by account level, so its strength follows the player's
		// level.
		return (Trainer)GameRoot.GetGameSystem<ResourceSys>().GetEntry<ResTrainerList>(CAccMgr.Instance.Level);
	}

	/// <summary>
	/// 获取是否正在使用某个辅助
	/// </summary>
	/// <param name="Friendid"></param>
	/// <returns></returns>
	public bool IsUsed(long Friendid)
	{
		for (int i = 0; i < m_FriendUseList.Count; i++)
		{
			if (m_FriendUseList[i].rid == Friendid)
			{
				return true;
			}
		}
		if (m_TainerUsed && Friendid == CPlayer.GetSelf().m_level)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// 是否可以继续增加上阵好友
	/// </summary>
	/// <returns></returns>
	public bool CanUse()
	{
		// True while today's used count is below the VIP assist limit.
		return (m_FriendUseList.Count < GetMaxAssisFriend());
	}
	
	/// <summary>
	/// 获得使用的好友个数
	/// </summary>
	/// <returns></returns>
	public int GetUseFriendCount()
	{
		int i = m_FriendUseList.Count;
		// Caps the shown count at the limit: 3 used with a limit of 2 gives 2.
		i = Mathf.Min(i, GetMaxAssisFriend());
		return i;
	}

	/// <summary>
	/// 保存好友辅助/神秘人
	/// </summary>
	/// <param name="body"></param>
	public void initCurrentFriendInfo(SCPworldStartRsp body)
	{
		// Rid 0 in the reply means no friend helper and fight 0 means no mystery trainer; a
		// mystery trainer sets m_TainerInUse again.
		m_TainerInUse = false;
		if(body.friendInfo.rid != 0)
		{
			m_CurrentFriendInfo = body.friendInfo;
		}
		else
		{
			m_CurrentFriendInfo = null;
		}

		if(body.mysticInfo.fight != 0)
		{
			m_mistic = body.mysticInfo;
			m_TainerInUse = true;
		}
		else
		{
			m_mistic = null;
		}
	}

	public bool IsMisteryOnfight()
	{
		return m_TainerInUse;
	}

	/// <summary>
	/// 获取当前的好友辅助
	/// </summary>
	/// <returns></returns>
	public object GetCurrentFriend()
	{
		// A friend helper wins over the mystery trainer; callers must check whether the object is
		// an ExpeditionOpponent or a MysticInfo.
		if(m_CurrentFriendInfo != null)
		{
			return m_CurrentFriendInfo;
		}

		if(m_mistic != null)
		{
			return m_mistic;
		}

		return null;
	}

	public string GetCurrentHelpFriendName()
	{
		if(m_CurrentFriendInfo != null)
		{
			return m_CurrentFriendInfo.basicInfo.name;
		}

		if(m_mistic != null)
		{
			return TextData.GetText(EnumText.ET_MYSTERY);
		}

		// An empty string means no helper in this stage.
		return "";
	}

	public string GetMagicHeroHeadIcon()
	{
		if(m_mistic != null)
		{
			return "ico_head_gaoshou";
		}
		
		return "";
	}

	/// <summary>
	/// 判定是否使用好友辅助
	/// </summary>
	/// <returns></returns>
	public long GetcurrentFriendID()
	{
		// Returns the chosen friend's rid, 0 for the mystery trainer, or -1 when neither is
		// chosen.
		if(m_currentUseFriend!= null)
		{
			return m_currentUseFriend.rid;
		}
		if(m_TainerInUse)
		{
			return 0;
		}

		return -1;
	}

	public void ReSetCurrentFriend()
	{
		m_currentUseFriend = null;
		
		m_CurrentFriendInfo = null;
	}

	public void ResetFriendHelp()
	{
		// Clears the friend choice and the mystery trainer and ends guide mode, so the next stage
		// starts with no helper.
		ReSetCurrentFriend();
		ResetMystery();
		m_isGuideFriend = false;
	}

	private int FriendListSortMethod(FriendInfo a, FriendInfo b)
	{
//		是否在线 ---> 大于等于30级的排在前面(在显示上做) ---> 然后显示战力
		if (a.is_online == b.is_online)
		{
			// Same online state: higher fight first. Otherwise b.is_online - a.is_online puts the
			// online one first; a online (1) and b offline (0) gives -1, so a comes first.
			return (int)(b.fight - a.fight);
		}
		else
		{
			return b.is_online - a.is_online;
		}
	}

	//根据玩家的id获取好友信息 
	public FriendInfo GetFriendByRid(int rid)
	{
		// Skips null entries and tolerates a null list; the int rid is widened to long for the
		// comparison.
		for (int i = 0; m_FriendList != null && i < m_FriendList.Count; ++i)
		{
			if (m_FriendList[i] != null && m_FriendList[i].rid == rid)
			{
				return m_FriendList[i];
			}
		}
		return null;
	}
}
