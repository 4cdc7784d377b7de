/*
 * Drives the team PvE running map, the walkable area between battles where the leader runs toward
 * the next portal or task NPC while members follow through synced messages. A lazily created
 * singleton loads a scene-ID-to-map-file table once, and Enter registers event handlers before it
 * either prepares a map change or enters the current scene. When the self object spawns,
 * HandleSelfInRunningMap sets the destination and the current war. Update, throttled to every 0.1
 * s, then drives the war, the joystick state, the idle auto-run timer and the arrival check, and
 * arriving either opens NPC dialogs or starts a battle through PveTeamSys. ExitLevel brings the
 * player back from a war by re-running Enter, and the enterFromWar flag and the stored pre-war
 * position let the player be put back where they left.
 */
using System;
using System.Collections.Generic;

using zenrelin;

using UnityEngine;
using Object = UnityEngine.Object;

public class CPveTeamRuningMap
{
	/// <summary>
	/// Update runs its body at most once per this much game time, and CheckAutoOperation adds this
	/// same step to the idle timer on each run, so idle time is counted in whole throttled ticks,
	/// not in measured time.
	/// </summary>
	private const float M_UPDATE_OFFSET_TIME = 0.1f;
	/// <summary>
	/// Minimum game-time gap between two distance checks in CheckReachDestination, on top of
	/// Update's own 0.1 s throttle.
	/// </summary>
	private const float m_checkOffsetTime = 0.3f;
	/// <summary>
	/// Only ReadyRun and RunningToTarget enable the arrival check. RunningToChangeMapDoor is kept
	/// by RunningToNext and HandleSelfInRunningMap so that a pending map change is not overwritten,
	/// and NotInScene marks scene transitions.
	/// </summary>
	private enum EnumRunningState
	{
		ERS_ReadyRun = 0,
		ERS_RunningToTarget = 1,
		ERS_ReqTask = 2,
		ERS_FinishTask = 3,
		ERS_NotInScene = 4,
		ERS_RunningToChangeMapDoor = 5,
		ERS_AtPlace = 6,
	};
	private static CPveTeamRuningMap _instance;

	/// <summary>
	/// Created on first access, and the scene table is filled only then, so resource tables must be
	/// loaded before the first use.
	/// </summary>
	public static CPveTeamRuningMap Instance
	{
	    get
	    { 
	       if ( null == _instance )
	       {
				_instance = new CPveTeamRuningMap();
				_instance.InitSceenDic();
	       }
	       return _instance;
	    }
	}

    public string m_npcName
    {
        get;
        private set;
    }

	/// <summary>
	/// Portals keyed by task ID, filled by AddPortal; InitDestinationPos matches them against the
	/// current task ID and GetCurrentPortal against the current war ID.
	/// </summary>
	private Dictionary<int, CPortal> m_runningMapPortal = new Dictionary<int, CPortal>();
	/// <summary>
	/// Return point after a war, copied from m_destinationPos in PrepareEnterWar; Vector3.zero
	/// means none is recorded, and both HandleEnterSceneDone and InitMyTeamPos skip in that case.
	/// </summary>
	private Vector3 m_enterBeforePos = Vector3.zero;
	private Vector3 m_enterBeforeEuler = Vector3.zero;
	public CPveMemberPosMgr m_memberPosMgr = new CPveMemberPosMgr();

	/// <summary>
	/// Set by ExitLevel and read and cleared by HandleEnterSceneDone, so the stored position is
	/// applied only on the first scene entry after a war.
	/// </summary>
	private bool enterFromWar;
	private int m_currentMapID;
	public CPveTeamBaseWar m_currentWar;
	private GameObject m_sceneSelfGB;
	private SceneObject m_sceneSelfObject;
	/// <summary>
	/// While true, GetRunningMapName prefers the scene ID held in PveTeamDataMgr, HandleEnterScene
	/// may call RebackView, Update turns the joystick off and CheckAutoOperation does nothing;
	/// Reset and the PveTeamSys_RebackWar event clear it.
	/// </summary>
	public bool m_reback;
	/// <summary>
	/// Lets a non-leader call CheckNeedRebackToWar once per map visit; clear sets it back to true.
	/// </summary>
	private bool m_firstInThisMap = true;

	/// <summary>
	/// A task ID of 0 is treated by InitDestinationPos and HandleReachDestination as the NPC leg
	/// rather than a portal leg.
	/// </summary>
	private int GetCurrentID()
	{
		return PveTeamTaskData.Instance.GetCurrentTask().m_taskID;
	}

	/// <summary>
	/// Gives 0 when there is no current war, which matches no portal and leaves InitCurrentWar
	/// without a war.
	/// </summary>
	private int GetCurrentWarID()
	{
		PveTeamTaskData.PveTeamTaskItem task = PveTeamTaskData.Instance.GetCurrentWar();
		if(null != task)
			return task.m_taskID;
		return 0;
	}

	private string m_currentMapName = "";
	private EnumRunningState m_currentState = EnumRunningState.ERS_NotInScene;

