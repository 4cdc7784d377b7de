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
    /// Removes the handlers the system registered on the net and event systems.
    /// </summary>
    public virtual void Release()
    {
        GameRoot.RemoveHandle(this);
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
