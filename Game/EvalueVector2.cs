/// <summary>
/// Keeps a pair of floats, such as a skill's left and total cool-down time.
/// </summary>
public class EvalueVector2
{
    public float x;
    public float y;

    public EvalueVector2(float x, float y)
    {
        this.x = x;
        this.y = y;
    }
}