	private Vector3 m_destinationPos = Vector3.zero;
	private Dictionary<int, string> m_sceenIDMapFileName = new Dictionary<int, string>();
	/// <summary>
	/// Built from every ResPveTeamRunning row; when two rows share a screenid, the later one wins.
	/// </summary>
	private void InitSceenDic()
	{
		m_sceenIDMapFileName.Clear();
		Dictionary<object,ProtoBuf.IExtensible> table = ResourceSys.Instance.GetTable<ResPveTeamRunningList>();

		foreach (KeyValuePair<object, ProtoBuf.IExtensible> item in table)
		{
			ResPveTeamRunning data = (ResPveTeamRunning)item.Value;
			m_sceenIDMapFileName[data.screenid] = data.Mapfile;
		}
	}

	/// <summary>
	/// Resets per-visit state such as portals, positions, state, war and door, but keeps the map
	/// name, map ID, reback flag and scene table. Reset also clears those and PveTeamSys.
	/// </summary>
	public void clear()
    {
		m_runningMapPortal.Clear();
		m_enterBeforePos = Vector3.zero;
		m_enterBeforeEuler = Vector3.zero;
        m_memberPosMgr.Clear();
        m_currentState = EnumRunningState.ERS_NotInScene;
        m_destinationPos = Vector3.zero;
        m_lastCheckReachTime = 0;
        enterFromWar = false;
        // The old war is cleared before the reference is dropped so its own state does not carry
        // over.
        if(null != m_currentWar)
        {
        	m_currentWar.Clear();
        } 
        m_currentWar = null;
        m_changeMapDoor = null;
        m_firstInThisMap = true;
    }
    public void Reset()
    {
   		m_currentMapName = "";
   		m_reback = false;
        clear();
        PveTeamSys.Instance.Clear();
        m_showLevelTips = false;
    }

    public void AddPortal(int id, CPortal portal)
    {
    	// A second AddPortal with the same id replaces the first portal.
    	m_runningMapPortal[id] = portal;
    }

    public void AddChangMapPortal(CPveTeamWaitDoor door)
    {
    	m_changeMapDoor = door;
    	// The door starts initialised with false; InitChangeMap re-inits it with true and
    	// activates it only when a map change is pending.
    	m_changeMapDoor.Init(false);
    }
    /// <summary>
    /// Only the leader requests the auto-move to m_destinationPos, and members move through sync.
    /// The door leg keeps its state, so CheckReachDestination, which looks only at ReadyRun and
    /// RunningToTarget, stays off on the way to the door.
    /// </summary>
    public void RunningToNext()
    {
        if (PveTeamDataMgr.Instance.IsLeader())
        {
            EventSys.Instance.AddEventNow(EEventType.Juxian_Msg_AutoToPlace, m_destinationPos, null);

            if (m_currentState != EnumRunningState.ERS_RunningToChangeMapDoor)
            {
                m_currentState = EnumRunningState.ERS_RunningToTarget;
            }
        }
    }

    private CPveTeamWaitDoor m_changeMapDoor;

    public void Enter()
    {
        // Handlers are added on every Enter, and ExitLevel calls Enter again; EventSys.AddHander
        // keeps each of them single.
        EventSys.Instance.AddHander(EEventType.SceneObjectClicked, delegate(EEventType eventid, object o1, object o2)
        {
            SceneObjectType type = (SceneObjectType)o1;
            long id = (long)o2;
            HandleNpcClickEvt(type, id);
        });

        EventSys.Instance.AddHander(EEventType.PveTeamSys_SelfEnterRunning, delegate(EEventType eventid, object o1, object o2)
        {
            GameObject gb = (GameObject)o1;
            HandleSelfInRunningMap(gb);
        });

        EventSys.Instance.AddHander(EEventType.PveTeamSys_EnterWar, delegate(EEventType eventid, object o1, object o2)
        {
        	// Entering the war is deferred by one frame, and the war index is read from the event
        	// argument inside the deferred callback.
        	TimerSys.Instance.AddFrameEvtByLeftFrame(delegate()
            {
            	int index = (int)o1;
            	HandleMembersEnterWar(index);
            }, 1);
            
        });

        EventSys.Instance.AddHander(EEventType.PveTeamSys_MemberSync, delegate(EEventType eventid, object o1, object o2)
        {
            PveTeamSys.EnumTeamMessage type = (PveTeamSys.EnumTeamMessage)o1;
            string msg = (string)o2;
            HandleMemberSync(type, msg);
        });

        EventSys.Instance.AddHander(EEventType.PveTeamSys_SelfBeLeader, delegate(EEventType eventid, object o1, object o2)
        {
        	HandleSelfBeLeader();
        });


        EventSys.Instance.AddHander(EEventType.PveTeamSys_RebackWar, delegate(EEventType eventid, object o1, object o2)
        {
        	m_reback = false;
        });


        // If the map for the current task, or the reback scene, differs from the loaded one, a map
        // change is prepared; otherwise the current scene is entered directly.
        if (m_currentMapName != GetRunningMapName())
        {
        	InitChangeMap(true);
        }
        else
        {
        	HandleEnterScene();
        }
    }
    /// <summary>
    /// Like Enter's check, but it only prepares the change-map door and does not enter any scene.
    /// </summary>
    public void CheckNeedChangeMap()
    {
        if (m_currentMapName != GetRunningMapName())
        {
            InitChangeMap(false);
        }
    }

