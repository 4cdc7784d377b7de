/*
 * Opens or closes a window through the shared camera and base window setup; the detail step it
 * runs on opening does nothing.
 */
using UnityEngine;

public class HandleSpecialWindow : WindowRoot
{
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open, false,1040, false);

        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetial();
        }
    }

    void InitWindowDetial()
    {

    }

}
