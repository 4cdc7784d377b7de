/*
 * Converts any object to T with Convert.ChangeType and wraps the result.
 */
using System;
public static class TortaDorNumUtil
{
	public static TortaDorNumber<T> ToTortaDorNumber<T>(this object o)
	{
		T tmp = (T)Convert.ChangeType(o, typeof(T));
		return new TortaDorNumber<T>(tmp);
	}
}
