/*
 * Reports itself as EGameStateType.CreateCharacterState; Enter forces a garbage collection,
 * preloads player sounds and sets up main-city scene sounds, all before the base Enter runs.
 */
using System;
using UnityEngine;

public class CreateCharacterState : BaseGameState
{
    public override void Init()
    {
        base.Init();
    }
    
    public override void Enter()
    {
        System.GC.Collect();
        CPreloadSys.Instance.PreLoadPlayerSounds(103, false);
        SoundManager.instance.InitSounds(EnumSceneType.EST_MainCity);

        base.Enter();
    }
    
    public override void Leave()
    {
        base.Leave();
    }
    
    public override EGameStateType GetStateType()
    {
        return EGameStateType.CreateCharacterState;
    }
}
