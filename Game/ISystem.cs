using UnityEngine;

/// <summary>
/// Base of every game system. GameRoot adds each one as a component on its own GameObject under
/// systemRoot and calls Init, SysUpdate, SysLateUpdate, BaseReset and Release in list order.
/// </summary>
public class ISystem : MonoBehaviour
{
    public virtual void Init()
    {
    }

    /// <summary>
    /// Back to the state after Init, on return to login. Objects are kept.
    /// </summary>
    public virtual void Reset()
    {
    }

    public void BaseReset()
    {
        Reset();
    }

    /// <summary>
    /// Keeps the system's handlers: LoginAuthSys releases itself on entering and still takes the
    /// next login and the in-game OpenCreateCharacterWindow.
    /// </summary>
    public virtual void Release()
    {
    }

    public virtual void SysUpdate()
    {
    }

    public virtual void SysLateUpdate()
    {
    }

    public virtual string GetName()
    {
        return GetType().Name;
    }
}
