// Stand-in for NGUI's UIDragScrollView (not NGUI): names the scroll view a drag on its object would move.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;
}
