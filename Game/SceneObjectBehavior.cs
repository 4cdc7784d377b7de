/*
 * Base for per-object behaviors. The owner sets m_so, and Init then copies its gameObject and
 * transform and resets the flags. Execute plays the animation mapped from m_behaviorType.
 * Subclasses set m_isEnd, often from IsAnimationStop in Update. Release drops the owner reference.
 */
using UnityEngine;

public abstract class SceneObjectBehavior
{
	public virtual void Init()
	{
		this.m_canExecute = true;
		this.m_isEnd = false;
		this.m_isLateUpdate = false;
		this.gameObject = this.m_so.gameObject;
		this.transform = this.m_so.transform;
	}

	public virtual void Release()
	{
		this.m_so = null;
	}

	public virtual void Execute()
	{
		this.PlayAnimation();
	}

	protected virtual void PlayAnimation()
	{
		Creature.CreatureGameState sceneObjectAnimType = SceneObjectBehaviorTypeUtil.GetSceneObjectAnimType(this.m_behaviorType);
		// Nothing plays when no animation is mapped, when the owner or its animation manager is
		// null, or when that state is already playing. A MountIdle on HorseID 4 plays the named
		// idle clip without a cross-fade. Every other case plays the mapped state at speed 1.
		if (sceneObjectAnimType != Creature.CreatureGameState.CGS_None && this.m_so != null && this.m_so.m_animMgr != null && this.m_so.m_animMgr.AnimState != sceneObjectAnimType)
		{
			int horseID = 0;
			if (this.m_so is SceneMount)
			{
				horseID = (this.m_so as SceneMount).HorseID;
			}
			if (this.m_behaviorType == SceneObjectBehaviorType.MountIdle && horseID == 4)
			{
				this.m_so.m_animMgr.PlayAnimatorNonCrossDur("idle", 1f, Creature.CreatureGameState.CGS_Idle);
			}
			else
			{
				this.m_so.m_animMgr.PlayAnimation(sceneObjectAnimType, 1f);
			}
		}
	}

	public virtual void Update()
	{
	}

	public bool IsAnimationStop()
	{
		return this.m_so.m_animMgr.IsStop(0f);
	}

	public virtual bool CanExecute()
	{
		return this.m_canExecute;
	}

	protected virtual void EndExecute()
	{
		this.m_isEnd = true;
	}

	public virtual void LastExcute()
	{
	}

	public virtual void ForceEndExecute()
	{
		this.EndExecute();
	}

	protected bool m_canExecute;

	public int m_priority;

	public bool m_isEnd;

	public bool m_isLateUpdate;

	public SceneObjectBehaviorType m_behaviorType;

	internal SceneObject m_so;

	protected GameObject gameObject;

	protected Transform transform;

	protected bool m_InWithout;
}
