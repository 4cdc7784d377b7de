/*
 * Stores carriage entries with a timer and an error flag, starting empty and error-free.
 */
using System.Collections.Generic;

public class HorseCache
{
	public List<tortador.CarriageInfo> m_list;
	public TimeValue m_timer;
	public bool m_error;

	public HorseCache()
	{
		m_list = new List<tortador.CarriageInfo>();
		m_timer = new TimeValue();
	}
}
