/*
 * Runs the boss-end stage. Every entry raises PVEBossAddAtrrBuff. Only an arrival from BossWait
 * also posts the GuardSingOver top message and queues two cut-scene steps on CCutSceneTimer: the
 * boss stand-up first, then hiding the kneel effect and raising PVEBossCrazyBeforeHandle.
 */
using UnityEngine;
public class PVEBossEndState : PVEBaseGameState
{
    public DataPool m_data = new DataPool();

    public override void OnEnter(PVEGameStateType leaveType = PVEGameStateType.None)
    {
        base.OnEnter(leaveType);
        // A fresh DataPool on each entry resets m_delayTime to 0 and m_skip to false, so the first
        // cut-scene step below is queued with no delay.
        m_data = new DataPool();

        EventSys.Instance.AddEvent(EEventType.PVEBossAddAtrrBuff, null);
        if(leaveType == PVEGameStateType.BossWait)
        {
            PlayUI();
            PlayAnimal();
        }
    }

    public override void OnLeave()
    {
        base.OnLeave();
    }

    public override void OnUpdate()
    {
        base.OnUpdate();
    }

    void PlayAnimal()
    {
        PlayCutScene();
    }
    void PlayUI()
    {
        EventSys.Instance.AddEvent(EEventType.UI_Msg_UpdatePVETopMsg, CPVESys.Instance.GetFightUITopMsg(PVEDataManager.TopMsgType.GuardSingOver));
    }

    void PlayCutScene()
    {
        HandleCutSceneSkip1();
    }

    void HandleCutSceneSkip1()
    {
        // The delay is taken from m_delayTime, which is 0 here after the reset in OnEnter. When
        // m_skip is set, both steps are queued with delay 0.
        CCutSceneTimer.instance.AddCutSceneTimerData(new CutSceneTimeDate(HandleCutSceneSkip1BossStandUp, GameRoot.m_gameTime, m_data.m_skip ? 0 : m_data.m_delayTime));

        // The second step gets delay 1, counted from the same GameRoot.m_gameTime start as the
        // first.
        m_data.m_delayTime = 1;
        CCutSceneTimer.instance.AddCutSceneTimerData(new CutSceneTimeDate(HandleCutSceneSkip1FXFly, GameRoot.m_gameTime, m_data.m_skip ? 0 : m_data.m_delayTime));
    }

    void HandleCutSceneSkip1FXFly()
    {
        CloseKneelZoneFx();
        EventSys.Instance.AddEvent(EEventType.PVEBossCrazyBeforeHandle, null);
    }

    void HandleCutSceneSkip1BossStandUp()
    {
        EventSys.Instance.AddEvent(EEventType.PVEBossStandUp, null);
    }

    void CloseKneelZoneFx()
    {
        ///boss站立原地播放分割动画
        GameObject fx = GameObject.Find(PVEDataManager.BossKneelFXName);
        // If no object with the kneel effect's name exists, there is nothing to hide and the step
        // just raises its event.
        if (fx != null)
        {
            TortaDorTools.SetActive(fx, false);
        }
    }

    public override PVEGameStateType GetStateType()
    {
        return PVEGameStateType.BossEnd;
    }

    public class DataPool
    {
        public bool m_skip = false;
        public float m_delayTime = 0;
    }
}
