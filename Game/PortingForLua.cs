/*
 * Static wrappers that let Lua scripts add components, shift bits, and start Animator, legacy
 * Animation or NGUI tween playback on a transform. The playback calls do nothing when the
 * component is missing, while the two component helpers create it.
 */
using UnityEngine;

/// <summary>
/// Engine and NGUI calls that Lua scripts reach through WrapSys.
/// </summary>
public class PortingForLua
{
    public static Camera GetOrAddCamera(Transform trans)
    {
        return TortaDorTools.GetOrAddComponent<Camera>(trans.gameObject);
    }

    public static UICamera GetOrAddUICamera(Transform trans)
    {
        return TortaDorTools.GetOrAddComponent<UICamera>(trans.gameObject);
    }

    public static int BinaryMoveLeft(int value, int count)
    {
        // C# uses only the low five bits of an int shift count, so a count of 33 shifts by 1; the
        // right shift keeps the sign, e.g. -8 >> 1 is -4.
        return value << count;
    }

    public static int BinaryMoveRight(int value, int count)
    {
        return value >> count;
    }

    public static void PlayAnimInAnimator(Transform trans, string name)
    {
        Animator animator = trans.GetComponent<Animator>();
        if (animator != null)
        {
            // Layer 0 at normalized time 0 restarts the state from its beginning, even while it is
            // already playing.
            animator.Play(name, 0, 0);
        }
    }

    /// <summary>
    /// Plays the default animation, then idle after it.
    /// </summary>
    public static void PlayAnimEndPlayIdle(Transform trans)
    {
        Animation anim = trans.GetComponent<Animation>();
        if (anim != null)
        {
            anim.Play();
            anim.PlayQueued("idle");
        }
    }

    public static void PlayTweensInChildren(Transform trans)
    {
        foreach (UITweener tween in trans.GetComponentsInChildren<UITweener>(true))
        {
            tween.ResetToBeginning();
            tween.PlayForward();
        }
    }

    public static void PlayAnimationByName(Transform trans, string ani)
    {
        Animation anim = trans.GetComponent<Animation>();
        if (anim != null)
        {
            anim.Play(ani);
        }
    }
}
