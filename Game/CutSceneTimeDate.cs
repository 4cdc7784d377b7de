/// <summary>
/// Holds one pending timed callback: the game time it was queued at, its delay, and the delegate.
/// </summary>
public class CutSceneTimeDate{

    public float f_startTime;
    public float f_leftTime;
    public CallBack cb_callback;
    public CutSceneTimeDate(CallBack callBack,float startTime,float leftTime)
    {
        cb_callback = callBack;
        f_leftTime = leftTime;
        f_startTime = startTime;
    }
    public delegate void CallBack();
}
