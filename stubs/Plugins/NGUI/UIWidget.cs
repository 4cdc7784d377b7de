// Stand-in for NGUI's UIWidget (not NGUI): keeps size, depth, colour, pivot and anchors; draws nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

    public class AnchorPoint
    {
        public Transform target;
        public int absolute;
    }

    /// <summary>
    /// Anchors are only stored here. NGUI moves and sizes an anchored widget from its targets, and
    /// this stub never does.
    /// </summary>
    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint();

    public bool autoResizeBoxCollider;
    public Pivot pivot = Pivot.Center;
    public int depth;
    public Color color = Color.white;

    protected int mWidth = 100;
    protected int mHeight = 100;

    public int width { get { return mWidth; } set { SetDimensions(value, mHeight); } }
    public int height { get { return mHeight; } set { SetDimensions(mWidth, value); } }
    public float alpha { get { return color.a; } set { color.a = value; } }
    public Vector2 localSize { get { return new Vector2(width, height); } }

    public virtual void SetDimensions(int w, int h)
    {
        mWidth = w < 2 ? 2 : w;
        mHeight = h < 2 ? 2 : h;
        if (autoResizeBoxCollider)
        {
            var box = GetComponent<BoxCollider>();
            if (box != null) box.size = new Vector3(mWidth, mHeight, box.size.z);
        }
    }
}
