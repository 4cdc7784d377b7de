/// <summary>
/// Null test that also treats destroyed Unity objects as null.
/// </summary>
public static class NullUtil
{
    public static bool IsNull(this object obj)
    {
        if (obj == null)
        {
            return true;
        }
        UnityEngine.Object uObj = obj as UnityEngine.Object;
        return uObj is UnityEngine.Object && uObj == null;
    }
}
