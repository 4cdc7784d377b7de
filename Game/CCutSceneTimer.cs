/*
 * Runs one-shot delayed callbacks for cut scenes. Callers queue CutSceneTimeDate entries, and each
 * system update fires and removes every entry whose delay has passed, measured against
 * GameRoot.m_gameTime.
 */
using System;
using System.Collections.Generic;

public class CCutSceneTimer : ISystem {

    public static CCutSceneTimer instance = null;

    public override void Init()
    {
        base.Init();
        instance = this;
        l_cutSceneTimeDateList.Clear();
    }
    public override void Reset()
    {
        base.Reset();
        // Pending entries are dropped without being invoked.
        l_cutSceneTimeDateList.Clear();
    }

    List<CutSceneTimeDate> l_cutSceneTimeDateList = new List<CutSceneTimeDate>() ;

    public void AddCutSceneTimerData(CutSceneTimeDate timeDate)
    {
        l_cutSceneTimeDateList.Add(timeDate);
    }

    public override void SysUpdate()
    {
        base.SysUpdate();
        for (int index = 0; index < l_cutSceneTimeDateList.Count; index++ )
        {
            // The entry fires only once the elapsed time is strictly greater than its delay. For
            // example, an entry with start 10 and left 2 fires on the first update after game time
            // passes 12.
            if (GameRoot.m_gameTime-l_cutSceneTimeDateList[index].f_startTime> l_cutSceneTimeDateList[index].f_leftTime)
            {
                try
                {
                    // An exception from the callback is swallowed, so the entry is still removed
                    // and later entries still run.
                    l_cutSceneTimeDateList[index].cb_callback();
                }
                catch(Exception)
                {
                 
                }
                l_cutSceneTimeDateList.Remove(l_cutSceneTimeDateList[index]);
                // Stepping back after a removal keeps the next entry, which has shifted into this
                // slot, from being skipped.
                index--;
            }
        }
    }
}