	public void HandleEnterScene()
	{
		// The leader enters by the stored map ID, and members join through PveTeamSys instead.
		System.Action action = delegate()
		{
			if(PveTeamDataMgr.Instance.IsLeader())
		    {
		        SceneManager.Instance.Enter(GetCurrentMapID(), PveTeamDataMgr.Instance.IsLeader());
		    }
		    else
		    {
		        PveTeamSys.Instance.HandleMemberEnter();
		    }
		};
        if (m_reback)
        {
        	// When rejoining, a nonzero server scene ID makes the client view
        	// PveTeamDataMgr.m_sceenID through RebackView instead of the normal entry.
        	if(0 == PveTeamDataMgr.Instance.m_svrSceenID)
        	{
        		action();
        	}
        	else
        	{
		        SceneManager.Instance.RebackView(PveTeamDataMgr.Instance.m_sceenID);
		    }
        }
        else
        {
        	action();
        }
	}

	public void HandleEnterSceneDone()
	{
		GameObject selfGb = SceneManager.Instance.GetSelfGB();
		// The position is moved only after a war with a recorded return point. The NavMeshAgent is
		// off while the transform is set and turned on again one frame later, so the agent does
		// not hold its old position over the new one.
		if(null != selfGb && enterFromWar && m_enterBeforePos != Vector3.zero)
		{
			selfGb.transform.position = m_enterBeforePos;
			NavMeshAgent agent = selfGb.GetComponent<NavMeshAgent>();
			if(null != agent)
			{
				agent.enabled = false;
				TimerSys.Instance.AddFrameEvtByLeftFrame(delegate()
		        {
		            agent.enabled = true;
		        }, 1);
			}
		}
		enterFromWar = false;

		// Pets are repositioned on every scene entry, not only after a war.
		EventSys.Instance.AddEvent(EEventType.PetResetPos, null, null);
	}

	public CPortal GetCurrentPortal()
	{
		int id = GetCurrentWarID();
		return GetPortalByID(id);
	}

	private CPortal GetPortalByID(int id)
	{
		// Gives null when no portal was registered for the id.
		if (m_runningMapPortal.ContainsKey(id))
		{
			return m_runningMapPortal[id];
		}
		return null;
	}

	private string GetRunningMapName()
	{
		// On reback with a known scene ID, that scene's map file is used. Otherwise the file comes
		// from the running row for the current task's map and the team difficulty, and it is null
		// when there is no task or no row.
		if(m_reback && m_sceenIDMapFileName.ContainsKey(PveTeamDataMgr.Instance.m_sceenID))
		{
			return m_sceenIDMapFileName[PveTeamDataMgr.Instance.m_sceenID];
		}

		ResPveTeamRunning data = GetPveTeamRunning();
		if (null != data)
		{
			return data.Mapfile;
		}
		return null;
	}

	public int GetRunningMapSceenID()
	{
		ResPveTeamRunning data = GetPveTeamRunning();
		if (null != data)
		{
			return data.screenid;
		}
		// Gives 100 when no running row is found.
		return 100;
	}

	public int GetCurrentMapID()
	{
		return m_currentMapID;
	}

	public void SetCurrentMapID(int mapID)
	{
		m_currentMapID = mapID;
	}


	private ResPveTeamRunning GetPveTeamRunning()
	{
		// The row key combines the current task's map ID with the team difficulty, so each
		// difficulty can map to a different scene.
		PveTeamTaskData.PveTeamTaskItem task = PveTeamTaskData.Instance.GetCurrentTask();
		if(null != task)
		{
			int mapid = task.m_mapID;
			ResPveTeamRunningID res_id = new ResPveTeamRunningID(mapid,PveTeamDataMgr.Instance.MyTeamInfo.difficul);
			
			ResPveTeamRunning runnin_level = ResourceSys.Instance.GetEntry<ResPveTeamRunningList>(res_id) as ResPveTeamRunning;


			return runnin_level;
		}
		return null;
	}

	private void EnterLevel()
	{
		// The war is marked as started in the task data before the war itself enters.
		if(null != m_currentWar)
		{
			PveTeamTaskData.Instance.StartCurrentWar();
			m_currentWar.Enter();
		}

	}

