using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Xunit;
using UnityEngine;

/// <summary>Rules the callers rest on: event dispatch, the buff clear, the scene enter request, the gear tips and row names.</summary>
public class FaultTests
{
    // Leaving a battle clears the buffs: ClearBuff raises BuffClearFightLeave, whose own handler is
    // ClearBuff; the event is not dispatched again while it is being dispatched.
    [Fact]
    public void BattleExitClearsBuffsWithoutReenteringItsEvent()
    {
        SystemTests.WithGameRoot(() =>
        {
            CBuffSys buff = new GameObject("buffs").AddComponent<CBuffSys>();
            buff.InitBuff();
            int raised = 0;
            EventSys.Instance.AddHander(EEventType.BuffClearFightLeave, (id, p1, p2) => raised++);
            buff.ClearBuff();
            Assert.Equal(1, raised);
        });
    }

    // A handler that throws in SysUpdate leaves the later events of the queue for the next frame,
    // and each event is dispatched once.
    [Fact]
    public void ThrownHandlerLeavesLaterEventsDispatchedOnce()
    {
        EventSys prev = EventSys.Instance;
        EventSys ev = new GameObject("events").AddComponent<EventSys>();
        int thrown = 0, later = 0;
        ev.AddHander(EEventType.UI_Msg_RefreshMainUI, (id, p1, p2) => { thrown++; throw new InvalidOperationException(); });
        ev.AddHander(EEventType.SysResetEvt5AM, (id, p1, p2) => later++);
        ev.AddEvent(EEventType.UI_Msg_RefreshMainUI);
        ev.AddEvent(EEventType.SysResetEvt5AM);
        Assert.Throws<InvalidOperationException>(() => ev.SysUpdate());
        ev.SysUpdate();
        ev.SysUpdate();
        Assert.Equal(1, thrown);
        Assert.Equal(1, later);
        UnityEngine.Object.DestroyImmediate(ev.gameObject);
        EventSys.Instance = prev;
    }

    // The callers enter the world boss and the team wait by their SceneType values; the enter
    // request carries that scene number (SceneManager tests its own names for the same scenes).
    [Fact]
    public void SceneEnterRequestCarriesTheCallersSceneNumber()
    {
        HostTests.InMainCity((host, output) =>
        {
            var waiting = (System.Collections.IDictionary)typeof(CNetSys).GetField("m_dealers", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(CNetSys.Instance);
            foreach (SceneType scene in new[] { SceneType.WorldBoss, SceneType.PveTeamWait })
            {
                SceneManager.Instance.Enter(scene);
                int screen = -1;
                foreach (CDealerCBOP d in waiting.Values)
                    if (d.m_req.head.cmd == tortador.CS_CMD.CS_LOGIC_CMD_ENTER_VIEW) screen = d.m_req.body.viewEnterReq.screen;
                Assert.Equal((int)scene, screen);
                waiting.Clear();
            }
        });
    }

    // Worn gear, tagged 80 by the equipment screen, takes the equipment path of the tips: its
    // strengthen, wash and refine buttons show, and strengthen opens its screen with the gear.
    [Fact]
    public void WornGearTipsUpgradeOpensStrengthen()
    {
        HostTests.InMainCity((host, output) =>
        {
            // The role's worn knife, wrapped as WeaponMainUIWindow.OnEquipClicked wraps it.
            WeaponBagItem worn = new WeaponBagItem();
            worn.m_equip = new EquipData(809000, 1, 0);
            worn.m_type = 80;
            EquipTipsUIWindow.SetTipsInfo(worn);
            TortaDorWindowMgr.Instance.SetWindowStatus(TortaDorWindowEnum.equip_tips_ui_window, true);
            host.Frames(2);
            WindowRoot tips = TortaDorWindowMgr.Instance.GetWindowRoot(TortaDorWindowEnum.equip_tips_ui_window);
            foreach (string btn in new[] { "upgradebtn", "washbtn", "refinebtn" })
                Assert.True(tips.GetTrans(btn, true).gameObject.activeSelf, btn);
            host.Run("click UIRoot/equip_tips_ui_window/upgradebtn", output);
            host.Frames(2);
            Assert.True(TortaDorWindowMgr.Instance.CheckWindowOpen(TortaDorWindowEnum.qianghua_new_ui_window));
            Assert.Same(worn, QiangHuaNewUIWindow.m_item);
            Assert.Equal("", output.ToString());
        });
    }

    // Guild rows are named member_<rid>; a click on a part of a row finds the row by that prefix.
    [Fact]
    public void ClickedPartFindsItsRowByNamePrefix()
    {
        List<GameObject> before = EngineTests.SetupWorld();
        GameObject row = new GameObject("member_42");
        row.transform.parent = new GameObject("grid").transform;
        GameObject ico = new GameObject("ico");
        ico.transform.parent = row.transform;
        WindowRoot win = new GameObject("window").AddComponent<WindowRoot>();
        Assert.Equal("member_42", win.GetParTransName(ico, "member_"));
        Assert.Equal("", win.GetParTransName(ico, "approval_"));
        EngineTests.DestroyNewRoots(before);
    }
}
