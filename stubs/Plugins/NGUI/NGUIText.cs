// Stand-in for NGUI's NGUIText (not NGUI): text measure and wrap with a fixed glyph width
// (half the font size for ASCII, the full size otherwise), colour tags not counted.
using System.Text;
using UnityEngine;

public static class NGUIText
{
    public enum Alignment { Automatic, Left, Center, Right, Justified }

    public static int fontSize = 20;
    public static int rectWidth = 1000000;
    public static int spacingX;
    public static int spacingY;
    public static int maxLines;

    internal static void Update(UILabel label)
    {
        fontSize = label.fontSize;
        spacingX = label.spacingX;
        spacingY = label.spacingY;
        maxLines = label.maxLineCount;
        rectWidth = label.overflowMethod == UILabel.Overflow.ResizeFreely ? 1000000 : label.width;
    }

    // Length of the colour/style tag at i, or 0.
    static int TagLength(string s, int i)
    {
        if (s[i] != '[') return 0;
        int end = s.IndexOf(']', i);
        if (end < 0 || end - i > 12) return 0;
        string t = s.Substring(i + 1, end - i - 1);
        if (t == "-" || t == "b" || t == "/b" || t == "i" || t == "/i" || t == "u" || t == "/u" || t == "s" || t == "/s"
            || t == "c" || t == "/c" || t == "sub" || t == "/sub" || t == "sup" || t == "/sup" || t == "/url" || t.StartsWith("url="))
            return t.Length + 2;
        if (t.Length != 6 && t.Length != 8) return 0;
        foreach (char c in t) if (!System.Uri.IsHexDigit(c)) return 0;
        return t.Length + 2;
    }

    static int GlyphWidth(char c) { return (c < 128 ? (fontSize + 1) / 2 : fontSize) + spacingX; }

    public static Vector2 CalculatePrintedSize(string text)
    {
        if (string.IsNullOrEmpty(text)) return Vector2.zero;
        int lines = 1, x = 0, maxX = 0;
        for (int i = 0; i < text.Length; ++i)
        {
            int tag = TagLength(text, i);
            if (tag > 0) { i += tag - 1; continue; }
            if (text[i] == '\n') { ++lines; x = 0; continue; }
            x += GlyphWidth(text[i]);
            if (x > maxX) maxX = x;
        }
        return new Vector2(maxX, lines * fontSize + (lines - 1) * spacingY);
    }

    public static bool WrapText(string text, out string finalText, bool keepCharCount = false)
    {
        var sb = new StringBuilder();
        int lines = 1, x = 0;
        bool fits = true;
        for (int i = 0; text != null && i < text.Length; ++i)
        {
            int tag = TagLength(text, i);
            if (tag > 0) { sb.Append(text, i, tag); i += tag - 1; continue; }
            char c = text[i];
            int w = c == '\n' ? 0 : GlyphWidth(c);
            // Any glyph that would overflow starts a new line here, whereas NGUI prefers to break
            // at the last space. A newline is also inserted even when keepCharCount is true, so
            // the character count can grow, unlike NGUI.
            if (c == '\n' || (x + w > rectWidth && x > 0))
            {
                if (maxLines > 0 && lines >= maxLines) { fits = false; break; }
                ++lines;
                x = 0;
                sb.Append('\n');
                if (c == '\n') continue;
            }
            x += w;
            sb.Append(c);
        }
        finalText = sb.ToString();
        return fits;
    }
}
