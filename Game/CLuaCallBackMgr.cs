/// <summary>
/// The callback holder of one Lua system, handed to scripts by WrapSys.LuaSystemRoot_GetLuaCallBack.
/// </summary>
public class CLuaCallBackMgr
{
}
