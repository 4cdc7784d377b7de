/*
 * Sets up the normal scene mode. After the base map data and the red-envelope setup, it builds a
 * fish-area trigger and, once the account level unlocks team dungeons, a team-area trigger, and
 * each trigger turns collider enter, stay and exit into events. It also shows or hides the portal
 * effect to match that unlock, and reopens the team window once after a completed team battle.
 */
using UnityEngine;
using LitJson;
using tools;

    public class CJuxianNomalType : CJuxianBaseType
    {
        public override void Init()
        {
            base.Init();
            HongbaoSys.instance.InitHongbao();

            // The fish trigger is a standalone object at a fixed world position and rotation, on
            // the Door layer, with a 5 by 5 by 10 box collider.
            GameObject fishTriggerObj = new GameObject("FishArea");
            Transform fishTriggerTrans = fishTriggerObj.transform;
            fishTriggerTrans.position = new Vector3(25.69f, 0f, 60.81f);
            fishTriggerTrans.rotation =  Quaternion.Euler( new Vector3(0f, -163f, 180f));
            fishTriggerObj.layer = LayerMask.NameToLayer("Door");
            BoxCollider fishBoxCollider = fishTriggerObj.AddComponent<BoxCollider>();
            fishBoxCollider.size = new Vector3(5f, 5f, 10f);
            AreaCollider fishAreaCollider = fishTriggerObj.AddComponent<AreaCollider>();
            fishAreaCollider.Init(AreaCollider.AreaColliderType.Normal, 1, fishBoxCollider, true);
            // Enter and stay both post the event with true and exit posts false, each passing on
            // the state value the collider supplies.
            fishAreaCollider.m_enterCB = delegate(int state)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.JUXIAN_Msg_PlayerFishArea, true, state);
            };
            fishAreaCollider.m_stayCB = delegate(int state)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.JUXIAN_Msg_PlayerFishArea, true, state);
            };
            fishAreaCollider.m_exitCB = delegate(int state)
            {
                GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.JUXIAN_Msg_PlayerFishArea, false, state);
            };

            // The team trigger and the effect object hang on the same level check, so the effect
            // is visible exactly when the team area exists.
            if (CAccMgr.Instance.Level >= OpenFunctionAdvanceSys.Instance.GetConditionLevelByFunction(EnumFunctionID.TeamFuben))
            {
                GameObject teamTriggerObj = new GameObject("TeamArea");
                Transform teamTriggerTrans = teamTriggerObj.transform;
                teamTriggerTrans.position = new Vector3(51.4f, 2f, 30.4f);
                teamTriggerObj.layer = LayerMask.NameToLayer("Door");
                BoxCollider teamBoxCollider = teamTriggerObj.AddComponent<BoxCollider>();
                teamBoxCollider.size = new Vector3(5f, 5f, 4f);
                AreaCollider teamAreaCollider = teamTriggerObj.AddComponent<AreaCollider>();
                teamAreaCollider.Init(AreaCollider.AreaColliderType.Normal, 2, teamBoxCollider, true);
                // These callbacks post the same event type as the fish area, so listeners receive
                // both areas through one event and tell them apart only by the state argument.
                teamAreaCollider.m_enterCB = delegate(int state)
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.JUXIAN_Msg_PlayerFishArea, true, state);
                };
                teamAreaCollider.m_stayCB = delegate(int state)
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.JUXIAN_Msg_PlayerFishArea, true, state);
                };
                teamAreaCollider.m_exitCB = delegate(int state)
                {
                    GameRoot.GetGameSystem<EventSys>().AddEvent(EEventType.JUXIAN_Msg_PlayerFishArea, false, state);
                };
                TortaDorTools.SetActive(GameObject.Find("fx_jxz_csm"), true);
            }
            else
            {
                TortaDorTools.SetActive(GameObject.Find("fx_jxz_csm"), false);
            }

            //pve team
            if (CTeamFuBenSys.Instance.m_BattleResult == BattleResult.BattleCompolete)
            {
                // Clearing the result before opening the window keeps it from reopening on the
                // next Init.
                CTeamFuBenSys.Instance.m_BattleResult = BattleResult.None;
                TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.juxianzhuang_team_ui_window, true);
            }
        }

    }
