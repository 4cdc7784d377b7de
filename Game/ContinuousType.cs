
/// <summary>
/// Kinds of continuous operation (playing on together with a friend).
/// </summary>
public enum ContinuousType
{
    ConTinuousType_PKWar,
}
