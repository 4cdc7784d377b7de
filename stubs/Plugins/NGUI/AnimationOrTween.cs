// Stand-in for NGUI's AnimationOrTween names (not NGUI): the play direction of a tween.
namespace AnimationOrTween
{
    public enum Direction { Reverse = -1, Toggle = 0, Forward = 1 }
}
