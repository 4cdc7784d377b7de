using UnityEngine;

/// <summary>
/// Base of the game states. GameRoot keeps one of each type under gameStateRoot and switches them
/// through LoadingState.
/// </summary>
public class BaseGameState : MonoBehaviour
{
    /// <summary>
    /// Loading progress from 0 to 1 shown by the loading window.
    /// </summary>
    public static float m_progressValue;
    protected bool m_changeProgress;
    protected EventSys m_eventSys;

    public virtual void Init()
    {
    }

    /// <summary>
    /// Subclasses call this last, when the state is fully entered; it raises EnterStateFinish with
    /// the state type.
    /// </summary>
    public virtual void Enter()
    {
        Debug.Log("Enter state " + GetStateType());
        EventSys.Instance.AddEvent(EEventType.EnterStateFinish, GetStateType());
    }

    /// <summary>
    /// Called when the scene objects of the state are built (hub and prepare states).
    /// </summary>
    public virtual void EnterBase()
    {
    }

    /// <summary>
    /// Called as the state's level is left; the level's windows close with it.
    /// </summary>
    public virtual void Leave()
    {
        Debug.Log("Leave state " + GetStateType());
        TortaDorWindowMgr.Instance.CloseLevelWindows();
    }

    /// <summary>
    /// Leaving before the same level is entered again.
    /// </summary>
    protected virtual void LevelAgainLeave()
    {
    }

    public virtual void GameUpdate()
    {
    }

    public virtual void Reset()
    {
    }

    public void BaseReset()
    {
        Reset();
    }

    public virtual EGameStateType GetStateType()
    {
        return EGameStateType.StateNone;
    }

    public virtual string GetName()
    {
        return GetType().Name;
    }
}