	/// <summary>
	/// Leaves the war, restores the fight window, re-picks the war and destination, and then
	/// re-runs Enter; enterFromWar makes the following scene entry put the player back at the
	/// pre-war point.
	/// </summary>
	public void ExitLevel(bool showTips)
	{
		m_showLevelTips = showTips;
		enterFromWar = true;
		OpenLoadingWin();
		if(null != m_currentWar)
		{
			m_currentWar.Leave();
		}
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.play_ui_window, RessType.RT_FightWindow, true);
		InitCurrentWar();
		InitDestinationPos();
		Enter();
	}

	/// <summary>
	/// Waits for the self object by re-arming a timer with a left time of 1. A war index that
	/// differs from the current war's index is ignored, and otherwise the portal is opened with the
	/// same callbacks the leader uses and the player is sent through it.
	/// </summary>
	private void HandleMembersEnterWar(int index)
	{
		if (null != SceneManager.Instance.m_selfGB)
		{
			PveTeamTaskData.PveTeamTaskItem task = PveTeamTaskData.Instance.GetCurrentWar();
			if(null != task && task.m_index == index)
			{
				CPortal portal = GetCurrentPortal();
				if (null != portal)
				{
				    portal.Open(HandleEnterDone, PrepareEnterWar);
				    portal.SetTransReady(true);
				    portal.Transfer(PveTeamSys.Instance.GetPlayer().gameObject);
				}
			}
		}
		else
		{
			TimerSys.Instance.AddTimerEventByLeftTime(delegate()
            {
            	HandleMembersEnterWar(index);
            }, 1);
		}
	}

	/// <summary>
	/// The return point is the portal's destination position, not the actual position. Unused
	/// assets are unloaded and a collection is forced before the level is entered.
	/// </summary>
	private void PrepareEnterWar()
	{
		m_currentState = EnumRunningState.ERS_NotInScene;
		TortaDorWindowMgr.Instance.ReturnToMainCity();
		OpenLoadingWin();
		m_enterBeforePos = m_destinationPos;
		m_enterBeforeEuler = SceneManager.Instance.m_selfGB.transform.localEulerAngles;
		EventSys.Instance.AddEventNow(EEventType.SelfLeaveScene, PveTeamDataMgr.Instance.IsLeader(), null);

		Resources.UnloadUnusedAssets();
		GC.Collect();
		EnterLevel();
	}

	private void HandleEnterDone()
	{
		CPortal portal = GetCurrentPortal();
		if(null != portal)
		{
			portal.Close();
		}
		
		CloseLoadingWin();


		// The player's position is captured now and applied again one frame later, undoing any
		// move made during that frame.
		Vector3 temp = PveTeamSys.Instance.GetPlayer().transform.position;

		
		TimerSys.Instance.AddFrameEvtByLeftFrame(delegate()
        {
        	PveTeamSys.Instance.GetPlayer().transform.position = temp;
        }, 1);
	}

    /// <summary>
    /// Hides chat and tooltips, then shows the loading window.
    /// </summary>
    public void OpenLoadingWin()
	{
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.chat_ui_window, false);
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.ToolTips_ui_window, false);
		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.loading_ui_window, true, 2);
	}

    /// <summary>
    /// The loading window is not closed here; the PveTeamSys_LoadingDone event is raised instead.
    /// </summary>
    public void CloseLoadingWin()
	{
		EventSys.Instance.AddEvent(EEventType.PveTeamSys_LoadingDone, null, null);
	}

	float m_lastUpdateTime = 0;
	public void Update()
	{
	    // For example, with the last run at 5.0, a call at 5.05 returns early and a call at 5.1
	    // runs and stores 5.1.
	    if(GameRoot.m_gameTime - m_lastUpdateTime < M_UPDATE_OFFSET_TIME)
			return;

		m_lastUpdateTime = GameRoot.m_gameTime;

		if(null != PveTeamSys.Instance && PveTeamSys.Instance.CheckISPveTeam())
		{
		    if(null != m_currentWar && m_currentWar.m_running)
		    {
		    	m_currentWar.Update();
		    }


			if(CheckInRunningMap())
			{
				// Non-leaders and rejoining players get (false, false). The leader gets (false,
				// true) while the chat, my-team or result window is open, and (true, true)
				// otherwise.
				if(!PveTeamDataMgr.Instance.IsLeader() || m_reback)
				{
					EventSys.Instance.AddEvent(EEventType.UI_Msg_HandeJoyStickStat, false, false);
				}
				else
				{
					if(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.chat_ui_window) 
						|| TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.pve_team_myteam_ui_window)
						|| TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.pve_team_result_ui_window))
					{
						EventSys.Instance.AddEvent(EEventType.UI_Msg_HandeJoyStickStat, false, true);
					}
					else
					{
						EventSys.Instance.AddEvent(EEventType.UI_Msg_HandeJoyStickStat, true, true);
					}
				}
			}

			CheckAutoOperation();
			CheckReachDestination();
		}

		
	}

	/// <summary>
	/// On the running map the camera distance comes from the running row, and in a war from the
	/// current task's cameraheight; 10 is used when the row or the task is missing.
	/// </summary>
	public float GetCameraDistance()
	{
	    if (CheckInRunningMap())
	    {
	        ResPveTeamRunning resPveteamrunning = GetPveTeamRunning();
	        if (resPveteamrunning != null)
	            return resPveteamrunning.camera;
	        else
	            return 10f;

	    }
	    else
	    {
	        PveTeamTaskData.PveTeamTaskItem task = PveTeamTaskData.Instance.GetCurrentTask();
	        if (null != task)
	            return task.m_taskData.cameraheight;
	    }
	    return 10f;
	}

	/// <summary>
	/// True in team PvE when there is no war or the war is not in its war scene. Within team PvE
	/// this is the opposite of CheckInWarMap, and outside team PvE both are false.
	/// </summary>
	public bool CheckInRunningMap()
	{
		if(PveTeamSys.Instance.CheckISPveTeam())
		{
		    if(null != m_currentWar)
			{
				if(m_currentWar.m_inWarScene)
				{
				}
				else
				{
					return true;
				}
			}
			else
			{
				return true;
			}
		}

		return false;
	}

	public bool CheckInWarMap()
	{
		if(PveTeamSys.Instance.CheckISPveTeam())
		{
		    if(null != m_currentWar && m_currentWar.m_inWarScene)
		    {
		    	return true;
		    }
		}

		return false;
	}

	/// <summary>
	/// Spawns one NPC per entry in the position dictionary. m_npcName ends up as the name of the
	/// last entry enumerated that has a resource row, and later tips use that name.
	/// </summary>
	public void CreateNPC()
	{
   		Dictionary<int, CPveMemberPosMgr.CMembersPos> dic = m_memberPosMgr.GetNpcPosDic();
   		
   		ResNPC resData = null;
   		SceneObject npcObject = null;
   		Transform tranform = null;
   		foreach(KeyValuePair<int, CPveMemberPosMgr.CMembersPos> item in dic)
   		{
   		    resData = ResourceSys.Instance.GetEntry<ResNPCList>(item.Key) as ResNPC;
   		    if(null != resData)
   		    {
   		        m_npcName = resData.name;
   		        npcObject = SceneManager.Instance.CreateNPC(item.Key);
   		        if(null != npcObject)
   		        {
   		        	tranform = npcObject.transform;
   		        	if(null != tranform)
   		        	{
   		        		tranform.localPosition = item.Value.m_pos;
   		        		tranform.localEulerAngles = item.Value.m_euler;
   		        	}
   		        }
   		    }
   		}

        EventSys.Instance.AddEventNow(EEventType.PveTeamSys_UpdateTaskInfo, null, null);
	}

	private void HandleNpcClickEvt(SceneObjectType type, long id)
	{
		// The leader's click counts only for NPCs in the position dictionary (id cast to int). It
		// runs to the NPC when all wars are done or the current task index is 0, and otherwise
		// shows a tip.
		if(PveTeamDataMgr.Instance.IsLeader() && m_memberPosMgr.GetNpcPosDic().ContainsKey((int)id) )
		{
			if(PveTeamTaskData.Instance.CheckAllWarDone() ||
				PveTeamTaskData.Instance.GetCurrentTask().m_index == 0)
			{
				RunningToNext();
			}
			else
			{
				WindowRoot.ShowTips(193164);
			}
		}
	}

	private void HandleAtNPCPlace()
	{
		// All wars done ends the task. At index 0 a countdown confirmation opens, where both the
		// OK and the no callback accept the task and the no callback also closes the window. Any
		// other case does nothing.
		if(PveTeamDataMgr.Instance.IsLeader())
    	{
    		bool needOpenWindow = false;
    		int textID = 0;
		    if (PveTeamTaskData.Instance.CheckAllWarDone())//is finish
		    {
		    	HandleFinishTask();
		    }
		    else if (PveTeamTaskData.Instance.GetCurrentTask().m_index == 0)//is start
		    {
		    	textID = 193142;
		    	HandleErrorWindow.m_okCallBack = delegate(object o1, object o2)
		    	{
		    		HandleAcceptTask();
		    	};
		    	HandleErrorWindow.m_noCallBack = delegate(object o1, object o2)
		    	{
		    		HandleAcceptTask();
		    		TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, false);
		    	};
		    	needOpenWindow = true;
		    }
		    
		    if(needOpenWindow)
		    {
		    	// One constant sets both the countdown and the first text, and the countdown
		    	// callback rebuilds the text from the remaining m_countdown, so the dialog shows a
		    	// live count.
		    	HandleErrorWindow.m_contentStr = TextData.GetText(textID, PveTeamDataMgr.Instance.GetDiffculityStr(), ((int)ConstantsData.GetValue(810921)).ToString());
		        TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.error_ui_window, true);
		        HandleErrorWindow.m_countdown = (int)ConstantsData.GetValue(810921);
		        HandleErrorWindow.m_CountDownCB = delegate(object o1, object o2)
		        {
		            HandleErrorWindow.m_contentStr = TextData.GetText(textID, PveTeamDataMgr.Instance.GetDiffculityStr(), HandleErrorWindow.m_countdown.ToString()); ;
		            EventSys.Instance.AddEventNow(EEventType.UI_Msg_RefreshErrorContent, null, null);
		        };
		    }
    	}
	}

	/// <summary>
	/// Idle time in 0.1 s steps, used by CheckAutoOperation and reset whenever a task is accepted
	/// or the self object spawns.
	/// </summary>
	float m_unOpreteTime = 0;


	/// <summary>
	/// The leader applies the accept locally, starts running and then sends ETM_AcceptTask, which
	/// makes members run HandleMemberAcceptTask through HandleMemberSync.
	/// </summary>
	private void HandleAcceptTask()
	{
		m_unOpreteTime = 0;
    	HandleMemberAcceptTask();
    	RunningToNext();
		EventSys.Instance.AddEventNow(EEventType.PveTeamSys_LeaderSync,PveTeamSys.EnumTeamMessage.ETM_AcceptTask);
	}

	private void HandleMemberAcceptTask()
	{
		PveTeamTaskData.PveTeamTaskItem task = PveTeamTaskData.Instance.GetCurrentTask();
    	if(null == task)
    		return;

    	// A task ID of 0 is marked a success at once. The destination is then worked out again and
    	// the state returns to ReadyRun, which turns the arrival check back on.
    	if(task.m_taskID == 0)
    	{
    		task.m_status = PveTeamTaskData.EnumPveTeamTaskStatus.EPTS_Success;
    	}

    	InitDestinationPos();
    	WindowRoot.ShowTips(TextData.GetText(193125, PveTeamDataMgr.Instance.GetDiffculityStr()));

    	m_currentState = EnumRunningState.ERS_ReadyRun;

    	EventSys.Instance.AddEventNow(EEventType.PveTeamSys_UpdateTaskInfo, null, null);
	}


	private void HandleFinishTask()
	{
    	PveTeamSys.Instance.HandleFinishTask();
	}

	/// <summary>
	/// Whenever the self object stands still in a moving state, 0.1 is added per tick, and
	/// RunningToNext fires once the constant is reached; if it were 3, thirty still ticks would
	/// trigger it. The timer is not reset on firing, so the request repeats every tick until the
	/// object moves.
	/// </summary>
	private void CheckAutoOperation()
	{
	    if (m_reback)
	        return;
		if (((int)m_currentState == (int)EnumRunningState.ERS_ReadyRun) ||( m_currentState == EnumRunningState.ERS_RunningToTarget) || (m_currentState == EnumRunningState.ERS_RunningToChangeMapDoor))
		{
			if(null != m_sceneSelfObject && !m_sceneSelfObject.CheckIsMove())
			{
				m_unOpreteTime += M_UPDATE_OFFSET_TIME;
				if (m_unOpreteTime >= ConstantsData.GetValue(810921))
				{
					RunningToNext();
				}
			}
			else
			{
				m_unOpreteTime = 0;
			}
		}
	}

	private void HandleSelfInRunningMap(GameObject gb)
	{
		// Restores the post-war position first, then caches the self object, replaces its shadow,
		// resets idle time and rebuilds the destination and war before the state is set.
		HandleEnterSceneDone();
		m_sceneSelfGB = gb;
	    if (null != m_sceneSelfGB)
		{
	        m_sceneSelfObject = m_sceneSelfGB.GetComponent<SceneObject>();
		}
	    ReplaceShadow(gb);
		m_unOpreteTime = 0;
	    
		GameState.SetLevelStateType(GameState.ELevelStateType.Level_InWaitArea, true);
	
		InitDestinationPos();
		InitCurrentWar();

		if(m_currentState != EnumRunningState.ERS_RunningToChangeMapDoor)
		{
			m_currentState = EnumRunningState.ERS_ReadyRun;
		}
		
		CloseLoadingWin();


		if(m_reback)
		{
			PveTeamSys.Instance.CheckNeedRebackToWar();
		}
		else
		{
			// A non-leader's first arrival on this map also checks whether to rejoin a running
			// war.
			if(m_firstInThisMap && !PveTeamDataMgr.Instance.IsLeader())
			{
				PveTeamSys.Instance.CheckNeedRebackToWar();
				m_firstInThisMap = false;
			}
		}


		// Past the first task, the run starts by itself after 5 frames; at index 0 the leader must
		// reach and click the NPC.
		if(PveTeamTaskData.Instance.GetCurrentTask().m_index > 0)
		{
			TimerSys.Instance.AddFrameEvtByLeftFrame(delegate()
	        {
	            RunningToNext();
	        }, 5);
		}

		CheckShowLevelTips();
		InitPlayerGB();
	}
	
	private void InitPlayerGB()
	{
		// Calls HandleMeshDisappear with 2 and then with 1, and with a visible mount equipped also
		// hides the weaponNodeLeft node.
		if(null != PveTeamSys.Instance.GetPlayer() 
		        && null != PveTeamSys.Instance.GetPlayer().m_fightLogic)
	    {

			PveTeamSys.Instance.GetPlayer().m_fightLogic.HandleMeshDisappear(true, 2);
			PveTeamSys.Instance.GetPlayer().m_fightLogic.HandleMeshDisappear(true, 1);

	        if (MountSys.Instance.m_equipMount && !MountSys.Instance.IsHideSelfHorse())
	        {
		        Transform trans = TortaDorUITools.GetTrans(PveTeamSys.Instance.GetPlayer().transform,"weaponNodeLeft");
		        if(null != trans)
		        {
		        	NGUITools.SetActive(trans.gameObject, false);
		        }
	        }
	    }
	}

	
	/// <summary>
	/// Swaps any existing child named "shadow" for a new instance at local zero and 0.1 scale;
	/// Object.Destroy removes the old one at the end of the frame.
	/// </summary>
	public void ReplaceShadow(GameObject gb)
	{
		if(null != gb)
		{
			Transform shadow = TortaDorUITools.GetTrans(gb.transform, "shadow");
			if(null != shadow)
			{
				Object.Destroy(shadow.gameObject);
			}
			
			GameObject instance = ResourceMgr.GetInstantiateAsset(RessType.RT_MapElement, "shadow", RessStorgeType.RST_Never, true) as GameObject;
			if (null != instance)
			{
				Transform trans = instance.transform;
				trans.name = "shadow";
				trans.parent = gb.transform;
				trans.localPosition = Vector3.zero;
				trans.localScale = Vector3.one * 0.1f;
				instance.SetActive(true);
			}
		}
	}

	/// <summary>
	/// For a nonzero task ID the matching portal becomes the destination, not yet ready to
	/// transfer, opened with callbacks for the leader and closed for members, and every other
	/// portal is closed. When nothing matches, the old destination stays. For ID 0 the last NPC
	/// position enumerated is used.
	/// </summary>
	private void InitDestinationPos()
	{
		int id = GetCurrentID();
		if(id != 0)
		{
			foreach(KeyValuePair<int, CPortal> item in m_runningMapPortal)
			{
				if(item.Key == id)
				{
					item.Value.SetTransReady(false);
					if(PveTeamDataMgr.Instance.IsLeader())
					{
						item.Value.Open(HandleEnterDone, PrepareEnterWar);
					}
					else
					{
						item.Value.Close();
					}

					m_destinationPos = item.Value.transform.position;
				}
				else
				{
					item.Value.Close();
				}
			}
		}
		else
		{
			Dictionary<int, CPveMemberPosMgr.CMembersPos> dic = m_memberPosMgr.GetNpcPosDic();
			foreach(KeyValuePair<int, CPveMemberPosMgr.CMembersPos> item in dic)
			{
				m_destinationPos = item.Value.m_pos;
			}
		}
		

	}

	/// <summary>
	/// Only the endless and boss stage types get a war singleton. Any other type leaves
	/// m_currentWar null, so CheckInRunningMap stays true and arriving at a portal does not start a
	/// battle.
	/// </summary>
	public void InitCurrentWar()
	{
	    int id = GetCurrentWarID();
	    if (null != m_currentWar)
	    {
	        m_currentWar.Clear();
	    }
	    m_currentWar = null;

		ResPveTeamMap data = (ResPveTeamMap)ResourceSys.Instance.GetEntry<ResPveTeamMapList>(id);
		if(null != data)
		{
			switch(data.stagetype)
			{
			case (int)PveTeamTaskData.StageType.STAGETYPE_ENDLESS://净世
			    m_currentWar = PveTeamAnnihilation.Instance;
			    break;
			case (int)PveTeamTaskData.StageType.STAGETYPE_BOSS://布袋，魔怪首脑
			    m_currentWar = PveTeamBoss.Instance;
			    break;
			}

            if(null != m_currentWar)
			    m_currentWar.Init(id);
		}
	}

	/// <summary>
	/// With a door, the state and destination switch to it, the door is activated, and the leader's
	/// door callback performs the change. Without a door the switch happens at once, and only when
	/// needEnter is set.
	/// </summary>
	private void InitChangeMap(bool needEnter)
	{
		System.Action callback = null;



		if(null != m_changeMapDoor)
		{
		    m_currentState = EnumRunningState.ERS_RunningToChangeMapDoor;
		    m_destinationPos = m_changeMapDoor.transform.position;
			m_changeMapDoor.Init(true);
			m_changeMapDoor.SetActive(true);

			if(PveTeamDataMgr.Instance.IsLeader())
			{
				callback = delegate()
		        {
		            HandleChangeMap(true);
		        };
				m_changeMapDoor.SetCallBack(callback);
			}
			if(needEnter)
			{
				HandleEnterScene();
			}
		}
		else if(needEnter)
		{
			HandleChangeMap(false);
		}
	}

	
	public void HandleChangeMap(bool selfLeave)
	{
    	m_currentState = EnumRunningState.ERS_NotInScene;
    	// Sends ETM_ChangeMap and SelfLeaveScene; members run this with true too when they receive
    	// that message.
    	if(selfLeave)
    	{
    		EventSys.Instance.AddEventNow(EEventType.PveTeamSys_LeaderSync,PveTeamSys.EnumTeamMessage.ETM_ChangeMap);
    		EventSys.Instance.AddEventNow(EEventType.SelfLeaveScene, null, null);
    	}

        GameRoot.GetGameSystem<EventSys>().AddEventNow(EEventType.ChangeGameStateForce, EGameStateType.GameState, GetRunningMapName());
        
        // The map name and scene ID are recorded after the forced state change, so the next
        // Enter's compare matches and enters the scene directly.
        m_currentMapName = GetRunningMapName();
        m_currentMapID = GetRunningMapSceenID();
	}

	private float m_lastCheckReachTime = 0;
	
	/// <summary>
	/// Leader only, while in ReadyRun or RunningToTarget, at most every 0.3 s. Reaching counts at a
	/// Get2DDistance of 1 or less along the y axle option, so a distance of exactly 1 already
	/// arrives.
	/// </summary>
	private void CheckReachDestination()
	{
		if(PveTeamDataMgr.Instance.IsLeader())
    	{
		    if ((int)m_currentState == (int)EnumRunningState.ERS_ReadyRun
				|| m_currentState == EnumRunningState.ERS_RunningToTarget)
		    {
		        
		        if (m_sceneSelfGB != null)
		        {
		            if (GameRoot.m_gameTime - m_lastCheckReachTime >= m_checkOffsetTime)
		            {
		                m_lastCheckReachTime = GameRoot.m_gameTime;
		                
						if (TortaDorTools.Get2DDistance(m_sceneSelfGB.transform.position, m_destinationPos, TortaDorTools.AxleType.y ) <= 1f)
			            {
			                HandleReachDestination();
			            }
		            }
		        }

		    }
	    }
	}


	private void HandleReachDestination()
	{
		// Auto-move stops first. Task ID 0 moves to FinishTask or ReqTask and opens the NPC
		// handling, a portal leg with a war moves to AtPlace and starts the battle, and a portal
		// leg without a war keeps its state and keeps being checked.
		EventSys.Instance.AddEventNow(EEventType.PveTeamSys_AutoMove, false);


		if(0 == GetCurrentID())
		{
			if(PveTeamTaskData.Instance.CheckAllWarDone())
			{
				m_currentState = EnumRunningState.ERS_FinishTask;
				HandleAtNPCPlace();
			}
			else
			{
				m_currentState = EnumRunningState.ERS_ReqTask;
				HandleAtNPCPlace();
			}
		}
		else
		{
			if(null != m_currentWar)
			{	
				m_currentState = EnumRunningState.ERS_AtPlace;
				PveTeamSys.Instance.HandleLeaderStartBattle();
			}
		}

	}
	
	private void HandleMemberSync(PveTeamSys.EnumTeamMessage type, string msg)
	{
		switch(type)
		{
		case PveTeamSys.EnumTeamMessage.ETM_AcceptTask:
			HandleMemberAcceptTask();
			break;
		case PveTeamSys.EnumTeamMessage.ETM_ExitLevel:
			// Exiting the level is ignored when the player is no longer in team PvE.
			if(PveTeamSys.Instance.CheckISPveTeam())
			{
				ExitLevel(true);
    			TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.pve_team_result_ui_window, false);
			}
			break;
		case PveTeamSys.EnumTeamMessage.ETM_ChangeMap:
			HandleChangeMap(true);
			break;
		case PveTeamSys.EnumTeamMessage.ETM_LevelStatus:
			PveTeamTaskData.Instance.SyncMemberLevelStatus(msg);
			break;
		}
	}

	public string GetScoreStr()
	{
		if(null == m_currentWar)
			return "";
		return m_currentWar.GetScoreStr();
	}

	/// <summary>
	/// Writes the return point in the field order x, z, y, with x and z multiplied by 100 and cut
	/// toward zero: (12.5, 3.7, 6.25) gives x 1250, y 625, z 3.
	/// </summary>
	public tortador.SCActivityViewEnterNotify InitMyTeamPos(tortador.SCActivityViewEnterNotify data)
	{
		if(null != data && m_enterBeforePos != Vector3.zero)
		{
			data.x = (int)(m_enterBeforePos.x * 100);
			data.y = (int)(m_enterBeforePos.z * 100);
			data.z = (int)(m_enterBeforePos.y);
		}
		return data;
	}
	/// <summary>
	/// On becoming leader, the destination is rebuilt so the portal gets the leader's callbacks,
	/// the door callback is attached again, and after one frame running starts if still on the
	/// running map.
	/// </summary>
	private void HandleSelfBeLeader()
	{
		InitDestinationPos();

		if(m_currentState == EnumRunningState.ERS_RunningToChangeMapDoor 
			&& null != m_changeMapDoor)
		{
			System.Action callback = delegate()
            {
                HandleChangeMap(true);
            };
			m_changeMapDoor.SetCallBack(callback);
		}
		TimerSys.Instance.AddFrameEvtByLeftFrame(delegate()
        {
            if(CheckInRunningMap())
            {
        		RunningToNext();
        	}
        }, 1);
	}

	/// <summary>
	/// Set by ExitLevel and consumed once by CheckShowLevelTips on the next spawn.
	/// </summary>
	private bool m_showLevelTips = false;
	/// <summary>
	/// With all wars done the tip names the last NPC spawned; otherwise it shows the last finished
	/// task's index and the next one, so index 2 gives "2" and "3".
	/// </summary>
	private void CheckShowLevelTips()
	{
		if(m_showLevelTips)
		{
			m_showLevelTips = false;
			if(PveTeamTaskData.Instance.CheckAllWarDone())
			{
                
                WindowRoot.ShowTips(TextData.GetText(193188, m_npcName));
			}
			else
			{
				PveTeamTaskData.PveTeamTaskItem lastTask = PveTeamTaskData.Instance.GetLastOverTask();
				if(null != lastTask)
				{
                    WindowRoot.ShowTips(TextData.GetText(193184, lastTask.m_index.ToString(), (lastTask.m_index+1).ToString()));
				}
			}
		}
	}

	public void CheckResetPosition(GameObject gb)
	{
		// The object is put on the last finished task's portal only when that task's running row
		// belongs to the scene ID now loaded.
		PveTeamTaskData.PveTeamTaskItem task = PveTeamTaskData.Instance.GetLastOverTask();
	    if(null != gb && null != task)
    	{
    	    ResPveTeamRunningID res_id = new ResPveTeamRunningID(task.m_mapID, PveTeamDataMgr.Instance.MyTeamInfo.difficul);
    	    ResPveTeamRunning runnin_level = ResourceSys.Instance.GetEntry<ResPveTeamRunningList>(res_id) as ResPveTeamRunning;
    	    if (runnin_level.screenid == m_currentMapID)
    	    {
    	        CPortal portal = GetPortalByID(task.m_taskID);
    	        if (null != portal)
    	        {
    	            gb.transform.position = portal.transform.position;
    	        }
    	    }
    	}
	}

}
