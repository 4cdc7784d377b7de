using UnityEngine;

/// <summary>
/// Base of the game's behaviours. The Unity messages are virtual here so subclasses override them
/// and still call the base; HandlePause is the game's own pause hook, empty by default.
/// </summary>
public class TortaDorMonoBehaviour : MonoBehaviour
{
    /// <summary>The event system, taken when the behaviour is made (some subclasses take it again).</summary>
    protected EventSys m_eventSystem = EventSys.Instance;

    protected virtual void Start() { }

    protected virtual void Update() { }

    protected virtual void LateUpdate() { }

    protected virtual void OnDisable() { }

    /// <summary>Set once Unity destroys the behaviour.</summary>
    protected bool m_hasDestory;

    protected virtual void OnDestroy() { m_hasDestory = true; }

    protected virtual void HandlePause(bool isPause) { }
}
