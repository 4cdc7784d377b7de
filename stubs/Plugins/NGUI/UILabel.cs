// Stand-in for NGUI's UILabel (not NGUI): keeps its text and settings; a resizing label takes its
// measured size (NGUIText's fixed glyph width).
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

    public int fontSize = 20;
    public int spacingX;
    public int spacingY;
    public int maxLineCount;
    public bool multiLine = true;
    public NGUIText.Alignment alignment = NGUIText.Alignment.Automatic;
    public Font trueTypeFont;
    public UIFont bitmapFont;
    public bool applyGradient;
    public Color gradientTop = Color.white;
    public Color gradientBottom = Color.white;

    Overflow mOverflow = Overflow.ShrinkContent;
    string mText = "";

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; Fit(); }
    }

    public Overflow overflowMethod { get { return mOverflow; } set { mOverflow = value; Fit(); } }

    public Vector2 printedSize { get { Fit(); string s; NGUIText.WrapText(mText, out s); return NGUIText.CalculatePrintedSize(s); } }

    public override void SetDimensions(int w, int h) { base.SetDimensions(w, h); Fit(); }

    // Sets NGUIText up for this label (as NGUI does) and resizes a resizing label to its text.
    void Fit()
    {
        NGUIText.Update(this);
        if (mOverflow != Overflow.ResizeFreely && mOverflow != Overflow.ResizeHeight) return;
        string s;
        NGUIText.WrapText(mText, out s);
        Vector2 size = NGUIText.CalculatePrintedSize(s);
        if (mOverflow == Overflow.ResizeFreely) mWidth = Mathf.Max(2, (int)size.x);
        mHeight = Mathf.Max(2, (int)size.y);
    }
}
