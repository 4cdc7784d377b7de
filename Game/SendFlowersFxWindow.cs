/*
 * Shows a window that closes itself through a TimerSys callback two seconds after each open.
 */
using UnityEngine;
using tortador;

public class SendFlowersFxWindow : WindowRoot
{
    public override void InitWindow(bool open = true, int state = 0)
    {
        InitCamera(open);

        base.InitWindow(open, state);

        if (open)
        {
            InitWindowDetial();
        }
    }

    protected override void CreateWindow()
    {
        base.CreateWindow();
    }

    private void InitWindowDetial()
    {
        // Each open schedules its own close, so repeated opens queue separate timers.
        TimerSys.Instance.AddTimerEventByLeftTime(() => {

            InitWindow(false);

        }, 2.0f);
    }
}
