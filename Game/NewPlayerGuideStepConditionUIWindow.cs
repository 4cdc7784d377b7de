/*
 * Checks window state against params. Param 1 names a window enum, and None always passes. Param 0
 * mode 1 requires the window open, mode 2 requires it closed, and other modes fail. The event data
 * is passed along but never read.
 */
using UnityEngine;

// 界面开启/关闭判定
public class NewPlayerGuideStepConditionUIWindow : NewPlayerGuideStepCondition
{
    public override bool IsEligible(NewPlayerGuideStepConditionData npgtd)
    {
        return CheckParam(npgtd);
    }

    protected bool CheckParam(NewPlayerGuideStepConditionData npgtd)
    {
        TortaDorWindowEnum winEnum = GetEnumParam<TortaDorWindowEnum>(1);
        if (winEnum == TortaDorWindowEnum.None)
        {
            return true;
        }

        if (GetIntParam(0) == 1)
        {
            WindowRoot targetWindow;
            // The role base window is found directly by enum, bypassing the current-window lookup
            // used for every other window.
            if (winEnum == TortaDorWindowEnum.role_base_ui_window)
            {
                targetWindow = TortaDorWindowMgr.Instance.GetWindowRoot(winEnum);
                return !NullUtil.IsNull(targetWindow) && targetWindow.m_open;
            }

            bool isMainCity = false, isPopWindow = false;
            WindowRoot curWindow = TortaDorWindowMgr.Instance.GetCurWindowRoot(ref isMainCity, ref isPopWindow, 0);
            // A lua window named main_ui_window in param 2 counts as open whenever the manager
            // reports the main city as current.
            if (winEnum == TortaDorWindowEnum.luaWindow && GetStringParam(2) == "main_ui_window")
            {
                return isMainCity;
            }

            // Any other window passes only when it is the current window, its enum matches and it
            // is open.
            return !NullUtil.IsNull(curWindow) && winEnum == curWindow.m_currentWindowEnum && curWindow.m_open;
        }
        else if (GetIntParam(0) == 2)
        {
            // Param 2 is the window subtype. A window that can't be found fails rather than
            // counting as closed.
            string subType = GetStringParam(2);
            WindowRoot targetWindow = TortaDorWindowMgr.Instance.GetWindowRoot(winEnum, subType);
            if (NullUtil.IsNull(targetWindow))
            {
                return false;
            }
            return !targetWindow.m_open;
        }

        return false;
    }
}
