
/// <summary>
/// 宣传赛 window of another version; CUIManager never opens it here.
/// </summary>
public class B_XuanChuanCai
{
    public void OnBXuanChuan()
    {
    }
}
