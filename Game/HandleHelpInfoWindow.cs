/*
 * Displays help text that callers put in the static fields before opening. On open the title and
 * content labels are filled, and the content label's NGUI alignment is switched between left and
 * centre; the close_btn click closes the window.
 */
using UnityEngine;

/// <summary>
/// Help text: m_title and m_content, the content aligned by m_align. "close_btn" closes it.
/// </summary>
public class HandleHelpInfoWindow : WindowRoot
{
    public enum AlignType
    {
        Left,
        Center,
    }

    public static string m_title = "";
    public static string m_content = "";
    /// <summary>
    /// None of the statics is cleared on close, so opening again without setting them shows the
    /// previous title, content and alignment.
    /// </summary>
    public static AlignType m_align = AlignType.Left;

    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false);
        base.InitWindow(open, state);
        if (open)
        {
            SetLabel(GetTrans("title"), m_title);
            Transform content = GetTrans("content");
            SetLabel(content, m_content);
            UILabel label = content.GetComponent<UILabel>();
            if (label != null)
            {
                label.alignment = m_align == AlignType.Center ? NGUIText.Alignment.Center : NGUIText.Alignment.Left;
            }
        }
    }

    protected override void HandleWidgetClick(GameObject gb)
    {
        if (!CheckBtnCanClick(gb)) return;
        base.HandleWidgetClick(gb);
        if (gb.name == "close_btn")
        {
            InitWindow(false, CLOSE_STATE);
        }
    }
}
