using System.Collections.Generic;

/// <summary>
/// Data handed from one screen to the next, kept by key until replaced.
/// </summary>
public static class UITempDataPool
{
    static Dictionary<EnumUITempData, object> ms_dataDic = new Dictionary<EnumUITempData, object>();

    public static void InsetData(EnumUITempData key, object data)
    {
        ms_dataDic[key] = data;
    }

    public static object GetData(EnumUITempData key)
    {
        object data;
        ms_dataDic.TryGetValue(key, out data);
        return data;
    }
}
