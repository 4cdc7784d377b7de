using System;

/// <summary>
/// Registers every *Wrap class with a new Lua state. LuaScriptMgr finds this class by name when it
/// starts, so base classes need not come first: a class table finds its base by name at lookup.
/// </summary>
public static class LuaBinder
{
    public static void Bind(IntPtr L)
    {
        BattleResultInfoWrap.Register(L);
        CSClientLuaReqWrap.Register(L);
        CSPackageBodyWrap.Register(L);
        CS_CMDWrap.Register(L);
        CS_ERRNOWrap.Register(L);
        CSvrConfigSysWrap.Register(L);
        CWaitWindowViewDataWrap.Register(L);
        CWeaponBagItemViewWrap.Register(L);
        CardStateWrap.Register(L);
        ChatBaseScrollViewWrap.Register(L);
        DetailInfoWrap.Register(L);
        EEventTypeWrap.Register(L);
        EnumAppNameWrap.Register(L);
        EnumBtnGroupWrap.Register(L);
        EnumConstantsWrap.Register(L);
        EnumFunctionIDWrap.Register(L);
        EnumLocalLanguageWrap.Register(L);
        EnumUISoundsWrap.Register(L);
        EquipDescribWindowWrap.Register(L);
        EquipTypeWrap.Register(L);
        FacebookShareWrap.Register(L);
        ObjectDataWrap.Register(L);
        PortraitSysWrap.Register(L);
        RealTimePvpSysKillUIInfoWrap.Register(L);
        ResItemWrap.Register(L);
        ResOpenNewFunctionAdvanceWrap.Register(L);
        ResRandomNameWrap.Register(L);
        RessTypeWrap.Register(L);
        SCPackageWrap.Register(L);
        TaskStatusWrap.Register(L);
        TaskWrap.Register(L);
        TopBarRootWrap.Register(L);
        TortaDorMonoBehaviourWrap.Register(L);
        TortaDorTimeStrEnumWrap.Register(L);
        TortaDorWindowEnumWrap.Register(L);
        WindowRootWrap.Register(L);
        WrapSysWrap.Register(L);
    }
}
