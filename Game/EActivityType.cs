/// <summary>
/// Activity kinds of the activity list.
/// </summary>
public enum EActivityType
{
    EActivity로Saving,
}
