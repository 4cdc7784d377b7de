/*
 * Turns a server task response into client records: TaskData keeps unique finished ids and only
 * those accepted entries whose ids are not finished.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using tortador;
using zenrelin;

public class TaskStatus
{
	public Task m_task;
	public bool m_finished;
	public bool m_has;
	public TaskStatus(int id, bool finished)
	{
		// Because of the `as` cast, m_task is null whenever the looked-up entry is not a Task.
		m_task = ResourceSys.Instance.GetEntry<ResTaskList>(id) as Task;
		m_finished = finished;
		m_has = true;
	}
	public TaskStatus()
	{
		// m_has false marks an empty status that holds no task.
		m_has = false;
	}
}	
public class TaskData
{	
	public List<int> finished = new List<int>();
	public Dictionary<int, TaskStat> accepted = new Dictionary<int, TaskStat>();
	public TaskData(SCTaskInfoRsp data)
	{
		// On incomplete input, both collections stay empty but usable.
		if(data == null || data.finished == null || data.accepted == null)
		{
			UnityEngine.Debug.LogError("TaskSys init data is NULL!!!");
			return;
		}	
		foreach(int id in data.finished)
		{
			if(!finished.Contains(id))
			{
				finished.Add(id);
			}
		}
		// Accepted entries are added when absent from the dictionary; an id already present only
		// has its progress raised, never lowered.
		foreach(TaskStat TaskStat in data.accepted)
		{
			// The finished list is filled first, so an id in both lists is dropped, e.g. finished
			// [3] with accepted id 3.
			if(!finished.Contains(TaskStat.id))
			{
				if(accepted.ContainsKey(TaskStat.id))
				{
					if(TaskStat.progress > accepted[TaskStat.id].progress)
					{
						accepted[TaskStat.id].progress = TaskStat.progress;//更新进度
					}
				}
				else
				{
					accepted.Add(TaskStat.id, TaskStat);
				}
			}
		}		
	}
}
