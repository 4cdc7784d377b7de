using System;

/// <summary>
/// Parses an enum member from its name; an unknown or empty name gives false and default(T).
/// </summary>
public static class EnumParser<T>
{
    public static bool TryParse(string str, out T value)
    {
        value = default(T);
        if (string.IsNullOrEmpty(str) || !Enum.IsDefined(typeof(T), str))
        {
            return false;
        }
        value = (T)Enum.Parse(typeof(T), str);
        return true;
    }
}
