/// <summary>
/// Looks up a numeric game constant by ID in the ResourceSys constant table and returns its value,
/// or 0 when the entry is missing or is not a Constant.
/// </summary>
public class ConstantsData 
{
    public static float GetValue(EnumConstants ec)
    {
        var entry = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResConstantList>((int)ec) as zenrelin.Constant;
        if (entry == null)
            return 0.0f;
        return entry.value;
    }

    public static float GetValue(int id)
    {
        var entry = GameRoot.GetGameSystem<ResourceSys>().GetEntry<zenrelin.ResConstantList>(id) as zenrelin.Constant;
        if (entry == null)
            return 0.0f;
        return entry.value;
    }
}
