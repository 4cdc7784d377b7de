/*
 * Pairs a window enum value with a name and compares instances by both fields, so equal pairs hash
 * alike.
 */
using System;


public class CWindow
{
    public TortaDorWindowEnum m_windowEnum;
    public string m_windowName = "";

    public CWindow(TortaDorWindowEnum windowEnum, string luaWindowName)
    {
        m_windowEnum = windowEnum;
        // An empty name falls back to the enum member's name.
        if (luaWindowName == "")
        {
            m_windowName = windowEnum.ToString();
        }
        else
        {
            m_windowName = luaWindowName;
        }
    }

	public bool Equals(CWindow cwindow)
	{
		return (this.m_windowEnum == cwindow.m_windowEnum) && (this.m_windowName == cwindow.m_windowName);
	}


	public override int GetHashCode()
	{
		// Combines both fields, so equal windows get equal hashes.
		return (int)this.m_windowEnum * 1000 + this.m_windowName.GetHashCode();
	}

	public override bool Equals(object obj)
	{
		if (obj == null)
		{
			return false;
		}
		CWindow cWindow = obj as CWindow;
		return cWindow != null && this.Equals(cWindow);
	}
}
