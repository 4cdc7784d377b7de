using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The other systems, which GameRoot.InitOhterSys adds and inits as the main city is entered.
public class InitTests
{
    [Fact]
    public void OtherSystemsAndAllStatesAreMadeAndInit()
    {
        // Tables are loaded on the first start in a process only; this is a start of its own.
        typeof(CLoadThread).GetField("m_hasInit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
        GameRoot game = GameStateTests.StartGame();
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        try
        {
            // A Lua system runs the Init of its Lua table, from the Lua file of its name.
            Directory.CreateDirectory(Application.persistentDataPath + "/Lua");
            File.WriteAllText(Application.persistentDataPath + "/Lua/PetSys.lua", "PetSys = { n = 0, Init = function() PetSys.n = PetSys.n + 1 end, Count = function() return PetSys.n end }");
            Console.SetOut(log);
            game.InitOhterSys();
            HostTests.Until(() => game.m_initSysDone, () => { StandInPlayer.RunFrame(); System.Threading.Thread.Sleep(10); });
            Console.SetOut(console);
            // An Init that throws stops the coroutine before m_initSysDone and logs "Exception:".
            Assert.True(game.m_initSysDone);
            Assert.DoesNotContain("Exception", log.ToString());
            // Every system class is registered, but the platform-only ones and those GameRoot never adds.
            string[] unregistered = { "ProfileSys", "InputControllerSys", "CMallSys", "EquipWashSys", "PMonsterSkillSys", "SystemBaseLua", "LuaSystemRoot" };
            foreach (Type t in typeof(GameRoot).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(ISystem)) && !t.IsAbstract && !unregistered.Contains(t.Name)))
                Assert.True(typeof(GameRoot).GetMethod("GetGameSystem").MakeGenericMethod(t).Invoke(null, null) != null, t.Name);
            // EquipWashSys, which GameRoot never adds, is made at the first use by the equip code.
            Assert.Equal(0, EquipWashSys.Instance.GetPlayerEquipWashSuit().ID);
            Assert.Equal(1, game.GetLuaSystem("PetSys").GetLuaIntData("Count"));
            foreach (EGameStateType s in Enum.GetValues(typeof(EGameStateType)))
                if (s != EGameStateType.Null && s != EGameStateType.SelectCharState) Assert.Equal(s, game.GetState(s).GetStateType());
            // The first systems were inited twice; their handlers are still called once.
            int calls = 0;
            EventSysCallBack cb = (id, p1, p2) => calls++;
            EventSys.Instance.AddHander(EEventType.QTEEnd, cb);
            EventSys.Instance.AddHander(EEventType.QTEEnd, cb);
            EventSys.Instance.AddEventNow(EEventType.QTEEnd);
            Assert.Equal(1, calls);
        }
        finally
        {
            Console.SetOut(console);
            GameStateTests.Stop(game);
        }
    }
}
