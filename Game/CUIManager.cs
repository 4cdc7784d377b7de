using System;
using System.Collections.Generic;

/// <summary>
/// Module-window manager of another version of the game; this one opens its screens through
/// TortaDorWindowMgr and has none of those modules, so nothing is closed or opened.
/// </summary>
public class CUIManager
{
    public static CUIManager Instance = new CUIManager();

    public void CloseModules(List<int> modules)
    {
    }

    // cb gets the opened window; with no such window it is not called.
    public void OpenWindow(RessType type, Action<object> cb)
    {
    }
}
