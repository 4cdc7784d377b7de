/// <summary>
/// Behavior whose logic lives in the Lua script named by luaFile. Init loads the script, reads the
/// type from the script's GetBehavior, falls back to Lua when nothing is returned, and then calls
/// the script's Init. Each lifecycle override runs the base step first and then the script function
/// of the same name. CanExecute ignores the base flag: it is true only when the script returns at
/// least one value and the first value is true.
/// </summary>
public class SceneObjectBehaviorLua : SceneObjectBehavior
{
	public void Init(string luaFile)
	{
		base.Init();
		this.m_luaFile = luaFile;
		WindowBaseLua.LoadLua(this.m_luaFile);
		this.SetBehavior();
		WindowBaseLua.m_luaMgr.CallLuaFunction(this.m_luaFile + ".Init", new object[0]);
	}

	private void SetBehavior()
	{
		object[] array = WindowBaseLua.m_luaMgr.CallLuaFunction(this.m_luaFile + ".GetBehavior", new object[0]);
		if (array.Length > 0)
		{
			this.m_behaviorType = (SceneObjectBehaviorType)array[0];
		}
		else
		{
			this.m_behaviorType = SceneObjectBehaviorType.Lua;
		}
	}

	public override void Release()
	{
		base.Release();
		WindowBaseLua.m_luaMgr.CallLuaFunction(this.m_luaFile + ".Release", new object[0]);
	}

	public override void Execute()
	{
		base.Execute();
		WindowBaseLua.m_luaMgr.CallLuaFunction(this.m_luaFile + ".Execute", new object[0]);
	}

	public override void Update()
	{
		base.Update();
		WindowBaseLua.m_luaMgr.CallLuaFunction(this.m_luaFile + ".Update", new object[0]);
	}

	public override bool CanExecute()
	{
		base.CanExecute();
		object[] array = WindowBaseLua.m_luaMgr.CallLuaFunction(this.m_luaFile + ".CanExecute", new object[0]);
		return array.Length > 0 && (bool)array[0];
	}

	protected override void EndExecute()
	{
		base.EndExecute();
		WindowBaseLua.m_luaMgr.CallLuaFunction(this.m_luaFile + ".EndExecute", new object[0]);
	}

	public override void ForceEndExecute()
	{
		base.ForceEndExecute();
		WindowBaseLua.m_luaMgr.CallLuaFunction(this.m_luaFile + ".ForceEndExecute", new object[0]);
	}

	private string m_luaFile;
}
