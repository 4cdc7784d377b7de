/*
 * Pairs a behaviour type with an optional completion callback; defaults None.
 */
using System;
class ExcuteObject
{
    public Action cb;
    public SceneObjectBehaviorType type;
    public ExcuteObject()
    {
        cb = null;
        type = SceneObjectBehaviorType.None;
    }
}
